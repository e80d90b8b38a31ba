/*
 * Wraps a native signal whose slots take a ByteVector and an error_code. connect registers an
 * Action<ByteVector, error_code> by wrapping it in ByteArrayErrorCodeCallback and passing the
 * handle of the makeNative result, or a zero handle for a null delegate, then returns a
 * connection. call emits both arguments as native handles. The wrapper deletes the native object
 * on Dispose or finalization only when it owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {

public class SignalByteArrayErrorCodeCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalByteArrayErrorCodeCallback(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns the stored handle, or a zero handle for a null wrapper, so native calls can take this
  /// signal as an argument.
  /// </summary>
  internal static HandleRef getCPtr(SignalByteArrayErrorCodeCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalByteArrayErrorCodeCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalByteArrayErrorCodeCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public connection connect(System.Action<ByteVector, error_code> callback) {
    return new connection(CommonPINVOKE.SignalByteArrayErrorCodeCallback_connect__SWIG_0(swigCPtr, callback != null ? ByteArrayErrorCodeCallback.getCPtr(ByteArrayErrorCodeCallback.makeNative(new ByteArrayErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, System.Action<ByteVector, error_code> callback) {
    return new connection(CommonPINVOKE.SignalByteArrayErrorCodeCallback_connect__SWIG_1(swigCPtr, arg0, callback != null ? ByteArrayErrorCodeCallback.getCPtr(ByteArrayErrorCodeCallback.makeNative(new ByteArrayErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalByteArrayErrorCodeCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalByteArrayErrorCodeCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalByteArrayErrorCodeCallback_num_slots(swigCPtr);
  }

  public void call(ByteVector arg0, error_code arg1) {
    // Both getCPtr calls map a null argument to a zero handle.
    CommonPINVOKE.SignalByteArrayErrorCodeCallback_call(swigCPtr, ByteVector.getCPtr(arg0), error_code.getCPtr(arg1));
  }

}

}
