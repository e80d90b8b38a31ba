/*
 * Wraps a native signal carrying a MapStringString to its slots. Delegates taking the map are
 * adapted by StringStringMapCallback and makeNative before registration. call hands the signal the
 * map's native handle, so no managed copy of the entries is made here. Disposal follows the
 * owning-flag rule shared by the other signal wrappers.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class SignalStringStringMapCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalStringStringMapCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalStringStringMapCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalStringStringMapCallback() {
    Dispose();
  }

  /// <summary>
  /// Suppressing finalization after the first Dispose means the finalizer never repeats the work;
  /// repeated calls find a zero handle and skip the delete.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalStringStringMapCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(System.Action<MapStringString> callback) {
    return new connection(CommonPINVOKE.SignalStringStringMapCallback_connect__SWIG_0(swigCPtr, (callback != null) ? StringStringMapCallback.getCPtr(StringStringMapCallback.makeNative(new StringStringMapCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, System.Action<MapStringString> callback) {
    return new connection(CommonPINVOKE.SignalStringStringMapCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? StringStringMapCallback.getCPtr(StringStringMapCallback.makeNative(new StringStringMapCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalStringStringMapCallback_disconnect_all_slots(swigCPtr);
  }

  /// <summary>
  /// Asks the native signal each time; nothing about slot counts is cached on the managed side.
  /// </summary>
  public bool empty() {
    return CommonPINVOKE.SignalStringStringMapCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalStringStringMapCallback_num_slots(swigCPtr);
  }

  /// <summary>
  /// The map is passed through MapStringString.getCPtr, so a null map reaches native code as a zero
  /// pointer.
  /// </summary>
  public void call(MapStringString arg0) {
    CommonPINVOKE.SignalStringStringMapCallback_call(swigCPtr, MapStringString.getCPtr(arg0));
  }

}

}
