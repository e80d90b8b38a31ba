/*
 * Wraps a native callback that takes a string and a bool, either to call it from managed code or
 * to back it with a managed delegate. The delegate and parameterless constructors create a nested
 * wrapper; makeNative builds a native-backed instance around that wrapper's native object. Native
 * invocations then reach the wrapper's call, which queues the delegate through
 * MainThreadDispatcher. The wrapper's pin and unpin hand ownership of its native object back and
 * forth with a GCHandle on the parent.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class StringBoolCallback : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object; the constructors that build a native object set
  /// it, and the internal constructor takes it from its caller.
  /// </summary>
  protected bool swigCMemOwn;

  internal StringBoolCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StringBoolCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~StringBoolCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the native delete, so a second Dispose or a later
          // finalizer run cannot delete the same object again.
          swigCMemOwn = false;
          CommonPINVOKE.delete_StringBoolCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

public class StringBoolCallbackImplPrivate : StringBoolCallbackImpl {
  private StringBoolCallback parent;
  private System.Runtime.InteropServices.GCHandle handle;

  public StringBoolCallbackImplPrivate(StringBoolCallback p) {
    this.parent = p;
  }

  public override void pin() {
    if (!this.handle.IsAllocated) {
      // Giving up ownership lets the native side keep the wrapper's native object, while the
      // GCHandle keeps the parent, and through it the delegate and this wrapper, reachable until
      // unpin.
      this.swigCMemOwn = false;
      this.handle = System.Runtime.InteropServices.GCHandle.Alloc(parent);
    }
  }

  public override bool unpin() {
    if (this.handle.IsAllocated) {
      this.handle.Free();

      // A zero pointer means this wrapper was already disposed, so true reports nothing is left to
      // own; otherwise ownership returns and false follows, as it also does when pin was never
      // called.
      if(StringBoolCallbackImpl.getCPtr(this).Handle == System.IntPtr.Zero) {
        return true;
      }

      this.swigCMemOwn = true;
    }
      return false;
  }

  protected override void call(string arg0, bool arg1) {
    if(parent.del != null) {
      // The handler runs later on the main thread, so the closure captures the arguments.
      Brimerix.Threading.MainThreadDispatcher.InvokeAsync(new System.Action (() => { parent.del(arg0, arg1); }), true);
      return;
    }
    // If there is no delegate and no native pointer, the call is dropped.
    if (parent.swigCPtr.Handle != IntPtr.Zero) parent.call(arg0, arg1);
  }

}

  public delegate void Delegate(string arg0, bool arg1);
  public System.Action<string, bool> AsDelegate() {
      return (string arg0, bool arg1) => {
        call(arg0, arg1);
      };
    }
  private StringBoolCallbackImplPrivate wrapper = null;
  public Delegate del = null;

  public StringBoolCallback() {
    this.wrapper = new StringBoolCallbackImplPrivate(this);
  }

  public StringBoolCallback(Delegate d) {
    del = d;
    this.wrapper = new StringBoolCallbackImplPrivate(this);
  }

  public StringBoolCallback(System.Action<string, bool> a) : this(new Delegate(a)) {
  }
  /// <summary>
  /// An instance with no wrapper already holds a native object and is returned unchanged.
  /// </summary>
  public static StringBoolCallback makeNative(StringBoolCallback tgt) {
    if(tgt.wrapper == null) {
      return tgt;
    }
    return new StringBoolCallback(tgt.wrapper);
  }

  public StringBoolCallback(StringBoolCallback arg0) : this(CommonPINVOKE.new_StringBoolCallback__SWIG_0(StringBoolCallback.getCPtr(arg0)), true) {
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

  public StringBoolCallback(StringBoolCallbackImpl arg0) : this(CommonPINVOKE.new_StringBoolCallback__SWIG_1(StringBoolCallbackImpl.getCPtr(arg0)), true) {
  }

  public void call(string arg0, bool arg1) {
    CommonPINVOKE.StringBoolCallback_call(swigCPtr, arg0, arg1);
  }

}

}
