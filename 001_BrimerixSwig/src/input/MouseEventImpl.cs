/*
 * Base class whose native object calls back into managed overrides of pin, unpin and call. The
 * parameterless constructor creates and owns the native object. It then checks by reflection which
 * of the three methods the runtime type overrides and registers a delegate for each; methods not
 * overridden get a null slot. pin and unpin here go straight to native code, and call is abstract,
 * so every concrete subclass supplies it.
 */
namespace Brimerix.Swig.input {

using System;
using System.Runtime.InteropServices;

public abstract class MouseEventImpl : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  /// <summary>
  /// Held in fields so the delegates stay reachable for this object's lifetime while native code
  /// keeps function pointers made from them.
  /// </summary>
  private SwigDelegateMouseEventImpl_0 swigDelegate0;
  private SwigDelegateMouseEventImpl_1 swigDelegate1;
  private SwigDelegateMouseEventImpl_2 swigDelegate2;

  /// <summary>
  /// Receives mouse events forwarded from native code through SwigDirectorcall.
  /// </summary>
  protected abstract void call(IInputContext.eMouseButton arg0, int arg1, int arg2);

  internal MouseEventImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MouseEventImpl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MouseEventImpl() {
    Dispose();
  }

  /// <summary>
  /// Deletes the native object only while it is owned. Ownership is cleared first so a later call
  /// from the finalizer does not delete it twice.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          InputPINVOKE.delete_MouseEventImpl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual void pin() { InputPINVOKE.MouseEventImpl_pin(swigCPtr); }

  public virtual bool unpin() { return InputPINVOKE.MouseEventImpl_unpin(swigCPtr); }

  /// <summary>
  /// The native object must exist before SwigDirectorConnect hands its pointer to director_connect.
  /// </summary>
  public MouseEventImpl() : this(InputPINVOKE.new_MouseEventImpl(), true) {
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("pin", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateMouseEventImpl_0(SwigDirectorpin);
    if (SwigDerivedClassHasMethod("unpin", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateMouseEventImpl_1(SwigDirectorunpin);
    if (SwigDerivedClassHasMethod("call", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateMouseEventImpl_2(SwigDirectorcall);
    InputPINVOKE.MouseEventImpl_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // Because call is abstract, any concrete subclass declares it, so its delegate is always
    // registered.
    return methodInfo.DeclaringType.IsSubclassOf(typeof(MouseEventImpl));
  }

  private void SwigDirectorpin() {
    pin();
  }

  private bool SwigDirectorunpin() {
    return unpin();
  }

  /// <summary>
  /// Native code passes the button as an int and it is cast back, so 2 becomes (eMouseButton)2 even
  /// if no member has that value.
  /// </summary>
  private void SwigDirectorcall(int arg0, int arg1, int arg2) {
    call((IInputContext.eMouseButton)arg0, arg1, arg2);
  }

  private static Type[] swigMethodTypes0 = new Type[] {  };
  private static Type[] swigMethodTypes1 = new Type[] {  };
  /// <summary>
  /// Exact parameter types that let GetMethod pick this call overload.
  /// </summary>
  private static Type[] swigMethodTypes2 = new Type[] { typeof(IInputContext.eMouseButton), typeof(int), typeof(int) };
  public delegate void SwigDelegateMouseEventImpl_0();
  public delegate bool SwigDelegateMouseEventImpl_1();
  public delegate void SwigDelegateMouseEventImpl_2(int arg0, int arg1, int arg2);
}

}
