/*
 * Abstract director base. The default constructor creates a native object and connects it, so
 * native calls to pin, unpin and call come back into C# overrides. SwigDirectorConnect uses
 * reflection to find which of the three a subclass overrides and passes a delegate only for those,
 * null for the rest. Dispose deletes the native object only while swigCMemOwn is set, and
 * subclasses may clear or restore that flag.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public abstract class BoolStringCallbackImpl : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BoolStringCallbackImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BoolStringCallbackImpl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BoolStringCallbackImpl() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_BoolStringCallbackImpl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  protected abstract void call(bool arg0, string arg1);

  public virtual void pin() {
    CommonPINVOKE.BoolStringCallbackImpl_pin(swigCPtr);
  }

  public virtual bool unpin() {
    return CommonPINVOKE.BoolStringCallbackImpl_unpin(swigCPtr);
  }

  private void SwigDirectorConnect() {
    // For BoolStringCallbackImplPrivate, which overrides all three methods, every delegate is set.
    if (SwigDerivedClassHasMethod("pin", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateBoolStringCallbackImpl_0(SwigDirectorpin);
    if (SwigDerivedClassHasMethod("unpin", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateBoolStringCallbackImpl_1(SwigDirectorunpin);
    if (SwigDerivedClassHasMethod("call", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateBoolStringCallbackImpl_2(SwigDirectorcall);
    CommonPINVOKE.BoolStringCallbackImpl_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // IsSubclassOf is false for the base type itself, so a method declared only here gives false;
    // GetMethod matches the exact parameter types given.
    return methodInfo.DeclaringType.IsSubclassOf(typeof(BoolStringCallbackImpl));
  }

  public BoolStringCallbackImpl() : this(CommonPINVOKE.new_BoolStringCallbackImpl(), true) {
    SwigDirectorConnect();
  }

  private void SwigDirectorpin() {
    pin();
  }

  private bool SwigDirectorunpin() {
    return unpin();
  }

  private void SwigDirectorcall(bool arg0, string arg1) {
    call(arg0, arg1);
  }

  public delegate void SwigDelegateBoolStringCallbackImpl_0();
  public delegate bool SwigDelegateBoolStringCallbackImpl_1();
  public delegate void SwigDelegateBoolStringCallbackImpl_2(bool arg0, string arg1);

  /// <summary>
  /// Keeping the delegates in fields keeps them reachable from this object while native code may
  /// call through them.
  /// </summary>
  private SwigDelegateBoolStringCallbackImpl_0 swigDelegate0;
  private SwigDelegateBoolStringCallbackImpl_1 swigDelegate1;
  private SwigDelegateBoolStringCallbackImpl_2 swigDelegate2;

  /// <summary>
  /// Parameter lists that select the exact overload checked for each director method.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[]{  };
  private static Type[] swigMethodTypes1 = new Type[]{  };
  private static Type[] swigMethodTypes2 = new Type[]{ typeof(bool), typeof(string) };
}

}
