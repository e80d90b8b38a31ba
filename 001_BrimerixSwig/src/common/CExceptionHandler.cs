/*
 * Wraps a native exception handler. The public constructor passes both flags to the native
 * constructor and owns the result. SetHandler forwards to the native call. Dispose deletes the
 * native object once, and only when this wrapper owns it.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps the native crash handler. SetHandler arms it for the whole process.
/// </summary>
public class CExceptionHandler : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CExceptionHandler(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  ~CExceptionHandler() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_CExceptionHandler(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public CExceptionHandler(bool arg0, bool arg1) : this(CommonPINVOKE.new_CExceptionHandler(arg0, arg1), true) {
  }

  public void SetHandler() {
    CommonPINVOKE.CExceptionHandler_SetHandler(swigCPtr);
  }

}

}
