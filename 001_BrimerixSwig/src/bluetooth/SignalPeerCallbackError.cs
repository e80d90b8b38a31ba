/*
 * Wraps a native signal whose slots receive a BluetoothPeer together with an error_code. Each
 * connect overload wraps the managed two-argument Action in a PeerCallbackError, converts it with
 * makeNative, and passes that pointer to native code. It returns a connection wrapper built with
 * true as its ownership flag. Calling call emits one peer and error pair to the connected slots.
 */
namespace Brimerix.Swig.bluetooth {
using System;
using System.Runtime.InteropServices;

public class SignalPeerCallbackError : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalPeerCallbackError(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignalPeerCallbackError obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignalPeerCallbackError() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Only an owning wrapper deletes the native signal; a non-owning one just drops its
        // handle.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          BluetoothPINVOKE.delete_SignalPeerCallbackError(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public Brimerix.Swig.common.connection connect(Action<BluetoothPeer, Brimerix.Swig.common.error_code> callback) {
    // If callback is null, a zero handle is sent and no PeerCallbackError is created.
    return new Brimerix.Swig.common.connection(BluetoothPINVOKE.SignalPeerCallbackError_connect__SWIG_0(swigCPtr, (callback != null) ? PeerCallbackError.getCPtr(PeerCallbackError.makeNative(new PeerCallbackError(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public Brimerix.Swig.common.connection connect(int arg0, Action<BluetoothPeer, Brimerix.Swig.common.error_code> callback) {
    // Same as the first overload, with arg0 forwarded to native code unchanged.
    return new Brimerix.Swig.common.connection(BluetoothPINVOKE.SignalPeerCallbackError_connect__SWIG_1(swigCPtr, arg0, (callback != null) ? PeerCallbackError.getCPtr(PeerCallbackError.makeNative(new PeerCallbackError(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    BluetoothPINVOKE.SignalPeerCallbackError_disconnect_all_slots(swigCPtr);
  }

  public bool empty() {
    return BluetoothPINVOKE.SignalPeerCallbackError_empty(swigCPtr);
  }

  public uint num_slots() {
    return BluetoothPINVOKE.SignalPeerCallbackError_num_slots(swigCPtr);
  }

  public void call(BluetoothPeer arg0, Brimerix.Swig.common.error_code arg1) {
    // A null peer is sent as a zero handle, while arg1 is converted directly with
    // error_code.getCPtr.
    BluetoothPINVOKE.SignalPeerCallbackError_call(swigCPtr, (arg0 != null) ? BluetoothPeer.getCPtr(arg0) : new HandleRef(null, IntPtr.Zero), Brimerix.Swig.common.error_code.getCPtr(arg1));
  }

}

}
