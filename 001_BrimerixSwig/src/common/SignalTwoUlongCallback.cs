/*
 * Wraps a native signal that fires callbacks taking two ulongs, holding its pointer and an
 * ownership flag. connect wraps a managed delegate in TwoUlongCallback, makes it native and hands
 * it to CommonPINVOKE, returning a connection that owns its native handle. Dispose, or the
 * finalizer, deletes the native signal only when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {

public class SignalTwoUlongCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalTwoUlongCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalTwoUlongCallback obj) {
    // A null wrapper becomes a zero handle for native calls.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalTwoUlongCallback() {
    Dispose();
  }

  /// <summary>
  /// The ownership flag is cleared before deleting and the handle is zeroed, so repeated calls
  /// never delete twice.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalTwoUlongCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(System.Action<ulong, ulong> callback) {
    // A null callback is passed as a zero handle.
    return new connection(CommonPINVOKE.SignalTwoUlongCallback_connect__SWIG_0(swigCPtr, callback != null ? TwoUlongCallback.getCPtr(TwoUlongCallback.makeNative(new TwoUlongCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, System.Action<ulong, ulong> callback) {
    // arg0 goes unchanged to the second native connect overload.
    return new connection(CommonPINVOKE.SignalTwoUlongCallback_connect__SWIG_1(swigCPtr, arg0, callback != null ? TwoUlongCallback.getCPtr(TwoUlongCallback.makeNative(new TwoUlongCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalTwoUlongCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalTwoUlongCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalTwoUlongCallback_num_slots(swigCPtr);
  }

  public void call(ulong arg0, ulong arg1) {
    CommonPINVOKE.SignalTwoUlongCallback_call(swigCPtr, arg0, arg1);
  }

}

}
