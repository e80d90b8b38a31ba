/*
 * Abstract base for bool-argument callbacks that native code calls back into. The constructor
 * creates the native object and then connects directors. It checks by reflection which of pin,
 * unpin and call the runtime subclass overrides and registers delegates for just those; the rest
 * stay null. Native calls then reach the overrides through the private Swig-prefixed methods.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public abstract class BoolCallbackImpl : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  protected abstract void call(bool arg0);

  internal BoolCallbackImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BoolCallbackImpl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BoolCallbackImpl() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_BoolCallbackImpl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Base pin and unpin forward to the native object; SwigDirectorConnect registers any overrides,
  /// so overrides replace them for native callers too.
  /// </summary>
  public virtual void pin() {
    CommonPINVOKE.BoolCallbackImpl_pin(swigCPtr);
  }

  public virtual bool unpin() {
    return CommonPINVOKE.BoolCallbackImpl_unpin(swigCPtr);
  }

  public BoolCallbackImpl() : this(CommonPINVOKE.new_BoolCallbackImpl(), true) {
    SwigDirectorConnect();
  }

  private  void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("pin", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateBoolCallbackImpl_0(SwigDirectorpin);
    if (SwigDerivedClassHasMethod("unpin", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateBoolCallbackImpl_1(SwigDirectorunpin);
    if (SwigDerivedClassHasMethod("call", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateBoolCallbackImpl_2(SwigDirectorcall);
    CommonPINVOKE.BoolCallbackImpl_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  /// <summary>
  /// Looks up public and non-public instance methods with exactly the given parameter types and
  /// returns true only when the method found is declared below BoolCallbackImpl.
  /// BoolCallbackImplPrivate overrides all three, so all three delegates get registered.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, methodTypes, null);
    return methodInfo.DeclaringType.IsSubclassOf(typeof(BoolCallbackImpl));
  }

  private  void SwigDirectorpin() {
    pin();
  }

  private  bool SwigDirectorunpin() {
    return unpin();
  }

  private  void SwigDirectorcall(bool arg0) {
    call(arg0);
  }

  public delegate void SwigDelegateBoolCallbackImpl_0();
  public delegate bool SwigDelegateBoolCallbackImpl_1();
  public delegate void SwigDelegateBoolCallbackImpl_2(bool arg0);

  /// <summary>
  /// Held in fields so the delegates stay reachable as long as this object does, because the native
  /// side holds only the function pointers marshaled from them.
  /// </summary>
  private SwigDelegateBoolCallbackImpl_0 swigDelegate0;
  private SwigDelegateBoolCallbackImpl_1 swigDelegate1;
  private SwigDelegateBoolCallbackImpl_2 swigDelegate2;

  private static Type[] swigMethodTypes0 = new Type[]{  };
  private static Type[] swigMethodTypes1 = new Type[]{  };
  /// <summary>
  /// call takes one bool, so its lookup signature differs from the empty ones for pin and unpin.
  /// </summary>
  private static Type[] swigMethodTypes2 = new Type[]{ typeof(bool) };
}

}
