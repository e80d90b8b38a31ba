/*
 * Wraps another native error category in the same owning pattern. The parameterless constructor
 * creates and owns the native object, and Dispose or the finalizer releases it at most once.
 * getErrorCode converts an int into an owning error_code through native code. The enum lists seven
 * codes, 20550 to 20556, between its sentinels.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class IpLinkErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal IpLinkErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IpLinkErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IpLinkErrors() {
    Dispose();
  }

  /// <summary>
  /// Deletes the native object only if owned, then zeroes the handle, so repeated calls do nothing.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_IpLinkErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Ownership of the native result passes to the returned wrapper.
  /// </summary>
  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.IpLinkErrors_getErrorCode(value), true);
  }

  public IpLinkErrors() : this(CommonPINVOKE.new_IpLinkErrors(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    ErrorValue_BeforeFirst = 20549,
    IpLinkInvalidState = 20550,
    IpLinkActionCanceled = 20551,
    IpLinkRequestIfaceIsDown = 20552,
    IpLinkFailedRaisingTcpServer = 20553,
    IpLinkServerIsNotReadyForConnection = 20554,
    IpLinkIfaceMonitorFailedToStart = 20555,
    IpLinkRemoteIfaceMonitorFailedToStart = 20556,
    ErrorValue_AfterLast = 20557
  }
}

}
