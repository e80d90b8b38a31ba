/*
 * Wraps a native error category object and the numbering of its codes for managed callers. The
 * parameterless constructor creates the native object and the wrapper owns it; Dispose or the
 * finalizer frees it once. The static getErrorCode hands a raw int to native code and wraps the
 * error_code it returns. The ErrorCode enum mirrors the native values as one contiguous block
 * between two sentinels.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class IosErrors : IDisposable {
  /// <summary>
  /// The native pointer is held in a HandleRef so the managed wrapper stays reachable while any
  /// native call that receives it is running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True while this wrapper must delete the native object. It is cleared before the delete, so a
  /// second Dispose cannot delete it again.
  /// </summary>
  protected bool swigCMemOwn;

  internal IosErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IosErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IosErrors() {
    Dispose();
  }

  /// <summary>
  /// The handle is zeroed after the optional delete, so any later call skips the native work.
  /// SuppressFinalize stops the finalizer from repeating it.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_IosErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The returned error_code is constructed as owning, so disposing it frees its native object.
  /// </summary>
  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.IosErrors_getErrorCode(value), true);
  }

  public IosErrors() : this(CommonPINVOKE.new_IosErrors(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    /// <summary>
    /// Real codes lie strictly between BeforeFirst and AfterLast, here 20020 through 20048.
    /// </summary>
    ErrorValue_BeforeFirst = 20019,
    AppLostForeground = 20020,
    InvalidPeer = 20021,
    Cancelled = 20022,
    DeprecatedDontUseThisErrorSendFailed = 20023,
    AppForegroundLocked = 20024,
    PairingFailed = 20025,
    AppStateUnknown = 20026,
    InvalidAppVersionTooOld = 20027,
    AppFailedToLaunch = 20028,
    Interrupted = 20029,
    DecryptInitFailed = 20030,
    DecryptFailed = 20031,
    InvalidCmd = 20032,
    InvalidAppVersionTooNew = 20033,
    WindowsOsTooOld = 20034,
    SmsDialogNotShowed = 20035,
    SmsDialogNotApproved = 20036,
    DependencyDisconnected = 20037,
    InternalError = 20038,
    InternalAppError = 20039,
    DeviceNotFound = 20040,
    DeviceConnectFailed = 20041,
    DeviceLost = 20042,
    DeviceConnectNotAllowed = 20043,
    DeviceConnectInitFailed = 20044,
    ServiceUninitialized = 20045,
    ErrorReceivingData = 20046,
    ErrorSendingData = 20047,
    DataDoesNotExist = 20048,
    ErrorValue_AfterLast = 20049
  }
}

}
