/*
 * Wraps a native signal whose slots take a bool, a string and an error_code. connect wraps an
 * Action<bool, string, error_code> via BoolStringErrorCodeCallback.makeNative, hands its pointer
 * to the native connect and returns a connection built with true. call passes the bool and string
 * directly and the error_code by its native handle. The native address lives in a HandleRef that
 * Dispose zeroes, deleting the native object first only when owned.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {

public class SignalBoolStringErrorCodeCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalBoolStringErrorCodeCallback(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalBoolStringErrorCodeCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalBoolStringErrorCodeCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locking on this serializes Dispose between user code and the finalizer thread, so the
    // ownership check and the delete happen once.
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalBoolStringErrorCodeCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public connection connect(System.Action<bool, string, error_code> callback) {
    return new connection(CommonPINVOKE.SignalBoolStringErrorCodeCallback_connect__SWIG_0(swigCPtr, callback != null ? BoolStringErrorCodeCallback.getCPtr(BoolStringErrorCodeCallback.makeNative(new BoolStringErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, System.Action<bool, string, error_code> callback) {
    return new connection(CommonPINVOKE.SignalBoolStringErrorCodeCallback_connect__SWIG_1(swigCPtr, arg0, callback != null ? BoolStringErrorCodeCallback.getCPtr(BoolStringErrorCodeCallback.makeNative(new BoolStringErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalBoolStringErrorCodeCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalBoolStringErrorCodeCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalBoolStringErrorCodeCallback_num_slots(swigCPtr);
  }

  /// <summary>
  /// error_code.getCPtr turns a null error_code into a zero handle.
  /// </summary>
  public void call(bool arg0, string arg1, error_code arg2) {
    CommonPINVOKE.SignalBoolStringErrorCodeCallback_call(swigCPtr, arg0, arg1, error_code.getCPtr(arg2));
  }

}

}
