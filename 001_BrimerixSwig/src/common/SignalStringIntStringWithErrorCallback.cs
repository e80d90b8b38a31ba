/*
 * Wraps a native signal whose slots receive a string, an int, a second string and an error_code.
 * connect adapts a managed delegate through StringIntStringWithErrorCallback and makeNative, hands
 * it to the native signal and returns a connection object, optionally with a leading int argument.
 * call raises the signal directly, and empty and num_slots query the native side on every call.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class SignalStringIntStringWithErrorCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalStringIntStringWithErrorCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, so a missing signal reaches native code as a null pointer
  /// rather than throwing here.
  /// </summary>
  internal static HandleRef getCPtr(SignalStringIntStringWithErrorCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalStringIntStringWithErrorCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalStringIntStringWithErrorCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// With no int argument this uses the first native connect entry; a null delegate is sent as a
  /// zero pointer.
  /// </summary>
  public connection connect(System.Action<string, int, string, error_code> callback) {
    return new connection(CommonPINVOKE.SignalStringIntStringWithErrorCallback_connect__SWIG_0(swigCPtr, (callback != null) ? StringIntStringWithErrorCallback.getCPtr(StringIntStringWithErrorCallback.makeNative(new StringIntStringWithErrorCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, System.Action<string, int, string, error_code> callback) {
    return new connection(CommonPINVOKE.SignalStringIntStringWithErrorCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? StringIntStringWithErrorCallback.getCPtr(StringIntStringWithErrorCallback.makeNative(new StringIntStringWithErrorCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalStringIntStringWithErrorCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalStringIntStringWithErrorCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalStringIntStringWithErrorCallback_num_slots(swigCPtr);
  }

  /// <summary>
  /// Only the error_code crosses as a native handle taken from its getCPtr; the two strings and the
  /// int are passed by value.
  /// </summary>
  public void call(string arg0, int arg1, string arg2, error_code arg3) {
    CommonPINVOKE.SignalStringIntStringWithErrorCallback_call(swigCPtr, arg0, arg1, arg2, error_code.getCPtr(arg3));
  }

}

}
