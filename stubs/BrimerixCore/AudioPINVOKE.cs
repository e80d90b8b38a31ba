// Stands in for the native core library's audio module, which is not in this repository. There is
// no audio device here: monitoring starts without error and finds no devices and no Bluetooth
// headset, so its signals fire only when called.
using System;
using System.Runtime.InteropServices;
using Brimerix.Swig.common;

namespace Brimerix.Swig.audio {

internal class AudioPINVOKE {

  internal class SWIGPendingException : NativePendingException {
  }

  /// <summary>
  /// A native AudioDevicesState: its three signals, and the result of its last start, which it
  /// keeps while the start callback may still read it.
  /// </summary>
  private class AudioDevices {
    internal readonly NativeSignal OnMute = new NativeSignal();
    internal readonly NativeSignal OnBtHeadsetPluggedIn = new NativeSignal();
    internal readonly NativeSignal OnStateChanged = new NativeSignal();
    internal readonly NativeErrorCode StartResult = new NativeErrorCode(0, NativeErrorCategory.System);
  }

  public static IntPtr new_AudioDevicesState() => NativeCore.Handle(new AudioDevices());
  public static IntPtr AudioDevicesState_onMute_get(HandleRef self) => NativeCore.Handle(NativeCore.Get<AudioDevices>(self).OnMute);
  public static IntPtr AudioDevicesState_onBtHeadsetPluggedIn_get(HandleRef self) => NativeCore.Handle(NativeCore.Get<AudioDevices>(self).OnBtHeadsetPluggedIn);
  public static IntPtr AudioDevicesState_onStateChanged_get(HandleRef self) => NativeCore.Handle(NativeCore.Get<AudioDevices>(self).OnStateChanged);
  public static void AudioDevicesState_stop(HandleRef self) { }
  public static bool AudioDevicesState_isBtHeadsetPluggedIn(HandleRef self) => false;
  public static int AudioDevicesState_getAudioState(HandleRef self) => (int)AudioState.AUDIOSTATE_NO_DEVICES;

  public static void delete_AudioDevicesState(HandleRef self) {
    NativeCore.Delete(new HandleRef(null, NativeCore.Handle(NativeCore.Get<AudioDevices>(self).StartResult)));
    NativeCore.Delete(self);
  }

  /// <summary>
  /// Reports the start's result, success, to the callback by reference.
  /// </summary>
  public static void AudioDevicesState_start(HandleRef self, HandleRef callback) {
    IntPtr result = NativeCore.Handle(NativeCore.Get<AudioDevices>(self).StartResult);
    NativeCore.Call<ErrorCodeConstRefCallbackImpl.SwigDelegateErrorCodeConstRefCallbackImpl_2>(callback)?.Invoke(result);
  }

  public static IntPtr new_AudioStateCallbackImpl() => NativeCore.NewDirector();
  public static void delete_AudioStateCallbackImpl(HandleRef self) => NativeCore.Delete(self);
  public static void AudioStateCallbackImpl_director_connect(HandleRef self, AudioStateCallbackImpl.SwigDelegateAudioStateCallbackImpl_0 pin, AudioStateCallbackImpl.SwigDelegateAudioStateCallbackImpl_1 unpin, AudioStateCallbackImpl.SwigDelegateAudioStateCallbackImpl_2 call) => NativeCore.ConnectDirector(self, pin, unpin, call);
  public static void AudioStateCallbackImpl_pin(HandleRef self) { }
  public static bool AudioStateCallbackImpl_unpin(HandleRef self) => false;
  public static IntPtr new_AudioStateCallback(HandleRef impl) => NativeCore.NewCallback(impl);
  public static void delete_AudioStateCallback(HandleRef self) => NativeCore.Delete(self);
  public static void AudioStateCallback_call(HandleRef self, int arg0) => NativeCore.Call<AudioStateCallbackImpl.SwigDelegateAudioStateCallbackImpl_2>(self)?.Invoke(arg0);

  public static void delete_SignalAudioStateCallback(HandleRef self) => NativeCore.Delete(self);
  public static IntPtr SignalAudioStateCallback_connect(HandleRef self, HandleRef callback) => NativeCore.Get<NativeSignal>(self).Connect(null, NativeCore.Get<NativeCallback>(callback));
  public static void SignalAudioStateCallback_disconnect_all_slots(HandleRef self) => NativeCore.Get<NativeSignal>(self).DisconnectAll();

}

}
