/*
 * Declares ten share service errors, 21550 to 21559, covering upload tokens, sink, link and client
 * state, file checks, cancellation and web failures, beside a native category wrapper.
 * getErrorCode turns an int into an owned error_code, and Dispose deletes this object's native
 * counterpart only when the wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {
public class ShareServiceErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ShareServiceErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null argument yields a zero handle rather than reading a field of obj.
  /// </summary>
  internal static HandleRef getCPtr(ShareServiceErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ShareServiceErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_ShareServiceErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.ShareServiceErrors_getErrorCode(value), true);
  }

  /// <summary>
  /// Creates a new native object and owns it.
  /// </summary>
  public ShareServiceErrors() : this(CommonPINVOKE.new_ShareServiceErrors(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    /// <summary>
    /// Offsets count up by one, so WebError = 21549 + 10 = 21559, and ErrorValue_AfterLast = 21560
    /// ends the range.
    /// </summary>
    ErrorValue_BeforeFirst = 21549,
    InvalidUploadToken = ErrorValue_BeforeFirst + 1,
    ExpiredUploadToken = ErrorValue_BeforeFirst + 2,
    InvalidSeedLength = ErrorValue_BeforeFirst + 3,
    InvalidSinkState = ErrorValue_BeforeFirst + 4,
    InvalidLinkState = ErrorValue_BeforeFirst + 5,
    InvalidShareClientState = ErrorValue_BeforeFirst + 6,
    InvalidFile = ErrorValue_BeforeFirst + 7,
    FileTooLarge = ErrorValue_BeforeFirst + 8,
    Canceled = ErrorValue_BeforeFirst + 9,
    WebError = ErrorValue_BeforeFirst + 10,
    ErrorValue_AfterLast = ErrorValue_BeforeFirst + 11
  }
}
}
