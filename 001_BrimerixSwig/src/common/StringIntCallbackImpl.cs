/*
 * Abstract base for a native callback object that takes a string and an int and dispatches into
 * managed overrides. The parameterless constructor creates and owns the native object, then uses
 * reflection to find which of pin, unpin and call the runtime type overrides. For each one found,
 * it registers a delegate forwarding to that virtual method, so native invocations run the derived
 * class's code.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public abstract class StringIntCallbackImpl : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal StringIntCallbackImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null object maps to a zero handle, which native code receives as a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(StringIntCallbackImpl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~StringIntCallbackImpl() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Ownership is cleared before the delete, so repeated Dispose calls and the finalizer do
          // nothing further.
          CommonPINVOKE.delete_StringIntCallbackImpl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual void pin() {
    CommonPINVOKE.StringIntCallbackImpl_pin(swigCPtr);
  }

  public virtual bool unpin() {
    return CommonPINVOKE.StringIntCallbackImpl_unpin(swigCPtr);
  }

  public StringIntCallbackImpl() : this(CommonPINVOKE.new_StringIntCallbackImpl(), true) {
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("pin", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateStringIntCallbackImpl_0(SwigDirectorpin);
    if (SwigDerivedClassHasMethod("unpin", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateStringIntCallbackImpl_1(SwigDirectorunpin);
    if (SwigDerivedClassHasMethod("call", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateStringIntCallbackImpl_2(SwigDirectorcall);
    // The delegates stay in fields, so they remain reachable for as long as this object once
    // native code holds them.
    CommonPINVOKE.StringIntCallbackImpl_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    // Non-public binding finds the protected call, and exact parameter types pick the overload.
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // False when only this class's declaration is found, so pin or unpin that is not overridden
    // gets no delegate.
    return methodInfo.DeclaringType.IsSubclassOf(typeof(StringIntCallbackImpl));
  }

  private void SwigDirectorpin() {
    pin();
  }

  private bool SwigDirectorunpin() {
    return unpin();
  }

  private void SwigDirectorcall(string arg0, int arg1) {
    // Forwarding through the virtual method sends the native invocation to the derived override.
    call(arg0, arg1);
  }

  public delegate void SwigDelegateStringIntCallbackImpl_0();
  public delegate bool SwigDelegateStringIntCallbackImpl_1();
  public delegate void SwigDelegateStringIntCallbackImpl_2(string arg0, int arg1);

  private SwigDelegateStringIntCallbackImpl_0 swigDelegate0;
  private SwigDelegateStringIntCallbackImpl_1 swigDelegate1;
  private SwigDelegateStringIntCallbackImpl_2 swigDelegate2;

  private static Type[] swigMethodTypes0 = new Type[]{  };
  private static Type[] swigMethodTypes1 = new Type[]{  };
  /// <summary>
  /// The type array selects the call overload that takes a string and an int.
  /// </summary>
  private static Type[] swigMethodTypes2 = new Type[]{ typeof(string), typeof(int) };
  protected abstract void call(string arg0, int arg1);
}

}
