/*
 * Wraps a native signal whose slots take no arguments and return a bool, with the native address
 * held in a HandleRef. connect wraps a Func<bool> as a native callback and returns a connection,
 * and call returns whatever bool the native call reports. Dispose, also run by the finalizer,
 * deletes the native object only when this wrapper owns it and then zeroes the handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {

public class SignalBoolRequestCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// cMemoryOwn true makes Dispose delete the native object; false leaves freeing it to whoever
  /// owns it.
  /// </summary>
  internal SignalBoolRequestCallback(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalBoolRequestCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalBoolRequestCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalBoolRequestCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public connection connect(System.Func<bool> callback) {
    return new connection(CommonPINVOKE.SignalBoolRequestCallback_connect__SWIG_0(swigCPtr, callback != null ? BoolRequestCallback.getCPtr(BoolRequestCallback.makeNative(new BoolRequestCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, System.Func<bool> callback) {
    return new connection(CommonPINVOKE.SignalBoolRequestCallback_connect__SWIG_1(swigCPtr, arg0, callback != null ? BoolRequestCallback.getCPtr(BoolRequestCallback.makeNative(new BoolRequestCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalBoolRequestCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalBoolRequestCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalBoolRequestCallback_num_slots(swigCPtr);
  }

  /// <summary>
  /// No managed logic combines slot results here; the bool comes straight from the native call.
  /// </summary>
  public bool call() {
    return CommonPINVOKE.SignalBoolRequestCallback_call(swigCPtr);
  }

}

}
