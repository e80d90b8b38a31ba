/*
 * Lets managed Action<uint, uint> delegates subscribe to a native signal and lets managed code
 * raise it with two uints. Each method hands the stored native pointer to a matching CommonPINVOKE
 * function. connect first turns the delegate into a native callback through makeNative. The
 * wrapper deletes the native signal on Dispose only when it was constructed as the owner.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class SignalTwoUintCallback : IDisposable {
  /// <summary>
  /// This is zero after Dispose, and the methods do not check it before calling native code.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalTwoUintCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalTwoUintCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalTwoUintCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    // Both checks run under the lock, so other Dispose calls cannot interleave between reading and
    // clearing the flag.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalTwoUintCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(Action<uint, uint> callback) {
    return new connection(CommonPINVOKE.SignalTwoUintCallback_connect__SWIG_0(swigCPtr, (callback != null) ? TwoUintCallback.getCPtr(TwoUintCallback.makeNative(new TwoUintCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, Action<uint, uint> callback) {
    return new connection(CommonPINVOKE.SignalTwoUintCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? TwoUintCallback.getCPtr(TwoUintCallback.makeNative(new TwoUintCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalTwoUintCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalTwoUintCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalTwoUintCallback_num_slots(swigCPtr);
  }

  public void call(uint arg0, uint arg1) {
    CommonPINVOKE.SignalTwoUintCallback_call(swigCPtr, arg0, arg1);
  }

}

}
