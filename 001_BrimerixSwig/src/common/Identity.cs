/*
 * Wraps a native Identity object: the public constructor creates and owns one, Dispose or the
 * finalizer deletes it once, and getTokenIntegrityLevel passes the held pointer and a token to
 * native code.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {

public class Identity : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal Identity(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Identity obj) {
    // A null wrapper yields a zero handle.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Identity() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before deleting, so a repeated Dispose cannot free it twice.
          swigCMemOwn = false;
          CommonPINVOKE.delete_Identity(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public Identity() : this(CommonPINVOKE.new_Identity(), true) {
  }

  public long getTokenIntegrityLevel(long hToken) {
    return CommonPINVOKE.Identity_getTokenIntegrityLevel(swigCPtr, hToken);
  }

}

}
