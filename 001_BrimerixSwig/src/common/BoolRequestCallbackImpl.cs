/*
 * Abstract base for callbacks that native code asks for a bool. The constructor creates the native
 * object and then connects directors. It uses reflection to find which of pin, unpin and call the
 * runtime subclass overrides and passes delegates for only those. Native requests then reach the
 * overrides through the private Swig-prefixed methods, whose return values go back to the native
 * caller.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public abstract class BoolRequestCallbackImpl : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Subclasses supply the answer; BoolRequestCallbackImplPrivate asks its parent's delegate or
  /// native object.
  /// </summary>
  protected abstract bool call();

  internal BoolRequestCallbackImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BoolRequestCallbackImpl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BoolRequestCallbackImpl() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_BoolRequestCallbackImpl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual void pin() {
    CommonPINVOKE.BoolRequestCallbackImpl_pin(swigCPtr);
  }

  public virtual bool unpin() {
    return CommonPINVOKE.BoolRequestCallbackImpl_unpin(swigCPtr);
  }

  public BoolRequestCallbackImpl() : this(CommonPINVOKE.new_BoolRequestCallbackImpl(), true) {
    // Must follow the base constructor call, because connecting passes swigCPtr, which only then
    // holds the native object.
    SwigDirectorConnect();
  }

  private  void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("pin", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateBoolRequestCallbackImpl_0(SwigDirectorpin);
    if (SwigDerivedClassHasMethod("unpin", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateBoolRequestCallbackImpl_1(SwigDirectorunpin);
    if (SwigDerivedClassHasMethod("call", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateBoolRequestCallbackImpl_2(SwigDirectorcall);
    CommonPINVOKE.BoolRequestCallbackImpl_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  /// <summary>
  /// True only when the method found with the exact parameter types is declared in a subclass; the
  /// base's own declaration gives false, so that slot's delegate stays null.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, methodTypes, null);
    return methodInfo.DeclaringType.IsSubclassOf(typeof(BoolRequestCallbackImpl));
  }

  private  void SwigDirectorpin() {
    pin();
  }

  private  bool SwigDirectorunpin() {
    return unpin();
  }

  private  bool SwigDirectorcall() {
    return call();
  }

  public delegate void SwigDelegateBoolRequestCallbackImpl_0();
  public delegate bool SwigDelegateBoolRequestCallbackImpl_1();
  public delegate bool SwigDelegateBoolRequestCallbackImpl_2();

  /// <summary>
  /// The fields keep the registered delegates reachable for this object's lifetime while native
  /// code holds pointers derived from them.
  /// </summary>
  private SwigDelegateBoolRequestCallbackImpl_0 swigDelegate0;
  private SwigDelegateBoolRequestCallbackImpl_1 swigDelegate1;
  private SwigDelegateBoolRequestCallbackImpl_2 swigDelegate2;

  private static Type[] swigMethodTypes0 = new Type[]{  };
  private static Type[] swigMethodTypes1 = new Type[]{  };
  /// <summary>
  /// All three lookups use empty signatures, because none of pin, unpin or call takes arguments
  /// here.
  /// </summary>
  private static Type[] swigMethodTypes2 = new Type[]{  };
}

}
