/*
 * Wraps a native error-category object for the audio mixer and lists six codes between its marker
 * values; disposal and getErrorCode follow the owned-handle pattern.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class AudioMixerErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal AudioMixerErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AudioMixerErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AudioMixerErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_AudioMixerErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public enum ErrorCode {
    ErrorValue_Success,
    /// <summary>
    /// NoAudioInDevice is 20240 and AudioDeviceMonitoring 20245, so ErrorValue_AfterLast is 20246.
    /// </summary>
    ErrorValue_BeforeFirst = 20239,
    NoAudioInDevice,
    NoAudioOutDevice,
    NoAudioInOutDevice,
    CoInit,
    Enumerator,
    AudioDeviceMonitoring,
    ErrorValue_AfterLast
  }

  /// <summary>
  /// Passing true makes the returned error_code own its native object, so disposing that wrapper
  /// frees it.
  /// </summary>
  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.AudioMixerErrors_getErrorCode(value), true);
  }

  public AudioMixerErrors() : this(CommonPINVOKE.new_AudioMixerErrors(), true) {
  }

}

}
