/*
 * Wraps a native signal whose slots take a ByteVector. connect wraps an Action<ByteVector> as a
 * native ByteArrayCallback and returns a connection, and call emits a ByteVector by its native
 * handle. All operations go through CommonPINVOKE with the HandleRef in swigCPtr, and Dispose
 * deletes the native object only when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {

public class SignalByteArrayCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalByteArrayCallback(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalByteArrayCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs Dispose on collection, so an owning wrapper that was never disposed still frees its
  /// native signal.
  /// </summary>
  ~SignalByteArrayCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalByteArrayCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public connection connect(System.Action<ByteVector> callback) {
    return new connection(CommonPINVOKE.SignalByteArrayCallback_connect__SWIG_0(swigCPtr, callback != null ? ByteArrayCallback.getCPtr(ByteArrayCallback.makeNative(new ByteArrayCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, System.Action<ByteVector> callback) {
    return new connection(CommonPINVOKE.SignalByteArrayCallback_connect__SWIG_1(swigCPtr, arg0, callback != null ? ByteArrayCallback.getCPtr(ByteArrayCallback.makeNative(new ByteArrayCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  /// <summary>
  /// Acts on the native signal only; connection objects returned earlier are not touched here.
  /// </summary>
  public void disconnect_all_slots() {
    CommonPINVOKE.SignalByteArrayCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalByteArrayCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalByteArrayCallback_num_slots(swigCPtr);
  }

  /// <summary>
  /// A null ByteVector is sent as a zero handle by ByteVector.getCPtr.
  /// </summary>
  public void call(ByteVector arg0) {
    CommonPINVOKE.SignalByteArrayCallback_call(swigCPtr, ByteVector.getCPtr(arg0));
  }

}

}
