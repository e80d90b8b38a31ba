/*
 * Wraps a native signal whose slots receive a bool and a BluetoothPeerVector. Each connect
 * overload wraps the managed Action in a PeerListUpdateCallback, converts it with makeNative, and
 * passes its pointer to native code. It returns a connection wrapper built with true as its
 * ownership flag. Calling call emits one bool and vector pair to every connected slot.
 */
namespace Brimerix.Swig.bluetooth {
using System;
using System.Runtime.InteropServices;

public class SignalPeerListUpdateCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalPeerListUpdateCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalPeerListUpdateCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalPeerListUpdateCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Ownership is cleared before the native delete, so repeated disposal releases the object
        // once.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          BluetoothPINVOKE.delete_SignalPeerListUpdateCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public Brimerix.Swig.common.connection connect(Action<bool, BluetoothPeerVector> callback) {
    // If callback is null, a zero handle is sent instead of a native callback.
    return new Brimerix.Swig.common.connection(BluetoothPINVOKE.SignalPeerListUpdateCallback_connect__SWIG_0(swigCPtr, (callback != null) ? PeerListUpdateCallback.getCPtr(PeerListUpdateCallback.makeNative(new PeerListUpdateCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public Brimerix.Swig.common.connection connect(int arg0, Action<bool, BluetoothPeerVector> callback) {
    // Same as the first overload, with arg0 forwarded to native code unchanged.
    return new Brimerix.Swig.common.connection(BluetoothPINVOKE.SignalPeerListUpdateCallback_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? PeerListUpdateCallback.getCPtr(PeerListUpdateCallback.makeNative(new PeerListUpdateCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    BluetoothPINVOKE.SignalPeerListUpdateCallback_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    // Reports whether the native signal currently has no connected slots.
    return BluetoothPINVOKE.SignalPeerListUpdateCallback_empty(swigCPtr);
  }

  public uint num_slots() {
    return BluetoothPINVOKE.SignalPeerListUpdateCallback_num_slots(swigCPtr);
  }

  public void call(bool arg0, BluetoothPeerVector arg1) {
    // arg1 is converted directly with BluetoothPeerVector.getCPtr, with no null test in this
    // method.
    BluetoothPINVOKE.SignalPeerListUpdateCallback_call(swigCPtr, arg0, BluetoothPeerVector.getCPtr(arg1));
  }

}

}
