/*
 * Wraps a native callback that takes two ulongs and lets managed code supply its body. An instance
 * built from a delegate or action has no native pointer of its own. makeNative turns it into a
 * native-backed instance through its nested TwoUlongCallbackImplPrivate. When native code calls
 * that wrapper, it runs the delegate on the main-thread dispatcher, or else falls back to the
 * parent's native call.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class TwoUlongCallback : global::System.IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  public Delegate del;
  private TwoUlongCallbackImplPrivate wrapper;

  internal TwoUlongCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TwoUlongCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~TwoUlongCallback() {
    Dispose();
  }

  /// <summary>
  /// Deletes the native object only if this instance owns it, then zeroes the handle so later
  /// calls, including the finalizer's, do nothing more.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_TwoUlongCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public System.Action<ulong, ulong> AsDelegate() {
    return (ulong arg0, ulong arg1) => {
      call(arg0, arg1);
    };
  }

  public TwoUlongCallback() {
    wrapper = new TwoUlongCallbackImplPrivate(this);
  }

  public TwoUlongCallback(Delegate d) {
    del = d;
    wrapper = new TwoUlongCallbackImplPrivate(this);
  }

  public TwoUlongCallback(System.Action<ulong, ulong> a): this(new Delegate(a.Invoke)) {
  }

  /// <summary>
  /// An instance with a wrapper was built in managed code and has a zero native pointer, so a new
  /// owning native instance is built around the wrapper. Instances made from a native pointer have
  /// no wrapper and are returned unchanged.
  /// </summary>
  public static TwoUlongCallback makeNative(TwoUlongCallback tgt) {
    if (tgt.wrapper == null) return tgt;
    else return new TwoUlongCallback(tgt.wrapper);
  }

  public TwoUlongCallback(TwoUlongCallback arg0) : this(CommonPINVOKE.new_TwoUlongCallback__SWIG_0(TwoUlongCallback.getCPtr(arg0)), true) {
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

  public TwoUlongCallback(TwoUlongCallbackImpl arg0) : this(CommonPINVOKE.new_TwoUlongCallback__SWIG_1(TwoUlongCallbackImpl.getCPtr(arg0)), true) {
  }

  public void call(ulong arg0, ulong arg1) {
    CommonPINVOKE.TwoUlongCallback_call(swigCPtr, arg0, arg1);
  }

  public class TwoUlongCallbackImplPrivate : TwoUlongCallbackImpl {
    private TwoUlongCallback parent;
    private GCHandle handle;

    public TwoUlongCallbackImplPrivate(TwoUlongCallback p) {
      parent = p;
    }

    /// <summary>
    /// Gives up the wrapper's ownership of its native object and holds a GC handle on the parent so
    /// it is not collected while pinned; a second pin does nothing.
    /// </summary>
    public override void pin() {
      if (!handle.IsAllocated) {
        swigCMemOwn = false;
        handle = GCHandle.Alloc(parent);
      }
    }

    public override bool unpin() {
      if (handle.IsAllocated) {
        handle.Free();
        // A disposed wrapper has nothing left to reclaim, so this returns true; otherwise the
        // wrapper owns its native object again and this returns false.
        if (getCPtr(this).Handle == IntPtr.Zero) {
          return true;
        }
        swigCMemOwn = true;
      }
      return false;
    }


    protected override void call(ulong arg0, ulong arg1) {
      if (parent.del != null) {
        // When a delegate is set, it runs through the main-thread dispatcher and the native
        // fallback below is skipped.
        Brimerix.Threading.MainThreadDispatcher.InvokeAsync(() =>
        {
          parent.del(arg0, arg1);
        }
      , true);
        return;
      }
      if (parent.swigCPtr.Handle != IntPtr.Zero) parent.call(arg0, arg1);
    }
  }

  public delegate void Delegate(ulong arg0, ulong arg1);
}

}
