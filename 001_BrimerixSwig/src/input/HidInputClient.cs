/*
 * Wraps a native HID input client so managed code can drive it through the IBluetoothService
 * surface and its own setup and pause/resume calls. Each method forwards to an InputPINVOKE entry
 * point with the native handle, then rethrows any exception the native side left pending. The
 * object holds two native references: the upcast one owned by the base class, and this class's own
 * pointer, which is released only when it owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.input {

using Brimerix.Swig.bluetooth;
using Brimerix.Swig.common;
public class HidInputClient : Brimerix.Swig.bluetooth.IBluetoothService {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object; Dispose clears it before deleting so the
  /// delete runs at most once.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always owns its upcast pointer, while ownership of the derived pointer follows
  /// cMemoryOwn.
  /// </summary>
  public HidInputClient(IntPtr cPtr, bool cMemoryOwn) : base(InputPINVOKE.HidInputClient_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(HidInputClient obj) {
    // A null wrapper maps to a zero handle, which native calls receive as a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~HidInputClient() {
    Dispose();
  }

  public override void Dispose() {
    // The zero-handle check makes repeat calls, including the finalizer after an explicit Dispose,
    // skip the native delete.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          InputPINVOKE.delete_HidInputClient(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public SignalVoidCallback onConnected {
    get {
      IntPtr cPtr = InputPINVOKE.HidInputClient_onConnected_get(swigCPtr);
      // The wrapper does not own the signal, so disposing it leaves the native signal alone.
      SignalVoidCallback ret = (cPtr == IntPtr.Zero) ? null : new SignalVoidCallback(cPtr, false);
      // Exceptions raised natively are stored rather than thrown across the boundary, so each call
      // checks for one afterwards.
      if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Objects built from a config own their native instance.
  /// </summary>
  public HidInputClient(KVStore config) : this(InputPINVOKE.new_HidInputClient(KVStore.getCPtr(config)), true) {
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void connect(BluetoothPeer peer, Action<error_code> callback) {
    // A null callback is sent as a null native pointer; otherwise the Action is wrapped as a
    // native ErrorCodeCallback.
    InputPINVOKE.HidInputClient_connect(swigCPtr, BluetoothPeer.getCPtr(peer), callback != null ? ErrorCodeCallback.getCPtr(ErrorCodeCallback.makeNative(new ErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero));
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void disconnect(Action<error_code> callback) {
    InputPINVOKE.HidInputClient_disconnect(swigCPtr, callback != null ? ErrorCodeCallback.getCPtr(ErrorCodeCallback.makeNative(new ErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero));
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void forceDisconnect(Action<error_code> callback) {
    InputPINVOKE.HidInputClient_forceDisconnect(swigCPtr, callback != null ? ErrorCodeCallback.getCPtr(ErrorCodeCallback.makeNative(new ErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero));
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setInputContext(IInputContext context) {
    InputPINVOKE.HidInputClient_setInputContext(swigCPtr, context != null ? IInputContext.getCPtr(context) : new HandleRef(null, IntPtr.Zero));
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The millisecond value is passed to native code unchanged.
  /// </summary>
  public void setIdleTimeout(ulong ms) {
    InputPINVOKE.HidInputClient_setIdleTimeout(swigCPtr, ms);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public void resumeConnection() {
    InputPINVOKE.HidInputClient_resumeConnection(swigCPtr);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public void pauseConnection() {
    InputPINVOKE.HidInputClient_pauseConnection(swigCPtr);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
