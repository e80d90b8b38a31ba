/*
 * Lets C# code both call a native media element and implement one: every virtual method forwards
 * to AVStackBasePINVOKE, and a C# subclass that overrides methods has those overrides invoked when
 * native code calls the element. The parameterless constructor creates an owned native object and
 * registers, through SwigDirectorConnect, one delegate per overridden method; native calls then
 * land in the private SwigDirector methods, which turn raw pointers into wrappers and call the
 * virtual method. Reflection in SwigDerivedClassHasMethod decides, method by method, whether an
 * override exists. Wrappers built from an existing pointer skip this registration and only forward
 * calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.avstack_base {

public class IMediaElement : global::System.IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnBase;
  /// <summary>
  /// Delegates handed to native code, kept in fields so they stay reachable, since the garbage
  /// collector does not track references held by native code. A slot stays null when its method is
  /// not overridden.
  /// </summary>
  private SwigDelegateIMediaElement_0 swigDelegate0;
  private SwigDelegateIMediaElement_1 swigDelegate1;
  private SwigDelegateIMediaElement_2 swigDelegate2;
  private SwigDelegateIMediaElement_3 swigDelegate3;
  private SwigDelegateIMediaElement_4 swigDelegate4;
  private SwigDelegateIMediaElement_5 swigDelegate5;
  private SwigDelegateIMediaElement_6 swigDelegate6;
  private SwigDelegateIMediaElement_7 swigDelegate7;
  private SwigDelegateIMediaElement_8 swigDelegate8;
  private SwigDelegateIMediaElement_9 swigDelegate9;

  /// <summary>
  /// Wraps an existing native element without connecting directors, so overrides in a subclass
  /// built through this constructor are not called from native code.
  /// </summary>
  public IMediaElement(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  public static global::System.Runtime.InteropServices.HandleRef getCPtr(IMediaElement obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~IMediaElement() {
    Dispose();
  }

  /// <summary>
  /// Deletes the native element only while owned; the handle is then zeroed, so any later call
  /// passes a null pointer.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          AVStackBasePINVOKE.delete_IMediaElement(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// When the runtime type overrides start(Action), the SwigExplicit native entry runs the native
  /// base implementation, so a base.start call from the override does not dispatch back into the
  /// override; otherwise the ordinary native entry is used. A null callback becomes a zero handle.
  /// </summary>
  public virtual void start(global::System.Action<Brimerix.Swig.common.error_code> cb) {
    if (SwigDerivedClassHasMethod("start", swigMethodTypes0)) AVStackBasePINVOKE.IMediaElement_startSwigExplicitIMediaElement__SWIG_0(swigCPtr, (cb != null) ? Brimerix.Swig.common.ErrorCodeCallback.getCPtr(Brimerix.Swig.common.ErrorCodeCallback.makeNative(new Brimerix.Swig.common.ErrorCodeCallback(cb))) : new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero)); else AVStackBasePINVOKE.IMediaElement_start__SWIG_0(swigCPtr, (cb != null) ? Brimerix.Swig.common.ErrorCodeCallback.getCPtr(Brimerix.Swig.common.ErrorCodeCallback.makeNative(new Brimerix.Swig.common.ErrorCodeCallback(cb))) : new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero));
    if (AVStackBasePINVOKE.SWIGPendingException.Pending) throw AVStackBasePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same dispatch choice as the other start overload, checked against the empty parameter list in
  /// swigMethodTypes1 so the two overloads are told apart.
  /// </summary>
  public virtual void start() {
    if (SwigDerivedClassHasMethod("start", swigMethodTypes1)) AVStackBasePINVOKE.IMediaElement_startSwigExplicitIMediaElement__SWIG_1(swigCPtr); else AVStackBasePINVOKE.IMediaElement_start__SWIG_1(swigCPtr);
    if (AVStackBasePINVOKE.SWIGPendingException.Pending) throw AVStackBasePINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void stop() {
    if (SwigDerivedClassHasMethod("stop", swigMethodTypes2)) AVStackBasePINVOKE.IMediaElement_stopSwigExplicitIMediaElement(swigCPtr); else AVStackBasePINVOKE.IMediaElement_stop(swigCPtr);
    if (AVStackBasePINVOKE.SWIGPendingException.Pending) throw AVStackBasePINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pause() {
    if (SwigDerivedClassHasMethod("pause", swigMethodTypes3)) AVStackBasePINVOKE.IMediaElement_pauseSwigExplicitIMediaElement(swigCPtr); else AVStackBasePINVOKE.IMediaElement_pause(swigCPtr);
    if (AVStackBasePINVOKE.SWIGPendingException.Pending) throw AVStackBasePINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void resume() {
    if (SwigDerivedClassHasMethod("resume", swigMethodTypes4)) AVStackBasePINVOKE.IMediaElement_resumeSwigExplicitIMediaElement(swigCPtr); else AVStackBasePINVOKE.IMediaElement_resume(swigCPtr);
    if (AVStackBasePINVOKE.SWIGPendingException.Pending) throw AVStackBasePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The target is passed by its handle; a null target becomes a zero pointer through getCPtr.
  /// </summary>
  public virtual void registerTarget(IMediaElement target) {
    if (SwigDerivedClassHasMethod("registerTarget", swigMethodTypes5)) AVStackBasePINVOKE.IMediaElement_registerTargetSwigExplicitIMediaElement(swigCPtr, IMediaElement.getCPtr(target)); else AVStackBasePINVOKE.IMediaElement_registerTarget(swigCPtr, IMediaElement.getCPtr(target));
    if (AVStackBasePINVOKE.SWIGPendingException.Pending) throw AVStackBasePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The buffer is passed by its handle; a null buffer becomes a zero pointer through getCPtr.
  /// </summary>
  public virtual void onFrame(IMediaBuffer buffer) {
    if (SwigDerivedClassHasMethod("onFrame", swigMethodTypes6)) AVStackBasePINVOKE.IMediaElement_onFrameSwigExplicitIMediaElement(swigCPtr, IMediaBuffer.getCPtr(buffer)); else AVStackBasePINVOKE.IMediaElement_onFrame(swigCPtr, IMediaBuffer.getCPtr(buffer));
    if (AVStackBasePINVOKE.SWIGPendingException.Pending) throw AVStackBasePINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void refresh() {
    if (SwigDerivedClassHasMethod("refresh", swigMethodTypes7)) AVStackBasePINVOKE.IMediaElement_refreshSwigExplicitIMediaElement(swigCPtr); else AVStackBasePINVOKE.IMediaElement_refresh(swigCPtr);
    if (AVStackBasePINVOKE.SWIGPendingException.Pending) throw AVStackBasePINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void flush() {
    if (SwigDerivedClassHasMethod("flush", swigMethodTypes8)) AVStackBasePINVOKE.IMediaElement_flushSwigExplicitIMediaElement(swigCPtr); else AVStackBasePINVOKE.IMediaElement_flush(swigCPtr);
    if (AVStackBasePINVOKE.SWIGPendingException.Pending) throw AVStackBasePINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual string getName() {
    // Both entry points return the name as a C# string, after the same override check as the other
    // methods.
    string ret = (SwigDerivedClassHasMethod("getName", swigMethodTypes9)) ? AVStackBasePINVOKE.IMediaElement_getNameSwigExplicitIMediaElement(swigCPtr) : AVStackBasePINVOKE.IMediaElement_getName(swigCPtr);
    if (AVStackBasePINVOKE.SWIGPendingException.Pending) throw AVStackBasePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Creates an owned native element first, because SwigDirectorConnect passes its handle when
  /// registering the overrides.
  /// </summary>
  public IMediaElement() : this(AVStackBasePINVOKE.new_IMediaElement(), true) {
    SwigDirectorConnect();
  }

  /// <summary>
  /// For each method a delegate is built only when the runtime type overrides it; the whole set,
  /// nulls included, goes to native code in one call, in the fixed slot order 0 to 9.
  /// </summary>
  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("start", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateIMediaElement_0(SwigDirectorstart__SWIG_0);
    if (SwigDerivedClassHasMethod("start", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateIMediaElement_1(SwigDirectorstart__SWIG_1);
    if (SwigDerivedClassHasMethod("stop", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateIMediaElement_2(SwigDirectorstop);
    if (SwigDerivedClassHasMethod("pause", swigMethodTypes3))
      swigDelegate3 = new SwigDelegateIMediaElement_3(SwigDirectorpause);
    if (SwigDerivedClassHasMethod("resume", swigMethodTypes4))
      swigDelegate4 = new SwigDelegateIMediaElement_4(SwigDirectorresume);
    if (SwigDerivedClassHasMethod("registerTarget", swigMethodTypes5))
      swigDelegate5 = new SwigDelegateIMediaElement_5(SwigDirectorregisterTarget);
    if (SwigDerivedClassHasMethod("onFrame", swigMethodTypes6))
      swigDelegate6 = new SwigDelegateIMediaElement_6(SwigDirectoronFrame);
    if (SwigDerivedClassHasMethod("refresh", swigMethodTypes7))
      swigDelegate7 = new SwigDelegateIMediaElement_7(SwigDirectorrefresh);
    if (SwigDerivedClassHasMethod("flush", swigMethodTypes8))
      swigDelegate8 = new SwigDelegateIMediaElement_8(SwigDirectorflush);
    if (SwigDerivedClassHasMethod("getName", swigMethodTypes9))
      swigDelegate9 = new SwigDelegateIMediaElement_9(SwigDirectorgetName);
    // Example: a subclass that overrides only onFrame passes swigDelegate6 and nine null slots.
    AVStackBasePINVOKE.IMediaElement_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3, swigDelegate4, swigDelegate5, swigDelegate6, swigDelegate7, swigDelegate8, swigDelegate9);
  }

  /// <summary>
  /// Looks up the instance method, public or not, with exactly these parameter types on the runtime
  /// type. It counts as overridden only when the declaring type is a strict subclass: for a plain
  /// IMediaElement the declaring type is IMediaElement itself, and IsSubclassOf returns false when
  /// a type is compared with itself.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, global::System.Type[] methodTypes) {
    global::System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, methodTypes, null);
    return methodInfo.DeclaringType.IsSubclassOf(typeof(IMediaElement));
  }

  /// <summary>
  /// Called from native code; the native callback pointer is wrapped with ownership and turned into
  /// an Action before the override sees it.
  /// </summary>
  private void SwigDirectorstart__SWIG_0(global::System.IntPtr cb) {
    start(new Brimerix.Swig.common.ErrorCodeCallback(cb, true).AsDelegate());
  }

  /// <summary>
  /// This relay and the ones below call the virtual method, so the C# override is what runs.
  /// </summary>
  private void SwigDirectorstart__SWIG_1() {
    start();
  }

  private void SwigDirectorstop() {
    stop();
  }

  private void SwigDirectorpause() {
    pause();
  }

  private void SwigDirectorresume() {
    resume();
  }

  private void SwigDirectorregisterTarget(global::System.IntPtr target) {
    // A zero pointer becomes null. Otherwise the new wrapper does not own the target, which the
    // native side still holds, and never deletes it.
    registerTarget((target == global::System.IntPtr.Zero) ? null : new IMediaElement(target, false));
  }

  private void SwigDirectoronFrame(global::System.IntPtr buffer) {
    // Same rule as registerTarget: zero gives null, and any other buffer stays the native side's
    // and is not owned by the new wrapper.
    onFrame((buffer == global::System.IntPtr.Zero) ? null : new IMediaBuffer(buffer, false));
  }

  private void SwigDirectorrefresh() {
    refresh();
  }

  private void SwigDirectorflush() {
    flush();
  }

  /// <summary>
  /// The override's return value goes back to native code through delegate 9, the only slot with a
  /// result.
  /// </summary>
  private string SwigDirectorgetName() {
    return getName();
  }

  /// <summary>
  /// Parameter lists used to find each method by exact signature; each array's index matches its
  /// delegate and its SwigDerivedClassHasMethod call.
  /// </summary>
  private static global::System.Type[] swigMethodTypes0 = new global::System.Type[] { typeof(global::System.Action<Brimerix.Swig.common.error_code>) };
  /// <summary>
  /// Empty array for the parameterless start overload, kept apart from swigMethodTypes0.
  /// </summary>
  private static global::System.Type[] swigMethodTypes1 = new global::System.Type[0];
  private static global::System.Type[] swigMethodTypes2 = new global::System.Type[0];
  private static global::System.Type[] swigMethodTypes3 = new global::System.Type[0];
  private static global::System.Type[] swigMethodTypes4 = new global::System.Type[0];
  private static global::System.Type[] swigMethodTypes5 = new global::System.Type[] { typeof(IMediaElement) };
  private static global::System.Type[] swigMethodTypes6 = new global::System.Type[] { typeof(IMediaBuffer) };
  private static global::System.Type[] swigMethodTypes7 = new global::System.Type[0];
  private static global::System.Type[] swigMethodTypes8 = new global::System.Type[0];
  private static global::System.Type[] swigMethodTypes9 = new global::System.Type[0];

  /// <summary>
  /// Signatures native code calls through: pointers arrive as IntPtr and are wrapped by the
  /// matching SwigDirector method.
  /// </summary>
  public delegate void SwigDelegateIMediaElement_0(global::System.IntPtr cb);
  public delegate void SwigDelegateIMediaElement_1();
  public delegate void SwigDelegateIMediaElement_2();
  public delegate void SwigDelegateIMediaElement_3();
  public delegate void SwigDelegateIMediaElement_4();
  public delegate void SwigDelegateIMediaElement_5(global::System.IntPtr target);
  public delegate void SwigDelegateIMediaElement_6(global::System.IntPtr buffer);
  public delegate void SwigDelegateIMediaElement_7();
  public delegate void SwigDelegateIMediaElement_8();
  public delegate string SwigDelegateIMediaElement_9();
}

}
