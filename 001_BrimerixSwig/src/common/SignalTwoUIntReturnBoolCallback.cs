/*
 * Exposes a native signal with two uint arguments and a bool result to managed code. Func<uint,
 * uint, bool> delegates can be connected, and the signal can be invoked, counted or cleared. The
 * native pointer and the ownership flag, both set by the internal constructor, are the only state.
 * Dispose and the finalizer share one release path.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class SignalTwoUIntReturnBoolCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalTwoUIntReturnBoolCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Being static, this lets callers pass a wrapper that may be null and get a zero handle back for
  /// null.
  /// </summary>
  internal static HandleRef getCPtr(SignalTwoUIntReturnBoolCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalTwoUIntReturnBoolCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locking on this serializes Dispose calls, so two threads cannot both see a nonzero handle
    // and delete the signal twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalTwoUIntReturnBoolCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(Func<uint, uint, bool> callback) {
    // Each connect builds a fresh wrapper around the delegate, and this class keeps no reference
    // to it.
    return new connection(CommonPINVOKE.SignalTwoUIntReturnBoolCallback_connect__SWIG_0(swigCPtr, (callback != null) ? TwoUIntReturnBoolCallback.getCPtr(TwoUIntReturnBoolCallback.makeNative(new TwoUIntReturnBoolCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, Func<uint, uint, bool> callback) {
    return new connection(CommonPINVOKE.SignalTwoUIntReturnBoolCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? TwoUIntReturnBoolCallback.getCPtr(TwoUIntReturnBoolCallback.makeNative(new TwoUIntReturnBoolCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalTwoUIntReturnBoolCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalTwoUIntReturnBoolCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalTwoUIntReturnBoolCallback_num_slots(swigCPtr);
  }

  public bool call(uint arg0, uint arg1) {
    return CommonPINVOKE.SignalTwoUIntReturnBoolCallback_call(swigCPtr, arg0, arg1);
  }

}

}
