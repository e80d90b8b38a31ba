/*
 * Holds a native signal whose slots get a string, two ints and an error_code. Delegates are
 * adapted through StringTwoIntErrorCodeCallback and makeNative and registered by one of two native
 * connect entries, depending on whether a leading int is given. call passes the error_code as a
 * native handle and the rest by value. Ownership set at construction governs deletion in Dispose.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class SignalStringTwoIntErrorCodeCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalStringTwoIntErrorCodeCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalStringTwoIntErrorCodeCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalStringTwoIntErrorCodeCallback() {
    Dispose();
  }

  /// <summary>
  /// The lock and the zeroed handle let Dispose run any number of times, from user code or the
  /// finalizer, with at most one native delete.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalStringTwoIntErrorCodeCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// A null delegate is sent as a zero pointer and no adapter object is created.
  /// </summary>
  public connection connect(System.Action<string, int, int, error_code> callback) {
    return new connection(CommonPINVOKE.SignalStringTwoIntErrorCodeCallback_connect__SWIG_0(swigCPtr, (callback != null) ? StringTwoIntErrorCodeCallback.getCPtr(StringTwoIntErrorCodeCallback.makeNative(new StringTwoIntErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, System.Action<string, int, int, error_code> callback) {
    return new connection(CommonPINVOKE.SignalStringTwoIntErrorCodeCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? StringTwoIntErrorCodeCallback.getCPtr(StringTwoIntErrorCodeCallback.makeNative(new StringTwoIntErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalStringTwoIntErrorCodeCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalStringTwoIntErrorCodeCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalStringTwoIntErrorCodeCallback_num_slots(swigCPtr);
  }

  /// <summary>
  /// The error_code goes through its getCPtr, so a null one arrives as a zero pointer.
  /// </summary>
  public void call(string arg0, int arg1, int arg2, error_code arg3) {
    CommonPINVOKE.SignalStringTwoIntErrorCodeCallback_call(swigCPtr, arg0, arg1, arg2, error_code.getCPtr(arg3));
  }

}

}
