/*
 * Lets native code call a managed callback that takes two strings and an error_code, and lets
 * managed code call a native one. An instance built from a delegate, or with no arguments, has no
 * native pointer of its own. Instead it creates a DoubleAddressErrorCodeCallbackImplPrivate, whose
 * native object routes calls back here, and makeNative returns a new instance that wraps that
 * object. Incoming calls either queue the delegate on the main thread or forward to the parent's
 * native callback, while pin and unpin hold a GC handle on the parent.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class DoubleAddressErrorCodeCallback : IDisposable {
  /// <summary>
  /// Native pointer. Its Handle is zero for instances built from a delegate or with no arguments,
  /// and becomes zero after Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DoubleAddressErrorCodeCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DoubleAddressErrorCodeCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DoubleAddressErrorCodeCallback() {
    Dispose();
  }

  /// <summary>
  /// Safe to call more than once. The first call deletes an owned native object and zeroes the
  /// handle, and later calls only suppress finalization.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_DoubleAddressErrorCodeCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public delegate void Delegate(string arg0, string arg1, error_code arg2);

  public Delegate del;
  /// <summary>
  /// The returned action goes through the native call below, not through del, so it needs an
  /// instance that holds a native pointer.
  /// </summary>
  public System.Action<string, string, error_code> AsDelegate() {
    return (string arg0, string arg1, error_code arg2) => call(arg0, arg1, arg2);
  }

  public DoubleAddressErrorCodeCallback() {
    wrapper = new DoubleAddressErrorCodeCallbackImplPrivate(this);
  }

   public DoubleAddressErrorCodeCallback(Delegate d) {
     this.del = d;
     wrapper = new DoubleAddressErrorCodeCallbackImplPrivate(this);
   }

   public DoubleAddressErrorCodeCallback(System.Action<string, string, error_code> a) : this(new Delegate(a)) {
   }

 private DoubleAddressErrorCodeCallbackImplPrivate wrapper;
 /// <summary>
 /// tgt must not be null. A lambda-built callback has a wrapper, so a new native-backed instance is
 /// returned. An instance from the copy constructor has no wrapper and comes back unchanged.
 /// </summary>
 public static DoubleAddressErrorCodeCallback makeNative(DoubleAddressErrorCodeCallback tgt) {
   return (tgt.wrapper != null ? new DoubleAddressErrorCodeCallback(tgt.wrapper) : tgt);
 }

 public class DoubleAddressErrorCodeCallbackImplPrivate : DoubleAddressErrorCodeCallbackImpl {
   DoubleAddressErrorCodeCallback parent;
   System.Runtime.InteropServices.GCHandle handle;
   public DoubleAddressErrorCodeCallbackImplPrivate(DoubleAddressErrorCodeCallback p) {
     parent = p;
   }
   public override void pin() {
     // Pins only once. The GC handle keeps the parent, its delegate and this wrapper reachable,
     // and clearing the inherited ownership flag stops Dispose from deleting the native Impl.
     if (!handle.IsAllocated) {
       swigCMemOwn = false;
       handle = System.Runtime.InteropServices.GCHandle.Alloc(parent);
     }
   }
   public override bool unpin() {
     // Frees the handle and, if the native Impl is still attached, takes back ownership and
     // returns false. It returns true only when that pointer is already zero.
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
   /// A delegate is queued to the main thread and not awaited. Without a delegate, the call goes to
   /// the parent's native callback, if it has one.
   /// </summary>
   protected override void call(string arg0, string arg1, error_code arg2) {
     if (parent.del != null) {
       Brimerix.Threading.MainThreadDispatcher.InvokeAsync(() => parent.del(arg0, arg1, arg2), true);
     } else if (parent.swigCPtr.Handle != IntPtr.Zero) {
       parent.call(arg0, arg1, arg2);
     }
   }
 }

 public DoubleAddressErrorCodeCallback(DoubleAddressErrorCodeCallback arg0) : this(CommonPINVOKE.new_DoubleAddressErrorCodeCallback__SWIG_0(DoubleAddressErrorCodeCallback.getCPtr(arg0)), true) {
   if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
 }


  /// <summary>
  /// Wraps the Impl's native object and owns the result; makeNative relies on this to give a
  /// delegate callback a native pointer.
  /// </summary>
  public DoubleAddressErrorCodeCallback(DoubleAddressErrorCodeCallbackImpl arg0) : this(CommonPINVOKE.new_DoubleAddressErrorCodeCallback__SWIG_1(DoubleAddressErrorCodeCallbackImpl.getCPtr(arg0)), true) {
  }

  public void call(string arg0, string arg1, error_code arg2) {
    CommonPINVOKE.DoubleAddressErrorCodeCallback_call(swigCPtr, arg0, arg1, error_code.getCPtr(arg2));
  }

}

}
