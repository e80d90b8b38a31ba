/*
 * Wraps a native signal whose slots take a string and an error_code. Each managed Action<string,
 * error_code> handler is wrapped in an AddressErrorCodeCallback and connected natively, and each
 * connect returns an owned connection. call hands a string and an error_code to the native signal,
 * and the remaining methods inspect or clear its slots.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {
public class SignalAddressErrorCodeCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalAddressErrorCodeCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalAddressErrorCodeCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalAddressErrorCodeCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalAddressErrorCodeCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(Action<string, error_code> callback) {
    // Without a callback, the native connect receives a zero handle.
    return new connection(CommonPINVOKE.SignalAddressErrorCodeCallback_connect__SWIG_0(swigCPtr, (callback != null) ? AddressErrorCodeCallback.getCPtr(AddressErrorCodeCallback.makeNative(new AddressErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, Action<string, error_code> callback) {
    // arg0 goes to the native connect alongside the callback; otherwise this matches the overload
    // above.
    return new connection(CommonPINVOKE.SignalAddressErrorCodeCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? AddressErrorCodeCallback.getCPtr(AddressErrorCodeCallback.makeNative(new AddressErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalAddressErrorCodeCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalAddressErrorCodeCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalAddressErrorCodeCallback_num_slots(swigCPtr);
  }

  public void call(string arg0, error_code arg1) {
    // Only arg1's handle is passed, so its ownership flag is left unchanged, and a null arg1
    // becomes a zero handle through getCPtr.
    CommonPINVOKE.SignalAddressErrorCodeCallback_call(swigCPtr, arg0, error_code.getCPtr(arg1));
  }
}
}
