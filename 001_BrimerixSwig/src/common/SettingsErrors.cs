/*
 * Declares the settings errors 22150 to 22152 and wraps a native category object whose lifetime
 * follows the ownership flag. getErrorCode builds an owned error_code from a plain int.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {
public class SettingsErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SettingsErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SettingsErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SettingsErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock turns the handle check and the delete into one step for threads that share this
    // instance.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SettingsErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public static error_code getErrorCode(int value) {
    return new error_code(CommonPINVOKE.SettingsErrors_getErrorCode(value), true);
  }

  public SettingsErrors() : this(CommonPINVOKE.new_SettingsErrors(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    ErrorValue_BeforeFirst = 22149,
    SettingDoesNotExist = ErrorValue_BeforeFirst + 1,
    SettingDifferentType = ErrorValue_BeforeFirst + 2,
    /// <summary>
    /// FailedToUpdateStartupTask = 22149 + 3 = 22152, the last code before ErrorValue_AfterLast
    /// (22153).
    /// </summary>
    FailedToUpdateStartupTask = ErrorValue_BeforeFirst + 3,
    ErrorValue_AfterLast = ErrorValue_BeforeFirst + 4
  }
}
}
