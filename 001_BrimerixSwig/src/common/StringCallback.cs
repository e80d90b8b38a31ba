/*
 * Wraps a native callback taking one string, for calling from managed code or for backing with a
 * managed delegate. A delegate-based instance owns a nested wrapper, which is a native callback
 * object whose call queues the delegate through MainThreadDispatcher; makeNative turns that
 * wrapper into a native-backed instance. pin and unpin on the wrapper decide whether the native
 * side or the managed side frees its native object.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class StringCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal StringCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native code receives a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(StringCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~StringCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Clearing ownership first makes repeated Dispose calls harmless.
          swigCMemOwn = false;
          CommonPINVOKE.delete_StringCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

public class StringCallbackImplPrivate : StringCallbackImpl {
  private StringCallback parent;
  private System.Runtime.InteropServices.GCHandle handle;

  public StringCallbackImplPrivate(StringCallback p) {
    this.parent = p;
  }

  public override void pin() {
    if (!this.handle.IsAllocated) {
      // While pinned, the wrapper's native object is left to the native side, and the GCHandle
      // keeps the parent and its delegate reachable.
      this.swigCMemOwn = false;
      this.handle = System.Runtime.InteropServices.GCHandle.Alloc(parent);
    }
  }

  public override bool unpin() {
    if (this.handle.IsAllocated) {
      this.handle.Free();

      // True means the wrapper was already disposed; false means ownership came back to it, or
      // that it was never pinned.
      if(StringCallbackImpl.getCPtr(this).Handle == System.IntPtr.Zero) {
        return true;
      }

      this.swigCMemOwn = true;
    }
      return false;
  }

  protected override void call(string arg0) {
    if(parent.del != null) {
      // Queued onto the main thread, with the argument captured by the closure.
      Brimerix.Threading.MainThreadDispatcher.InvokeAsync(new System.Action (() => { parent.del(arg0); }), true);
      return;
    }
    // Without a delegate, a parent holding a native pointer forwards the string into native code.
    if (parent.swigCPtr.Handle != IntPtr.Zero) parent.call(arg0);
  }

}

  public delegate void Delegate(string arg0);
  public System.Action<string> AsDelegate() {
      return (string arg0) => {
        call(arg0);
      };
    }
  /// <summary>
  /// Stays null for instances built around a native pointer, which makeNative uses to tell them
  /// apart.
  /// </summary>
  private StringCallbackImplPrivate wrapper = null;
  public Delegate del = null;

  public StringCallback() {
    this.wrapper = new StringCallbackImplPrivate(this);
  }

  public StringCallback(Delegate d) {
    del = d;
    this.wrapper = new StringCallbackImplPrivate(this);
  }

  public StringCallback(System.Action<string> a) : this(new Delegate(a)) {
  }
  /// <summary>
  /// For example, an instance made from a lambda has a wrapper, so this returns a second, owning
  /// instance around the wrapper's native object, while the first keeps the delegate.
  /// </summary>
  public static StringCallback makeNative(StringCallback tgt) {
    if(tgt.wrapper == null) {
      return tgt;
    }
    return new StringCallback(tgt.wrapper);
  }

  public StringCallback(StringCallback arg0) : this(CommonPINVOKE.new_StringCallback__SWIG_0(StringCallback.getCPtr(arg0)), true) {
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

  public StringCallback(StringCallbackImpl arg0) : this(CommonPINVOKE.new_StringCallback__SWIG_1(StringCallbackImpl.getCPtr(arg0)), true) {
  }

  public void call(string arg0) {
    CommonPINVOKE.StringCallback_call(swigCPtr, arg0);
  }

}

}
