/*
 * Wraps a native error-category object behind a HandleRef and sets the upper bound of the error
 * numbering: Last is 24999 + 1 = 25000 and ErrorValue_AfterLast is 25001. getErrorCode asks the
 * native side for an error_code and gives the caller a wrapper that owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {
public class BrimerixErrorsEnd : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BrimerixErrorsEnd(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BrimerixErrorsEnd obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BrimerixErrorsEnd() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Ownership is cleared before the native delete, so a later Dispose or the finalizer
          // cannot free the same object twice.
          CommonPINVOKE.delete_BrimerixErrorsEnd(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.BrimerixErrorsEnd_getErrorCode(value), true);
  }

  public BrimerixErrorsEnd() : this(CommonPINVOKE.new_BrimerixErrorsEnd(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    ErrorValue_BeforeFirst = 24999,
    Last = ErrorValue_BeforeFirst + 1,
    ErrorValue_AfterLast = ErrorValue_BeforeFirst + 2
  }
}
}
