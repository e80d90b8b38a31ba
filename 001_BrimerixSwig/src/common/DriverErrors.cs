namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Holder for the driver's error values. getErrorCode turns a value into an error_code.
/// </summary>
public class DriverErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DriverErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DriverErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DriverErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_DriverErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Real codes lie strictly between ErrorValue_BeforeFirst and ErrorValue_AfterLast. That is 20150
  /// to 20160, with Max included. Success (0) is outside that range.
  /// </summary>
  public enum ErrorCode {
    ErrorValue_Success                   = 0,
    ErrorValue_BeforeFirst               = 20149,
    AlreadyOpen                          = 20150, ///< Driver is already open
    EmptyPath                            = 20151, ///< Empty path argument
    MemoryAllocationFailure              = 20152, ///< Memory allocation failure
    DriverNotInstalled                   = 20153, ///< Driver isn't installed
    DriverFailedToLoad                   = 20154, ///< Driver failed to load
    DriverUnloaded                       = 20155, ///< Driver is unloaded
    VersionOld                           = 20156, ///< Driver version is too old
    VersionOldButCompatible              = 20157, ///< Driver version is old, but compatible
    VersionNew                           = 20158, ///< Driver version is newer than expected
    NotReady                             = 20159, ///< Driver not ready
    Max                                  = 20160, ///< Last value
    ErrorValue_AfterLast                 = 20161
  }

  /// <summary>
  /// Takes the int of an ErrorCode, e.g. 20159 for NotReady. The result owns its native object, so
  /// dispose it when done.
  /// </summary>
  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.DriverErrors_getErrorCode(value), true);
  }

  public DriverErrors() : this(CommonPINVOKE.new_DriverErrors(), true) {
  }

}

}
