/*
 * Declares the SdpAttribute errors, codes 20100 to 20104, and wraps a native category object
 * through a HandleRef. getErrorCode converts an int into an error_code that the caller owns.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {
public class SdpAttributeErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Used for pointers that already exist natively; the ownership flag decides whether this wrapper
  /// ever deletes them.
  /// </summary>
  internal SdpAttributeErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SdpAttributeErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SdpAttributeErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SdpAttributeErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.SdpAttributeErrors_getErrorCode(value), true);
  }

  public SdpAttributeErrors() : this(CommonPINVOKE.new_SdpAttributeErrors(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    /// <summary>
    /// InvalidSize = 20099 + 5 = 20104, and ErrorValue_AfterLast, 20105, lies just past it.
    /// </summary>
    ErrorValue_BeforeFirst = 20099,
    AttributeNotFound = ErrorValue_BeforeFirst + 1,
    SyntaxError = ErrorValue_BeforeFirst + 2,
    InvalidTypeDescriptor = ErrorValue_BeforeFirst + 3,
    InvalidSizeDescriptor = ErrorValue_BeforeFirst + 4,
    InvalidSize = ErrorValue_BeforeFirst + 5,
    ErrorValue_AfterLast = ErrorValue_BeforeFirst + 6
  }
}
}
