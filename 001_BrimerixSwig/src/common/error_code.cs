namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Managed handle to a native error code, with its numeric value and message read from native code.
/// Each public constructor creates and owns a new native value. The internal one wraps an existing
/// pointer with or without ownership, and Dispose or the finalizer deletes only owned values.
/// </summary>
public class error_code : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal error_code(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(error_code obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~error_code() {
    Dispose();
  }

  /// <summary>
  /// Safe to repeat: later calls find a zero handle and skip the native delete.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_error_code(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public error_code() : this(CommonPINVOKE.new_error_code__SWIG_0(), true) {
  }

  /// <summary>
  /// Pairs a value with a category, and any exception raised by native code is rethrown here.
  /// </summary>
  public error_code(int ec, error_category ecat) : this(CommonPINVOKE.new_error_code__SWIG_1(ec, error_category.getCPtr(ecat)), true) {
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Makes an independent native copy that stays valid after the source is disposed or its caller
  /// returns.
  /// </summary>
  public error_code(error_code ec) : this(CommonPINVOKE.new_error_code__SWIG_2(error_code.getCPtr(ec)), true) {
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

  public int value() {
    return CommonPINVOKE.error_code_value(swigCPtr);
  }

  public string message() {
    return CommonPINVOKE.error_code_message(swigCPtr);
  }

}

}
