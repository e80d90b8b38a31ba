/*
 * Abstract base for managed code that native code can invoke through pin, unpin and call. The
 * constructor creates and owns a native object, then connects it. For each of the three methods,
 * reflection checks whether the runtime type overrides it, and only those methods get a delegate
 * handed to native code. Native invocations arrive at the private SwigDirector methods, which turn
 * the raw error_code pointer into a managed error_code before calling the override.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public abstract class DoubleAddressErrorCodeCallbackImpl : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DoubleAddressErrorCodeCallbackImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DoubleAddressErrorCodeCallbackImpl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DoubleAddressErrorCodeCallbackImpl() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_DoubleAddressErrorCodeCallbackImpl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  protected abstract void call(string arg0, string arg1, error_code arg2);

  public virtual void pin() {
    // Native pin. Subclasses such as DoubleAddressErrorCodeCallbackImplPrivate replace it with a
    // GC handle on their parent.
    CommonPINVOKE.DoubleAddressErrorCodeCallbackImpl_pin(swigCPtr);
  }

  public virtual bool unpin() {
    return CommonPINVOKE.DoubleAddressErrorCodeCallbackImpl_unpin(swigCPtr);
  }

  public DoubleAddressErrorCodeCallbackImpl() : this(CommonPINVOKE.new_DoubleAddressErrorCodeCallbackImpl(), true) {
    // Must run after the chained constructor, because connecting needs the native pointer that
    // constructor stores.
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    // pin and unpin get delegates only when a subclass overrides them; otherwise null is passed
    // for that slot.
    if (SwigDerivedClassHasMethod("pin", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateDoubleAddressErrorCodeCallbackImpl_0(SwigDirectorpin);
    if (SwigDerivedClassHasMethod("unpin", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateDoubleAddressErrorCodeCallbackImpl_1(SwigDirectorunpin);
    // call is abstract, so every concrete subclass declares it and this delegate is always
    // created.
    if (SwigDerivedClassHasMethod("call", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateDoubleAddressErrorCodeCallbackImpl_2(SwigDirectorcall);
    CommonPINVOKE.DoubleAddressErrorCodeCallbackImpl_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    // Finds the instance method with exactly these parameter types, public or not, and reports
    // whether it is declared below this class. This class's own declaration yields false.
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null) as System.Reflection.MethodInfo;
    return (methodInfo.DeclaringType.IsSubclassOf(typeof(DoubleAddressErrorCodeCallbackImpl)));
  }

  public delegate void SwigDelegateDoubleAddressErrorCodeCallbackImpl_0();
  public delegate bool SwigDelegateDoubleAddressErrorCodeCallbackImpl_1();
  public delegate void SwigDelegateDoubleAddressErrorCodeCallbackImpl_2(string arg0, string arg1, IntPtr arg2);

  private void SwigDirectorpin() {
    pin();
  }

  private bool SwigDirectorunpin() {
    return unpin();
  }

  private void SwigDirectorcall(string arg0, string arg1, IntPtr arg2) {
    // The error_code owns the native value (true), so its Dispose or finalizer deletes it, and an
    // override may keep it after returning.
    call(arg0, arg1, new error_code(arg2, true));
  }

  /// <summary>
  /// Kept in fields so the delegates, and the function pointers native code holds from them, stay
  /// valid while this object lives.
  /// </summary>
  private SwigDelegateDoubleAddressErrorCodeCallbackImpl_0 swigDelegate0;
  private SwigDelegateDoubleAddressErrorCodeCallbackImpl_1 swigDelegate1;
  private SwigDelegateDoubleAddressErrorCodeCallbackImpl_2 swigDelegate2;

  private static Type[] swigMethodTypes0 = new Type[] {  };
  private static Type[] swigMethodTypes1 = new Type[] {  };
  /// <summary>
  /// Selects call by its managed signature. The native side sends an IntPtr, which SwigDirectorcall
  /// wraps.
  /// </summary>
  private static Type[] swigMethodTypes2 = new Type[] { typeof(string), typeof(string), typeof(error_code) };
}

}
