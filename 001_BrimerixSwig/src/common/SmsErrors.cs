/*
 * Pairs an SMS error enum with getErrorCode, which turns an int into an owned error_code through
 * CommonPINVOKE. The parameterless constructor creates and owns a fresh unmanaged SmsErrors.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class SmsErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SmsErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SmsErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SmsErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SmsErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.SmsErrors_getErrorCode(value), true);
  }

  /// <summary>
  /// Passes true, so Dispose deletes the object this constructor created.
  /// </summary>
  public SmsErrors() : this(CommonPINVOKE.new_SmsErrors(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    /// <summary>
    /// Real codes lie strictly between BeforeFirst and AfterLast: 20010 through 20017, eight values
    /// in all.
    /// </summary>
    ErrorValue_BeforeFirst = 20009,
    InvalidParameter = 20010,
    SmsSendFailure = 20011,
    InvalidResponse = 20012,
    InvalidEvent = 20013,
    RequestFailure = 20014,
    NoTarget = 20015,
    ParseError = 20016,
    SmsMessageTooLong = 20017,
ErrorValue_AfterLast=20018
  }

}

}
