/*
 * Wraps a native error-category object for the beaming manager and lists eight codes between its
 * marker values; getErrorCode turns an integer into an owned error_code through native code.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class BeamingManagerErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BeamingManagerErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BeamingManagerErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BeamingManagerErrors() {
    Dispose();
  }

  /// <summary>
  /// Locks on the instance so that only one Dispose call sees a nonzero handle; after that, the
  /// zero handle skips both the delete and the reset.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_BeamingManagerErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public enum ErrorCode {
    ErrorValue_Success,
    /// <summary>
    /// SessionNotConnected is 21880 and InvalidSourceParameters 21887, so ErrorValue_AfterLast is
    /// 21888.
    /// </summary>
    ErrorValue_BeforeFirst = 21879,
    SessionNotConnected,
    AlreadyBeamingUsingManager,
    AlreadyBeamingInternally,
    BeamingNotActivated,
    InvalidParameter,
    CapturePermissionRejected,
    BeamingAborted,
    InvalidSourceParameters,
    ErrorValue_AfterLast
  }

  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.BeamingManagerErrors_getErrorCode(value), true);
  }

  public BeamingManagerErrors() : this(CommonPINVOKE.new_BeamingManagerErrors(), true) {
  }

}

}
