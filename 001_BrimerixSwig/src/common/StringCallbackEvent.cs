/*
 * Wraps a native callback whose argument is itself a string callback, so managed code can pass an
 * Action of string across. call turns that Action into a native-backed StringCallback before
 * invoking the native side. In the other direction, a nested wrapper receives native invocations
 * and queues the delegate through MainThreadDispatcher. pin and unpin on the wrapper move
 * ownership of its native object between the native side and a GCHandle on the parent.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class StringCallbackEvent : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal StringCallbackEvent(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StringCallbackEvent obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~StringCallbackEvent() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Ownership is dropped before the delete, so the finalizer that follows an explicit
          // Dispose does nothing.
          CommonPINVOKE.delete_StringCallbackEvent(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

public class StringCallbackEventImplPrivate : StringCallbackEventImpl {
  private StringCallbackEvent parent;
  private System.Runtime.InteropServices.GCHandle handle;

  public StringCallbackEventImplPrivate(StringCallbackEvent p) {
    this.parent = p;
  }

  public override void pin() {
    if (!this.handle.IsAllocated) {
      this.swigCMemOwn = false;
      // The GCHandle keeps the parent, and with it the delegate and this wrapper, alive while
      // native code owns the wrapper's native object.
      this.handle = System.Runtime.InteropServices.GCHandle.Alloc(parent);
    }
  }

  public override bool unpin() {
    if (this.handle.IsAllocated) {
      this.handle.Free();

      // Returns true only when the wrapper was already disposed; otherwise ownership is restored
      // and false follows.
      if(StringCallbackEventImpl.getCPtr(this).Handle == System.IntPtr.Zero) {
        return true;
      }

      this.swigCMemOwn = true;
    }
      return false;
  }

  protected override void call(Action<string> arg0) {
    if(parent.del != null) {
      // The Action argument is captured and handed to the delegate later, when the dispatcher runs
      // it.
      Brimerix.Threading.MainThreadDispatcher.InvokeAsync(new System.Action (() => { parent.del(arg0); }), true);
      return;
    }
    // With no delegate, the Action goes back out through the parent's native pointer, if it has
    // one.
    if (parent.swigCPtr.Handle != IntPtr.Zero) parent.call(arg0);
  }

}

  public delegate void Delegate(Action<string> arg0);
  public System.Action<Action<string>> AsDelegate() {
      return (Action<string> arg0) => {
        call(arg0);
      };
    }
  private StringCallbackEventImplPrivate wrapper = null;
  public Delegate del = null;

  public StringCallbackEvent() {
    this.wrapper = new StringCallbackEventImplPrivate(this);
  }

  public StringCallbackEvent(Delegate d) {
    del = d;
    this.wrapper = new StringCallbackEventImplPrivate(this);
  }

  public StringCallbackEvent(System.Action<Action<string>> a) : this(new Delegate(a)) {
  }
  /// <summary>
  /// An instance with no wrapper already holds a native object and is returned unchanged.
  /// </summary>
  public static StringCallbackEvent makeNative(StringCallbackEvent tgt) {
    if(tgt.wrapper == null) {
      return tgt;
    }
    return new StringCallbackEvent(tgt.wrapper);
  }

  public StringCallbackEvent(StringCallbackEvent arg0) : this(CommonPINVOKE.new_StringCallbackEvent__SWIG_0(StringCallbackEvent.getCPtr(arg0)), true) {
    // Any exception raised by the native copy is rethrown once construction finishes.
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

  public StringCallbackEvent(StringCallbackEventImpl arg0) : this(CommonPINVOKE.new_StringCallbackEvent__SWIG_1(StringCallbackEventImpl.getCPtr(arg0)), true) {
  }

  public void call(Action<string> arg0) {
    // A null Action becomes a zero handle; otherwise it is wrapped in a delegate-based
    // StringCallback and passed through makeNative, so the native side receives a native callback
    // that reaches the Action. The HandleRef keeps that temporary wrapper alive for the duration
    // of the call.
    CommonPINVOKE.StringCallbackEvent_call(swigCPtr, arg0 != null ? StringCallback.getCPtr(StringCallback.makeNative(new StringCallback(arg0))) : new HandleRef(null, IntPtr.Zero));
  }

}

}
