/*
 * Connects managed delegates that take two strings, an int and an error_code to a native signal,
 * and raises that signal from managed code. The only state is the native pointer and the ownership
 * flag, and each public method forwards to a CommonPINVOKE entry with that pointer. Release
 * happens in Dispose under a lock on this instance, whether Dispose is called directly or from the
 * finalizer.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class SignalTwoStringIntErrorCodeCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// With cMemoryOwn false, Dispose only zeroes the handle and leaves the native signal alive.
  /// </summary>
  internal SignalTwoStringIntErrorCodeCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalTwoStringIntErrorCodeCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalTwoStringIntErrorCodeCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalTwoStringIntErrorCodeCallback(swigCPtr);
        }
        // The handle is zeroed even when the signal is not owned, so later method calls pass a
        // null pointer to native code.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(Action<string, string, int, error_code> callback) {
    return new connection(CommonPINVOKE.SignalTwoStringIntErrorCodeCallback_connect__SWIG_0(swigCPtr, (callback != null) ? TwoStringIntErrorCodeCallback.getCPtr(TwoStringIntErrorCodeCallback.makeNative(new TwoStringIntErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, Action<string, string, int, error_code> callback) {
    return new connection(CommonPINVOKE.SignalTwoStringIntErrorCodeCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? TwoStringIntErrorCodeCallback.getCPtr(TwoStringIntErrorCodeCallback.makeNative(new TwoStringIntErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalTwoStringIntErrorCodeCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalTwoStringIntErrorCodeCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalTwoStringIntErrorCodeCallback_num_slots(swigCPtr);
  }

  public void call(string arg0, string arg1, int arg2, error_code arg3) {
    // arg3 is passed as the native pointer of the error_code wrapper, not by value.
    CommonPINVOKE.SignalTwoStringIntErrorCodeCallback_call(swigCPtr, arg0, arg1, arg2, error_code.getCPtr(arg3));
  }

}

}
