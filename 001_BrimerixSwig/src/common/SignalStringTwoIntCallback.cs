/*
 * Wraps a native signal whose slots take a string and two ints. connect turns a managed delegate
 * into a native slot through StringTwoIntCallback and makeNative and returns the registration as a
 * connection object. call fires the signal with plain arguments. Dispose, shared with the
 * finalizer, releases the native signal only when this wrapper owns it.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class SignalStringTwoIntCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalStringTwoIntCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Null maps to a zero handle, so callers can pass an absent wrapper without checking it first.
  /// </summary>
  internal static HandleRef getCPtr(SignalStringTwoIntCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalStringTwoIntCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalStringTwoIntCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The delegate's three parameters match the arguments of call, which native code forwards to
  /// each slot.
  /// </summary>
  public connection connect(System.Action<string, int, int> callback) {
    return new connection(CommonPINVOKE.SignalStringTwoIntCallback_connect__SWIG_0(swigCPtr, (callback != null) ? StringTwoIntCallback.getCPtr(StringTwoIntCallback.makeNative(new StringTwoIntCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, System.Action<string, int, int> callback) {
    return new connection(CommonPINVOKE.SignalStringTwoIntCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? StringTwoIntCallback.getCPtr(StringTwoIntCallback.makeNative(new StringTwoIntCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalStringTwoIntCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalStringTwoIntCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalStringTwoIntCallback_num_slots(swigCPtr);
  }

  /// <summary>
  /// All three arguments are marshalled by value; no native handles are involved.
  /// </summary>
  public void call(string arg0, int arg1, int arg2) {
    CommonPINVOKE.SignalStringTwoIntCallback_call(swigCPtr, arg0, arg1, arg2);
  }

}

}
