/*
 * Opaque handle to a native vector of device types, passed to and from native code with no member
 * access.
 */
namespace Brimerix.Swig.input {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_std__vectorT_brimerix__InputFormat__DeviceType_t {
  private HandleRef swigCPtr;

  /// <summary>
  /// The second argument is ignored. There is no Dispose, so this wrapper never deletes the native
  /// object.
  /// </summary>
  internal SWIGTYPE_p_std__vectorT_brimerix__InputFormat__DeviceType_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_brimerix__InputFormat__DeviceType_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_brimerix__InputFormat__DeviceType_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
