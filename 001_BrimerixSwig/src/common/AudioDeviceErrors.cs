/*
 * Wraps a native error-category object for audio devices and lists sixteen codes between its
 * marker values. Disposal frees the native object only when the wrapper owns it, and getErrorCode
 * builds an owned error_code from an integer.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class AudioDeviceErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal AudioDeviceErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AudioDeviceErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AudioDeviceErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_AudioDeviceErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs even when the handle was already zero, so disposing twice still leaves the finalizer
      // suppressed.
      GC.SuppressFinalize(this);
    }
  }

  public enum ErrorCode {
    ErrorValue_Success,
    /// <summary>
    /// NoRecordingDevices is 20220 and StartBtScoMediaTargetFailure 20235, which makes
    /// ErrorValue_AfterLast 20236, below AudioMixerErrors' base of 20239.
    /// </summary>
    ErrorValue_BeforeFirst = 20219,
    NoRecordingDevices,
    NoPlaybackDevices,
    NoAudioDevices,
    AlreadyStarted,
    Stopping,
    InputAlreadyOpen,
    InputMemoryAllocation,
    OutputAlreadyOpen,
    OutputMemoryAllocation,
    StartEncoderFailure,
    StartDecoderFailure,
    StartAecCapturerFailure,
    StartWasapiCapturerFailure,
    StartWasapiRendererFailure,
    StartBtScoMediaSourceFailure,
    StartBtScoMediaTargetFailure,
    ErrorValue_AfterLast
  }

  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.AudioDeviceErrors_getErrorCode(value), true);
  }

  public AudioDeviceErrors() : this(CommonPINVOKE.new_AudioDeviceErrors(), true) {
  }

}

}
