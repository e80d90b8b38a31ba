/*
 * Carries a mouse-button event callback between managed and native code. A managed action becomes
 * a MouseEvent holding a delegate and a private MouseEventImpl subclass. makeNative turns that
 * into a MouseEvent around a new native object built from the subclass, so native invocations
 * arrive in its call override and are posted to the main thread dispatcher. Pin and unpin on that
 * subclass keep the managed parent reachable while native code holds it.
 */
namespace Brimerix.Swig.input {

using System;
using System.Runtime.InteropServices;

public class MouseEvent : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  /// <summary>
  /// Managed target. When set, native invocations go to it instead of back to native code.
  /// </summary>
  public Delegate del;
  /// <summary>
  /// Null for instances that wrap a native pointer, which makeNative returns unchanged.
  /// </summary>
  private MouseEventImplPrivate wrapper;

  /// <summary>
  /// Sends the button, cast to int, and the two ints to the native object.
  /// </summary>
  public void call(IInputContext.eMouseButton arg0, int arg1, int arg2) { InputPINVOKE.MouseEvent_call(swigCPtr, (int)arg0, arg1, arg2); }

  internal MouseEvent(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MouseEvent obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MouseEvent() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          InputPINVOKE.delete_MouseEvent(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public class MouseEventImplPrivate : MouseEventImpl {
      MouseEvent parent;

      System.Runtime.InteropServices.GCHandle handle;
      public MouseEventImplPrivate(MouseEvent p) {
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
      /// Otherwise it gives ownership back to the wrapper and returns false. It also returns false
      /// when nothing was pinned.
      /// </summary>
      public override bool unpin() {
        if (handle.IsAllocated)
        {
            handle.Free();
            if (MouseEventImpl.getCPtr(this).Handle == System.IntPtr.Zero)
            {
                return true;
            }
            swigCMemOwn = true;
        }
        return false;
      }

      protected override void call(IInputContext.eMouseButton arg0, int arg1, int arg2) {
        if (parent.del != null) {
          Brimerix.Threading.MainThreadDispatcher.InvokeAsync(() => { parent.del(arg0, arg1, arg2); }, true);
        } else if (parent.swigCPtr.Handle != IntPtr.Zero) {
          // With no delegate, the call goes straight to the native call, if there is one.
          parent.call(arg0, arg1, arg2);
        }
      }
  }

  /// <summary>
  /// The returned action calls the native object through call, not del.
  /// </summary>
  public Action<IInputContext.eMouseButton, int, int> AsDelegate() {
      return (arg0, arg1, arg2) => call(arg0, arg1, arg2);
  }

  public MouseEvent() {
      wrapper = new MouseEventImplPrivate(this);
  }

  public MouseEvent(Delegate d) {
      del = d;
      wrapper = new MouseEventImplPrivate(this);
  }

  /// <summary>
  /// The action is wrapped in a Delegate through its Invoke method.
  /// </summary>
  public MouseEvent(Action<IInputContext.eMouseButton, int, int> a) : 
        this(new Delegate(a.Invoke))
  {
  }

  /// <summary>
  /// Example: new MouseEvent(action) has a wrapper, so makeNative returns a second MouseEvent that
  /// owns a native object created from that wrapper, while the original keeps del.
  /// </summary>
  public static MouseEvent makeNative(MouseEvent tgt) {
      if (tgt.wrapper == null) {
        return tgt;
      }
      return new MouseEvent(tgt.wrapper);
  }

  public MouseEvent(MouseEvent arg0) : this(InputPINVOKE.new_MouseEvent__SWIG_0(MouseEvent.getCPtr(arg0)), true) {
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public MouseEvent(MouseEventImpl arg0) : this(InputPINVOKE.new_MouseEvent__SWIG_1(MouseEventImpl.getCPtr(arg0)), true) {
  }

  public delegate void Delegate(IInputContext.eMouseButton arg0, int arg1, int arg2);
}

}
