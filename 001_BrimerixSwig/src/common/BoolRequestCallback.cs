/*
 * Represents a callback that returns a bool, backed by a native callback object or by a managed
 * delegate. Managed constructors leave the native handle zero and build a
 * BoolRequestCallbackImplPrivate wrapper, which native code can invoke once makeNative wraps it.
 * Unlike BoolCallback, the wrapper calls del synchronously so that its answer can be returned. pin
 * and unpin keep the parent reachable through a GCHandle.
 */
namespace Brimerix.Swig.common {
using System;
using System.Runtime.InteropServices;

public class BoolRequestCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  public delegate bool Delegate();
  public Delegate del;

  private BoolRequestCallbackImplPrivate wrapper;
  
  internal BoolRequestCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BoolRequestCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BoolRequestCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_BoolRequestCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The Func routes through the native call rather than through del.
  /// </summary>
  public Func<bool> AsDelegate() {
    return () => {
      return call();
    };
  }

  public BoolRequestCallback() {
    wrapper = new BoolRequestCallbackImplPrivate(this); 
  }

  public BoolRequestCallback(Delegate d) {
    this.del = d;
    wrapper = new BoolRequestCallbackImplPrivate(this);
  }

  public BoolRequestCallback(Func<bool> a) : this(new Delegate(a)) {}

  public static BoolRequestCallback makeNative(BoolRequestCallback tgt) {
    if (tgt.wrapper == null) {
      return tgt;
    } else {
      return new BoolRequestCallback(tgt.wrapper);
    }
  }
  
  /// <summary>
  /// Copies through native code; an exception recorded natively during the copy is rethrown once
  /// the constructor chain finishes.
  /// </summary>
  public BoolRequestCallback(BoolRequestCallback arg0) : this(CommonPINVOKE.new_BoolRequestCallback__SWIG_0(BoolRequestCallback.getCPtr(arg0)), true) {
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

  public BoolRequestCallback(BoolRequestCallbackImpl arg0) : this(CommonPINVOKE.new_BoolRequestCallback__SWIG_1(BoolRequestCallbackImpl.getCPtr(arg0)), true) {
  }

  public virtual bool call() {
    return CommonPINVOKE.BoolRequestCallback_call(swigCPtr);
  }

  public class BoolRequestCallbackImplPrivate : BoolRequestCallbackImpl {
    private BoolRequestCallback parent;
    private GCHandle handle;

    public BoolRequestCallbackImplPrivate(BoolRequestCallback p) {
      parent = p;
    }

    public override void pin() {
      if (!handle.IsAllocated) {
        swigCMemOwn = false;
        handle = GCHandle.Alloc(parent);
      }
    }

    /// <summary>
    /// Returns false when not pinned. After freeing the handle it returns true only if this
    /// wrapper's native pointer is already zero; otherwise it restores ownership so that a later
    /// Dispose deletes the native object.
    /// </summary>
    public override bool unpin() {
      if (handle.IsAllocated) {
        handle.Free();
        if (BoolRequestCallbackImpl.getCPtr(this).Handle == System.IntPtr.Zero) {
          return true;
        } else {
          swigCMemOwn = true;
        }
      }
      return false;
    }

    protected override bool call() {
      if (parent.del != null) {
        return parent.del();
      } else {
        // Short-circuits: with no delegate and a zero parent handle the answer is false, and no
        // native call is made.
        return parent.swigCPtr.Handle != IntPtr.Zero && parent.call();
      }
    }
  }
  
}

}
