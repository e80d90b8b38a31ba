/*
 * Wraps an unmanaged signal whose slots take a uint and an error_code, letting managed code attach
 * Action delegates, fire all slots and inspect or clear them through CommonPINVOKE. connect turns
 * each delegate into a UintErrorCodeCallback and returns a connection that owns its handle.
 * Dispose and the finalizer share one release path.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class SignalUintErrorCodeCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalUintErrorCodeCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalUintErrorCodeCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalUintErrorCodeCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // Ownership is dropped before the delete so a repeat Dispose cannot free the object twice;
        // an unowned handle is only zeroed.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalUintErrorCodeCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(Action<uint, error_code> callback) {
    // A null callback sends a zero handle instead of a wrapper; the int overload below forwards
    // arg0 unchanged.
    return new connection(CommonPINVOKE.SignalUintErrorCodeCallback_connect__SWIG_0(swigCPtr, callback != null ? UintErrorCodeCallback.getCPtr(UintErrorCodeCallback.makeNative(new UintErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, Action<uint, error_code> callback) {
    return new connection(CommonPINVOKE.SignalUintErrorCodeCallback_connect__SWIG_1(swigCPtr, arg0, callback != null ? UintErrorCodeCallback.getCPtr(UintErrorCodeCallback.makeNative(new UintErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalUintErrorCodeCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalUintErrorCodeCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalUintErrorCodeCallback_num_slots(swigCPtr);
  }

  public void call(uint arg0, error_code arg1) {
    CommonPINVOKE.SignalUintErrorCodeCallback_call(swigCPtr, arg0, error_code.getCPtr(arg1));
  }

}

}
