/*
 * Base class whose native object calls back into managed overrides of pin, unpin and call for
 * pointer events. The parameterless constructor creates and owns the native object, then registers
 * a delegate for each of the three methods the runtime type overrides. Any method that is not
 * overridden gets a null slot. pin and unpin here go straight to native code, while call is
 * abstract and must come from a subclass.
 */
namespace Brimerix.Swig.input {

using System;
using System.Runtime.InteropServices;

public abstract class PointerEventImpl : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  /// <summary>
  /// Held in fields so the delegates stay reachable for this object's lifetime while native code
  /// keeps function pointers made from them.
  /// </summary>
  private SwigDelegatePointerEventImpl_0 swigDelegate0;
  private SwigDelegatePointerEventImpl_1 swigDelegate1;
  private SwigDelegatePointerEventImpl_2 swigDelegate2;

  /// <summary>
  /// Receives pointer events forwarded from native code through SwigDirectorcall.
  /// </summary>
  protected abstract void call(IInputContext.ePointerType arg0, uint arg1, int arg2, int arg3, bool arg4);

  internal PointerEventImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PointerEventImpl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PointerEventImpl() {
    Dispose();
  }

  /// <summary>
  /// Deletes the native object only while it is owned. Ownership is cleared first so the finalizer
  /// cannot delete it a second time.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          InputPINVOKE.delete_PointerEventImpl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual void pin() { InputPINVOKE.PointerEventImpl_pin(swigCPtr); }

  public virtual bool unpin() { return InputPINVOKE.PointerEventImpl_unpin(swigCPtr); }

  /// <summary>
  /// The native object must exist before SwigDirectorConnect passes its pointer to
  /// director_connect.
  /// </summary>
  public PointerEventImpl() : this(InputPINVOKE.new_PointerEventImpl(), true) {
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("pin", swigMethodTypes0))
      swigDelegate0 = new SwigDelegatePointerEventImpl_0(SwigDirectorpin);
    if (SwigDerivedClassHasMethod("unpin", swigMethodTypes1))
      swigDelegate1 = new SwigDelegatePointerEventImpl_1(SwigDirectorunpin);
    if (SwigDerivedClassHasMethod("call", swigMethodTypes2))
      swigDelegate2 = new SwigDelegatePointerEventImpl_2(SwigDirectorcall);
    InputPINVOKE.PointerEventImpl_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // Because call is abstract, any concrete subclass declares it, so its delegate is always
    // registered.
    return methodInfo.DeclaringType.IsSubclassOf(typeof(PointerEventImpl));
  }

  private void SwigDirectorpin() {
    pin();
  }

  private bool SwigDirectorunpin() {
    return unpin();
  }

  private void SwigDirectorcall(int arg0, uint arg1, int arg2, int arg3, bool arg4) {
    // Only the pointer type needs a cast from int, so 3 becomes (ePointerType)3 even if no member
    // has that value.
    call((IInputContext.ePointerType)arg0, arg1, arg2, arg3, arg4);
  }

  private static Type[] swigMethodTypes0 = new Type[] {  };
  private static Type[] swigMethodTypes1 = new Type[] {  };
  /// <summary>
  /// Exact parameter types that let GetMethod pick this call overload.
  /// </summary>
  private static Type[] swigMethodTypes2 = new Type[] { typeof(IInputContext.ePointerType), typeof(uint), typeof(int), typeof(int), typeof(bool) };
  public delegate void SwigDelegatePointerEventImpl_0();
  public delegate bool SwigDelegatePointerEventImpl_1();
  public delegate void SwigDelegatePointerEventImpl_2(int arg0, uint arg1, int arg2, int arg3, bool arg4);
}

}
