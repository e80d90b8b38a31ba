namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Read-only view of a native error category, giving its name and the message for an error value.
/// </summary>
public class error_category : noncopyable {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted to noncopyable, while swigCPtr keeps the category
  /// pointer used by the calls below.
  /// </summary>
  internal error_category(IntPtr cPtr, bool cMemoryOwn) : base(CommonPINVOKE.error_category_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(error_category obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // An owning instance cannot delete the native object. Ownership is cleared and this
          // throws before the handle is reset, so a repeated Dispose skips the throw.
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public virtual string name() {
    return CommonPINVOKE.error_category_name(swigCPtr);
  }

  public virtual string message(int ev) {
    return CommonPINVOKE.error_category_message(swigCPtr, ev);
  }

}

}
