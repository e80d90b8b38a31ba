/*
 * Wraps a native signal whose slots take a bool and a string, reaching it only through the
 * HandleRef kept in swigCPtr. Both connect overloads wrap an Action<bool, string> for the native
 * side and return a connection, and the second also passes an int. call sends a bool and a string
 * to the native signal. Whether this wrapper owns the native object decides whether Dispose
 * deletes it.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {

public class SignalBoolStringCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalBoolStringCallback(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so callers can pass no object to native code without a
  /// null check.
  /// </summary>
  internal static HandleRef getCPtr(SignalBoolStringCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalBoolStringCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalBoolStringCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// A null callback goes over as a zero handle rather than being wrapped.
  /// </summary>
  public connection connect(System.Action<bool, string> callback) {
    return new connection(CommonPINVOKE.SignalBoolStringCallback_connect__SWIG_0(swigCPtr, callback != null ? BoolStringCallback.getCPtr(BoolStringCallback.makeNative(new BoolStringCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, System.Action<bool, string> callback) {
    return new connection(CommonPINVOKE.SignalBoolStringCallback_connect__SWIG_1(swigCPtr, arg0, callback != null ? BoolStringCallback.getCPtr(BoolStringCallback.makeNative(new BoolStringCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalBoolStringCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalBoolStringCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalBoolStringCallback_num_slots(swigCPtr);
  }

  public void call(bool arg0, string arg1) {
    CommonPINVOKE.SignalBoolStringCallback_call(swigCPtr, arg0, arg1);
  }

}

}
