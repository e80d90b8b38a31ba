/*
 * Wraps a native signal that carries two strings and an error_code, so managed Action delegates
 * can be connected to it and managed code can raise it. connect wraps the delegate, converts it to
 * a native callback through makeNative, and passes its pointer along with this signal's pointer.
 * call passes the error_code's own native pointer. Ownership of the native signal is fixed at
 * construction and honored on Dispose.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class SignalTwoStringErrorCodeCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalTwoStringErrorCodeCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalTwoStringErrorCodeCallback obj) {
    // For a null wrapper this returns a zero-handle HandleRef, so the native entry point receives
    // a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalTwoStringErrorCodeCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalTwoStringErrorCodeCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Suppressing finalization after an explicit Dispose stops the finalizer from running
      // Dispose again.
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(Action<string, string, error_code> callback) {
    return new connection(CommonPINVOKE.SignalTwoStringErrorCodeCallback_connect__SWIG_0(swigCPtr, (callback != null) ? TwoStringErrorCodeCallback.getCPtr(TwoStringErrorCodeCallback.makeNative(new TwoStringErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, Action<string, string, error_code> callback) {
    return new connection(CommonPINVOKE.SignalTwoStringErrorCodeCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? TwoStringErrorCodeCallback.getCPtr(TwoStringErrorCodeCallback.makeNative(new TwoStringErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalTwoStringErrorCodeCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalTwoStringErrorCodeCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalTwoStringErrorCodeCallback_num_slots(swigCPtr);
  }

  public void call(string arg0, string arg1, error_code arg2) {
    CommonPINVOKE.SignalTwoStringErrorCodeCallback_call(swigCPtr, arg0, arg1, error_code.getCPtr(arg2));
  }

}

}
