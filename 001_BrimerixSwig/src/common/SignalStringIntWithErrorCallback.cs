/*
 * Exposes a native signal whose slots get a string, an int and an error_code. Managed delegates
 * become slots through StringIntWithErrorCallback and makeNative. The returned connection object
 * stands for each registration, and disconnect_all_slots drops every registration at once.
 * Ownership set at construction decides whether Dispose, or the finalizer, deletes the native
 * signal.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class SignalStringIntWithErrorCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object. The pointer is stored without a
  /// check, so a wrapper built on IntPtr.Zero does nothing in Dispose except suppress finalization.
  /// </summary>
  internal SignalStringIntWithErrorCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalStringIntWithErrorCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalStringIntWithErrorCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalStringIntWithErrorCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(System.Action<string, int, error_code> callback) {
    return new connection(CommonPINVOKE.SignalStringIntWithErrorCallback_connect__SWIG_0(swigCPtr, (callback != null) ? StringIntWithErrorCallback.getCPtr(StringIntWithErrorCallback.makeNative(new StringIntWithErrorCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  /// <summary>
  /// The extra int is forwarded unchanged to the second native connect entry, ahead of the delegate
  /// handle.
  /// </summary>
  public connection connect(int arg0, System.Action<string, int, error_code> callback) {
    return new connection(CommonPINVOKE.SignalStringIntWithErrorCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? StringIntWithErrorCallback.getCPtr(StringIntWithErrorCallback.makeNative(new StringIntWithErrorCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalStringIntWithErrorCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalStringIntWithErrorCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalStringIntWithErrorCallback_num_slots(swigCPtr);
  }

  /// <summary>
  /// The error_code is passed by its native handle, so the native call sees that object rather than
  /// a marshalled value.
  /// </summary>
  public void call(string arg0, int arg1, error_code arg2) {
    CommonPINVOKE.SignalStringIntWithErrorCallback_call(swigCPtr, arg0, arg1, error_code.getCPtr(arg2));
  }

}

}
