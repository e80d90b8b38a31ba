/*
 * Wraps a native signal whose slots take two strings and an error_code. The connect overloads wrap
 * an Action<string, string, error_code> with DoubleAddressErrorCodeCallback and makeNative and
 * return a connection. call emits the strings directly and the error_code by its native handle.
 * The HandleRef in swigCPtr carries every call, and Dispose zeroes it, deleting the native object
 * first only when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {

public class SignalDoubleAddressErrorCodeCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalDoubleAddressErrorCodeCallback(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalDoubleAddressErrorCodeCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer shares the Dispose path; because Dispose suppresses finalization, an explicit
  /// Dispose keeps the finalizer from running later.
  /// </summary>
  ~SignalDoubleAddressErrorCodeCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalDoubleAddressErrorCodeCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public connection connect(System.Action<string, string, error_code> callback) {
    return new connection(CommonPINVOKE.SignalDoubleAddressErrorCodeCallback_connect__SWIG_0(swigCPtr, callback != null ? DoubleAddressErrorCodeCallback.getCPtr(DoubleAddressErrorCodeCallback.makeNative(new DoubleAddressErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  /// <summary>
  /// The int overload reaches a different native connect entry point; a null callback still becomes
  /// a zero handle.
  /// </summary>
  public connection connect(int arg0, System.Action<string, string, error_code> callback) {
    return new connection(CommonPINVOKE.SignalDoubleAddressErrorCodeCallback_connect__SWIG_1(swigCPtr, arg0, callback != null ? DoubleAddressErrorCodeCallback.getCPtr(DoubleAddressErrorCodeCallback.makeNative(new DoubleAddressErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalDoubleAddressErrorCodeCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalDoubleAddressErrorCodeCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalDoubleAddressErrorCodeCallback_num_slots(swigCPtr);
  }

  public void call(string arg0, string arg1, error_code arg2) {
    CommonPINVOKE.SignalDoubleAddressErrorCodeCallback_call(swigCPtr, arg0, arg1, error_code.getCPtr(arg2));
  }

}

}
