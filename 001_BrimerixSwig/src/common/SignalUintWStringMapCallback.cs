/*
 * Managed face of an unmanaged signal carrying a MapUintWString: delegates are attached with
 * connect, the map is broadcast with call, and disconnect_all_slots, empty and num_slots report on
 * or reset the slot list. Each handle is released at most once, by Dispose or by the finalizer.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class SignalUintWStringMapCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalUintWStringMapCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null so callers can pass a missing wrapper straight to
  /// CommonPINVOKE.
  /// </summary>
  internal static HandleRef getCPtr(SignalUintWStringMapCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalUintWStringMapCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalUintWStringMapCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(Action<MapUintWString> callback) {
    // The Action is wrapped in a UintWStringMapCallback and made native, and that handle is passed
    // on. The connection is constructed with ownership set to true.
    return new connection(CommonPINVOKE.SignalUintWStringMapCallback_connect__SWIG_0(swigCPtr, callback != null ? UintWStringMapCallback.getCPtr(UintWStringMapCallback.makeNative(new UintWStringMapCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, Action<MapUintWString> callback) {
    return new connection(CommonPINVOKE.SignalUintWStringMapCallback_connect__SWIG_1(swigCPtr, arg0, callback != null ? UintWStringMapCallback.getCPtr(UintWStringMapCallback.makeNative(new UintWStringMapCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalUintWStringMapCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalUintWStringMapCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalUintWStringMapCallback_num_slots(swigCPtr);
  }

  public void call(MapUintWString arg0) {
    CommonPINVOKE.SignalUintWStringMapCallback_call(swigCPtr, MapUintWString.getCPtr(arg0));
  }

}

}
