/*
 * Director base for the bool-and-two-strings callback. Constructing a subclass creates a native
 * object owned here and registers delegates, so native calls to pin, unpin and call run the
 * subclass's overrides. Reflection decides which of those three are overridden, and only those get
 * delegates. When pin and unpin are not overridden, they go straight to the native
 * implementations.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public abstract class BoolStringStringCallbackImpl : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Unlike the default constructor, this one does not call SwigDirectorConnect.
  /// </summary>
  internal BoolStringStringCallbackImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BoolStringStringCallbackImpl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BoolStringStringCallbackImpl() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // When a pinned subclass clears this flag, the native object stays alive for native code
        // to keep using.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_BoolStringStringCallbackImpl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  protected abstract void call(bool arg0, string arg1, string arg2);

  public virtual void pin() {
    CommonPINVOKE.BoolStringStringCallbackImpl_pin(swigCPtr);
  }

  public virtual bool unpin() {
    return CommonPINVOKE.BoolStringStringCallbackImpl_unpin(swigCPtr);
  }

  private void SwigDirectorConnect() {
    // These checks run on every construction, so the reflection cost is paid per instance.
    if (SwigDerivedClassHasMethod("pin", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateBoolStringStringCallbackImpl_0(SwigDirectorpin);
    if (SwigDerivedClassHasMethod("unpin", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateBoolStringStringCallbackImpl_1(SwigDirectorunpin);
    if (SwigDerivedClassHasMethod("call", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateBoolStringStringCallbackImpl_2(SwigDirectorcall);
    CommonPINVOKE.BoolStringStringCallbackImpl_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    return methodInfo.DeclaringType.IsSubclassOf(typeof(BoolStringStringCallbackImpl));
  }

  public BoolStringStringCallbackImpl() : this(CommonPINVOKE.new_BoolStringStringCallbackImpl(), true) {
    // Must run after the native object exists, because director_connect needs swigCPtr.
    SwigDirectorConnect();
  }

  private void SwigDirectorpin() {
    pin();
  }

  private bool SwigDirectorunpin() {
    return unpin();
  }

  /// <summary>
  /// The strings arrive as managed strings and go straight to the override.
  /// </summary>
  private void SwigDirectorcall(bool arg0, string arg1, string arg2) {
    call(arg0, arg1, arg2);
  }

  public delegate void SwigDelegateBoolStringStringCallbackImpl_0();
  public delegate bool SwigDelegateBoolStringStringCallbackImpl_1();
  public delegate void SwigDelegateBoolStringStringCallbackImpl_2(bool arg0, string arg1, string arg2);

  /// <summary>
  /// Held in fields so the delegates given to native code stay reachable as long as this object
  /// lives.
  /// </summary>
  private SwigDelegateBoolStringStringCallbackImpl_0 swigDelegate0;
  private SwigDelegateBoolStringStringCallbackImpl_1 swigDelegate1;
  private SwigDelegateBoolStringStringCallbackImpl_2 swigDelegate2;

  private static Type[] swigMethodTypes0 = new Type[]{  };
  private static Type[] swigMethodTypes1 = new Type[]{  };
  /// <summary>
  /// Exact parameter types of call, so GetMethod finds that overload and no other.
  /// </summary>
  private static Type[] swigMethodTypes2 = new Type[]{ typeof(bool), typeof(string), typeof(string) };
}

}
