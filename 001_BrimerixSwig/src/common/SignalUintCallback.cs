/*
 * Wraps a native signal that carries one uint, so Action<uint> delegates can be connected and
 * managed code can raise the signal. Each operation forwards the stored pointer to CommonPINVOKE,
 * and connect returns a connection built from the native result. Ownership, set at construction,
 * decides whether Dispose deletes the native signal.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class SignalUintCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalUintCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // HandleRef ties the pointer to this wrapper, so the wrapper is not collected during a native
    // call.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalUintCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalUintCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // The delete happens at most once, because the flag is cleared first and the handle is
          // zeroed right after.
          CommonPINVOKE.delete_SignalUintCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(Action<uint> callback) {
    // A null callback becomes a zero handle instead of a wrapped delegate.
    return new connection(CommonPINVOKE.SignalUintCallback_connect__SWIG_0(swigCPtr, (callback != null) ? UintCallback.getCPtr(UintCallback.makeNative(new UintCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, Action<uint> callback) {
    return new connection(CommonPINVOKE.SignalUintCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? UintCallback.getCPtr(UintCallback.makeNative(new UintCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalUintCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalUintCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalUintCallback_num_slots(swigCPtr);
  }

  public void call(uint arg0) {
    CommonPINVOKE.SignalUintCallback_call(swigCPtr, arg0);
  }

}

}
