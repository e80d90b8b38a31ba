/*
 * Defines two remote-render error codes, 21280 for deserializing and 21281 for serializing data,
 * and wraps the matching native category object. getErrorCode converts an int such as 21280 into
 * an owned error_code through the native layer.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {
public class RemoteRenderErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RemoteRenderErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RemoteRenderErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RemoteRenderErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_RemoteRenderErrors(swigCPtr);
        }
        // Once the handle is zeroed, any further Dispose call skips the native delete and only
        // suppresses finalization again.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.RemoteRenderErrors_getErrorCode(value), true);
  }

  /// <summary>
  /// The public constructor creates a fresh native object and takes ownership of it.
  /// </summary>
  public RemoteRenderErrors() : this(CommonPINVOKE.new_RemoteRenderErrors(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    ErrorValue_BeforeFirst = 21279,
    ErrorDeserializingData = ErrorValue_BeforeFirst + 1,
    ErrorSerializingData = ErrorValue_BeforeFirst + 2,
    ErrorValue_AfterLast = ErrorValue_BeforeFirst + 3
  }
}
}
