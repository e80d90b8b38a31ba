/*
 * Wraps a native error-category object for the AV stack, whose enum has one code between its
 * marker values; lifetime and code lookup follow the same owned-handle pattern as the other error
 * classes.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class AVStackErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal AVStackErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle, so native calls get a null pointer instead of a
  /// NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(AVStackErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AVStackErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_AVStackErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public enum ErrorCode {
    ErrorValue_Success,
    /// <summary>
    /// RtpNetworkFailure follows the base, so it is 21920 and ErrorValue_AfterLast is 21921.
    /// </summary>
    ErrorValue_BeforeFirst = 21919,
    RtpNetworkFailure,
    ErrorValue_AfterLast
  }

  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.AVStackErrors_getErrorCode(value), true);
  }

  public AVStackErrors() : this(CommonPINVOKE.new_AVStackErrors(), true) {
  }

}

}
