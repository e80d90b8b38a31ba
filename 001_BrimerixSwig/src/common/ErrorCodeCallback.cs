/*
 * Lets native code call a managed callback taking one error_code, and lets managed code call a
 * native one. Instances built from a delegate, or with no arguments, hold no native pointer. They
 * create an ErrorCodeCallbackImplPrivate whose native object routes calls back here, and
 * makeNative yields a new instance wrapping it. Incoming calls run the delegate on the main thread
 * without waiting, or else forward to the parent's native callback.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class ErrorCodeCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ErrorCodeCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ErrorCodeCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ErrorCodeCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_ErrorCodeCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public delegate void Delegate(error_code arg0);

  /// <summary>
  /// Read on every incoming call, so it can be set or replaced after construction.
  /// </summary>
  public Delegate del;
  public System.Action<error_code> AsDelegate() {
    return (error_code arg0) => call(arg0);
  }

  public ErrorCodeCallback() {
    wrapper = new ErrorCodeCallbackImplPrivate(this);
  }

   public ErrorCodeCallback(Delegate d) {
     this.del = d;
     wrapper = new ErrorCodeCallbackImplPrivate(this);
   }

   public ErrorCodeCallback(System.Action<error_code> a) : this(new Delegate(a)) {
   }

 private ErrorCodeCallbackImplPrivate wrapper;
 /// <summary>
 /// tgt must not be null. An instance without a wrapper, from the copy or Impl constructor, is
 /// returned unchanged.
 /// </summary>
 public static ErrorCodeCallback makeNative(ErrorCodeCallback tgt) {
   return (tgt.wrapper != null ? new ErrorCodeCallback(tgt.wrapper) : tgt);
 }

 public class ErrorCodeCallbackImplPrivate : ErrorCodeCallbackImpl {
   ErrorCodeCallback parent;
   System.Runtime.InteropServices.GCHandle handle;
   public ErrorCodeCallbackImplPrivate(ErrorCodeCallback p) {
     parent = p;
   }
   public override void pin() {
     // Pins only once. Clearing the native Impl's ownership stops Dispose from deleting it while
     // the GC handle keeps the parent reachable.
     if (!handle.IsAllocated) {
       swigCMemOwn = false;
       handle = System.Runtime.InteropServices.GCHandle.Alloc(parent);
     }
   }
   public override bool unpin() {
     // Returns true only when the handle was freed and the native Impl pointer is already zero.
     // Otherwise ownership comes back and false is returned.
     if (handle.IsAllocated) {
       handle.Free();
       if (getCPtr(this).Handle != IntPtr.Zero) {
         swigCMemOwn = true;
         return false;
       } else {
         return true;
       }
     }
     return false;
   }
   protected override void call(error_code arg0) {
     if (parent.del != null) {
       // The native caller passed an owning error_code, so the queued lambda can still use arg0
       // after this returns.
       Brimerix.Threading.MainThreadDispatcher.InvokeAsync(() => parent.del(arg0), true);
     } else if (parent.swigCPtr.Handle != IntPtr.Zero) {
       parent.call(arg0);
     }
   }
 }

 public ErrorCodeCallback(ErrorCodeCallback arg0) : this(CommonPINVOKE.new_ErrorCodeCallback__SWIG_0(ErrorCodeCallback.getCPtr(arg0)), true) {
   if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
 }


  public ErrorCodeCallback(ErrorCodeCallbackImpl arg0) : this(CommonPINVOKE.new_ErrorCodeCallback__SWIG_1(ErrorCodeCallbackImpl.getCPtr(arg0)), true) {
  }

  public void call(error_code arg0) {
    // A null arg0 is sent as a zero pointer by error_code.getCPtr.
    CommonPINVOKE.ErrorCodeCallback_call(swigCPtr, error_code.getCPtr(arg0));
  }

}

}
