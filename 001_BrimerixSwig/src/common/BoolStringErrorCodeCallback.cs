/*
 * Wraps a native callback taking a bool, a string and an error_code, built either around a pointer
 * from native code or around a C# delegate. A delegate-backed instance keeps del and a
 * BoolStringErrorCodeCallbackImplPrivate wrapper but has no native pointer. makeNative gives
 * native code a new callback built around that wrapper. When native code invokes it, the wrapper's
 * call queues del on the main-thread dispatcher. pin and unpin decide whether the wrapper's native
 * object belongs to native code or to this side.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class BoolStringErrorCodeCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  public Delegate del;
private BoolStringErrorCodeCallbackImplPrivate wrapper;

  internal BoolStringErrorCodeCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BoolStringErrorCodeCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BoolStringErrorCodeCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_BoolStringErrorCodeCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public Action<bool, string, error_code> AsDelegate()
  {
    return new Action<bool, string, error_code> (
     (arg0, arg1, arg2) => { this.call(arg0, arg1, arg2); }
    );
  }

  public BoolStringErrorCodeCallback() {
    this.wrapper = new BoolStringErrorCodeCallbackImplPrivate(this);
  }

  public BoolStringErrorCodeCallback(BoolStringErrorCodeCallback.Delegate d) {
    this.del = d;
    this.wrapper = new BoolStringErrorCodeCallbackImplPrivate(this);
  }

  public BoolStringErrorCodeCallback(Action<bool, string, error_code> a) : this(new Delegate(a.Invoke)) {}

  public static BoolStringErrorCodeCallback makeNative(BoolStringErrorCodeCallback tgt) {
    if (tgt.wrapper == null) {
      return tgt;
    } else {
      return new BoolStringErrorCodeCallback(tgt.wrapper);
    }
  }

  /// <summary>
  /// Copies an existing callback in native code; a native exception left pending by that call is
  /// rethrown here as a managed one.
  /// </summary>
  public BoolStringErrorCodeCallback(BoolStringErrorCodeCallback arg0) : this(CommonPINVOKE.new_BoolStringErrorCodeCallback__SWIG_0(BoolStringErrorCodeCallback.getCPtr(arg0)), true) {
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

  public BoolStringErrorCodeCallback(BoolStringErrorCodeCallbackImpl arg0) : this(CommonPINVOKE.new_BoolStringErrorCodeCallback__SWIG_1(BoolStringErrorCodeCallbackImpl.getCPtr(arg0)), true) {
  }

  public void call(bool arg0, string arg1, error_code arg2) {
    // The error_code is passed as its native pointer, not by value.
    CommonPINVOKE.BoolStringErrorCodeCallback_call(swigCPtr, arg0, arg1, error_code.getCPtr(arg2));
  }

    public class BoolStringErrorCodeCallbackImplPrivate : BoolStringErrorCodeCallbackImpl {
      private BoolStringErrorCodeCallback parent;
      private GCHandle handle;

      public BoolStringErrorCodeCallbackImplPrivate(BoolStringErrorCodeCallback p) {
        this.parent = p;
      }

      public override void pin() {
        if (!this.handle.IsAllocated) {
          this.swigCMemOwn = false;
          this.handle = GCHandle.Alloc(this.parent);
        }
      }

      /// <summary>
      /// Frees the handle taken by pin. If the native pointer is already zero it returns true;
      /// otherwise ownership comes back to this side, so Dispose or the finalizer deletes the
      /// native object, and it returns false. When not pinned it just returns false.
      /// </summary>
      public override bool unpin() {
        if (this.handle.IsAllocated) {
          this.handle.Free();
          if (BoolStringErrorCodeCallbackImpl.getCPtr(this).Handle == IntPtr.Zero) {
              return true;
          } else {
              this.swigCMemOwn = true;
          }
        }
        return false;
      }

      protected override void call(bool arg0, string arg1, error_code arg2) {
          // The lambda captures the arguments, so del runs later with the same values.
          if (this.parent.del != null) {
            Brimerix.Threading.MainThreadDispatcher.
                InvokeAsync(() => this.parent.del(arg0, arg1, arg2), true);
          } else if (this.parent.swigCPtr.Handle != IntPtr.Zero) {
            this.parent.call(arg0, arg1, arg2);
          }
      }
    }
    public delegate void Delegate(bool arg0, string arg1, error_code arg2);
}


}
