/*
 * Exposes a native audio-device state object to C#: the default constructor creates and owns the
 * native object, and every other member forwards through AudioPINVOKE using the stored handle.
 * Callers read the three signal properties to subscribe, call start with an optional completion
 * callback, query isBtHeadsetPluggedIn or getAudioState, and call stop. After each native call, an
 * error the native side recorded is rethrown as a C# exception. Dispose, or the finalizer, deletes
 * the native object only while this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.audio {

public class AudioDevicesState : global::System.IDisposable {
  /// <summary>
  /// Handle to the native object; HandleRef keeps this wrapper reachable for the length of each
  /// P/Invoke call. Dispose resets it to zero.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True when Dispose must delete the native object; false for wrappers around objects owned
  /// elsewhere.
  /// </summary>
  private bool swigCMemOwnBase;

  public AudioDevicesState(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so the native call receives a null pointer.
  /// </summary>
  public static global::System.Runtime.InteropServices.HandleRef getCPtr(AudioDevicesState obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~AudioDevicesState() {
    Dispose();
  }

  /// <summary>
  /// A second call finds a zero handle and deletes nothing, because ownership is cleared before the
  /// native delete and the handle is zeroed afterwards.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          AudioPINVOKE.delete_AudioDevicesState(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Each read builds a new non-owning wrapper around the signal held by the native object, so
  /// disposing that wrapper leaves the signal in place; a zero pointer gives null.
  /// </summary>
  public Brimerix.Swig.common.SignalTwoBoolCallback onMute {
    get {
      global::System.IntPtr cPtr = AudioPINVOKE.AudioDevicesState_onMute_get(swigCPtr);
      Brimerix.Swig.common.SignalTwoBoolCallback ret = (cPtr == global::System.IntPtr.Zero) ? null : new Brimerix.Swig.common.SignalTwoBoolCallback(cPtr, false);
      // Rethrows an error the native side recorded during the call, before any wrapper is
      // returned.
      if (AudioPINVOKE.SWIGPendingException.Pending) throw AudioPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public Brimerix.Swig.common.SignalBoolCallback onBtHeadsetPluggedIn {
    get {
      global::System.IntPtr cPtr = AudioPINVOKE.AudioDevicesState_onBtHeadsetPluggedIn_get(swigCPtr);
      Brimerix.Swig.common.SignalBoolCallback ret = (cPtr == global::System.IntPtr.Zero) ? null : new Brimerix.Swig.common.SignalBoolCallback(cPtr, false);
      if (AudioPINVOKE.SWIGPendingException.Pending) throw AudioPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SignalAudioStateCallback onStateChanged {
    get {
      global::System.IntPtr cPtr = AudioPINVOKE.AudioDevicesState_onStateChanged_get(swigCPtr);
      SignalAudioStateCallback ret = (cPtr == global::System.IntPtr.Zero) ? null : new SignalAudioStateCallback(cPtr, false);
      if (AudioPINVOKE.SWIGPendingException.Pending) throw AudioPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Creates a new native object; passing true makes this wrapper its owner.
  /// </summary>
  public AudioDevicesState() : this(AudioPINVOKE.new_AudioDevicesState(), true) {
  }

  public void start(global::System.Action<Brimerix.Swig.common.error_code> callback) {
    // A null callback is sent as a zero handle; otherwise the Action is wrapped, turned into a
    // native callback and passed by pointer.
    AudioPINVOKE.AudioDevicesState_start(swigCPtr, (callback != null) ? Brimerix.Swig.common.ErrorCodeConstRefCallback.getCPtr(Brimerix.Swig.common.ErrorCodeConstRefCallback.makeNative(new Brimerix.Swig.common.ErrorCodeConstRefCallback(callback))) : new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero));
    if (AudioPINVOKE.SWIGPendingException.Pending) throw AudioPINVOKE.SWIGPendingException.Retrieve();
  }

  public void stop() {
    AudioPINVOKE.AudioDevicesState_stop(swigCPtr);
    if (AudioPINVOKE.SWIGPendingException.Pending) throw AudioPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool isBtHeadsetPluggedIn() {
    bool ret = AudioPINVOKE.AudioDevicesState_isBtHeadsetPluggedIn(swigCPtr);
    if (AudioPINVOKE.SWIGPendingException.Pending) throw AudioPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public AudioState getAudioState() {
    AudioState ret = (AudioState)AudioPINVOKE.AudioDevicesState_getAudioState(swigCPtr);
    if (AudioPINVOKE.SWIGPendingException.Pending) throw AudioPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Members take the default values 0, 1 and 2 in order.
  /// </summary>
  public enum MixerFlag {
    MIXER_NONE,
    MIXER_IN,
    MIXER_OUT
  }

}

}
