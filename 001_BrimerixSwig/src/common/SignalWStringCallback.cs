/*
 * Adapts an unmanaged signal carrying a string so that Action<string> handlers can subscribe and
 * managed code can raise it with call. Each connect wraps the handler in a WStringCallback and
 * hands back an owning connection. Whether the signal itself is deleted on disposal depends on the
 * ownership flag given at construction.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class SignalWStringCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the unmanaged signal; cPtr is stored as given, even
  /// when it is zero.
  /// </summary>
  internal SignalWStringCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalWStringCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalWStringCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalWStringCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(Action<string> callback) {
    return new connection(CommonPINVOKE.SignalWStringCallback_connect__SWIG_0(swigCPtr, callback != null ? WStringCallback.getCPtr(WStringCallback.makeNative(new WStringCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, Action<string> callback) {
    return new connection(CommonPINVOKE.SignalWStringCallback_connect__SWIG_1(swigCPtr, arg0, callback != null ? WStringCallback.getCPtr(WStringCallback.makeNative(new WStringCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalWStringCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalWStringCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalWStringCallback_num_slots(swigCPtr);
  }

  public void call(string arg0) {
    // The string goes straight to CommonPINVOKE, unlike the map and error_code arguments in the
    // sibling signals, which need getCPtr.
    CommonPINVOKE.SignalWStringCallback_call(swigCPtr, arg0);
  }

}

}
