/*
 * Holds the lower bound of the error numbering, with First = 20000 + 1 = 20001. Every other
 * category range in this document lies between First and BrimerixErrorsEnd.Last. Each instance
 * wraps a native object whose lifetime follows swigCMemOwn.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {
public class BrimerixErrorsStart : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BrimerixErrorsStart(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BrimerixErrorsStart obj) {
    // A null wrapper maps to a zero handle, so callers can pass null without checking for it
    // first.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BrimerixErrorsStart() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_BrimerixErrorsStart(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.BrimerixErrorsStart_getErrorCode(value), true);
  }

  public BrimerixErrorsStart() : this(CommonPINVOKE.new_BrimerixErrorsStart(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    ErrorValue_BeforeFirst = 20000,
    First = ErrorValue_BeforeFirst + 1,
    ErrorValue_AfterLast = ErrorValue_BeforeFirst + 2
  }
}
}
