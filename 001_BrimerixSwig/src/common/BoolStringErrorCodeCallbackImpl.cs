/*
 * Director base for the bool, string and error_code callback. Creating an instance makes a native
 * object and wires native pin, unpin and call back to whatever overrides a subclass declares.
 * Native code passes the error_code as a raw pointer, which SwigDirectorcall wraps before calling
 * the abstract call. Dispose deletes the native object only while swigCMemOwn is true.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public abstract class BoolStringErrorCodeCallbackImpl : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BoolStringErrorCodeCallbackImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BoolStringErrorCodeCallbackImpl obj) {
    // A null object maps to a zero pointer, which native code receives as null.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BoolStringErrorCodeCallbackImpl() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Locking and zeroing the handle make Dispose run its delete at most once, even when the
      // finalizer and an explicit call both reach it.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_BoolStringErrorCodeCallbackImpl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  protected abstract void call(bool arg0, string arg1, error_code arg2);

  public virtual void pin() {
    CommonPINVOKE.BoolStringErrorCodeCallbackImpl_pin(swigCPtr);
  }

  public virtual bool unpin() {
    return CommonPINVOKE.BoolStringErrorCodeCallbackImpl_unpin(swigCPtr);
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("pin", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateBoolStringErrorCodeCallbackImpl_0(SwigDirectorpin);
    if (SwigDerivedClassHasMethod("unpin", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateBoolStringErrorCodeCallbackImpl_1(SwigDirectorunpin);
    if (SwigDerivedClassHasMethod("call", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateBoolStringErrorCodeCallbackImpl_2(SwigDirectorcall);
    // Methods that are not overridden pass a null delegate here.
    CommonPINVOKE.BoolStringErrorCodeCallbackImpl_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // When a subclass overrides the method, GetMethod finds the most derived declaration, whose
    // type is a subclass, giving true.
    return methodInfo.DeclaringType.IsSubclassOf(typeof(BoolStringErrorCodeCallbackImpl));
  }

  public BoolStringErrorCodeCallbackImpl() : this(CommonPINVOKE.new_BoolStringErrorCodeCallbackImpl(), true) {
    SwigDirectorConnect();
  }

  private void SwigDirectorpin() {
    pin();
  }

  private bool SwigDirectorunpin() {
    return unpin();
  }

  private void SwigDirectorcall(bool arg0, string arg1, IntPtr arg2) {
    // The native error_code pointer is wrapped in a managed error_code before it reaches the
    // override.
    call(arg0, arg1, new error_code(arg2, true));
  }

  public delegate void SwigDelegateBoolStringErrorCodeCallbackImpl_0();
  public delegate bool SwigDelegateBoolStringErrorCodeCallbackImpl_1();
  public delegate void SwigDelegateBoolStringErrorCodeCallbackImpl_2(bool arg0, string arg1, IntPtr arg2);

  private SwigDelegateBoolStringErrorCodeCallbackImpl_0 swigDelegate0;
  private SwigDelegateBoolStringErrorCodeCallbackImpl_1 swigDelegate1;
  private SwigDelegateBoolStringErrorCodeCallbackImpl_2 swigDelegate2;

  private static Type[] swigMethodTypes0 = new Type[]{  };
  private static Type[] swigMethodTypes1 = new Type[]{  };
  /// <summary>
  /// Matches the managed signature of call, which uses error_code rather than IntPtr, while the
  /// delegate type above carries the raw pointer.
  /// </summary>
  private static Type[] swigMethodTypes2 = new Type[]{ typeof(bool), typeof(string), typeof(error_code) };
}

}
