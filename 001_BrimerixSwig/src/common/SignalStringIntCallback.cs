/*
 * Holds a native signal whose slots take a string and an int, and exposes slot management and
 * invocation through CommonPINVOKE entry points keyed by the stored pointer. Each connect passes
 * the delegate through StringIntCallback and makeNative, sends that handle to native code, and
 * returns the result as a connection object.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class SignalStringIntCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalStringIntCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalStringIntCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalStringIntCallback() {
    Dispose();
  }

  /// <summary>
  /// The lock keeps an explicit Dispose and the finalizer from running the check and reset at the
  /// same time. Zeroing the handle makes any later call skip the delete, and a wrapper built with
  /// cMemoryOwn false only drops its pointer.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalStringIntCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(System.Action<string, int> callback) {
    return new connection(CommonPINVOKE.SignalStringIntCallback_connect__SWIG_0(swigCPtr, (callback != null) ? StringIntCallback.getCPtr(StringIntCallback.makeNative(new StringIntCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, System.Action<string, int> callback) {
    return new connection(CommonPINVOKE.SignalStringIntCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? StringIntCallback.getCPtr(StringIntCallback.makeNative(new StringIntCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalStringIntCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalStringIntCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalStringIntCallback_num_slots(swigCPtr);
  }

  /// <summary>
  /// The string and the int are passed as plain marshalled arguments; no wrapper object is built
  /// for them.
  /// </summary>
  public void call(string arg0, int arg1) {
    CommonPINVOKE.SignalStringIntCallback_call(swigCPtr, arg0, arg1);
  }

}

}
