/*
 * Wraps a native callback taking a bool and two strings, built either around a native pointer or
 * around a C# delegate that native code can reach. Instances built with a delegate or with no
 * arguments create a BoolStringStringCallbackImplPrivate wrapper and no native pointer. makeNative
 * turns such an instance into a native-backed one over that wrapper. The wrapper forwards each
 * native call to del on the main-thread dispatcher, or back out through the parent's native
 * pointer when there is no delegate.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class BoolStringStringCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  public Delegate del;
private BoolStringStringCallbackImplPrivate wrapper;

  internal BoolStringStringCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BoolStringStringCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BoolStringStringCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_BoolStringStringCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Every invocation of the returned Action goes through call, and so through the native pointer
  /// held at that time.
  /// </summary>
  public Action<bool, string, string> AsDelegate()
  {
    return new Action<bool, string, string> (
     (arg0, arg1, arg2) => { this.call(arg0, arg1, arg2); }
    );
  }

  public BoolStringStringCallback() {
    this.wrapper = new BoolStringStringCallbackImplPrivate(this);
  }

  public BoolStringStringCallback(BoolStringStringCallback.Delegate d) {
    this.del = d;
    this.wrapper = new BoolStringStringCallbackImplPrivate(this);
  }

  /// <summary>
  /// Adapts an Action by wrapping its Invoke in this type's Delegate, then follows the delegate
  /// constructor.
  /// </summary>
  public BoolStringStringCallback(Action<bool, string, string> a) : this(new Delegate(a.Invoke)) {}

  public static BoolStringStringCallback makeNative(BoolStringStringCallback tgt) {
    if (tgt.wrapper == null) {
      return tgt;
    } else {
      return new BoolStringStringCallback(tgt.wrapper);
    }
  }

  public BoolStringStringCallback(BoolStringStringCallback arg0) : this(CommonPINVOKE.new_BoolStringStringCallback__SWIG_0(BoolStringStringCallback.getCPtr(arg0)), true) {
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Wraps a director object, so native calls reach the Impl's call override; the new native object
  /// is owned here.
  /// </summary>
  public BoolStringStringCallback(BoolStringStringCallbackImpl arg0) : this(CommonPINVOKE.new_BoolStringStringCallback__SWIG_1(BoolStringStringCallbackImpl.getCPtr(arg0)), true) {
  }

  public void call(bool arg0, string arg1, string arg2) {
    CommonPINVOKE.BoolStringStringCallback_call(swigCPtr, arg0, arg1, arg2);
  }

    public class BoolStringStringCallbackImplPrivate : BoolStringStringCallbackImpl {
      private BoolStringStringCallback parent;
      private GCHandle handle;

      public BoolStringStringCallbackImplPrivate(BoolStringStringCallback p) {
        this.parent = p;
      }

      public override void pin() {
        if (!this.handle.IsAllocated) {
          this.swigCMemOwn = false;
          // Pinning again while already pinned does nothing, so at most one GCHandle exists at a
          // time.
          this.handle = GCHandle.Alloc(this.parent);
        }
      }

      public override bool unpin() {
        if (this.handle.IsAllocated) {
          this.handle.Free();
          if (BoolStringStringCallbackImpl.getCPtr(this).Handle == IntPtr.Zero) {
              return true;
          } else {
              this.swigCMemOwn = true;
          }
        }
        return false;
      }

      protected override void call(bool arg0, string arg1, string arg2) {
          if (this.parent.del != null) {
            Brimerix.Threading.MainThreadDispatcher.
                InvokeAsync(() => this.parent.del(arg0, arg1, arg2), true);
          } else if (this.parent.swigCPtr.Handle != IntPtr.Zero) {
            this.parent.call(arg0, arg1, arg2);
          }
      }
    }
    /// <summary>
    /// Signature of the user code run by the wrapper's call.
    /// </summary>
    public delegate void Delegate(bool arg0, string arg1, string arg2);
}


}
