/*
 * Wraps a native signal whose connected slots are called with a string-callback delegate, and
 * sends every operation to CommonPINVOKE together with the stored handle. connect registers a
 * managed delegate and returns a connection object. call fires the signal with a delegate as its
 * argument, and the slot queries read native state. Dispose, which the finalizer also runs,
 * deletes the native object only when this wrapper owns it.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class SignalStringCallbackEvent : IDisposable {
  /// <summary>
  /// Pairs the native pointer with this wrapper so the wrapper stays reachable while a native call
  /// that receives the handle is running; Dispose resets it to zero.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalStringCallbackEvent(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalStringCallbackEvent obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalStringCallbackEvent() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalStringCallbackEvent(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// A null delegate sends a zero pointer instead of building a StringCallbackEvent and passing it
  /// through makeNative.
  /// </summary>
  public connection connect(System.Action<System.Action<string>> callback) {
    return new connection(CommonPINVOKE.SignalStringCallbackEvent_connect__SWIG_0(swigCPtr, (callback != null) ? StringCallbackEvent.getCPtr(StringCallbackEvent.makeNative(new StringCallbackEvent(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, System.Action<System.Action<string>> callback) {
    return new connection(CommonPINVOKE.SignalStringCallbackEvent_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? StringCallbackEvent.getCPtr(StringCallbackEvent.makeNative(new StringCallbackEvent(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalStringCallbackEvent_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalStringCallbackEvent_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalStringCallbackEvent_num_slots(swigCPtr);
  }

  /// <summary>
  /// The argument is itself a delegate, so it is wrapped as a StringCallback in the same way
  /// connect wraps slots; null sends a zero pointer.
  /// </summary>
  public void call(System.Action<string> arg0) {
    CommonPINVOKE.SignalStringCallbackEvent_call(swigCPtr, (arg0 != null) ? StringCallback.getCPtr(StringCallback.makeNative(new StringCallback(arg0))) : new HandleRef(null, IntPtr.Zero));
  }

}

}
