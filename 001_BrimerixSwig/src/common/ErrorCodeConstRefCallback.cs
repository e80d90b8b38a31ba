/*
 * Lets native code call a managed callback that receives an error_code by const reference, and
 * lets managed code call a native one. A delegate-built or no-argument instance has no native
 * pointer and creates an ErrorCodeConstRefCallbackImplPrivate. makeNative returns a new instance
 * wrapping that object's native counterpart. Native calls reach the private override, which queues
 * the delegate or forwards to the parent's native callback. pin and unpin hold a GC handle on the
 * parent and move ownership of the native Impl.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class ErrorCodeConstRefCallback : IDisposable {
  /// <summary>
  /// Zero for instances built from a delegate or with no arguments, and after Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ErrorCodeConstRefCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ErrorCodeConstRefCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ErrorCodeConstRefCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_ErrorCodeConstRefCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public delegate void Delegate(error_code arg0);

  public Delegate del;
  /// <summary>
  /// The action calls into native code through call, which needs a native pointer; del is not used.
  /// </summary>
  public System.Action<error_code> AsDelegate() {
    return (error_code arg0) => call(arg0);
  }

  public ErrorCodeConstRefCallback() {
    wrapper = new ErrorCodeConstRefCallbackImplPrivate(this);
  }

   public ErrorCodeConstRefCallback(Delegate d) {
     this.del = d;
     wrapper = new ErrorCodeConstRefCallbackImplPrivate(this);
   }

   public ErrorCodeConstRefCallback(System.Action<error_code> a) : this(new Delegate(a)) {
   }

 private ErrorCodeConstRefCallbackImplPrivate wrapper;
 public static ErrorCodeConstRefCallback makeNative(ErrorCodeConstRefCallback tgt) {
   // tgt must not be null. Instances from the copy or Impl constructor have no wrapper and come
   // back unchanged.
   return (tgt.wrapper != null ? new ErrorCodeConstRefCallback(tgt.wrapper) : tgt);
 }

 public class ErrorCodeConstRefCallbackImplPrivate : ErrorCodeConstRefCallbackImpl {
   ErrorCodeConstRefCallback parent;
   System.Runtime.InteropServices.GCHandle handle;
   public ErrorCodeConstRefCallbackImplPrivate(ErrorCodeConstRefCallback p) {
     parent = p;
   }
   public override void pin() {
     // Pins only once. The GC handle keeps the parent and its delegate reachable, and Dispose
     // stops deleting the native Impl.
     if (!handle.IsAllocated) {
       swigCMemOwn = false;
       handle = System.Runtime.InteropServices.GCHandle.Alloc(parent);
     }
   }
   public override bool unpin() {
     // Frees the handle, then returns true if the native Impl pointer is already zero, or regains
     // ownership and returns false. An unpinned object gets false.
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
   /// <summary>
   /// A delegate is queued to the main thread and not awaited; it gets its own copy of the
   /// error_code, which the native caller frees once the call returns. Without one, the call is
   /// forwarded to the parent's native callback, if it has one.
   /// </summary>
   protected override void call(error_code arg0) {
     if (parent.del != null) {
       error_code copy = new error_code(arg0);
       Brimerix.Threading.MainThreadDispatcher.InvokeAsync(() => parent.del(copy), true);
     } else if (parent.swigCPtr.Handle != IntPtr.Zero) {
       parent.call(arg0);
     }
   }
 }

 /// <summary>
 /// Copies through the native copy constructor, and any exception raised natively is rethrown here.
 /// </summary>
 public ErrorCodeConstRefCallback(ErrorCodeConstRefCallback arg0) : this(CommonPINVOKE.new_ErrorCodeConstRefCallback__SWIG_0(ErrorCodeConstRefCallback.getCPtr(arg0)), true) {
   if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
 }


  public ErrorCodeConstRefCallback(ErrorCodeConstRefCallbackImpl arg0) : this(CommonPINVOKE.new_ErrorCodeConstRefCallback__SWIG_1(ErrorCodeConstRefCallbackImpl.getCPtr(arg0)), true) {
  }

  public void call(error_code arg0) {
    CommonPINVOKE.ErrorCodeConstRefCallback_call(swigCPtr, error_code.getCPtr(arg0));
    // A native exception raised during the call is rethrown here as a managed exception.
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
