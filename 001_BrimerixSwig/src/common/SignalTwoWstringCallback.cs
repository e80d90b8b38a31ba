/*
 * Connects managed Action<string, string> delegates to a native signal and raises it with two
 * managed strings. It has one native pointer and an ownership flag that Dispose honors. Each
 * connect returns a connection built from the native result, and a null delegate is passed to
 * native code as a zero handle.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class SignalTwoWstringCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalTwoWstringCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalTwoWstringCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalTwoWstringCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalTwoWstringCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(Action<string, string> callback) {
    return new connection(CommonPINVOKE.SignalTwoWstringCallback_connect__SWIG_0(swigCPtr, (callback != null) ? TwoWstringCallback.getCPtr(TwoWstringCallback.makeNative(new TwoWstringCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, Action<string, string> callback) {
    // arg0 goes unchanged to the second native connect entry, and the callback is wrapped the same
    // way as in the other overload.
    return new connection(CommonPINVOKE.SignalTwoWstringCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? TwoWstringCallback.getCPtr(TwoWstringCallback.makeNative(new TwoWstringCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalTwoWstringCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    // empty asks the native signal directly, and nothing is cached on the managed side.
    return CommonPINVOKE.SignalTwoWstringCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalTwoWstringCallback_num_slots(swigCPtr);
  }

  public void call(string arg0, string arg1) {
    CommonPINVOKE.SignalTwoWstringCallback_call(swigCPtr, arg0, arg1);
  }

}

}
