/*
 * Wraps a native error-category object for bandwidth management and lists eight readiness and
 * timeout codes between its marker values. On disposal the wrapper frees its native object only
 * when it owns it.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class BandwidthManagementErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BandwidthManagementErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BandwidthManagementErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BandwidthManagementErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_BandwidthManagementErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public enum ErrorCode {
    ErrorValue_Success,
    /// <summary>
    /// SocketMediaTargetNotReady is 21320 and RtspClientNotReady 21327, so ErrorValue_AfterLast is
    /// 21328.
    /// </summary>
    ErrorValue_BeforeFirst = 21319,
    SocketMediaTargetNotReady,
    QueuedMediaStreamNotReady,
    EncoderNotReady,
    RmiInitFailure,
    RmiTimedOut,
    KeepAliveTimeout,
    RmiNotReady,
    RtspClientNotReady,
    ErrorValue_AfterLast
  }

  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.BandwidthManagementErrors_getErrorCode(value), true);
  }

  /// <summary>
  /// Creates a fresh native object and takes ownership of it, so Dispose or the finalizer deletes
  /// it.
  /// </summary>
  public BandwidthManagementErrors() : this(CommonPINVOKE.new_BandwidthManagementErrors(), true) {
  }

}

}
