/*
 * Wraps a native signal whose slots take two strings and a completion callback that accepts an
 * error_code. connect wraps an Action<string, string, Action<error_code>> as a native callback and
 * returns a connection. call passes the two strings directly and converts arg2 into a native
 * ErrorCodeCallback. The native address lives in swigCPtr, and Dispose deletes the native object
 * only when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {

public class SignalDoubleAddressCallbackErrorCodeCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalDoubleAddressCallbackErrorCodeCallback(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalDoubleAddressCallbackErrorCodeCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalDoubleAddressCallbackErrorCodeCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // A zero handle means the wrapper was already disposed or was built around a zero address,
      // so nothing is deleted.
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalDoubleAddressCallbackErrorCodeCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public connection connect(System.Action<string, string, System.Action<error_code>> callback) {
    return new connection(CommonPINVOKE.SignalDoubleAddressCallbackErrorCodeCallback_connect__SWIG_0(swigCPtr, callback != null ? DoubleAddressCallbackErrorCodeCallback.getCPtr(DoubleAddressCallbackErrorCodeCallback.makeNative(new DoubleAddressCallbackErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, System.Action<string, string, System.Action<error_code>> callback) {
    return new connection(CommonPINVOKE.SignalDoubleAddressCallbackErrorCodeCallback_connect__SWIG_1(swigCPtr, arg0, callback != null ? DoubleAddressCallbackErrorCodeCallback.getCPtr(DoubleAddressCallbackErrorCodeCallback.makeNative(new DoubleAddressCallbackErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalDoubleAddressCallbackErrorCodeCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalDoubleAddressCallbackErrorCodeCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalDoubleAddressCallbackErrorCodeCallback_num_slots(swigCPtr);
  }

  /// <summary>
  /// A null arg2 is sent as a zero handle; otherwise a new ErrorCodeCallback wraps it on every
  /// call.
  /// </summary>
  public void call(string arg0, string arg1, System.Action<error_code> arg2) {
    CommonPINVOKE.SignalDoubleAddressCallbackErrorCodeCallback_call(swigCPtr, arg0, arg1, arg2 != null ? ErrorCodeCallback.getCPtr(ErrorCodeCallback.makeNative(new ErrorCodeCallback(arg2))) : new HandleRef(null, IntPtr.Zero));
  }

}

}
