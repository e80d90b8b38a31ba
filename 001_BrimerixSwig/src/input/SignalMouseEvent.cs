/*
 * Wraps a native signal of mouse events. Managed actions connect to it as slots, and the signal
 * can be called, counted, cleared of slots or disposed. Each connect builds a native-backed
 * MouseEvent from the action through makeNative and returns a connection wrapper that owns its
 * native object.
 */
namespace Brimerix.Swig.input {

using System;
using System.Runtime.InteropServices;

public class SignalMouseEvent : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// These four members act directly on the stored native pointer, which is zero after Dispose.
  /// </summary>
  public void disconnect_all_slots() { InputPINVOKE.SignalMouseEvent_disconnect_all_slots(swigCPtr); }
  public bool empty() { return InputPINVOKE.SignalMouseEvent_empty(swigCPtr); }
  public uint num_slots() { return InputPINVOKE.SignalMouseEvent_num_slots(swigCPtr); }
  public void call(IInputContext.eMouseButton arg0, int arg1, int arg2) { InputPINVOKE.SignalMouseEvent_call(swigCPtr, (int)arg0, arg1, arg2); }

  internal SignalMouseEvent(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalMouseEvent obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalMouseEvent() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Deleted only while owned; ownership is cleared first so the finalizer cannot delete it
          // twice.
          InputPINVOKE.delete_SignalMouseEvent(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public common.connection connect(Action<IInputContext.eMouseButton, int, int> callback) { 
    // A null callback is sent as a zero handle. Otherwise the native-backed MouseEvent from
    // makeNative supplies the pointer, and the connection is created with ownership true.
    return new common.connection(InputPINVOKE.SignalMouseEvent_connect__SWIG_0(swigCPtr, callback != null ? MouseEvent.getCPtr(MouseEvent.makeNative(new MouseEvent(callback))) : new HandleRef(null, IntPtr.Zero)), true);
}

  public common.connection connect(int arg0, Action<IInputContext.eMouseButton, int, int> callback) { 
    // arg0 is passed to native code unchanged, together with the callback.
    return new common.connection(InputPINVOKE.SignalMouseEvent_connect__SWIG_1(swigCPtr, arg0, callback != null ? MouseEvent.getCPtr(MouseEvent.makeNative(new MouseEvent(callback))) : new HandleRef(null, IntPtr.Zero)), true);
}

}

}
