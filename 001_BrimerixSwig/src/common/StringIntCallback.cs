/*
 * Wraps a native callback that takes a string and an int, for calling from managed code or for
 * backing with a managed delegate. The delegate-based constructors create a nested wrapper whose
 * call queues the delegate through MainThreadDispatcher. makeNative builds a native-backed
 * instance around that wrapper's native object. The wrapper's pin and unpin move ownership of its
 * native object between the native side and a GCHandle on the parent.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class StringIntCallback : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object; the constructors that build one pass true.
  /// </summary>
  protected bool swigCMemOwn;

  internal StringIntCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StringIntCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~StringIntCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared first, so a second Dispose or the finalizer cannot delete again.
          swigCMemOwn = false;
          CommonPINVOKE.delete_StringIntCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

public class StringIntCallbackImplPrivate : StringIntCallbackImpl {
  private StringIntCallback parent;
  private System.Runtime.InteropServices.GCHandle handle;

  public StringIntCallbackImplPrivate(StringIntCallback p) {
    this.parent = p;
  }

  public override void pin() {
    if (!this.handle.IsAllocated) {
      // Once pinned, the native side owns the wrapper's native object, and the GCHandle keeps the
      // parent, its delegate and this wrapper from being collected.
      this.swigCMemOwn = false;
      this.handle = System.Runtime.InteropServices.GCHandle.Alloc(parent);
    }
  }

  public override bool unpin() {
    if (this.handle.IsAllocated) {
      this.handle.Free();

      // A zero pointer means the wrapper was already disposed, so true is returned; otherwise
      // ownership returns to it and false follows, as it does when it was never pinned.
      if(StringIntCallbackImpl.getCPtr(this).Handle == System.IntPtr.Zero) {
        return true;
      }

      this.swigCMemOwn = true;
    }
      return false;
  }

  protected override void call(string arg0, int arg1) {
    if(parent.del != null) {
      // Both arguments are captured by the closure, since the handler runs later on the main
      // thread.
      Brimerix.Threading.MainThreadDispatcher.InvokeAsync(new System.Action (() => { parent.del(arg0, arg1); }), true);
      return;
    }
    // Without a handler the call is passed to the parent, if it holds a native callback.
    if (parent.swigCPtr.Handle != IntPtr.Zero) parent.call(arg0, arg1);
  }

}

  public delegate void Delegate(string arg0, int arg1);
  /// <summary>
  /// The returned Action captures this instance, so invoking it calls into native code through this
  /// instance's pointer and keeps the instance alive.
  /// </summary>
  public System.Action<string, int> AsDelegate() {
      return (string arg0, int arg1) => {
        call(arg0, arg1);
      };
    }
  /// <summary>
  /// Set only by the delegate and parameterless constructors; null marks an instance built around a
  /// native pointer.
  /// </summary>
  private StringIntCallbackImplPrivate wrapper = null;
  public Delegate del = null;

  public StringIntCallback() {
    this.wrapper = new StringIntCallbackImplPrivate(this);
  }

  public StringIntCallback(Delegate d) {
    del = d;
    this.wrapper = new StringIntCallbackImplPrivate(this);
  }

  public StringIntCallback(System.Action<string, int> a) : this(new Delegate(a)) {
  }
  /// <summary>
  /// For example, an instance made from a lambda has a wrapper, so a second, owning instance is
  /// returned; a native-backed one comes back as is.
  /// </summary>
  public static StringIntCallback makeNative(StringIntCallback tgt) {
    if(tgt.wrapper == null) {
      return tgt;
    }
    return new StringIntCallback(tgt.wrapper);
  }

  public StringIntCallback(StringIntCallback arg0) : this(CommonPINVOKE.new_StringIntCallback__SWIG_0(StringIntCallback.getCPtr(arg0)), true) {
    // Rethrows any exception raised by the native copy.
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

  public StringIntCallback(StringIntCallbackImpl arg0) : this(CommonPINVOKE.new_StringIntCallback__SWIG_1(StringIntCallbackImpl.getCPtr(arg0)), true) {
  }

  public void call(string arg0, int arg1) {
    CommonPINVOKE.StringIntCallback_call(swigCPtr, arg0, arg1);
  }

}

}
