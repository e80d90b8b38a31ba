/*
 * Abstract base for a native callback object taking one string that dispatches into managed
 * overrides. The parameterless constructor creates and owns the native object, then connects it:
 * for each of pin, unpin and call that the runtime type overrides, a delegate forwarding to that
 * virtual method is created. All three delegates are then handed to the native object, so native
 * invocations run the derived class's code.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public abstract class StringCallbackImpl : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal StringCallbackImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null object maps to a zero handle, so native code gets a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(StringCallbackImpl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~StringCallbackImpl() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Ownership is cleared before the delete, so a later Dispose or finalizer run does not
          // delete twice.
          CommonPINVOKE.delete_StringCallbackImpl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual void pin() {
    CommonPINVOKE.StringCallbackImpl_pin(swigCPtr);
  }

  public virtual bool unpin() {
    return CommonPINVOKE.StringCallbackImpl_unpin(swigCPtr);
  }

  public StringCallbackImpl() : this(CommonPINVOKE.new_StringCallbackImpl(), true) {
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("pin", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateStringCallbackImpl_0(SwigDirectorpin);
    if (SwigDerivedClassHasMethod("unpin", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateStringCallbackImpl_1(SwigDirectorunpin);
    if (SwigDerivedClassHasMethod("call", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateStringCallbackImpl_2(SwigDirectorcall);
    // The delegates stay in fields, so they remain reachable for as long as this object once
    // native code holds them.
    CommonPINVOKE.StringCallbackImpl_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // True only when a subclass declares the method; for a pin that is not overridden, the
    // declaring type is this class and the result is false.
    return methodInfo.DeclaringType.IsSubclassOf(typeof(StringCallbackImpl));
  }

  private void SwigDirectorpin() {
    pin();
  }

  private bool SwigDirectorunpin() {
    return unpin();
  }

  private void SwigDirectorcall(string arg0) {
    call(arg0);
  }

  public delegate void SwigDelegateStringCallbackImpl_0();
  public delegate bool SwigDelegateStringCallbackImpl_1();
  public delegate void SwigDelegateStringCallbackImpl_2(string arg0);

  private SwigDelegateStringCallbackImpl_0 swigDelegate0;
  private SwigDelegateStringCallbackImpl_1 swigDelegate1;
  private SwigDelegateStringCallbackImpl_2 swigDelegate2;

  private static Type[] swigMethodTypes0 = new Type[]{  };
  private static Type[] swigMethodTypes1 = new Type[]{  };
  /// <summary>
  /// The parameter list selects the call overload that takes one string.
  /// </summary>
  private static Type[] swigMethodTypes2 = new Type[]{ typeof(string) };
  /// <summary>
  /// Because call is abstract, any instantiable subclass declares it, so the call delegate is
  /// registered for every instance.
  /// </summary>
  protected abstract void call(string arg0);
}

}
