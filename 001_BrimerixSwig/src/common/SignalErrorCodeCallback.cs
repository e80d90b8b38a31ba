/*
 * Wraps a native signal whose slots take one error_code. connect wraps an Action<error_code> as an
 * ErrorCodeCallback, converts it with makeNative and returns a connection for the registration,
 * and call emits an error_code by its native handle. Dispose, reached explicitly or from the
 * finalizer, deletes the native object only when owned and leaves the handle zero.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {

public class SignalErrorCodeCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalErrorCodeCallback(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalErrorCodeCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalErrorCodeCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalErrorCodeCallback(swigCPtr);
        }
        // Zeroing happens even for a non-owned object, so later calls pass a zero handle rather
        // than the old address.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public connection connect(System.Action<error_code> callback) {
    return new connection(CommonPINVOKE.SignalErrorCodeCallback_connect__SWIG_0(swigCPtr, callback != null ? ErrorCodeCallback.getCPtr(ErrorCodeCallback.makeNative(new ErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, System.Action<error_code> callback) {
    return new connection(CommonPINVOKE.SignalErrorCodeCallback_connect__SWIG_1(swigCPtr, arg0, callback != null ? ErrorCodeCallback.getCPtr(ErrorCodeCallback.makeNative(new ErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalErrorCodeCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalErrorCodeCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalErrorCodeCallback_num_slots(swigCPtr);
  }

  /// <summary>
  /// A null error_code is passed as a zero handle.
  /// </summary>
  public void call(error_code arg0) {
    CommonPINVOKE.SignalErrorCodeCallback_call(swigCPtr, error_code.getCPtr(arg0));
  }

}

}
