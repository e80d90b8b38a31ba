/*
 * Wraps a native signal whose slots receive a MapStringString together with an error_code. connect
 * adapts the delegate through StringStringMapErrorCallback and makeNative and returns a connection
 * object. call passes both arguments as native handles taken from their getCPtr methods. The
 * wrapper deletes the native signal on Dispose only when it was created as owner.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class SignalStringStringMapErrorCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalStringStringMapErrorCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalStringStringMapErrorCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalStringStringMapErrorCallback() {
    Dispose();
  }

  /// <summary>
  /// The ownership flag is cleared before delete runs, so even if the native call throws, a later
  /// Dispose will not try to delete again.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalStringStringMapErrorCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(System.Action<MapStringString, error_code> callback) {
    return new connection(CommonPINVOKE.SignalStringStringMapErrorCallback_connect__SWIG_0(swigCPtr, (callback != null) ? StringStringMapErrorCallback.getCPtr(StringStringMapErrorCallback.makeNative(new StringStringMapErrorCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  /// <summary>
  /// The int argument selects the second native connect entry and is passed through as given.
  /// </summary>
  public connection connect(int arg0, System.Action<MapStringString, error_code> callback) {
    return new connection(CommonPINVOKE.SignalStringStringMapErrorCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? StringStringMapErrorCallback.getCPtr(StringStringMapErrorCallback.makeNative(new StringStringMapErrorCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalStringStringMapErrorCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalStringStringMapErrorCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalStringStringMapErrorCallback_num_slots(swigCPtr);
  }

  /// <summary>
  /// Neither argument is marshalled by value; both go across as native pointers, and null ones
  /// become zero pointers.
  /// </summary>
  public void call(MapStringString arg0, error_code arg1) {
    CommonPINVOKE.SignalStringStringMapErrorCallback_call(swigCPtr, MapStringString.getCPtr(arg0), error_code.getCPtr(arg1));
  }

}

}
