/*
 * Wraps a native mouse-info provider so managed code can read its three cursor signals and start
 * or stop it with completion callbacks. A managed subclass built with the parameterless
 * constructor is linked back to the native object. Reflection finds which of start and stop the
 * subclass overrides, and only those get delegates that native code can call. Each native call
 * that checks for a pending exception rethrows it here. Disposal deletes the native object only
 * while this wrapper owns it.
 */
namespace Brimerix.Swig.input {

using System;
using System.Runtime.InteropServices;

public class IRemoteMouseInfoProvider : IDisposable {
  /// <summary>
  /// Native pointer. It is zero after Dispose, and any later call passes that zero handle on.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper must delete the native object. It is cleared before deletion so a
  /// second Dispose, or the finalizer, cannot delete it again.
  /// </summary>
  private bool swigCMemOwnBase;
  /// <summary>
  /// Held in fields so the delegates stay reachable as long as this object, since native code keeps
  /// only function pointers made from them. Each stays null when the matching method is not
  /// overridden.
  /// </summary>
  private SwigDelegateIRemoteMouseInfoProvider_0 swigDelegate0;
  private SwigDelegateIRemoteMouseInfoProvider_1 swigDelegate1;

  /// <summary>
  /// Wraps an existing pointer without calling SwigDirectorConnect, so no override delegates are
  /// registered for it.
  /// </summary>
  public IRemoteMouseInfoProvider(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(IRemoteMouseInfoProvider obj) {
    // A null wrapper maps to a zero handle, which is how a missing object is passed to native
    // code.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IRemoteMouseInfoProvider() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock makes explicit Dispose calls and the finalizer run one at a time.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          InputPINVOKE.delete_IRemoteMouseInfoProvider(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public common.SignalTwoIntCallback onCursorMove {
    get {
      IntPtr cPtr = InputPINVOKE.IRemoteMouseInfoProvider_onCursorMove_get(swigCPtr);
      // The wrapper is made with ownership false, so disposing it leaves the native signal in
      // place. A zero pointer gives null instead of a wrapper.
      common.SignalTwoIntCallback ret = (cPtr == IntPtr.Zero) ? null : new common.SignalTwoIntCallback(cPtr, false);
      if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public common.SignalTwoIntCallback onCursorViewPortChanged {
    get {
      IntPtr cPtr = InputPINVOKE.IRemoteMouseInfoProvider_onCursorViewPortChanged_get(swigCPtr);
      common.SignalTwoIntCallback ret = (cPtr == IntPtr.Zero) ? null : new common.SignalTwoIntCallback(cPtr, false);
      if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public common.SignalTwoIntDoubleIntCallback onLogicalDimensionsChanged {
    get {
      IntPtr cPtr = InputPINVOKE.IRemoteMouseInfoProvider_onLogicalDimensionsChanged_get(swigCPtr);
      common.SignalTwoIntDoubleIntCallback ret = (cPtr == IntPtr.Zero) ? null : new common.SignalTwoIntDoubleIntCallback(cPtr, false);
      if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// A null callback is sent as a zero handle. Otherwise the action is wrapped and turned into a
  /// native-backed callback by makeNative before its pointer is passed.
  /// </summary>
  public virtual void start(Action<common.error_code> callback) {
    InputPINVOKE.IRemoteMouseInfoProvider_start(swigCPtr, callback != null ? common.ErrorCodeCallback.getCPtr(common.ErrorCodeCallback.makeNative(new common.ErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero));
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void stop(Action<common.error_code> callback) {
    InputPINVOKE.IRemoteMouseInfoProvider_stop(swigCPtr, callback != null ? common.ErrorCodeCallback.getCPtr(common.ErrorCodeCallback.makeNative(new common.ErrorCodeCallback(callback))) : new HandleRef(null, IntPtr.Zero));
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Creates a new native object, takes ownership of it, and then registers overrides. The native
  /// pointer must exist before director_connect can receive it.
  /// </summary>
  public IRemoteMouseInfoProvider() : this(InputPINVOKE.new_IRemoteMouseInfoProvider(), true) {
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("start", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateIRemoteMouseInfoProvider_0(SwigDirectorstart);
    if (SwigDerivedClassHasMethod("stop", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateIRemoteMouseInfoProvider_1(SwigDirectorstop);
    InputPINVOKE.IRemoteMouseInfoProvider_director_connect(swigCPtr, swigDelegate0, swigDelegate1);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    // Looks up the method with the exact parameter types, public or not; if it is declared in a
    // subclass, the runtime type overrides it. Example: a subclass overriding only stop leaves
    // swigDelegate0 null and sets swigDelegate1.
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    return methodInfo.DeclaringType.IsSubclassOf(typeof(IRemoteMouseInfoProvider));
  }

  /// <summary>
  /// Called from native code with a callback pointer. The pointer is wrapped with ownership true,
  /// so the managed wrapper deletes it on disposal, and passed to the override as an Action.
  /// </summary>
  private void SwigDirectorstart(IntPtr callback) {
    start(new common.ErrorCodeCallback(callback, true).AsDelegate());
  }

  private void SwigDirectorstop(IntPtr callback) {
    stop(new common.ErrorCodeCallback(callback, true).AsDelegate());
  }

  /// <summary>
  /// Parameter lists the reflection lookup uses to select the start and stop overloads.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] { typeof(Action<common.error_code>) };
  private static Type[] swigMethodTypes1 = new Type[] { typeof(Action<common.error_code>) };
  public delegate void SwigDelegateIRemoteMouseInfoProvider_0(IntPtr callback);
  public delegate void SwigDelegateIRemoteMouseInfoProvider_1(IntPtr callback);
}

}
