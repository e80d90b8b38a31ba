/*
 * Abstract base for managed implementations of a one-error_code callback that native code can
 * invoke. Construction creates an owned native object, then registers delegates for whichever of
 * pin, unpin and call the runtime type overrides. Native calls come back through the private
 * SwigDirector methods. pin and unpin on this base call into native code directly.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public abstract class ErrorCodeCallbackImpl : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ErrorCodeCallbackImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ErrorCodeCallbackImpl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ErrorCodeCallbackImpl() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_ErrorCodeCallbackImpl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  protected abstract void call(error_code arg0);

  public virtual void pin() {
    CommonPINVOKE.ErrorCodeCallbackImpl_pin(swigCPtr);
  }

  public virtual bool unpin() {
    return CommonPINVOKE.ErrorCodeCallbackImpl_unpin(swigCPtr);
  }

  public ErrorCodeCallbackImpl() : this(CommonPINVOKE.new_ErrorCodeCallbackImpl(), true) {
    // Runs after the native object exists, because registering needs swigCPtr.
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    // A null delegate is passed for each method the subclass does not override.
    if (SwigDerivedClassHasMethod("pin", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateErrorCodeCallbackImpl_0(SwigDirectorpin);
    if (SwigDerivedClassHasMethod("unpin", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateErrorCodeCallbackImpl_1(SwigDirectorunpin);
    if (SwigDerivedClassHasMethod("call", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateErrorCodeCallbackImpl_2(SwigDirectorcall);
    CommonPINVOKE.ErrorCodeCallbackImpl_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    // For a subclass overriding only call, the lookup for pin finds this class's declaration,
    // IsSubclassOf is false, and no pin delegate is made.
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null) as System.Reflection.MethodInfo;
    return (methodInfo.DeclaringType.IsSubclassOf(typeof(ErrorCodeCallbackImpl)));
  }

  public delegate void SwigDelegateErrorCodeCallbackImpl_0();
  public delegate bool SwigDelegateErrorCodeCallbackImpl_1();
  public delegate void SwigDelegateErrorCodeCallbackImpl_2(IntPtr arg0);

  private void SwigDirectorpin() {
    pin();
  }

  private bool SwigDirectorunpin() {
    return unpin();
  }

  private void SwigDirectorcall(IntPtr arg0) {
    // Owning wrapper: the error_code outlives the call and deletes the native value when disposed
    // or finalized, so overrides may hand it to queued work.
    call(new error_code(arg0, true));
  }

  /// <summary>
  /// Held here so delegates marshalled to native code are not collected while this object is alive.
  /// </summary>
  private SwigDelegateErrorCodeCallbackImpl_0 swigDelegate0;
  private SwigDelegateErrorCodeCallbackImpl_1 swigDelegate1;
  private SwigDelegateErrorCodeCallbackImpl_2 swigDelegate2;

  private static Type[] swigMethodTypes0 = new Type[] {  };
  private static Type[] swigMethodTypes1 = new Type[] {  };
  /// <summary>
  /// Selects call(error_code). Native code sends an IntPtr instead, which SwigDirectorcall wraps.
  /// </summary>
  private static Type[] swigMethodTypes2 = new Type[] { typeof(error_code) };
}

}
