/*
 * Wraps a native signal whose slots take a bool and two strings, with each method forwarding to
 * CommonPINVOKE using the HandleRef in swigCPtr. connect wraps the managed delegate as a native
 * callback and returns a connection, and call emits the bool and both strings. Disposal deletes
 * the native object only if this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {

public class SignalBoolStringStringCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalBoolStringStringCallback(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalBoolStringStringCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalBoolStringStringCallback() {
    Dispose();
  }

  /// <summary>
  /// Trace for an owning wrapper: the first Dispose sees a nonzero handle, clears swigCMemOwn,
  /// deletes and zeroes the handle; a second Dispose finds a zero handle and only suppresses
  /// finalization.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalBoolStringStringCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public connection connect(System.Action<bool, string, string> callback) {
    return new connection(CommonPINVOKE.SignalBoolStringStringCallback_connect__SWIG_0(swigCPtr, callback != null ? BoolStringStringCallback.getCPtr(BoolStringStringCallback.makeNative(new BoolStringStringCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  /// <summary>
  /// arg0 goes to a separate native entry point together with the callback; its meaning is set on
  /// the native side.
  /// </summary>
  public connection connect(int arg0, System.Action<bool, string, string> callback) {
    return new connection(CommonPINVOKE.SignalBoolStringStringCallback_connect__SWIG_1(swigCPtr, arg0, callback != null ? BoolStringStringCallback.getCPtr(BoolStringStringCallback.makeNative(new BoolStringStringCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalBoolStringStringCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalBoolStringStringCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalBoolStringStringCallback_num_slots(swigCPtr);
  }

  public void call(bool arg0, string arg1, string arg2) {
    CommonPINVOKE.SignalBoolStringStringCallback_call(swigCPtr, arg0, arg1, arg2);
  }

}

}
