/*
 * Abstract base for a native callback object whose single argument is a native string callback.
 * The parameterless constructor creates and owns the native object, then registers delegates for
 * whichever of pin, unpin and call the runtime type overrides. The native call passes a raw
 * pointer, which SwigDirectorcall wraps in a StringCallback and turns into an Action of string
 * before the derived override sees it.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public abstract class StringCallbackEventImpl : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal StringCallbackEventImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StringCallbackEventImpl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~StringCallbackEventImpl() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Only an owning instance deletes the native object; the handle is reset in every case.
          CommonPINVOKE.delete_StringCallbackEventImpl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual void pin() {
    CommonPINVOKE.StringCallbackEventImpl_pin(swigCPtr);
  }

  public virtual bool unpin() {
    return CommonPINVOKE.StringCallbackEventImpl_unpin(swigCPtr);
  }

  public StringCallbackEventImpl() : this(CommonPINVOKE.new_StringCallbackEventImpl(), true) {
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("pin", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateStringCallbackEventImpl_0(SwigDirectorpin);
    if (SwigDerivedClassHasMethod("unpin", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateStringCallbackEventImpl_1(SwigDirectorunpin);
    if (SwigDerivedClassHasMethod("call", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateStringCallbackEventImpl_2(SwigDirectorcall);
    // The delegates are kept in fields so they stay reachable for as long as this object once
    // native code holds them.
    CommonPINVOKE.StringCallbackEventImpl_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    // Searching non-public members finds the protected call; exact parameter types pick the
    // overload.
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // False when only this class's own declaration is found, so pin or unpin that is not
    // overridden gets no delegate.
    return methodInfo.DeclaringType.IsSubclassOf(typeof(StringCallbackEventImpl));
  }

  private void SwigDirectorpin() {
    pin();
  }

  private bool SwigDirectorunpin() {
    return unpin();
  }

  private void SwigDirectorcall(IntPtr arg0) {
    // The new StringCallback owns the incoming native pointer, so its Dispose or finalizer deletes
    // it; the Action's closure captures that StringCallback, keeping it alive for as long as the
    // Action is referenced.
    call(new StringCallback(arg0, true).AsDelegate());
  }

  public delegate void SwigDelegateStringCallbackEventImpl_0();
  public delegate bool SwigDelegateStringCallbackEventImpl_1();
  public delegate void SwigDelegateStringCallbackEventImpl_2(IntPtr arg0);

  private SwigDelegateStringCallbackEventImpl_0 swigDelegate0;
  private SwigDelegateStringCallbackEventImpl_1 swigDelegate1;
  private SwigDelegateStringCallbackEventImpl_2 swigDelegate2;

  private static Type[] swigMethodTypes0 = new Type[]{  };
  private static Type[] swigMethodTypes1 = new Type[]{  };
  /// <summary>
  /// Matches the managed signature of call, not the pointer-based delegate signature.
  /// </summary>
  private static Type[] swigMethodTypes2 = new Type[]{ typeof(Action<string>) };
  protected abstract void call(Action<string> arg0);
}

}
