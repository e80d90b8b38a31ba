/*
 * Declares the renderer errors InitFailed (21800) and RenderFailed (21801) and wraps a native
 * category object whose deletion depends on the ownership flag. getErrorCode is static, so
 * building an error_code needs no instance.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {
public class RendererErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Adopts an existing native pointer; pass cMemoryOwn as false when the native side keeps
  /// ownership, and Dispose will then leave the object alive.
  /// </summary>
  internal RendererErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RendererErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RendererErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_RendererErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.RendererErrors_getErrorCode(value), true);
  }

  public RendererErrors() : this(CommonPINVOKE.new_RendererErrors(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    ErrorValue_BeforeFirst = 21799,
    InitFailed = ErrorValue_BeforeFirst + 1,
    RenderFailed = ErrorValue_BeforeFirst + 2,
    /// <summary>
    /// ErrorValue_AfterLast, 21802, is one past the last code.
    /// </summary>
    ErrorValue_AfterLast = ErrorValue_BeforeFirst + 3
  }
}
}
