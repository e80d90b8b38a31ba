/*
 * Carries a pointer event callback between managed and native code. Each event has a pointer type,
 * an unsigned value, two ints and a flag. A managed action becomes a PointerEvent holding a
 * delegate and a private PointerEventImpl subclass. makeNative wraps a new native object built
 * from that subclass, so native invocations reach its call override and are posted to the main
 * thread dispatcher. Pin and unpin keep the managed parent reachable while native code holds it.
 */
namespace Brimerix.Swig.input {

using System;
using System.Runtime.InteropServices;

public class PointerEvent : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  /// <summary>
  /// Managed target. When set, native invocations go to it instead of back to native code.
  /// </summary>
  public Delegate del;
  /// <summary>
  /// Null for instances that wrap a native pointer, which makeNative returns unchanged.
  /// </summary>
  private PointerEventImplPrivate wrapper;

  /// <summary>
  /// The pointer type is sent as an int; the other four values are passed as they are.
  /// </summary>
  public void call(IInputContext.ePointerType arg0, uint arg1, int arg2, int arg3, bool arg4) { InputPINVOKE.PointerEvent_call(swigCPtr, (int)arg0, arg1, arg2, arg3, arg4); }

  internal PointerEvent(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PointerEvent obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PointerEvent() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          InputPINVOKE.delete_PointerEvent(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public class PointerEventImplPrivate : PointerEventImpl {
      PointerEvent parent;

      System.Runtime.InteropServices.GCHandle handle;
      public PointerEventImplPrivate(PointerEvent p) {
          this.parent = p;
      }

      /// <summary>
      /// Drops the wrapper's own ownership of its native object and pins the parent with a GCHandle
      /// so it is not collected. Repeated calls do nothing while the handle is allocated.
      /// </summary>
      public override void pin() {
        if (!handle.IsAllocated)
        {
            swigCMemOwn = false;
            handle = System.Runtime.InteropServices.GCHandle.Alloc(parent);
        }
      }

      /// <summary>
      /// Frees the handle, then returns true only if the wrapper's native pointer is already zero.
      /// Otherwise it restores the wrapper's ownership and returns false. It also returns false
      /// when nothing was pinned.
      /// </summary>
      public override bool unpin() {
        if (handle.IsAllocated)
        {
            handle.Free();
            if (PointerEventImpl.getCPtr(this).Handle == System.IntPtr.Zero)
            {
                return true;
            }
            swigCMemOwn = true;
        }
        return false;
      }

      protected override void call(IInputContext.ePointerType arg0, uint arg1, int arg2, int arg3, bool arg4) {
        if (parent.del != null) {
          Brimerix.Threading.MainThreadDispatcher.InvokeAsync(() => { parent.del(arg0, arg1, arg2, arg3, arg4); }, true);
        } else if (parent.swigCPtr.Handle != IntPtr.Zero) {
          // With no delegate, the call goes straight to the native call, if there is one.
          parent.call(arg0, arg1, arg2, arg3, arg4);
        }
      }
  }

  /// <summary>
  /// The returned action calls the native object through call, not del.
  /// </summary>
  public Action<IInputContext.ePointerType, uint, int, int, bool> AsDelegate() {
      return (arg0, arg1, arg2, arg3, arg4) => call(arg0, arg1, arg2, arg3, arg4);
  }

  public PointerEvent() {
      wrapper = new PointerEventImplPrivate(this);
  }

  public PointerEvent(Delegate d) {
      del = d;
      wrapper = new PointerEventImplPrivate(this);
  }

  /// <summary>
  /// The action is wrapped in a Delegate through its Invoke method.
  /// </summary>
  public PointerEvent(Action<IInputContext.ePointerType, uint, int, int, bool> a) : 
        this(new Delegate(a.Invoke))
  {
  }

  /// <summary>
  /// Example: new PointerEvent(action) has a wrapper, so makeNative returns a second PointerEvent
  /// owning a native object created from that wrapper, while the original keeps del.
  /// </summary>
  public static PointerEvent makeNative(PointerEvent tgt) {
      if (tgt.wrapper == null) {
        return tgt;
      }
      return new PointerEvent(tgt.wrapper);
  }

  /// <summary>
  /// Copies an existing event through native code and owns the copy. A pending native exception is
  /// rethrown.
  /// </summary>
  public PointerEvent(PointerEvent arg0) : this(InputPINVOKE.new_PointerEvent__SWIG_0(PointerEvent.getCPtr(arg0)), true) {
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public PointerEvent(PointerEventImpl arg0) : this(InputPINVOKE.new_PointerEvent__SWIG_1(PointerEventImpl.getCPtr(arg0)), true) {
  }

  public delegate void Delegate(IInputContext.ePointerType arg0, uint arg1, int arg2, int arg3, bool arg4);
}

}
