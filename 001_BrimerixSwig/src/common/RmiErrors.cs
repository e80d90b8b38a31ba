/*
 * Lists fourteen Rmi error codes, 20900 to 20913, and wraps a native category object. Dispose
 * frees native memory only while swigCMemOwn is true, and it clears the flag first so the
 * finalizer does not repeat the delete. getErrorCode turns any int into an error_code that the
 * caller owns.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {
public class RmiErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RmiErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns the stored handle, and ownership stays with obj.
  /// </summary>
  internal static HandleRef getCPtr(RmiErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RmiErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_RmiErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.RmiErrors_getErrorCode(value), true);
  }

  public RmiErrors() : this(CommonPINVOKE.new_RmiErrors(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    /// <summary>
    /// Offsets run from 1 to 14 in order, e.g. ResponseTimeout = 20899 + 14 = 20913;
    /// ErrorValue_AfterLast at 20914 bounds the range and is not a code itself.
    /// </summary>
    ErrorValue_BeforeFirst = 20899,
    ParsingFailure = ErrorValue_BeforeFirst + 1,
    ResponseNoContentField = ErrorValue_BeforeFirst + 2,
    ResponseNoIdField = ErrorValue_BeforeFirst + 3,
    ResponseTooLate = ErrorValue_BeforeFirst + 4,
    InvalidState = ErrorValue_BeforeFirst + 5,
    ResponseNoEvent = ErrorValue_BeforeFirst + 6,
    Unknown = ErrorValue_BeforeFirst + 7,
    ServiceTeardown = ErrorValue_BeforeFirst + 8,
    InitFailure = ErrorValue_BeforeFirst + 9,
    InvalidRequest = ErrorValue_BeforeFirst + 10,
    MethodNotFound = ErrorValue_BeforeFirst + 11,
    MethodFailure = ErrorValue_BeforeFirst + 12,
    Internal = ErrorValue_BeforeFirst + 13,
    ResponseTimeout = ErrorValue_BeforeFirst + 14,
    ErrorValue_AfterLast = ErrorValue_BeforeFirst + 15
  }
}
}
