/*
 * Wraps a native signal whose slots take a string. connect wraps a managed Action<string> in an
 * AddressCallback, passes its native form to the signal and returns an owned connection. call
 * passes a string to the native signal, and empty, num_slots and disconnect_all_slots inspect or
 * clear its slots.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {
public class SignalAddressCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalAddressCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalAddressCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalAddressCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalAddressCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(Action<string> callback) {
    // A null callback is sent to native code as a zero handle instead of being wrapped.
    return new connection(CommonPINVOKE.SignalAddressCallback_connect__SWIG_0(swigCPtr, (callback != null) ? AddressCallback.getCPtr(AddressCallback.makeNative(new AddressCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  /// <summary>
  /// Same as the single-argument connect, but it also forwards arg0 to the native connect.
  /// </summary>
  public connection connect(int arg0, Action<string> callback) {
    return new connection(CommonPINVOKE.SignalAddressCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? AddressCallback.getCPtr(AddressCallback.makeNative(new AddressCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalAddressCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalAddressCallback_empty(swigCPtr);
  }

  /// <summary>
  /// Returns the native count as a uint, read on each call.
  /// </summary>
  public uint num_slots() {
    return CommonPINVOKE.SignalAddressCallback_num_slots(swigCPtr);
  }

  public void call(string arg0) {
    CommonPINVOKE.SignalAddressCallback_call(swigCPtr, arg0);
  }
}
}
