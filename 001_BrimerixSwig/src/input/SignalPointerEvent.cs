/*
 * Wraps a native signal of pointer events. Managed actions are connected as slots, and the signal
 * can be called, counted, cleared of slots or disposed. Each connect turns the action into a
 * native-backed PointerEvent through makeNative and returns a connection wrapper that owns its
 * native object.
 */
namespace Brimerix.Swig.input {

using System;
using System.Runtime.InteropServices;

public class SignalPointerEvent : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// These four members act directly on the stored native pointer, which is zero after Dispose.
  /// </summary>
  public void disconnect_all_slots() { InputPINVOKE.SignalPointerEvent_disconnect_all_slots(swigCPtr); }
  public bool empty() { return InputPINVOKE.SignalPointerEvent_empty(swigCPtr); }
  public uint num_slots() { return InputPINVOKE.SignalPointerEvent_num_slots(swigCPtr); }
  /// <summary>
  /// The pointer type is sent as an int; the other four values are passed as they are.
  /// </summary>
  public void call(IInputContext.ePointerType arg0, uint arg1, int arg2, int arg3, bool arg4) { InputPINVOKE.SignalPointerEvent_call(swigCPtr, (int)arg0, arg1, arg2, arg3, arg4); }

  internal SignalPointerEvent(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalPointerEvent obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalPointerEvent() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Deleted only while owned; ownership is cleared first so the finalizer cannot delete it
          // twice.
          InputPINVOKE.delete_SignalPointerEvent(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public common.connection connect(Action<IInputContext.ePointerType, uint, int, int, bool> callback) { 
    // A null callback is sent as a zero handle. Otherwise the native-backed PointerEvent from
    // makeNative supplies the pointer, and the connection is created with ownership true.
    return new common.connection(InputPINVOKE.SignalPointerEvent_connect__SWIG_0(swigCPtr, callback != null ? PointerEvent.getCPtr(PointerEvent.makeNative(new PointerEvent(callback))) : new HandleRef(null, IntPtr.Zero)), true);
}

  public common.connection connect(int arg0, Action<IInputContext.ePointerType, uint, int, int, bool> callback) { 
    // arg0 is passed to native code unchanged, together with the callback.
    return new common.connection(InputPINVOKE.SignalPointerEvent_connect__SWIG_1(swigCPtr, arg0, callback != null ? PointerEvent.getCPtr(PointerEvent.makeNative(new PointerEvent(callback))) : new HandleRef(null, IntPtr.Zero)), true);
}

}

}
