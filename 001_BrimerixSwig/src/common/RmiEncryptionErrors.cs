/*
 * Declares the single RmiEncryption error InvalidIvs, 20979 + 1 = 20980, beside a native-object
 * wrapper that deletes the object on disposal only when it owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {
public class RmiEncryptionErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RmiEncryptionErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RmiEncryptionErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer only runs Dispose, and Dispose suppresses further finalization once it is done.
  /// </summary>
  ~RmiEncryptionErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_RmiEncryptionErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public static error_code getErrorCode(int value) {
    // The int goes to native code unchanged and the resulting error_code is returned with
    // ownership, so the caller should dispose it.
    return new error_code(CommonPINVOKE.RmiEncryptionErrors_getErrorCode(value), true);
  }

  public RmiEncryptionErrors() : this(CommonPINVOKE.new_RmiEncryptionErrors(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    ErrorValue_BeforeFirst = 20979,
    InvalidIvs = ErrorValue_BeforeFirst + 1,
    ErrorValue_AfterLast = ErrorValue_BeforeFirst + 2
  }
}
}
