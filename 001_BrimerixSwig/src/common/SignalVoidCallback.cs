/*
 * Wraps an unmanaged signal with no arguments: connect attaches Action delegates through
 * VoidCallback wrappers, call fires every slot, and the remaining methods clear, test or count the
 * slots. Handles are freed once, from Dispose or from the finalizer.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class SignalVoidCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalVoidCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalVoidCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// If Dispose was never called, this finalizer path deletes an owned signal on the finalizer
  /// thread.
  /// </summary>
  ~SignalVoidCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalVoidCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(Action callback) {
    return new connection(CommonPINVOKE.SignalVoidCallback_connect__SWIG_0(swigCPtr, callback != null ? VoidCallback.getCPtr(VoidCallback.makeNative(new VoidCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, Action callback) {
    // Same as the overload above, except that arg0 is passed through to CommonPINVOKE as given; a
    // null callback still yields a zero handle.
    return new connection(CommonPINVOKE.SignalVoidCallback_connect__SWIG_1(swigCPtr, arg0, callback != null ? VoidCallback.getCPtr(VoidCallback.makeNative(new VoidCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalVoidCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalVoidCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalVoidCallback_num_slots(swigCPtr);
  }

  public void call() {
    CommonPINVOKE.SignalVoidCallback_call(swigCPtr);
  }

}

}
