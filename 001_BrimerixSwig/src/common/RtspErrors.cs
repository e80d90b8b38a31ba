/*
 * Declares the Rtsp error category, eight codes from 21340 (BadState) to 21347 (StartFailure),
 * plus a disposable wrapper around a native category object. Dispose frees native memory only when
 * the wrapper owns it, and the finalizer calls the same Dispose as a fallback.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {
public class RtspErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RtspErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RtspErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RtspErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_RtspErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The value is not range-checked on this side; it goes to native code as it is.
  /// </summary>
  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.RtspErrors_getErrorCode(value), true);
  }

  /// <summary>
  /// Allocates a new native object and owns it, so Dispose or the finalizer will delete it.
  /// </summary>
  public RtspErrors() : this(CommonPINVOKE.new_RtspErrors(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    ErrorValue_BeforeFirst = 21339,
    BadState = ErrorValue_BeforeFirst + 1,
    ConnectionCanceled = ErrorValue_BeforeFirst + 2,
    PeerDisconnected = ErrorValue_BeforeFirst + 3,
    HostDisconnected = ErrorValue_BeforeFirst + 4,
    /// <summary>
    /// RtspSocketFailure = 21339 + 5 = 21344.
    /// </summary>
    RtspSocketFailure = ErrorValue_BeforeFirst + 5,
    RtspSetupFailure = ErrorValue_BeforeFirst + 6,
    RtspClientSessionFailure = ErrorValue_BeforeFirst + 7,
    StartFailure = ErrorValue_BeforeFirst + 8,
    ErrorValue_AfterLast = ErrorValue_BeforeFirst + 9
  }
}
}
