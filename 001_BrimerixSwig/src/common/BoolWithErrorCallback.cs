/*
 * Wraps a native callback taking a bool and an error_code, built either from a native pointer or
 * from a C# delegate that native code can call back into. A delegate-backed instance stores del
 * and a BoolWithErrorCallbackImplPrivate wrapper. makeNative hands native code a new callback
 * built around that wrapper. Native calls reach the wrapper's call, which queues del on the
 * main-thread dispatcher. The wrapper's pin and unpin move ownership of its native object between
 * the two sides.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class BoolWithErrorCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  public Delegate del;
private BoolWithErrorCallbackImplPrivate wrapper;

  internal BoolWithErrorCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BoolWithErrorCallback obj) {
    // Returns the stored handle, so a disposed instance also yields a zero pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BoolWithErrorCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_BoolWithErrorCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Called inside the lock on both paths, so the finalizer does not run again after an
      // explicit Dispose.
      GC.SuppressFinalize(this);
    }
  }

  public Action<bool, error_code> AsDelegate()
  {
    return new Action<bool, error_code> (
     (arg0, arg1) => { this.call(arg0, arg1); }
    );
  }

  /// <summary>
  /// Neither del nor a native pointer is set, so a call through the wrapper does nothing unless del
  /// is assigned later.
  /// </summary>
  public BoolWithErrorCallback() {
    this.wrapper = new BoolWithErrorCallbackImplPrivate(this);
  }

  public BoolWithErrorCallback(BoolWithErrorCallback.Delegate d) {
    this.del = d;
    this.wrapper = new BoolWithErrorCallbackImplPrivate(this);
  }

  public BoolWithErrorCallback(Action<bool, error_code> a) : this(new Delegate(a.Invoke)) {}

  public static BoolWithErrorCallback makeNative(BoolWithErrorCallback tgt) {
    if (tgt.wrapper == null) {
      return tgt;
    } else {
      return new BoolWithErrorCallback(tgt.wrapper);
    }
  }

  /// <summary>
  /// Any exception native code left pending during the copy is rethrown here.
  /// </summary>
  public BoolWithErrorCallback(BoolWithErrorCallback arg0) : this(CommonPINVOKE.new_BoolWithErrorCallback__SWIG_0(BoolWithErrorCallback.getCPtr(arg0)), true) {
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

  public BoolWithErrorCallback(BoolWithErrorCallbackImpl arg0) : this(CommonPINVOKE.new_BoolWithErrorCallback__SWIG_1(BoolWithErrorCallbackImpl.getCPtr(arg0)), true) {
  }

  public void call(bool arg0, error_code arg1) {
    CommonPINVOKE.BoolWithErrorCallback_call(swigCPtr, arg0, error_code.getCPtr(arg1));
  }

    public class BoolWithErrorCallbackImplPrivate : BoolWithErrorCallbackImpl {
      private BoolWithErrorCallback parent;
      private GCHandle handle;

      public BoolWithErrorCallbackImplPrivate(BoolWithErrorCallback p) {
        this.parent = p;
      }

      public override void pin() {
        if (!this.handle.IsAllocated) {
          this.swigCMemOwn = false;
          this.handle = GCHandle.Alloc(this.parent);
        }
      }

      /// <summary>
      /// Returns true only when the wrapper's native pointer is already zero; otherwise ownership
      /// comes back to this side and it returns false.
      /// </summary>
      public override bool unpin() {
        if (this.handle.IsAllocated) {
          this.handle.Free();
          if (BoolWithErrorCallbackImpl.getCPtr(this).Handle == IntPtr.Zero) {
              return true;
          } else {
              this.swigCMemOwn = true;
          }
        }
        return false;
      }

      /// <summary>
      /// Without a delegate, the call goes back out through parent.call, if the parent holds a
      /// native callback.
      /// </summary>
      protected override void call(bool arg0, error_code arg1) {
          if (this.parent.del != null) {
            Brimerix.Threading.MainThreadDispatcher.
                InvokeAsync(() => this.parent.del(arg0, arg1), true);
          } else if (this.parent.swigCPtr.Handle != IntPtr.Zero) {
            this.parent.call(arg0, arg1);
          }
      }
    }
    public delegate void Delegate(bool arg0, error_code arg1);
}


}
