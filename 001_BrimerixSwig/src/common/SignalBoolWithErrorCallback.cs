/*
 * Wraps a native signal whose slots take a bool and an error_code, keeping the native address in
 * swigCPtr. The connect overloads turn an Action<bool, error_code> into a BoolWithErrorCallback,
 * convert it with makeNative, register its pointer and return a connection. call emits a bool plus
 * the error_code's native handle. Dispose and the finalizer share one path that deletes only an
 * owned native object.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {

public class SignalBoolWithErrorCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// The HandleRef ties the native address to this wrapper, keeping the wrapper reachable while a
  /// P/Invoke call that uses it runs.
  /// </summary>
  internal SignalBoolWithErrorCallback(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalBoolWithErrorCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalBoolWithErrorCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalBoolWithErrorCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The returned connection is built from the native result with true as its second argument.
  /// </summary>
  public connection connect(System.Action<bool, error_code> callback) {
    return new connection(CommonPINVOKE.SignalBoolWithErrorCallback_connect__SWIG_0(swigCPtr, callback != null ? BoolWithErrorCallback.getCPtr(BoolWithErrorCallback.makeNative(new BoolWithErrorCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, System.Action<bool, error_code> callback) {
    return new connection(CommonPINVOKE.SignalBoolWithErrorCallback_connect__SWIG_1(swigCPtr, arg0, callback != null ? BoolWithErrorCallback.getCPtr(BoolWithErrorCallback.makeNative(new BoolWithErrorCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalBoolWithErrorCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalBoolWithErrorCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalBoolWithErrorCallback_num_slots(swigCPtr);
  }

  public void call(bool arg0, error_code arg1) {
    CommonPINVOKE.SignalBoolWithErrorCallback_call(swigCPtr, arg0, error_code.getCPtr(arg1));
  }

}

}
