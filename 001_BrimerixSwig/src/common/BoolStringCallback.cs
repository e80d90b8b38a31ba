/*
 * Wraps a native callback taking a bool and a string, so managed code can call one made by native
 * code or hand native code one backed by a C# delegate. A native-backed instance holds swigCPtr,
 * while a delegate-backed one keeps del plus a BoolStringCallbackImplPrivate wrapper. makeNative
 * builds a native-backed copy around that wrapper. Native calls then land in the wrapper's call,
 * which queues del through the main-thread dispatcher. pin and unpin keep the parent reachable as
 * long as native code holds it.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class BoolStringCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  public Delegate del;
private BoolStringCallbackImplPrivate wrapper;

  internal BoolStringCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BoolStringCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BoolStringCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // A zero handle means the instance is already disposed or was never native-backed, so a
      // second Dispose or a delegate-only instance skips the delete.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_BoolStringCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public Action<bool, string> AsDelegate()
  {
    return new Action<bool, string> (
     (arg0, arg1) => { this.call(arg0, arg1); }
    );
  }

  public BoolStringCallback() {
    this.wrapper = new BoolStringCallbackImplPrivate(this);
  }

  public BoolStringCallback(BoolStringCallback.Delegate d) {
    this.del = d;
    this.wrapper = new BoolStringCallbackImplPrivate(this);
  }

  public BoolStringCallback(Action<bool, string> a) : this(new Delegate(a.Invoke)) {}

  /// <summary>
  /// With no wrapper the instance is already native-backed and comes back unchanged; otherwise a
  /// new native callback is built around the wrapper.
  /// </summary>
  public static BoolStringCallback makeNative(BoolStringCallback tgt) {
    if (tgt.wrapper == null) {
      return tgt;
    } else {
      return new BoolStringCallback(tgt.wrapper);
    }
  }

  public BoolStringCallback(BoolStringCallback arg0) : this(CommonPINVOKE.new_BoolStringCallback__SWIG_0(BoolStringCallback.getCPtr(arg0)), true) {
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

  public BoolStringCallback(BoolStringCallbackImpl arg0) : this(CommonPINVOKE.new_BoolStringCallback__SWIG_1(BoolStringCallbackImpl.getCPtr(arg0)), true) {
  }

  public void call(bool arg0, string arg1) {
    CommonPINVOKE.BoolStringCallback_call(swigCPtr, arg0, arg1);
  }

    public class BoolStringCallbackImplPrivate : BoolStringCallbackImpl {
      private BoolStringCallback parent;
      private GCHandle handle;

      public BoolStringCallbackImplPrivate(BoolStringCallback p) {
        this.parent = p;
      }

      public override void pin() {
        if (!this.handle.IsAllocated) {
          // Dropping ownership stops the wrapper's Dispose from deleting the native object, and
          // the GCHandle keeps the parent, and through it del, from being collected.
          this.swigCMemOwn = false;
          this.handle = GCHandle.Alloc(this.parent);
        }
      }

      public override bool unpin() {
        if (this.handle.IsAllocated) {
          this.handle.Free();
          if (BoolStringCallbackImpl.getCPtr(this).Handle == IntPtr.Zero) {
              return true;
          } else {
              this.swigCMemOwn = true;
          }
        }
        return false;
      }

      protected override void call(bool arg0, string arg1) {
          if (this.parent.del != null) {
            Brimerix.Threading.MainThreadDispatcher.
                InvokeAsync(() => this.parent.del(arg0, arg1), true);
          } else if (this.parent.swigCPtr.Handle != IntPtr.Zero) {
            this.parent.call(arg0, arg1);
          }
      }
    }
    public delegate void Delegate(bool arg0, string arg1);
}


}
