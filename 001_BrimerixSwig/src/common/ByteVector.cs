namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native vector of bytes. An owning wrapper deletes it on Dispose or finalization.
/// </summary>
public class ByteVector : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ByteVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ByteVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ByteVector() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_ByteVector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

}

}
