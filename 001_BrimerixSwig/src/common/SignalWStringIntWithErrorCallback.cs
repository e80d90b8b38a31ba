/*
 * Wraps an unmanaged signal whose slots receive a string, an int and an error_code. Managed
 * Action<string, int, error_code> handlers are wrapped in WStringIntWithErrorCallback objects and
 * connected through CommonPINVOKE. call raises the signal with managed values, and the slot list
 * can be counted, tested for emptiness or cleared. The wrapper frees an owned signal once,
 * whichever of Dispose and the finalizer runs first.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class SignalWStringIntWithErrorCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalWStringIntWithErrorCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalWStringIntWithErrorCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalWStringIntWithErrorCallback() {
    Dispose();
  }

  /// <summary>
  /// Locks on the instance so that concurrent Dispose calls see the handle and the ownership flag
  /// in one consistent state.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalWStringIntWithErrorCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(Action<string, int, error_code> callback) {
    return new connection(CommonPINVOKE.SignalWStringIntWithErrorCallback_connect__SWIG_0(swigCPtr, callback != null ? WStringIntWithErrorCallback.getCPtr(WStringIntWithErrorCallback.makeNative(new WStringIntWithErrorCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, Action<string, int, error_code> callback) {
    return new connection(CommonPINVOKE.SignalWStringIntWithErrorCallback_connect__SWIG_1(swigCPtr, arg0, callback != null ? WStringIntWithErrorCallback.getCPtr(WStringIntWithErrorCallback.makeNative(new WStringIntWithErrorCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalWStringIntWithErrorCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalWStringIntWithErrorCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalWStringIntWithErrorCallback_num_slots(swigCPtr);
  }

  public void call(string arg0, int arg1, error_code arg2) {
    // Only the error_code needs getCPtr; the string and the int are passed as they are.
    CommonPINVOKE.SignalWStringIntWithErrorCallback_call(swigCPtr, arg0, arg1, error_code.getCPtr(arg2));
  }

}

}
