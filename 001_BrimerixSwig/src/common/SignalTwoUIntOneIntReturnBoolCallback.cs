/*
 * Wraps a native signal whose slots take two uints and an int and return bool. Managed Func
 * delegates can subscribe to it, and managed code can fire it and read the result. connect wraps
 * the delegate through makeNative and passes its native pointer, or a zero handle for null.
 * Dispose frees the native signal only if this instance owns it.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class SignalTwoUIntOneIntReturnBoolCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalTwoUIntOneIntReturnBoolCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // Storing this as the HandleRef wrapper keeps the wrapper from being collected during a native
    // call that uses the pointer.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalTwoUIntOneIntReturnBoolCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalTwoUIntOneIntReturnBoolCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalTwoUIntOneIntReturnBoolCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(Func<uint, uint, int, bool> callback) {
    return new connection(CommonPINVOKE.SignalTwoUIntOneIntReturnBoolCallback_connect__SWIG_0(swigCPtr, (callback != null) ? TwoUIntOneIntReturnBoolCallback.getCPtr(TwoUIntOneIntReturnBoolCallback.makeNative(new TwoUIntOneIntReturnBoolCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, Func<uint, uint, int, bool> callback) {
    // Works like the one-argument overload but also passes arg0 to the second native connect
    // entry.
    return new connection(CommonPINVOKE.SignalTwoUIntOneIntReturnBoolCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? TwoUIntOneIntReturnBoolCallback.getCPtr(TwoUIntOneIntReturnBoolCallback.makeNative(new TwoUIntOneIntReturnBoolCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalTwoUIntOneIntReturnBoolCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalTwoUIntOneIntReturnBoolCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalTwoUIntOneIntReturnBoolCallback_num_slots(swigCPtr);
  }

  public bool call(uint arg0, uint arg1, int arg2) {
    // The bool is whatever the native call returns; this method does not combine slot results
    // itself.
    return CommonPINVOKE.SignalTwoUIntOneIntReturnBoolCallback_call(swigCPtr, arg0, arg1, arg2);
  }

}

}
