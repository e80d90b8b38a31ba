/*
 * Wraps a native window-state object in a managed class and forwards its hover and focus queries
 * to native calls through InputPINVOKE. The public constructor creates a native instance that this
 * wrapper owns, then registers callback delegates so native code can reach overrides in derived
 * classes. Dispose, called directly or by the finalizer, deletes the native object only when it is
 * owned and then zeroes the handle.
 */
namespace Brimerix.Swig.input {
using System;
using System.Runtime.InteropServices;

public class IWindowState : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  private SwigDelegateIWindowState_0 swigDelegate0;
  private SwigDelegateIWindowState_1 swigDelegate1;

  internal IWindowState(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero-pointer handle, so native calls receive a null pointer instead of
  /// failing here.
  /// </summary>
  internal static HandleRef getCPtr(IWindowState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IWindowState() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete and the handle is zeroed afterwards, so a
          // repeated Dispose skips the delete.
          swigCMemOwn = false;
          InputPINVOKE.delete_IWindowState(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public IWindowState() : this(InputPINVOKE.new_IWindowState(), true) {
    SwigDirectorConnect();
  }

  public virtual bool getHovered() {
    return InputPINVOKE.IWindowState_getHovered(swigCPtr);
  }

  public virtual bool getFocued() {
    return InputPINVOKE.IWindowState_getFocued(swigCPtr);
  }

  /// <summary>
  /// A delegate is created only for a method a subclass overrides; the other slot is passed as
  /// null.
  /// </summary>
  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("getHovered", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateIWindowState_0(SwigDirectorgetHovered);
    if (SwigDerivedClassHasMethod("getFocued", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateIWindowState_1(SwigDirectorgetFocued);
    InputPINVOKE.IWindowState_director_connect(swigCPtr, swigDelegate0, swigDelegate1);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // GetMethod returns the most-derived parameterless instance method; on a plain IWindowState
    // its declaring type is IWindowState itself, so IsSubclassOf is false.
    return methodInfo.DeclaringType.IsSubclassOf(typeof(IWindowState));
  }

  /// <summary>
  /// The virtual call here reaches the subclass override when native code invokes the callback.
  /// </summary>
  private bool SwigDirectorgetHovered() {
    return getHovered();
  }

  private bool SwigDirectorgetFocued() {
    return getFocued();
  }

  public delegate bool SwigDelegateIWindowState_0();
  public delegate bool SwigDelegateIWindowState_1();

  /// <summary>
  /// Empty type arrays make GetMethod match the parameterless overloads.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] {  };
  private static Type[] swigMethodTypes1 = new Type[] {  };
}

}
