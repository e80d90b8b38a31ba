/*
 * Wraps a native signal whose slots receive a string, two unsigned ints and an error_code. Each
 * connect passes the delegate through StringTwoUintErrorCodeCallback and makeNative, sends that
 * handle to the native signal, and returns a connection object. call passes the string and uints
 * as plain values and the error_code as its native handle. Dispose deletes the native signal only
 * when this wrapper owns it.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class SignalStringTwoUintErrorCodeCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// When cMemoryOwn is false, another party keeps the native signal alive, and Dispose only
  /// forgets the pointer.
  /// </summary>
  internal SignalStringTwoUintErrorCodeCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalStringTwoUintErrorCodeCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalStringTwoUintErrorCodeCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalStringTwoUintErrorCodeCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(System.Action<string, uint, uint, error_code> callback) {
    return new connection(CommonPINVOKE.SignalStringTwoUintErrorCodeCallback_connect__SWIG_0(swigCPtr, (callback != null) ? StringTwoUintErrorCodeCallback.getCPtr(StringTwoUintErrorCodeCallback.makeNative(new StringTwoUintErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  /// <summary>
  /// The leading int goes unchanged to the second native connect entry, ahead of the adapted
  /// delegate.
  /// </summary>
  public connection connect(int arg0, System.Action<string, uint, uint, error_code> callback) {
    return new connection(CommonPINVOKE.SignalStringTwoUintErrorCodeCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? StringTwoUintErrorCodeCallback.getCPtr(StringTwoUintErrorCodeCallback.makeNative(new StringTwoUintErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalStringTwoUintErrorCodeCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalStringTwoUintErrorCodeCallback_empty(swigCPtr);
  }

  /// <summary>
  /// The count comes from native code on every call; it is returned as uint, matching the unsigned
  /// type of the native slot count.
  /// </summary>
  public uint num_slots() {
    return CommonPINVOKE.SignalStringTwoUintErrorCodeCallback_num_slots(swigCPtr);
  }

  public void call(string arg0, uint arg1, uint arg2, error_code arg3) {
    CommonPINVOKE.SignalStringTwoUintErrorCodeCallback_call(swigCPtr, arg0, arg1, arg2, error_code.getCPtr(arg3));
  }

}

}
