/*
 * Wraps a native signal whose slots take one bool, keeping the native address in a HandleRef and
 * forwarding its operations through CommonPINVOKE. connect turns a managed Action<bool> into a
 * native callback object and returns a connection for it, while call hands a bool to the native
 * signal. The native object is deleted at most once, from Dispose or the finalizer, and only if
 * this wrapper was created as its owner.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {

public class SignalBoolCallback : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Set from the constructor and cleared before the native delete, so a repeated Dispose cannot
  /// delete again.
  /// </summary>
  protected bool swigCMemOwn;

  internal SignalBoolCallback(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalBoolCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalBoolCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalBoolCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public connection connect(System.Action<bool> callback) {
    return new connection(CommonPINVOKE.SignalBoolCallback_connect__SWIG_0(swigCPtr, callback != null ? BoolCallback.getCPtr(BoolCallback.makeNative(new BoolCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, System.Action<bool> callback) {
    return new connection(CommonPINVOKE.SignalBoolCallback_connect__SWIG_1(swigCPtr, arg0, callback != null ? BoolCallback.getCPtr(BoolCallback.makeNative(new BoolCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalBoolCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalBoolCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalBoolCallback_num_slots(swigCPtr);
  }

  public void call(bool arg0) {
    CommonPINVOKE.SignalBoolCallback_call(swigCPtr, arg0);
  }

}

}
