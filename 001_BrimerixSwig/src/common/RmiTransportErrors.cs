/*
 * Declares the RmiTransport failures SocketFailure (20940) and ConnectionTimeout (20941) alongside
 * a wrapper for a native category object. An instance made with the public constructor owns its
 * native object, while getErrorCode needs no instance.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {
public class RmiTransportErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RmiTransportErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // Passing this into the HandleRef keeps the wrapper reachable while a native call that
    // receives swigCPtr is running.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RmiTransportErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RmiTransportErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_RmiTransportErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.RmiTransportErrors_getErrorCode(value), true);
  }

  public RmiTransportErrors() : this(CommonPINVOKE.new_RmiTransportErrors(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    ErrorValue_BeforeFirst = 20939,
    SocketFailure = ErrorValue_BeforeFirst + 1,
    ConnectionTimeout = ErrorValue_BeforeFirst + 2,
    /// <summary>
    /// ErrorValue_AfterLast = 20942 sits one past SocketFailure and ConnectionTimeout.
    /// </summary>
    ErrorValue_AfterLast = ErrorValue_BeforeFirst + 3
  }
}
}
