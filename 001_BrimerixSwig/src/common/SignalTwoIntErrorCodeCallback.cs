/*
 * Wraps a native signal whose slots take two ints and an error_code, so managed code can attach
 * delegates, count or clear slots, and fire the signal. Each instance holds one native pointer.
 * connect turns a delegate into a native callback object and hands that object's pointer to the
 * native connect call. Dispose, or the finalizer, deletes the native signal only when this
 * instance owns it.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class SignalTwoIntErrorCodeCallback : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native signal. The flag is cleared before the delete, so a
  /// second Dispose cannot delete the signal twice.
  /// </summary>
  protected bool swigCMemOwn;

  internal SignalTwoIntErrorCodeCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalTwoIntErrorCodeCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalTwoIntErrorCodeCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalTwoIntErrorCodeCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(Action<int, int, error_code> callback) {
    // A null callback is passed as a zero handle instead of being wrapped.
    return new connection(CommonPINVOKE.SignalTwoIntErrorCodeCallback_connect__SWIG_0(swigCPtr, (callback != null) ? TwoIntErrorCodeCallback.getCPtr(TwoIntErrorCodeCallback.makeNative(new TwoIntErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, Action<int, int, error_code> callback) {
    return new connection(CommonPINVOKE.SignalTwoIntErrorCodeCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? TwoIntErrorCodeCallback.getCPtr(TwoIntErrorCodeCallback.makeNative(new TwoIntErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalTwoIntErrorCodeCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalTwoIntErrorCodeCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalTwoIntErrorCodeCallback_num_slots(swigCPtr);
  }

  public void call(int arg0, int arg1, error_code arg2) {
    CommonPINVOKE.SignalTwoIntErrorCodeCallback_call(swigCPtr, arg0, arg1, error_code.getCPtr(arg2));
  }

}

}
