/*
 * Lets managed code subscribe Action<string, string> delegates to a native signal, fire it with
 * two strings, and query or drop its subscriptions. Every call goes through CommonPINVOKE with the
 * stored native pointer. Each subscription returns a connection object built from the pointer that
 * the native connect returns.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class SignalTwoStringCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalTwoStringCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // HandleRef keeps this wrapper reachable while a platform invoke call is using the pointer.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalTwoStringCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalTwoStringCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // After the first Dispose the handle is zero, so later calls, including the one from the
      // finalizer, skip the delete.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalTwoStringCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(Action<string, string> callback) {
    return new connection(CommonPINVOKE.SignalTwoStringCallback_connect__SWIG_0(swigCPtr, (callback != null) ? TwoStringCallback.getCPtr(TwoStringCallback.makeNative(new TwoStringCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, Action<string, string> callback) {
    // arg0 is forwarded unchanged to the second native connect entry, and the callback is wrapped
    // as in the single-argument overload.
    return new connection(CommonPINVOKE.SignalTwoStringCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? TwoStringCallback.getCPtr(TwoStringCallback.makeNative(new TwoStringCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalTwoStringCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalTwoStringCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalTwoStringCallback_num_slots(swigCPtr);
  }

  public void call(string arg0, string arg1) {
    CommonPINVOKE.SignalTwoStringCallback_call(swigCPtr, arg0, arg1);
  }

}

}
