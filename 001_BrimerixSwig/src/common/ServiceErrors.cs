/*
 * Declares nine service connection errors, from 20001 (AlreadyConnected) to 20009 (InvalidKey),
 * and wraps a native category object. getErrorCode sends an int to native code and wraps the
 * result with ownership. Dispose frees this wrapper's own native object only when swigCMemOwn is
 * set.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {
public class ServiceErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ServiceErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ServiceErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ServiceErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // A non-owning wrapper skips this call and only forgets its pointer.
          CommonPINVOKE.delete_ServiceErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.ServiceErrors_getErrorCode(value), true);
  }

  public ServiceErrors() : this(CommonPINVOKE.new_ServiceErrors(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    /// <summary>
    /// This base equals BrimerixErrorsStart.ErrorValue_BeforeFirst, so AlreadyConnected and
    /// BrimerixErrorsStart.First both have the value 20001.
    /// </summary>
    ErrorValue_BeforeFirst = 20000,
    AlreadyConnected = ErrorValue_BeforeFirst + 1,
    ConnectionFailure = ErrorValue_BeforeFirst + 2,
    DisconnectionException = ErrorValue_BeforeFirst + 3,
    NotConnected = ErrorValue_BeforeFirst + 4,
    ConnectionAborted = ErrorValue_BeforeFirst + 5,
    ConnectionRejected = ErrorValue_BeforeFirst + 6,
    DisconnectionFailure = ErrorValue_BeforeFirst + 7,
    CommunicationError = ErrorValue_BeforeFirst + 8,
    InvalidKey = ErrorValue_BeforeFirst + 9,
    ErrorValue_AfterLast = ErrorValue_BeforeFirst + 10
  }
}
}
