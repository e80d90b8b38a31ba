/*
 * Wraps a native peer-list-update callback so managed code can implement it by subclassing. The
 * public constructor creates a native instance that this wrapper owns, then registers delegates so
 * native code can call back into a subclass's pin, unpin and call. Reflection decides which of
 * those delegates are created. Dispose and the finalizer share one release path, which deletes the
 * native object only while this wrapper owns it.
 */
namespace Brimerix.Swig.bluetooth {
using System;
using System.Runtime.InteropServices;

public abstract class PeerListUpdateCallbackImpl : IDisposable {
  /// <summary>
  /// Handle to the native object; it becomes a zero handle once Dispose has run.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal PeerListUpdateCallbackImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so a missing object can still be passed to native code.
  /// </summary>
  internal static HandleRef getCPtr(PeerListUpdateCallbackImpl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PeerListUpdateCallbackImpl() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete, so a later Dispose or the finalizer cannot
          // delete the same native object twice.
          swigCMemOwn = false;
          BluetoothPINVOKE.delete_PeerListUpdateCallbackImpl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual void pin() {
    BluetoothPINVOKE.PeerListUpdateCallbackImpl_pin(swigCPtr);
  }

  public virtual bool unpin() {
    return BluetoothPINVOKE.PeerListUpdateCallbackImpl_unpin(swigCPtr);
  }

  protected abstract void call(bool arg0, BluetoothPeerVector arg1);

  /// <summary>
  /// Passes true for ownership, so Dispose deletes this native object; SwigDirectorConnect runs
  /// only after swigCPtr has been set.
  /// </summary>
  public PeerListUpdateCallbackImpl() : this(BluetoothPINVOKE.new_PeerListUpdateCallbackImpl(), true) {
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("pin", swigMethodTypes0))
      swigDelegate0 = new SwigDelegatePeerListUpdateCallbackImpl_0(SwigDirectorpin);
    if (SwigDerivedClassHasMethod("unpin", swigMethodTypes1))
      swigDelegate1 = new SwigDelegatePeerListUpdateCallbackImpl_1(SwigDirectorunpin);
    if (SwigDerivedClassHasMethod("call", swigMethodTypes2))
      swigDelegate2 = new SwigDelegatePeerListUpdateCallbackImpl_2(SwigDirectorcall);
    // Any delegate whose method the subclass does not declare is passed as null.
    BluetoothPINVOKE.PeerListUpdateCallbackImpl_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  /// <summary>
  /// Returns true only when the method found on the runtime type is declared in a subclass, not in
  /// this base class. Because call is abstract, any concrete subclass must declare it, so this
  /// check is true for call.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, methodTypes, null);
    return methodInfo.DeclaringType.IsSubclassOf(typeof(PeerListUpdateCallbackImpl));
  }

  private void SwigDirectorpin() {
    pin();
  }

  private bool SwigDirectorunpin() {
    return unpin();
  }

  private void SwigDirectorcall(bool arg0, IntPtr arg1) {
    // Wraps the raw pointer with false as the second argument, the same flag this class's internal
    // constructor stores as cMemOwn.
    call(arg0, new BluetoothPeerVector(arg1, false));
  }

  public delegate void SwigDelegatePeerListUpdateCallbackImpl_0();
  public delegate bool SwigDelegatePeerListUpdateCallbackImpl_1();
  public delegate void SwigDelegatePeerListUpdateCallbackImpl_2(bool arg0, IntPtr arg1);
  /// <summary>
  /// The delegates are stored in fields so they stay reachable for as long as this object does.
  /// </summary>
  private SwigDelegatePeerListUpdateCallbackImpl_0 swigDelegate0;
  private SwigDelegatePeerListUpdateCallbackImpl_1 swigDelegate1;
  private SwigDelegatePeerListUpdateCallbackImpl_2 swigDelegate2;

  private static Type[] swigMethodTypes0 = new Type[] {  };
  private static Type[] swigMethodTypes1 = new Type[] {  };
  /// <summary>
  /// The parameter lists must match the overridable signatures exactly, or GetMethod will not find
  /// the override.
  /// </summary>
  private static Type[] swigMethodTypes2 = new Type[] { typeof(bool), typeof(BluetoothPeerVector) };
}

}
