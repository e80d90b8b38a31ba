/*
 * Wraps a native signal that passes a BluetoothPeer to its connected slots. Each connect overload
 * wraps the managed Action in a PeerCallback, converts it with makeNative, and hands the resulting
 * pointer to native code. It returns a connection wrapper built with true as its ownership flag.
 * Calling call emits one peer to the connected slots.
 */
namespace Brimerix.Swig.bluetooth {
using System;
using System.Runtime.InteropServices;

public class SignalPeerCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalPeerCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalPeerCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalPeerCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          BluetoothPINVOKE.delete_SignalPeerCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// If callback is null, a zero handle is sent instead of a wrapper.
  /// </summary>
  public Brimerix.Swig.common.connection connect(Action<BluetoothPeer> callback) {
    return new Brimerix.Swig.common.connection(BluetoothPINVOKE.SignalPeerCallback_connect__SWIG_0(swigCPtr, (callback != null) ? PeerCallback.getCPtr(PeerCallback.makeNative(new PeerCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  /// <summary>
  /// Same as the overload above, except that arg0 is forwarded to native code unchanged.
  /// </summary>
  public Brimerix.Swig.common.connection connect(int arg0, Action<BluetoothPeer> callback) {
    return new Brimerix.Swig.common.connection(BluetoothPINVOKE.SignalPeerCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? PeerCallback.getCPtr(PeerCallback.makeNative(new PeerCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    BluetoothPINVOKE.SignalPeerCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return BluetoothPINVOKE.SignalPeerCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    // Returns the number of connected slots as reported by the native side.
    return BluetoothPINVOKE.SignalPeerCallback_num_slots(swigCPtr);
  }

  public void call(BluetoothPeer arg0) {
    // A null peer is sent as a zero handle rather than causing an exception here.
    BluetoothPINVOKE.SignalPeerCallback_call(swigCPtr, (arg0 != null) ? BluetoothPeer.getCPtr(arg0) : new HandleRef(null, IntPtr.Zero));
  }

}

}
