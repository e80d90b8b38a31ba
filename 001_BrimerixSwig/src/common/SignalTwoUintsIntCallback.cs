/*
 * Wraps a native signal whose slots receive two uints and an int, with connect, disconnect of all
 * slots, slot queries and firing available to managed code. A null delegate passed to connect
 * reaches native code as a zero pointer. Any other delegate is wrapped and converted with
 * makeNative first. Dispose runs at most one native delete because the ownership flag is cleared
 * before it.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class SignalTwoUintsIntCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalTwoUintsIntCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalTwoUintsIntCallback obj) {
    // A null wrapper maps to a zero handle, so callers need no null check.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer reuses Dispose, so an owned signal that was never disposed explicitly is still
  /// deleted when the finalizer runs.
  /// </summary>
  ~SignalTwoUintsIntCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalTwoUintsIntCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(Action<uint, uint, int> callback) {
    return new connection(CommonPINVOKE.SignalTwoUintsIntCallback_connect__SWIG_0(swigCPtr, (callback != null) ? TwoUintsIntCallback.getCPtr(TwoUintsIntCallback.makeNative(new TwoUintsIntCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, Action<uint, uint, int> callback) {
    return new connection(CommonPINVOKE.SignalTwoUintsIntCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? TwoUintsIntCallback.getCPtr(TwoUintsIntCallback.makeNative(new TwoUintsIntCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalTwoUintsIntCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalTwoUintsIntCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalTwoUintsIntCallback_num_slots(swigCPtr);
  }

  public void call(uint arg0, uint arg1, int arg2) {
    CommonPINVOKE.SignalTwoUintsIntCallback_call(swigCPtr, arg0, arg1, arg2);
  }

}

}
