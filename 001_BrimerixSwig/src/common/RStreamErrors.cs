/*
 * Maps the RStream error category to the codes 20700 to 20704 and wraps a native category object
 * in a HandleRef. The static getErrorCode passes the raw int to native code and wraps the returned
 * error_code with ownership.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {
public class RStreamErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RStreamErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RStreamErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RStreamErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locking the instance stops two threads that call Dispose at the same time from both reaching
    // the native delete.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_RStreamErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.RStreamErrors_getErrorCode(value), true);
  }

  public RStreamErrors() : this(CommonPINVOKE.new_RStreamErrors(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    ErrorValue_BeforeFirst = 20699,
    ErrorStartingUnreliableStream = ErrorValue_BeforeFirst + 1,
    ErrorCreatingPPOSIface = ErrorValue_BeforeFirst + 2,
    ErrorRStreamStopped = ErrorValue_BeforeFirst + 3,
    ErrorRStreamInitFailed = ErrorValue_BeforeFirst + 4,
    /// <summary>
    /// ErrorInternal = 20699 + 5 = 20704 is the last real code.
    /// </summary>
    ErrorInternal = ErrorValue_BeforeFirst + 5,
    ErrorValue_AfterLast = ErrorValue_BeforeFirst + 6
  }
}
}
