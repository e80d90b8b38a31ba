/*
 * Four audio states, from OK to missing playback, recording or all devices.
 */
namespace Brimerix.Swig.audio {
public enum AudioState {
  AUDIOSTATE_OK,
  AUDIOSTATE_NO_PLAYBACK_DEVICES,
  AUDIOSTATE_NO_RECORDING_DEVICES,
  AUDIOSTATE_NO_DEVICES
}

}
