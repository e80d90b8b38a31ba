/*
 * Abstract director base for the two-byte-vector callback. Constructing it creates an owned native
 * object and then registers managed delegates so that native code can call back into overridden
 * methods. Only methods that a derived class overrides get a delegate, and the rest are passed as
 * null. Raw native vector pointers that arrive through call are wrapped as owning ByteVector
 * instances before the abstract call runs.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public abstract class TwoByteArrayCallbackImpl : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal TwoByteArrayCallbackImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TwoByteArrayCallbackImpl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~TwoByteArrayCallbackImpl() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_TwoByteArrayCallbackImpl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual void pin() {
    CommonPINVOKE.TwoByteArrayCallbackImpl_pin(swigCPtr);
  }

  public virtual bool unpin() {
    return CommonPINVOKE.TwoByteArrayCallbackImpl_unpin(swigCPtr);
  }

  /// <summary>
  /// Connecting must follow native construction, because it passes swigCPtr to the native connect
  /// routine.
  /// </summary>
  public TwoByteArrayCallbackImpl() : this(CommonPINVOKE.new_TwoByteArrayCallbackImpl(), true) {
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("pin", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateTwoByteArrayCallbackImpl_0(SwigDirectorpin);
    if (SwigDerivedClassHasMethod("unpin", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateTwoByteArrayCallbackImpl_1(SwigDirectorunpin);
    if (SwigDerivedClassHasMethod("call", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateTwoByteArrayCallbackImpl_2(SwigDirectorcall);
    CommonPINVOKE.TwoByteArrayCallbackImpl_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  /// <summary>
  /// Looks up the method by exact parameter types on the runtime type. Its declaring type is a
  /// subclass only when a derived class declares it, because the base class is not a subclass of
  /// itself.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    return methodInfo.DeclaringType.IsSubclassOf(typeof(TwoByteArrayCallbackImpl));
  }

  private void SwigDirectorpin() {
    pin();
  }

  private bool SwigDirectorunpin() {
    return unpin();
  }

  private void SwigDirectorcall(IntPtr arg0, IntPtr arg1) {
    // Both wrappers are created as owners, so the managed side takes over releasing the vectors.
    call(new ByteVector(arg0, true), new ByteVector(arg1, true));
  }

  public delegate void SwigDelegateTwoByteArrayCallbackImpl_0();
  public delegate bool SwigDelegateTwoByteArrayCallbackImpl_1();
  public delegate void SwigDelegateTwoByteArrayCallbackImpl_2(IntPtr arg0, IntPtr arg1);

  /// <summary>
  /// Held in fields so the delegates stay reachable for the garbage collector while native code may
  /// still invoke them.
  /// </summary>
  private SwigDelegateTwoByteArrayCallbackImpl_0 swigDelegate0;
  private SwigDelegateTwoByteArrayCallbackImpl_1 swigDelegate1;
  private SwigDelegateTwoByteArrayCallbackImpl_2 swigDelegate2;

  private static Type[] swigMethodTypes0 = new Type[] {  };
  private static Type[] swigMethodTypes1 = new Type[] {  };
  private static Type[] swigMethodTypes2 = new Type[] { typeof(ByteVector), typeof(ByteVector) };
  protected abstract void call(ByteVector arg0, ByteVector arg1);

}

}
