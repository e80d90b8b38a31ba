/*
 * Wraps a native signal whose slots receive a string and an error_code. Managed delegates become
 * slots through StringWithErrorCallback and makeNative, and each registration is returned as a
 * connection object. call raises the signal with the string by value and the error_code as a
 * native handle. The finalizer runs Dispose, which deletes the native signal only for an owning
 * wrapper.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class SignalStringWithErrorCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalStringWithErrorCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalStringWithErrorCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalStringWithErrorCallback() {
    Dispose();
  }

  /// <summary>
  /// The ownership flag is cleared before delete, and the handle is zeroed afterward, so later
  /// calls neither delete again nor keep a stale pointer.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalStringWithErrorCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(System.Action<string, error_code> callback) {
    return new connection(CommonPINVOKE.SignalStringWithErrorCallback_connect__SWIG_0(swigCPtr, (callback != null) ? StringWithErrorCallback.getCPtr(StringWithErrorCallback.makeNative(new StringWithErrorCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  /// <summary>
  /// Same as the single-argument overload, but the int is passed first to the second native connect
  /// entry.
  /// </summary>
  public connection connect(int arg0, System.Action<string, error_code> callback) {
    return new connection(CommonPINVOKE.SignalStringWithErrorCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? StringWithErrorCallback.getCPtr(StringWithErrorCallback.makeNative(new StringWithErrorCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalStringWithErrorCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalStringWithErrorCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalStringWithErrorCallback_num_slots(swigCPtr);
  }

  /// <summary>
  /// A null error_code is sent as a zero pointer by its getCPtr.
  /// </summary>
  public void call(string arg0, error_code arg1) {
    CommonPINVOKE.SignalStringWithErrorCallback_call(swigCPtr, arg0, error_code.getCPtr(arg1));
  }

}

}
