/*
 * Base for managed implementations of a native two-ulong callback. Construction creates an owned
 * native object, then hands native code a delegate for each of pin, unpin and call that the
 * derived type overrides. Native calls to those methods then reach the managed overrides through
 * the private SwigDirector methods.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public abstract class TwoUlongCallbackImpl : global::System.IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  private SwigDelegateTwoUlongCallbackImpl_0 swigDelegate0;
  private SwigDelegateTwoUlongCallbackImpl_1 swigDelegate1;
  private SwigDelegateTwoUlongCallbackImpl_2 swigDelegate2;

  protected abstract void call(ulong arg0, ulong arg1);
  internal TwoUlongCallbackImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TwoUlongCallbackImpl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~TwoUlongCallbackImpl() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_TwoUlongCallbackImpl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Without an override, pin and unpin run the native implementation.
  /// </summary>
  public virtual void pin() {
    CommonPINVOKE.TwoUlongCallbackImpl_pin(swigCPtr);
  }

  public virtual bool unpin() {
    return CommonPINVOKE.TwoUlongCallbackImpl_unpin(swigCPtr);
  }

  public TwoUlongCallbackImpl() : this(CommonPINVOKE.new_TwoUlongCallbackImpl(), true) {
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    // The delegates are stored in fields so they stay reachable while native code holds them. A
    // method that is not overridden leaves its delegate null when it is passed to
    // director_connect.
    if (SwigDerivedClassHasMethod("pin", swigMethodTypes0)) swigDelegate0 = new SwigDelegateTwoUlongCallbackImpl_0(SwigDirectorpin);
    if (SwigDerivedClassHasMethod("unpin", swigMethodTypes1)) swigDelegate1 = new SwigDelegateTwoUlongCallbackImpl_1(SwigDirectorunpin);
    if (SwigDerivedClassHasMethod("call", swigMethodTypes2)) swigDelegate2 = new SwigDelegateTwoUlongCallbackImpl_2(SwigDirectorcall);
    CommonPINVOKE.TwoUlongCallbackImpl_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    // GetMethod matches the exact parameter types. The method counts as overridden only when the
    // class declaring the match is a subclass of TwoUlongCallbackImpl, so a declaration in this
    // base class yields false.
    return GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null).DeclaringType.IsSubclassOf(typeof(TwoUlongCallbackImpl));
  }

  public delegate void SwigDelegateTwoUlongCallbackImpl_0();
  public delegate bool SwigDelegateTwoUlongCallbackImpl_1();
  public delegate void SwigDelegateTwoUlongCallbackImpl_2(ulong arg0, ulong arg1);

  private void SwigDirectorpin() {
    pin();
  }

  private bool SwigDirectorunpin() {
    return unpin();
  }

  private void SwigDirectorcall(ulong arg0, ulong arg1) {
    call(arg0, arg1);
  }

  /// <summary>
  /// Parameter lists used to look up each director method: none for pin and unpin, and two ulongs
  /// for call.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[]{  };
  private static Type[] swigMethodTypes1 = new Type[]{  };
  private static Type[] swigMethodTypes2 = new Type[]{ typeof(ulong), typeof(ulong) };
}

}
