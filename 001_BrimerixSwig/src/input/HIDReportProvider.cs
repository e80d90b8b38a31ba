/*
 * Wraps a native HID report provider so C# code can drive its mouse move, scroll, click, key and
 * reset calls. Each instance holds two native handles: its own pointer in swigCPtr, and the
 * pointer returned by the upcast call, which it hands to the IHIDReportProvider base. Dispose
 * releases its own pointer before the base's. Each method forwards to its InputPINVOKE entry and
 * then rethrows any exception that the native call left pending.
 */
namespace Brimerix.Swig.input {
using System;
using System.Runtime.InteropServices;

public class HIDReportProvider : IHIDReportProvider {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always owns the upcast pointer, whatever cMemoryOwn says; cMemoryOwn governs only
  /// this class's own pointer. This two-argument base constructor registers no director delegates.
  /// </summary>
  public HIDReportProvider(IntPtr cPtr, bool cMemoryOwn) : base(InputPINVOKE.HIDReportProvider_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(HIDReportProvider obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~HIDReportProvider() {
    Dispose();
  }

  /// <summary>
  /// This object's pointer is deleted (if owned) and zeroed first, then base.Dispose releases the
  /// base pointer. A second call finds the zero handle and deletes nothing here.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          InputPINVOKE.delete_HIDReportProvider(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The native object is created with ownership, so Dispose or the finalizer deletes it.
  /// </summary>
  public HIDReportProvider(common.KVStore config) : this(InputPINVOKE.new_HIDReportProvider(common.KVStore.getCPtr(config)), true) {
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void setDevice(IHIDDeviceClient device) {
    InputPINVOKE.HIDReportProvider_setDevice(swigCPtr, IHIDDeviceClient.getCPtr(device));
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void sendMouseMove(int deltaX, int deltaY) {
    InputPINVOKE.HIDReportProvider_sendMouseMove(swigCPtr, deltaX, deltaY);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void sendMouseScroll(int deltaZ) {
    InputPINVOKE.HIDReportProvider_sendMouseScroll(swigCPtr, deltaZ);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void sendMouseLeftClick(bool down) {
    InputPINVOKE.HIDReportProvider_sendMouseLeftClick(swigCPtr, down);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void sendMouseRightClick(bool down) {
    InputPINVOKE.HIDReportProvider_sendMouseRightClick(swigCPtr, down);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void sendKey(int key, bool down) {
    InputPINVOKE.HIDReportProvider_sendKey(swigCPtr, key, down);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void resetState() {
    InputPINVOKE.HIDReportProvider_resetState(swigCPtr);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
