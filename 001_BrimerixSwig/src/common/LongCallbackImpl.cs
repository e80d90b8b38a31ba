/*
 * Base for director objects that let native code call overridable pin, unpin and call methods
 * implemented in C#. The constructor creates an owned native object and then connects it. For each
 * of the three methods a subclass overrides, a delegate is handed to native code, which routes the
 * native virtual call back into the managed override. Methods not overridden keep a null delegate,
 * which leaves them to the native implementation.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public abstract class LongCallbackImpl : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal LongCallbackImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LongCallbackImpl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~LongCallbackImpl() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_LongCallbackImpl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Calls the native pin. Subclasses that override it are reached from native code through the
  /// director delegate.
  /// </summary>
  public virtual void pin() {
    CommonPINVOKE.LongCallbackImpl_pin(swigCPtr);
  }

  // own returns true if the memory has been freed, false otherwise.
  public virtual bool unpin() {
    return CommonPINVOKE.LongCallbackImpl_unpin(swigCPtr);
  }

  /// <summary>
  /// Abstract, so every concrete subclass overrides it and its director delegate is always
  /// connected.
  /// </summary>
  protected abstract void call(long arg0);
  
  /// <summary>
  /// Connecting must follow creation, because SwigDirectorConnect needs a valid swigCPtr.
  /// </summary>
  public LongCallbackImpl() : this(CommonPINVOKE.new_LongCallbackImpl(), true) {
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("pin", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateLongCallbackImpl_0(SwigDirectorpin);
    if (SwigDerivedClassHasMethod("unpin", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateLongCallbackImpl_1(SwigDirectorunpin);
    if (SwigDerivedClassHasMethod("call", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateLongCallbackImpl_2(SwigDirectorcall);
    // Null delegates are passed for methods a subclass does not override.
    CommonPINVOKE.LongCallbackImpl_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  /// <summary>
  /// Looks up the method by name and exact parameter types on the runtime type. It counts as
  /// overridden when its declaring type derives from LongCallbackImpl.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    return methodInfo.DeclaringType.IsSubclassOf(typeof(LongCallbackImpl));
  }

  /// <summary>
  /// These private trampolines are what the delegates bind to. Each forwards to the virtual method,
  /// so the override runs.
  /// </summary>
  private void SwigDirectorpin() {
    pin();
  }

  private bool SwigDirectorunpin() {
    return unpin();
  }

  private void SwigDirectorcall(long arg0) {
    call(arg0);
  }

  public delegate void SwigDelegateLongCallbackImpl_0();
  public delegate bool SwigDelegateLongCallbackImpl_1();
  public delegate void SwigDelegateLongCallbackImpl_2(long arg0);

  /// <summary>
  /// Holding the delegates in fields keeps them reachable for as long as this object lives, while
  /// native code holds pointers to them.
  /// </summary>
  private SwigDelegateLongCallbackImpl_0 swigDelegate0;
  private SwigDelegateLongCallbackImpl_1 swigDelegate1;
  private SwigDelegateLongCallbackImpl_2 swigDelegate2;

  /// <summary>
  /// Parameter lists for the reflection lookup: empty for pin and unpin, and one long for call.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] {  };
  private static Type[] swigMethodTypes1 = new Type[] {  };
  private static Type[] swigMethodTypes2 = new Type[] { typeof(long) };
}

}
