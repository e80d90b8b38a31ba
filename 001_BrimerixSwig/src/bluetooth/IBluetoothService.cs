/*
 * Wraps a native Bluetooth service object in a managed class, sending each call through
 * BluetoothPINVOKE and rethrowing any exception the native side left pending. The handle and its
 * ownership flag decide whether Dispose deletes the native object. When a managed subclass is
 * built with the parameterless constructor, reflection finds which of connect, disconnect,
 * forceDisconnect and dispatchOnDisconnected it overrides. Delegates for those methods are
 * registered with native code, so native calls reach the managed overrides.
 */
namespace Brimerix.Swig.bluetooth {

using System;
using System.Runtime.InteropServices;

public class IBluetoothService : IDisposable {
  /// <summary>
  /// Native pointer paired with this wrapper; it is reset to zero once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object on Dispose.
  /// </summary>
  private bool swigCMemOwnBase;
  /// <summary>
  /// These fields keep the delegates handed to native code reachable for as long as this object
  /// lives. A field stays null when its method is not overridden.
  /// </summary>
  private SwigDelegateIBluetoothService_0 swigDelegate0;
  private SwigDelegateIBluetoothService_1 swigDelegate1;
  private SwigDelegateIBluetoothService_2 swigDelegate2;
  private SwigDelegateIBluetoothService_3 swigDelegate3;

  public IBluetoothService(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native code receives a null pointer.
  /// </summary>
  public static HandleRef getCPtr(IBluetoothService obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IBluetoothService() {
    Dispose();
  }

  /// <summary>
  /// The owner flag is cleared before the delete, and the pointer is then zeroed. A second call,
  /// for example from the finalizer, finds a zero handle and deletes nothing. A non-owning wrapper
  /// only drops its pointer.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          BluetoothPINVOKE.delete_IBluetoothService(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public delegate void SwigDelegateIBluetoothService_0(global::System.IntPtr peer, global::System.IntPtr callback);
  public delegate void SwigDelegateIBluetoothService_1(global::System.IntPtr callback);
  public delegate void SwigDelegateIBluetoothService_2(global::System.IntPtr callback);
  public delegate void SwigDelegateIBluetoothService_3(global::System.IntPtr ec);

  /// <summary>
  /// Exact parameter types used by SwigDerivedClassHasMethod to find a connect override with this
  /// signature.
  /// </summary>
  private static global::System.Type[] swigMethodTypes0 = new global::System.Type[] { typeof(global::Brimerix.Swig.bluetooth.BluetoothPeer), typeof(global::System.Action<global::Brimerix.Swig.common.error_code>) };
  public virtual void connect(BluetoothPeer peer, System.Action<Brimerix.Swig.common.error_code> callback) {
    // A null callback is passed as a zero handle. Otherwise the Action is wrapped in an
    // ErrorCodeCallback, and that wrapper's native pointer is passed on.
    BluetoothPINVOKE.IBluetoothService_connect(swigCPtr, BluetoothPeer.getCPtr(peer), callback != null ? Brimerix.Swig.common.ErrorCodeCallback.getCPtr(Brimerix.Swig.common.ErrorCodeCallback.makeNative(new Brimerix.Swig.common.ErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero));
    // Errors raised inside the native call are stored as pending and thrown here, after the call
    // returns.
    if (BluetoothPINVOKE.SWIGPendingException.Pending) throw BluetoothPINVOKE.SWIGPendingException.Retrieve();
  }

  private static global::System.Type[] swigMethodTypes1 = new global::System.Type[] { typeof(global::System.Action<global::Brimerix.Swig.common.error_code>) };
  public virtual void disconnect(System.Action<Brimerix.Swig.common.error_code> callback) {
    BluetoothPINVOKE.IBluetoothService_disconnect(swigCPtr, callback != null ? Brimerix.Swig.common.ErrorCodeCallback.getCPtr(Brimerix.Swig.common.ErrorCodeCallback.makeNative(new Brimerix.Swig.common.ErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero));
    if (BluetoothPINVOKE.SWIGPendingException.Pending) throw BluetoothPINVOKE.SWIGPendingException.Retrieve();
  }

  private static global::System.Type[] swigMethodTypes2 = new global::System.Type[] { typeof(global::System.Action<global::Brimerix.Swig.common.error_code>) };
  public virtual void forceDisconnect(System.Action<Brimerix.Swig.common.error_code> callback) {
    // When a subclass overrides this method, the SwigExplicit entry point is used. That way the
    // call runs the native base implementation instead of being routed back through the director
    // to the override.
    if (SwigDerivedClassHasMethod("forceDisconnect", swigMethodTypes2))
      BluetoothPINVOKE.IBluetoothService_forceDisconnectSwigExplicitIBluetoothService(swigCPtr, callback != null ? Brimerix.Swig.common.ErrorCodeCallback.getCPtr(Brimerix.Swig.common.ErrorCodeCallback.makeNative(new Brimerix.Swig.common.ErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero));
    else
      BluetoothPINVOKE.IBluetoothService_forceDisconnect(swigCPtr, callback != null ? Brimerix.Swig.common.ErrorCodeCallback.getCPtr(Brimerix.Swig.common.ErrorCodeCallback.makeNative(new Brimerix.Swig.common.ErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero));
    if (BluetoothPINVOKE.SWIGPendingException.Pending) throw BluetoothPINVOKE.SWIGPendingException.Retrieve();
  }

  public Brimerix.Swig.common.SignalErrorCodeCallback onDisconnected {
    get {
      global::System.IntPtr cPtr = BluetoothPINVOKE.IBluetoothService_onDisconnected_get(swigCPtr);
      // The wrapper is created as non-owning, so disposing it leaves the signal held by the native
      // service alive. A zero pointer yields null.
      Brimerix.Swig.common.SignalErrorCodeCallback ret = (cPtr == global::System.IntPtr.Zero) ? null : new Brimerix.Swig.common.SignalErrorCodeCallback(cPtr, false);
      if (BluetoothPINVOKE.SWIGPendingException.Pending) throw BluetoothPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public Brimerix.Swig.common.SignalErrorCodeCallback onEventError {
    get {
      global::System.IntPtr cPtr = BluetoothPINVOKE.IBluetoothService_onEventError_get(swigCPtr);
      Brimerix.Swig.common.SignalErrorCodeCallback ret = (cPtr == global::System.IntPtr.Zero) ? null : new Brimerix.Swig.common.SignalErrorCodeCallback(cPtr, false);
      if (BluetoothPINVOKE.SWIGPendingException.Pending) throw BluetoothPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  private static global::System.Type[] swigMethodTypes3 = new global::System.Type[] { typeof(global::Brimerix.Swig.common.error_code) };
  public virtual void dispatchOnDisconnected(Brimerix.Swig.common.error_code ec) {
    // Chooses between the two native entry points in the same way as forceDisconnect.
    if (SwigDerivedClassHasMethod("dispatchOnDisconnected", swigMethodTypes3))
      BluetoothPINVOKE.IBluetoothService_dispatchOnDisconnectedSwigExplicitIBluetoothService(swigCPtr, Brimerix.Swig.common.error_code.getCPtr(ec));
    else
      BluetoothPINVOKE.IBluetoothService_dispatchOnDisconnected(swigCPtr, Brimerix.Swig.common.error_code.getCPtr(ec));
    if (BluetoothPINVOKE.SWIGPendingException.Pending) throw BluetoothPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Creates a native object owned by this wrapper, then registers director callbacks for any
  /// overridden methods.
  /// </summary>
  public IBluetoothService() : this(BluetoothPINVOKE.new_IBluetoothService(), true) {
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("connect", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateIBluetoothService_0(SwigDirectorconnect);
    if (SwigDerivedClassHasMethod("disconnect", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateIBluetoothService_1(SwigDirectordisconnect);
    if (SwigDerivedClassHasMethod("forceDisconnect", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateIBluetoothService_2(SwigDirectorforceDisconnect);
    if (SwigDerivedClassHasMethod("dispatchOnDisconnected", swigMethodTypes3))
      swigDelegate3 = new SwigDelegateIBluetoothService_3(SwigDirectordispatchOnDisconnected);
    // Delegates left null tell native code to keep its own behaviour for those methods.
    BluetoothPINVOKE.IBluetoothService_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3);
  }

  private bool SwigDerivedClassHasMethod(string methodName, global::System.Type[] methodTypes) {
    // All four methods are declared here, so the lookup by exact signature is expected to find
    // one.
    global::System.Reflection.MethodInfo methodInfo = GetType().GetMethod(methodName, global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // If a subclass overrides connect, DeclaringType is that subclass and the result is true. If
    // it does not, DeclaringType is IBluetoothService itself, and IsSubclassOf returns false.
    return methodInfo.DeclaringType.IsSubclassOf(typeof(IBluetoothService));
  }

  private void SwigDirectorconnect(global::System.IntPtr peer, global::System.IntPtr callback) {
    // The peer is wrapped without ownership, while the callback wrapper takes ownership of its
    // native pointer. AsDelegate then hands it to the override as an Action.
    connect(new BluetoothPeer(peer, false), new Brimerix.Swig.common.ErrorCodeCallback(callback, true).AsDelegate());
  }

  private void SwigDirectordisconnect(global::System.IntPtr callback) {
    disconnect(new Brimerix.Swig.common.ErrorCodeCallback(callback, true).AsDelegate());
  }

  private void SwigDirectorforceDisconnect(global::System.IntPtr callback) {
    forceDisconnect(new Brimerix.Swig.common.ErrorCodeCallback(callback, true).AsDelegate());
  }

  private void SwigDirectordispatchOnDisconnected(global::System.IntPtr ec) {
    // The error code is wrapped without ownership, so the override does not delete the native
    // value.
    dispatchOnDisconnected(new Brimerix.Swig.common.error_code(ec, false));
  }

}

}
