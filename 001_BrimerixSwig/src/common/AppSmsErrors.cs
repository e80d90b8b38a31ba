/*
 * Wraps a native error-category object for app SMS sending and lists ten codes between its marker
 * values. Ownership decides whether disposal frees the native object, and getErrorCode wraps a
 * native error_code.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class AppSmsErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// With cMemoryOwn false the wrapper only borrows the pointer: Dispose zeroes the handle but
  /// skips the native delete.
  /// </summary>
  internal AppSmsErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AppSmsErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AppSmsErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_AppSmsErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public enum ErrorCode {
    ErrorValue_Success,
    /// <summary>
    /// AppSmsSendAirplaneMode is 21520 and AppSmsReadPhoneStateMissing 21529, so
    /// ErrorValue_AfterLast is 21530.
    /// </summary>
    ErrorValue_BeforeFirst = 21519,
    AppSmsSendAirplaneMode,
    AppSmsSendPermissionDenied,
    AppSmsSendException,
    AppSmsSendTimeout,
    AppSmsSendRadioOff,
    AppSmsSendNoService,
    AppSmsSendNullPdu,
    AppSmsSendGenericFailure,
    AppSmsSendWrongTypeRequested,
    AppSmsReadPhoneStateMissing,
    ErrorValue_AfterLast
  }

  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.AppSmsErrors_getErrorCode(value), true);
  }

  public AppSmsErrors() : this(CommonPINVOKE.new_AppSmsErrors(), true) {
  }

}

}
