/*
 * Wraps a native error-category object for app connectivity and lists three codes between its
 * marker values; getErrorCode maps an integer to an owned error_code through native code.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class AppConnectivityErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal AppConnectivityErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AppConnectivityErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AppConnectivityErrors() {
    Dispose();
  }

  /// <summary>
  /// The lock, and clearing swigCMemOwn before the delete, keep the native object from being freed
  /// twice when Dispose and the finalizer both run.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_AppConnectivityErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public enum ErrorCode {
    ErrorValue_Success,
    /// <summary>
    /// IncompatibleApp is 21430, KeepAliveNotQueued 21432 and ErrorValue_AfterLast 21433.
    /// </summary>
    ErrorValue_BeforeFirst = 21429,
    IncompatibleApp,
    UnableToResolveServiceName,
    KeepAliveNotQueued,
    ErrorValue_AfterLast
  }

  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.AppConnectivityErrors_getErrorCode(value), true);
  }

  public AppConnectivityErrors() : this(CommonPINVOKE.new_AppConnectivityErrors(), true) {
  }

}

}
