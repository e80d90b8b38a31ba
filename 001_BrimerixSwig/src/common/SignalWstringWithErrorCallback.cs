/*
 * Lets managed Action<string, error_code> handlers subscribe to an unmanaged signal and lets
 * managed code raise it. connect adapts each handler through WstringWithErrorCallback and returns
 * an owning connection. The slot queries and disconnect_all_slots forward to CommonPINVOKE. An
 * owned signal is deleted once, from Dispose or from the finalizer.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class SignalWstringWithErrorCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalWstringWithErrorCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalWstringWithErrorCallback obj) {
    // Hands out the stored HandleRef, or a zero handle for null, for passing this signal to other
    // CommonPINVOKE calls.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalWstringWithErrorCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalWstringWithErrorCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(Action<string, error_code> callback) {
    // When there is no callback, a zero handle is sent and no wrapper object is created at all.
    return new connection(CommonPINVOKE.SignalWstringWithErrorCallback_connect__SWIG_0(swigCPtr, callback != null ? WstringWithErrorCallback.getCPtr(WstringWithErrorCallback.makeNative(new WstringWithErrorCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, Action<string, error_code> callback) {
    return new connection(CommonPINVOKE.SignalWstringWithErrorCallback_connect__SWIG_1(swigCPtr, arg0, callback != null ? WstringWithErrorCallback.getCPtr(WstringWithErrorCallback.makeNative(new WstringWithErrorCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalWstringWithErrorCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    // empty and num_slots read the unmanaged slot list on each call; nothing is cached here.
    return CommonPINVOKE.SignalWstringWithErrorCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalWstringWithErrorCallback_num_slots(swigCPtr);
  }

  public void call(string arg0, error_code arg1) {
    CommonPINVOKE.SignalWstringWithErrorCallback_call(swigCPtr, arg0, error_code.getCPtr(arg1));
  }

}

}
