/*
 * Wraps a native HID device client in a managed class and forwards connect, disconnect, connection
 * checks, report sending and virtual cable unplug to InputPINVOKE using the stored native pointer.
 * After each native call, any exception recorded in SWIGPendingException is rethrown in managed
 * code. The instance records whether it owns the native object. Dispose, which the finalizer also
 * runs, deletes the native object only when it is owned, then clears the handle and calls the base
 * class Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.input {

public class HIDDeviceClient : IHIDDeviceClient {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base class gets the pointer from the upcast call and always takes ownership of it (true),
  /// while this class's own ownership comes from cMemoryOwn.
  /// </summary>
  public HIDDeviceClient(global::System.IntPtr cPtr, bool cMemoryOwn) : base(InputPINVOKE.HIDDeviceClient_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(HIDDeviceClient obj) {
    // A null object maps to a zero handle, so native calls receive a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~HIDDeviceClient() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          // Clearing the flag before the delete, and zeroing the handle afterwards, makes a second
          // Dispose skip the native delete.
          swigCMemOwnDerived = false;
          InputPINVOKE.delete_HIDDeviceClient(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public Brimerix.Swig.common.SignalErrorCodeCallback onDisconnected {
    get {
      global::System.IntPtr cPtr = InputPINVOKE.HIDDeviceClient_onDisconnected_get(swigCPtr);
      // A zero pointer gives null; otherwise the wrapper is created with ownership set to false.
      Brimerix.Swig.common.SignalErrorCodeCallback ret = (cPtr == global::System.IntPtr.Zero) ? null : new Brimerix.Swig.common.SignalErrorCodeCallback(cPtr, false);
      if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The native object is built from the config's pointer and owned (true), so Dispose deletes it.
  /// </summary>
  public HIDDeviceClient(Brimerix.Swig.common.KVStore config) : this(InputPINVOKE.new_HIDDeviceClient(Brimerix.Swig.common.KVStore.getCPtr(config)), true) {
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public override global::Brimerix.Swig.common.error_code connect(string btAddress) {
    // The native result is wrapped in an error_code that is marked as owned (true).
    global::Brimerix.Swig.common.error_code ret = new global::Brimerix.Swig.common.error_code(InputPINVOKE.HIDDeviceClient_connect(swigCPtr, btAddress), true);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void disconnect() {
    InputPINVOKE.HIDDeviceClient_disconnect(swigCPtr);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool isConnected() {
    bool ret = InputPINVOKE.HIDDeviceClient_isConnected(swigCPtr);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void sendReport(byte[] data, uint length) {
    InputPINVOKE.HIDDeviceClient_sendReport(swigCPtr, data, length);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public override global::Brimerix.Swig.common.error_code virtualCableUnplug() {
    global::Brimerix.Swig.common.error_code ret = new global::Brimerix.Swig.common.error_code(InputPINVOKE.HIDDeviceClient_virtualCableUnplug(swigCPtr), true);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
