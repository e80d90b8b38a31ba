/*
 * Represents a callback taking one bool, backed either by a native callback object or by a managed
 * delegate. Managed constructors leave the native handle zero and create a BoolCallbackImplPrivate
 * wrapper, and makeNative turns such an instance into one built on that wrapper. When native code
 * invokes the wrapper, it hands del to MainThreadDispatcher, or forwards to the native call when
 * there is no delegate. pin and unpin hold or release the parent through a GCHandle.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class BoolCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  public delegate void Delegate(bool arg0);
  public Delegate del;

  /// <summary>
  /// Null for instances that wrap an existing native pointer, and makeNative returns those
  /// unchanged.
  /// </summary>
  private BoolCallbackImplPrivate wrapper;
  
  internal BoolCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BoolCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BoolCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_BoolCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public Action<bool> AsDelegate() {
    return (bool arg0) => {
      call(arg0);
    };
  }

  public BoolCallback() {
    wrapper = new BoolCallbackImplPrivate(this); 
  }

  public BoolCallback(Delegate d) {
    this.del = d;
    wrapper = new BoolCallbackImplPrivate(this);
  }

  public BoolCallback(Action<bool> a) : this(new Delegate(a)) {}

  /// <summary>
  /// Example: new BoolCallback(b =&gt; ...) has a wrapper, so the result is a second BoolCallback
  /// created natively from that wrapper; the wrapper still reads del from the original through its
  /// parent reference.
  /// </summary>
  public static BoolCallback makeNative(BoolCallback tgt) {
    if (tgt.wrapper == null) {
      return tgt;
    } else {
      return new BoolCallback(tgt.wrapper);
    }
  }
  
  public BoolCallback(BoolCallback arg0) : this(CommonPINVOKE.new_BoolCallback__SWIG_0(BoolCallback.getCPtr(arg0)), true) {
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

  public BoolCallback(BoolCallbackImpl arg0) : this(CommonPINVOKE.new_BoolCallback__SWIG_1(BoolCallbackImpl.getCPtr(arg0)), true) {
  }

  public void call(bool arg0) {
    CommonPINVOKE.BoolCallback_call(swigCPtr, arg0);
  }

  public class BoolCallbackImplPrivate : BoolCallbackImpl {
    private BoolCallback parent;
    private GCHandle handle;

    public BoolCallbackImplPrivate(BoolCallback p) {
      parent = p;
    }

    public override void pin() {
      if (!handle.IsAllocated) {
        // Repeated pins are no-ops. Clearing the wrapper's own ownership flag stops its Dispose
        // from deleting the native impl while the parent is pinned.
        swigCMemOwn = false;
        handle = GCHandle.Alloc(parent);
      }
    }

    public override bool unpin() {
      if (handle.IsAllocated) {
        handle.Free();
        if (BoolCallbackImpl.getCPtr(this).Handle == System.IntPtr.Zero) {
          return true;
        } else {
          swigCMemOwn = true;
        }
      }
      return false;
    }

    protected override void call(bool arg0) {
      if (parent.del != null) {
        // del is handed to MainThreadDispatcher.InvokeAsync instead of being called directly; with
        // no delegate and no native handle the call is dropped.
        Brimerix.Threading.MainThreadDispatcher.InvokeAsync(() => {parent.del(arg0);}, true);
      } else if (parent.swigCPtr.Handle != IntPtr.Zero) {
        parent.call(arg0);
      }
    }
  }
  
}

}
