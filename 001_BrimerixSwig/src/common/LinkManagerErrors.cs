/*
 * Wraps a native error category object and owns it. Dispose or the finalizer deletes it once,
 * under a lock. getErrorCode passes an int to native code and returns an owning error_code. The
 * enum holds nine codes, 20450 to 20458, between the BeforeFirst and AfterLast sentinels.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class LinkManagerErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal LinkManagerErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LinkManagerErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~LinkManagerErrors() {
    Dispose();
  }

  /// <summary>
  /// The owned flag is cleared before the native delete, and the handle is zeroed after it, so a
  /// second call does nothing.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_LinkManagerErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The caller receives ownership of the native error_code.
  /// </summary>
  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.LinkManagerErrors_getErrorCode(value), true);
  }

  public LinkManagerErrors() : this(CommonPINVOKE.new_LinkManagerErrors(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    /// <summary>
    /// Real codes lie strictly between this sentinel and AfterLast.
    /// </summary>
    ErrorValue_BeforeFirst = 20449,
    LinkManagerInvalidState = 20450,
    LinkManagerActionCanceled = 20451,
    LinkManagerRmiConnectionFailed = 20452,
    LinkManagerRmiServerSideFailedResponding = 20453,
    LinkManagerLinkDoesntExist = 20454,
    LinkManagerLinkIsntConnected = 20455,
    LinkManagerThisLinkIsAlreadyUp = 20456,
    LinkManagerOpLevelIsEqualOrHigher = 20457,
    LinkManagerNoActiveLink = 20458,
    ErrorValue_AfterLast = 20459
  }
}

}
