/*
 * Holds a native error category object in an owning wrapper and exposes its error numbering. The
 * instance frees the native object once, through Dispose or the finalizer. getErrorCode maps an
 * int to an owning error_code via native code. The enum holds seven codes, 20800 to 20806, between
 * two sentinels.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class IpcErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal IpcErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IpcErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IpcErrors() {
    Dispose();
  }

  /// <summary>
  /// The lock keeps Dispose and the finalizer from deleting the native object twice.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_IpcErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The result owns its native object and frees it when disposed.
  /// </summary>
  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.IpcErrors_getErrorCode(value), true);
  }

  public IpcErrors() : this(CommonPINVOKE.new_IpcErrors(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    ErrorValue_BeforeFirst = 20799,
    ConnectionAborted = 20800,
    InvalidState = 20801,
    AlreadyConnected = 20802,
    AlreadyConnecting = 20803,
    NotConnected = 20804,
    AlreadyDisconnecting = 20805,
    SecurityValidationFailure = 20806,
    ErrorValue_AfterLast = 20807
  }
}

}
