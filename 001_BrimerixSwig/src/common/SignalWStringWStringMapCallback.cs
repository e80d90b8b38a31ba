/*
 * Gives managed code a handle on an unmanaged signal that broadcasts a MapWstringWstring. Handlers
 * become WStringWStringMapCallback wrappers on connect, and each connect returns an owning
 * connection. call sends a map to every slot by its handle, while disconnect_all_slots, empty and
 * num_slots forward straight to CommonPINVOKE.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class SignalWStringWStringMapCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalWStringWStringMapCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle rather than throwing.
  /// </summary>
  internal static HandleRef getCPtr(SignalWStringWStringMapCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalWStringWStringMapCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SignalWStringWStringMapCallback(swigCPtr);
        }
        // Zeroing the handle makes later Dispose calls skip the delete, and getCPtr then hands out
        // the zero handle.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public connection connect(Action<MapWstringWstring> callback) {
    return new connection(CommonPINVOKE.SignalWStringWStringMapCallback_connect__SWIG_0(swigCPtr, callback != null ? WStringWStringMapCallback.getCPtr(WStringWStringMapCallback.makeNative(new WStringWStringMapCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public connection connect(int arg0, Action<MapWstringWstring> callback) {
    return new connection(CommonPINVOKE.SignalWStringWStringMapCallback_connect__SWIG_1(swigCPtr, arg0, callback != null ? WStringWStringMapCallback.getCPtr(WStringWStringMapCallback.makeNative(new WStringWStringMapCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    CommonPINVOKE.SignalWStringWStringMapCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.SignalWStringWStringMapCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return CommonPINVOKE.SignalWStringWStringMapCallback_num_slots(swigCPtr);
  }

  public void call(MapWstringWstring arg0) {
    // The map crosses as the handle returned by MapWstringWstring.getCPtr.
    CommonPINVOKE.SignalWStringWStringMapCallback_call(swigCPtr, MapWstringWstring.getCPtr(arg0));
  }

}

}
