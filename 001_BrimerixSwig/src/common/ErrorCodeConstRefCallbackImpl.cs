/*
 * Abstract base for managed implementations of a callback that native code invokes with an
 * error_code passed by const reference. The constructor creates and owns a native object. It then
 * uses reflection to register delegates only for the pin, unpin and call methods the runtime type
 * overrides. Incoming calls pass through the private SwigDirector methods. Unlike an owning
 * callback, the error_code handed to call is only a view of the caller's value.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public abstract class ErrorCodeConstRefCallbackImpl : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ErrorCodeConstRefCallbackImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ErrorCodeConstRefCallbackImpl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ErrorCodeConstRefCallbackImpl() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_ErrorCodeConstRefCallbackImpl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  protected abstract void call(error_code arg0);

  public virtual void pin() {
    CommonPINVOKE.ErrorCodeConstRefCallbackImpl_pin(swigCPtr);
  }

  public virtual bool unpin() {
    return CommonPINVOKE.ErrorCodeConstRefCallbackImpl_unpin(swigCPtr);
  }

  public ErrorCodeConstRefCallbackImpl() : this(CommonPINVOKE.new_ErrorCodeConstRefCallbackImpl(), true) {
    // Must follow the native allocation, because connecting passes swigCPtr.
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    // For pin and unpin, null is sent when the subclass keeps this class's version.
    if (SwigDerivedClassHasMethod("pin", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateErrorCodeConstRefCallbackImpl_0(SwigDirectorpin);
    if (SwigDerivedClassHasMethod("unpin", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateErrorCodeConstRefCallbackImpl_1(SwigDirectorunpin);
    if (SwigDerivedClassHasMethod("call", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateErrorCodeConstRefCallbackImpl_2(SwigDirectorcall);
    CommonPINVOKE.ErrorCodeConstRefCallbackImpl_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    // Requires an exact parameter match, and returns false when the method found is declared on
    // this class itself.
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null) as System.Reflection.MethodInfo;
    return (methodInfo.DeclaringType.IsSubclassOf(typeof(ErrorCodeConstRefCallbackImpl)));
  }

  public delegate void SwigDelegateErrorCodeConstRefCallbackImpl_0();
  public delegate bool SwigDelegateErrorCodeConstRefCallbackImpl_1();
  public delegate void SwigDelegateErrorCodeConstRefCallbackImpl_2(IntPtr arg0);

  private void SwigDirectorpin() {
    pin();
  }

  private bool SwigDirectorunpin() {
    return unpin();
  }

  private void SwigDirectorcall(IntPtr arg0) {
    // Not owning (false): the error_code refers to the caller's value and is valid only during the
    // call, so code that keeps it must copy it first.
    call(new error_code(arg0, false));
  }

  /// <summary>
  /// Stored so the delegates passed to native code stay reachable for this object's lifetime.
  /// </summary>
  private SwigDelegateErrorCodeConstRefCallbackImpl_0 swigDelegate0;
  private SwigDelegateErrorCodeConstRefCallbackImpl_1 swigDelegate1;
  private SwigDelegateErrorCodeConstRefCallbackImpl_2 swigDelegate2;

  private static Type[] swigMethodTypes0 = new Type[] {  };
  private static Type[] swigMethodTypes1 = new Type[] {  };
  private static Type[] swigMethodTypes2 = new Type[] { typeof(error_code) };
}

}
