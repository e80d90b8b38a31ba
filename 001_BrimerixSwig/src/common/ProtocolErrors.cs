/*
 * Declares the protocol error category as the numbers 22080 to 22087, next to a native object
 * wrapper. getErrorCode turns an int into a native error_code that the caller owns. Disposing,
 * whether explicit or through the finalizer, frees the native object only when this instance owns
 * it.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {
public class ProtocolErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ProtocolErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ProtocolErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ProtocolErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_ProtocolErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public static error_code getErrorCode(int value) {
    // The true flag makes the returned wrapper delete the native error_code when it is disposed.
    return new error_code(CommonPINVOKE.ProtocolErrors_getErrorCode(value), true);
  }

  public ProtocolErrors() : this(CommonPINVOKE.new_ProtocolErrors(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    /// <summary>
    /// Each member is this base plus an offset, e.g. NO_REMOTE_SERVICE = 22079 + 8 = 22087;
    /// ErrorValue_AfterLast (22088) only marks the end of the range.
    /// </summary>
    ErrorValue_BeforeFirst = 22079,
    UNINITIALIZED = ErrorValue_BeforeFirst + 1,
    COMPATIBLE_LOCAL_NEWER = ErrorValue_BeforeFirst + 2,
    COMPATIBLE_REMOTE_NEWER = ErrorValue_BeforeFirst + 3,
    INCOMPATIBLE_LOCAL_NEWER = ErrorValue_BeforeFirst + 4,
    INCOMPATIBLE_REMOTE_NEWER = ErrorValue_BeforeFirst + 5,
    LEGACY = ErrorValue_BeforeFirst + 6,
    INCOMPATIBLE_FLAVOR = ErrorValue_BeforeFirst + 7,
    NO_REMOTE_SERVICE = ErrorValue_BeforeFirst + 8,
    ErrorValue_AfterLast = ErrorValue_BeforeFirst + 9
  }
}
}
