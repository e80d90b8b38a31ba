/*
 * Lets managed code subscribe to a native signal that reports an AudioState. connect wraps the
 * action in an AudioStateCallback, passes it through makeNative and hands the resulting pointer to
 * the native connect. The native connection comes back in an owning connection object.
 * disconnect_all_slots removes every slot from the native signal.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.audio {

/// <summary>
/// Managed handle on a native signal whose slots take an AudioState. Disposal deletes the native
/// object only when swigCMemOwn is set.
/// </summary>
public class SignalAudioStateCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SignalAudioStateCallback(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  ~SignalAudioStateCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          AudioPINVOKE.delete_SignalAudioStateCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public Brimerix.Swig.common.connection connect(System.Action<AudioState> callback) {
    // A null action is sent as a zero handle rather than wrapped.
    return new Brimerix.Swig.common.connection(AudioPINVOKE.SignalAudioStateCallback_connect(swigCPtr, callback != null ? AudioStateCallback.getCPtr(AudioStateCallback.makeNative(new AudioStateCallback(callback))) : new HandleRef(null, IntPtr.Zero)), true);
  }

  public void disconnect_all_slots() {
    AudioPINVOKE.SignalAudioStateCallback_disconnect_all_slots(swigCPtr);
  }

}

}
