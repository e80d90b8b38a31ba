/*
 * Declares five RmiUwp error codes, 20960 to 20964, covering app service connections and
 * listeners, plus a wrapper around a native category object. getErrorCode goes straight to native
 * code and returns an owned error_code.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {
public class RmiUwpErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RmiUwpErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RmiUwpErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RmiUwpErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // This runs only once for each owned object, because ownership was cleared on the line
          // above.
          CommonPINVOKE.delete_RmiUwpErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // It is called even when the handle was already zero, so the finalizer never runs Dispose a
      // second time.
      GC.SuppressFinalize(this);
    }
  }

  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.RmiUwpErrors_getErrorCode(value), true);
  }

  public RmiUwpErrors() : this(CommonPINVOKE.new_RmiUwpErrors(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    ErrorValue_BeforeFirst = 20959,
    AppServiceConnectionFailed = ErrorValue_BeforeFirst + 1,
    AppServiceNotConnected = ErrorValue_BeforeFirst + 2,
    ListenerRegistrationFailed = ErrorValue_BeforeFirst + 3,
    ListenerConnectionFailed = ErrorValue_BeforeFirst + 4,
    /// <summary>
    /// DisconnectedListenerAlreadyDown = 20959 + 5 = 20964 is the highest code here.
    /// </summary>
    DisconnectedListenerAlreadyDown = ErrorValue_BeforeFirst + 5,
    ErrorValue_AfterLast = ErrorValue_BeforeFirst + 6
  }
}
}
