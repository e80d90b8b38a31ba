/*
 * Wraps a native callback that takes two byte vectors. An instance either points at an existing
 * native object or carries a managed delegate through a private director subclass. That director's
 * call override posts the delegate to the main-thread dispatcher. makeNative turns the director
 * into a native-backed callback, and the director's pin and unpin use a GC handle to keep the
 * managed parent alive.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class TwoByteArrayCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public delegate void Delegate(ByteVector arg0, ByteVector arg1);

  public Delegate del;

  private TwoByteArrayCallbackImplPrivate wrapper;

  internal TwoByteArrayCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TwoByteArrayCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~TwoByteArrayCallback() {
    Dispose();
  }

  /// <summary>
  /// Deletes the native object only when this instance owns it, then zeroes the pointer so repeated
  /// calls or the finalizer do nothing more.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_TwoByteArrayCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public TwoByteArrayCallback() {
    wrapper = new TwoByteArrayCallbackImplPrivate(this);
  }

  public class TwoByteArrayCallbackImplPrivate : TwoByteArrayCallbackImpl {
    private TwoByteArrayCallback parent;

    private GCHandle handle;

    public TwoByteArrayCallbackImplPrivate(TwoByteArrayCallback p) : base() {
      parent = p;
    }

    /// <summary>
    /// Inside the nested class swigCMemOwn resolves to the director base's inherited field, so
    /// while pinned the director's Dispose clears its pointer without deleting the native object.
    /// </summary>
    public override void pin() {
      if (!handle.IsAllocated) {
        swigCMemOwn = false;
        handle = GCHandle.Alloc(parent);
      }
    }

    public override bool unpin() {
      if(handle.IsAllocated) {
        handle.Free();
        // Returns true only when the director's own pointer is already cleared; otherwise native
        // ownership is handed back.
        if (TwoByteArrayCallbackImpl.getCPtr(this).Handle == IntPtr.Zero) {
          return true;
        } else {
          swigCMemOwn = true;
        }
      }
      return false;
    }

    protected override void call(ByteVector arg0, ByteVector arg1) {
      // A parent without a delegate is forwarded to its native call only when it has a native
      // pointer; otherwise the call is dropped.
      if (parent.del != null) {
        Brimerix.Threading.MainThreadDispatcher.InvokeAsync(() => parent.del(arg0, arg1), true);
      } else if (parent.swigCPtr.Handle != IntPtr.Zero) {
        parent.call(arg0, arg1);
      }
    }

  }

  public TwoByteArrayCallback(Delegate d) {
    del = d;
    wrapper = new TwoByteArrayCallbackImplPrivate(this);
  }

  public TwoByteArrayCallback(Action<ByteVector, ByteVector> a) : this(new Delegate(a)) {
  }

  public static TwoByteArrayCallback makeNative(TwoByteArrayCallback tgt) {
    // Returns tgt itself when it is already native-backed; otherwise wraps its director in a new
    // owning native callback.
    return (tgt.wrapper == null) ? tgt : new TwoByteArrayCallback(tgt.wrapper);
  }

  public System.Action<ByteVector, ByteVector> AsDelegate() {
  return (ByteVector arg0, ByteVector arg1) => {call(arg0, arg1);};
  }

  public TwoByteArrayCallback(TwoByteArrayCallback arg0) : this(CommonPINVOKE.new_TwoByteArrayCallback__SWIG_0(TwoByteArrayCallback.getCPtr(arg0)), true) {
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

  public TwoByteArrayCallback(TwoByteArrayCallbackImpl arg0) : this(CommonPINVOKE.new_TwoByteArrayCallback__SWIG_1(TwoByteArrayCallbackImpl.getCPtr(arg0)), true) {
  }

  public void call(ByteVector arg0, ByteVector arg1) {
    CommonPINVOKE.TwoByteArrayCallback_call(swigCPtr, ByteVector.getCPtr(arg0), ByteVector.getCPtr(arg1));
  }

}

}
