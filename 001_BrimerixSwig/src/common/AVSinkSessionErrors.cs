/*
 * Wraps a native error-category object for AV sink sessions and mirrors its codes in a managed
 * enum. The constructor stores the native pointer and an ownership flag. Dispose and the finalizer
 * free the native object only when that flag is set. getErrorCode passes an integer to native code
 * and wraps the result as an owned error_code.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class AVSinkSessionErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal AVSinkSessionErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AVSinkSessionErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AVSinkSessionErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_AVSinkSessionErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public enum ErrorCode {
    ErrorValue_Success,
    /// <summary>
    /// ErrorValue_Success is 0 and each later member counts up from this base, so InvalidParams is
    /// 21950, Unknown 21959 and ErrorValue_AfterLast 21960.
    /// </summary>
    ErrorValue_BeforeFirst = 21949,
    InvalidParams,
    AlreadyStarted,
    ConnectionFailed,
    PeerDisconnected,
    HostDisconnected,
    DepacketizerFailed,
    PipelineFailed,
    InvalidState,
    OperationInProgress,
    Unknown,
    ErrorValue_AfterLast
  }

  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.AVSinkSessionErrors_getErrorCode(value), true);
  }

  public AVSinkSessionErrors() : this(CommonPINVOKE.new_AVSinkSessionErrors(), true) {
  }

}

}
