/*
 * Wraps a native signal whose slots take a string, two unsigned ints, a second string and an
 * error_code. connect registers a delegate after adapting it with
 * StringTwoUintStringErrorCodeCallback and makeNative, and returns a connection object for that
 * registration. call forwards five arguments, only the last as a native handle. Native deletion on
 * Dispose happens only for an owning wrapper, and repeated disposal is harmless.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class SignalStringTwoUintStringErrorCodeCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalStringTwoUintStringErrorCodeCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Both a null wrapper and a disposed one yield a zero handle, because Dispose resets the stored
  /// HandleRef.
  /// </summary>
  internal static HandleRef getCPtr(SignalStringTwoUintStringErrorCodeCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalStringTwoUintStringErrorCodeCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalStringTwoUintStringErrorCodeCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// A null delegate is passed as a zero pointer instead of being wrapped.
  /// </summary>
  public connection connect(System.Action<string, uint, uint, string, error_code> callback) {
    return new connection(CommonPINVOKE.SignalStringTwoUintStringErrorCodeCallback_connect__SWIG_0(swigCPtr, (callback != null) ? StringTwoUintStringErrorCodeCallback.getCPtr(StringTwoUintStringErrorCodeCallback.makeNative(new StringTwoUintStringErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, System.Action<string, uint, uint, string, error_code> callback) {
    return new connection(CommonPINVOKE.SignalStringTwoUintStringErrorCodeCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? StringTwoUintStringErrorCodeCallback.getCPtr(StringTwoUintStringErrorCodeCallback.makeNative(new StringTwoUintStringErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalStringTwoUintStringErrorCodeCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalStringTwoUintStringErrorCodeCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalStringTwoUintStringErrorCodeCallback_num_slots(swigCPtr);
  }

  /// <summary>
  /// Both strings and both uints are marshalled by value; the error_code is passed through its
  /// getCPtr.
  /// </summary>
  public void call(string arg0, uint arg1, uint arg2, string arg3, error_code arg4) {
    CommonPINVOKE.SignalStringTwoUintStringErrorCodeCallback_call(swigCPtr, arg0, arg1, arg2, arg3, error_code.getCPtr(arg4));
  }

}

}
