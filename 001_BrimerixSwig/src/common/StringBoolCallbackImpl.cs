/*
 * Abstract base for a native callback object that takes a string and a bool and calls back into
 * managed overrides. The parameterless constructor creates and owns the native object, then
 * registers one delegate each for pin, unpin and call when the runtime type overrides that method.
 * Each delegate forwards to the virtual method, so a native invocation lands in the derived class;
 * a delegate for a method that is not overridden stays null when it is registered.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public abstract class StringBoolCallbackImpl : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal StringBoolCallbackImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StringBoolCallbackImpl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~StringBoolCallbackImpl() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_StringBoolCallbackImpl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual void pin() {
    CommonPINVOKE.StringBoolCallbackImpl_pin(swigCPtr);
  }

  public virtual bool unpin() {
    return CommonPINVOKE.StringBoolCallbackImpl_unpin(swigCPtr);
  }

  public StringBoolCallbackImpl() : this(CommonPINVOKE.new_StringBoolCallbackImpl(), true) {
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("pin", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateStringBoolCallbackImpl_0(SwigDirectorpin);
    if (SwigDerivedClassHasMethod("unpin", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateStringBoolCallbackImpl_1(SwigDirectorunpin);
    if (SwigDerivedClassHasMethod("call", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateStringBoolCallbackImpl_2(SwigDirectorcall);
    // The delegates are kept in fields, so they stay reachable for as long as this object once
    // native code holds them.
    CommonPINVOKE.StringBoolCallbackImpl_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    // Exact parameter types select the overload, and non-public binding is needed to find the
    // protected call.
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // A derived class that does not override pin finds this class's own declaration, whose
    // declaring type is not a subclass of itself, so the result is false.
    return methodInfo.DeclaringType.IsSubclassOf(typeof(StringBoolCallbackImpl));
  }

  private void SwigDirectorpin() {
    pin();
  }

  private bool SwigDirectorunpin() {
    return unpin();
  }

  private void SwigDirectorcall(string arg0, bool arg1) {
    call(arg0, arg1);
  }

  public delegate void SwigDelegateStringBoolCallbackImpl_0();
  public delegate bool SwigDelegateStringBoolCallbackImpl_1();
  public delegate void SwigDelegateStringBoolCallbackImpl_2(string arg0, bool arg1);

  private SwigDelegateStringBoolCallbackImpl_0 swigDelegate0;
  private SwigDelegateStringBoolCallbackImpl_1 swigDelegate1;
  private SwigDelegateStringBoolCallbackImpl_2 swigDelegate2;

  /// <summary>
  /// Empty type arrays select the parameterless pin and unpin.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[]{  };
  private static Type[] swigMethodTypes1 = new Type[]{  };
  private static Type[] swigMethodTypes2 = new Type[]{ typeof(string), typeof(bool) };
  protected abstract void call(string arg0, bool arg1);
}

}
