/*
 * Lets managed code subscribe Action<ulong> handlers to an unmanaged signal and raise it with a
 * ulong, with slot counting and clearing forwarded to CommonPINVOKE. The wrapper either owns the
 * unmanaged signal, deleting it on Dispose, or only borrows it.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class SignalUlongCallback : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the unmanaged signal; Dispose sets it false before
  /// deleting.
  /// </summary>
  protected bool swigCMemOwn;

  internal SignalUlongCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalUlongCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalUlongCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalUlongCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs even when the handle was already zero, so an explicit Dispose stops the finalizer
      // from calling it again.
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(Action<ulong> callback) {
    return new connection(CommonPINVOKE.SignalUlongCallback_connect__SWIG_0(swigCPtr, callback != null ? UlongCallback.getCPtr(UlongCallback.makeNative(new UlongCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, Action<ulong> callback) {
    return new connection(CommonPINVOKE.SignalUlongCallback_connect__SWIG_1(swigCPtr, arg0, callback != null ? UlongCallback.getCPtr(UlongCallback.makeNative(new UlongCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalUlongCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalUlongCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalUlongCallback_num_slots(swigCPtr);
  }

  public void call(ulong arg0) {
    // The ulong crosses unchanged; no handle conversion is needed.
    CommonPINVOKE.SignalUlongCallback_call(swigCPtr, arg0);
  }

}

}
