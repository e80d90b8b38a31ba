/*
 * Exposes sink client error codes: the enum lists them by number, and getErrorCode asks
 * CommonPINVOKE for an error_code matching an int and returns it as an owned wrapper. The class
 * itself wraps an unmanaged object created by its public constructor.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class SinkClientErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SinkClientErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SinkClientErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SinkClientErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SinkClientErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public static error_code getErrorCode(int value) {
    // Passing true makes the new error_code own the returned object.
    return new error_code(CommonPINVOKE.SinkClientErrors_getErrorCode(value), true);
  }

  public SinkClientErrors() : this(CommonPINVOKE.new_SinkClientErrors(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    /// <summary>
    /// BeforeFirst and AfterLast bound the range, so the real codes run from 21200 to 21210, eleven
    /// values in all; Success sits apart at 0.
    /// </summary>
    ErrorValue_BeforeFirst = 21199,
    LinkNotConnected = 21200,
    InvalidState = 21201,
    LinkRestartFailed = 21202,
    SessionTeardown = 21203,
    FailedConnectingRmi = 21204,
    SessionWasTornDown = 21205,
    HidWillNotConnectUntilTimeout = 21206,
    AlreadyBeaming = 21207,
    NotBeaming = 21208,
    TearingDown = 21209,
    RequestTimeout = 21210,
ErrorValue_AfterLast=21211
  }

}

}
