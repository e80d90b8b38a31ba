/*
 * Bridges a native callback taking a long with managed code. A LongCallback built from a delegate
 * or action holds a LongCallbackImplPrivate, a director object whose call is invoked by native
 * code and forwards to the delegate on the main-thread dispatcher. makeNative turns such an object
 * into a LongCallback backed by native code over that director. pin and unpin hold the managed
 * parent alive with a GCHandle while native code uses it.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class LongCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  /// <summary>
  /// When set, native invocations are queued to the delegate instead of the native call.
  /// </summary>
  public Delegate del = null;

  internal LongCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LongCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~LongCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_LongCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The returned action calls the native call, not del.
  /// </summary>
  public Action<long> AsDelegate() { return (long arg0) => call(arg0); }

  public class LongCallbackImplPrivate : LongCallbackImpl {
    public LongCallbackImplPrivate(LongCallback p) {
      parent = p;
    }

    /// <summary>
    /// Allocates the GCHandle only once, so the parent stays reachable. The impl's ownership flag
    /// is cleared so its Dispose does not delete the native side while pinned.
    /// </summary>
    public override void pin() {
      if (!handle.IsAllocated) {
        swigCMemOwn = false;
        handle = GCHandle.Alloc(parent);
      }
    }

    /// <summary>
    /// Frees the handle, then returns true if the impl's native pointer is already zero. Otherwise
    /// it restores ownership and returns false. Without an allocated handle it returns false.
    /// </summary>
    public override bool unpin() {
      if (handle.IsAllocated) {
        handle.Free();
        if (LongCallbackImpl.getCPtr(this).Handle == System.IntPtr.Zero) {
          return true;
        } else {
          swigCMemOwn = true;
          return false;
        }
      }
      return false;
    } // own returns true if the memory has been freed, false otherwise.

    /// <summary>
    /// Dispatches through InvokeAsync, so del runs later and not on the calling thread.
    /// </summary>
    protected override void call(long arg0) {
      if (parent.del != null) {
        Brimerix.Threading.MainThreadDispatcher.InvokeAsync(() => {parent.del(arg0);}, true);
        return;
      }
      // Without a delegate the call goes to the parent's native call, if it has one.
      if (parent.swigCPtr.Handle != IntPtr.Zero) parent.call(arg0);
    }

    private LongCallback parent;
    private GCHandle handle;
  }

  public delegate void Delegate(long arg0);

  /// <summary>
  /// These constructors never set swigCPtr, so its handle stays zero, Dispose deletes nothing, and
  /// the director's fallback call is skipped.
  /// </summary>
  public LongCallback() {
    wrapper = new LongCallbackImplPrivate(this);
  }

  public LongCallback(LongCallback.Delegate d) {
    del = d;
    wrapper = new LongCallbackImplPrivate(this);
  }

  public LongCallback(System.Action<long> a) : this(new LongCallback.Delegate(a.Invoke)) {}

  /// <summary>
  /// An object built from a native pointer has no wrapper and is returned as it is. Otherwise a new
  /// owning LongCallback is built over the director.
  /// </summary>
  public static LongCallback makeNative(LongCallback tgt) {
    if (tgt.wrapper == null) {
      return tgt;
    } else {
      return new LongCallback(tgt.wrapper);
    }
  }

  /// <summary>
  /// Copies arg0's native callback into an owned one and rethrows any native error.
  /// </summary>
  public LongCallback(LongCallback arg0) : this(CommonPINVOKE.new_LongCallback__SWIG_0(LongCallback.getCPtr(arg0)), true) {
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

  public LongCallback(LongCallbackImpl arg0) : this(CommonPINVOKE.new_LongCallback__SWIG_1(LongCallbackImpl.getCPtr(arg0)), true) {
  }

  public void call(long arg0) {
    CommonPINVOKE.LongCallback_call(swigCPtr, arg0);
  }

  /// <summary>
  /// Set only by the delegate-based constructors; makeNative relies on its being null otherwise.
  /// </summary>
  private LongCallbackImplPrivate wrapper = null;

}

}
