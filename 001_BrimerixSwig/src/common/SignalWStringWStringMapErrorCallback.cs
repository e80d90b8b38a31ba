/*
 * Binds an unmanaged signal whose slots take a MapWstringWstring and an error_code to managed
 * Action delegates. Each connect wraps the delegate in a WStringWStringMapErrorCallback, converts
 * it with makeNative, passes its handle and receives an owning connection. call sends both
 * arguments by handle. Ownership of the signal itself is fixed at construction and honoured once,
 * by Dispose or by the finalizer.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class SignalWStringWStringMapErrorCallback : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Protected, so subclasses can read the ownership state; it starts as cMemoryOwn and becomes
  /// false once the signal is deleted.
  /// </summary>
  protected bool swigCMemOwn;

  internal SignalWStringWStringMapErrorCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalWStringWStringMapErrorCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalWStringWStringMapErrorCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalWStringWStringMapErrorCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(Action<MapWstringWstring, error_code> callback) {
    return new connection(CommonPINVOKE.SignalWStringWStringMapErrorCallback_connect__SWIG_0(swigCPtr, callback != null ? WStringWStringMapErrorCallback.getCPtr(WStringWStringMapErrorCallback.makeNative(new WStringWStringMapErrorCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, Action<MapWstringWstring, error_code> callback) {
    // Identical to the first overload apart from arg0, which is forwarded unchanged as the second
    // argument.
    return new connection(CommonPINVOKE.SignalWStringWStringMapErrorCallback_connect__SWIG_1(swigCPtr, arg0, callback != null ? WStringWStringMapErrorCallback.getCPtr(WStringWStringMapErrorCallback.makeNative(new WStringWStringMapErrorCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalWStringWStringMapErrorCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalWStringWStringMapErrorCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalWStringWStringMapErrorCallback_num_slots(swigCPtr);
  }

  public void call(MapWstringWstring arg0, error_code arg1) {
    CommonPINVOKE.SignalWStringWStringMapErrorCallback_call(swigCPtr, MapWstringWstring.getCPtr(arg0), error_code.getCPtr(arg1));
  }

}

}
