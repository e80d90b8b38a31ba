/*
 * Wraps a native callback that takes an AudioState. An object built from a delegate keeps a
 * private director implementation, and native calls on it run the delegate on the main thread.
 * makeNative tells the two kinds apart by whether that wrapper exists, and wraps a delegate-built
 * object in a native callback. pin and unpin root the parent with a GCHandle while native code may
 * still call it.
 */
namespace Brimerix.Swig.audio {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Built from a delegate, calls go through a private director implementation. Otherwise it wraps a
/// native callback taking an AudioState.
/// </summary>
public class AudioStateCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  public delegate void Delegate(AudioState arg0);
  public Delegate del;

  /// <summary>
  /// Null for objects built from a native pointer.
  /// </summary>
  private AudioStateCallbackImplPrivate wrapper;

  internal AudioStateCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AudioStateCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AudioStateCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          AudioPINVOKE.delete_AudioStateCallback(swigCPtr);
        }
        // The handle is cleared even when this object does not own it, so a second Dispose call
        // from the finalizer does nothing.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public AudioStateCallback(Delegate d) {
    this.del = d;
    wrapper = new AudioStateCallbackImplPrivate(this);
  }

  public AudioStateCallback(Action<AudioState> a) : this(new Delegate(a)) {}

  /// <summary>
  /// Delegate-built objects get a new native callback around their wrapper. Native-built ones are
  /// returned unchanged.
  /// </summary>
  public static AudioStateCallback makeNative(AudioStateCallback tgt) {
    if (tgt.wrapper == null) {
      return tgt;
    } else {
      return new AudioStateCallback(tgt.wrapper);
    }
  }

  public AudioStateCallback(AudioStateCallbackImpl arg0) : this(AudioPINVOKE.new_AudioStateCallback(AudioStateCallbackImpl.getCPtr(arg0)), true) {
  }

  public void call(AudioState arg0) {
    AudioPINVOKE.AudioStateCallback_call(swigCPtr, (int)arg0);
  }

  public class AudioStateCallbackImplPrivate : AudioStateCallbackImpl {
    private AudioStateCallback parent;
    private GCHandle handle;

    public AudioStateCallbackImplPrivate(AudioStateCallback p) {
      parent = p;
    }

    public override void pin() {
      if (!handle.IsAllocated) {
        // Gives up this wrapper's ownership flag while the handle keeps the parent, and with it
        // the delegate, from being collected.
        swigCMemOwn = false;
        handle = GCHandle.Alloc(parent);
      }
    }

    public override bool unpin() {
      if (handle.IsAllocated) {
        handle.Free();
        // Returns true only when the native pointer is already zero; otherwise the wrapper takes
        // its ownership back.
        if (AudioStateCallbackImpl.getCPtr(this).Handle == System.IntPtr.Zero) {
          return true;
        } else {
          swigCMemOwn = true;
        }
      }
      return false;
    }

    protected override void call(AudioState arg0) {
      if (parent.del != null) {
        // The delegate runs later through the dispatcher, so this call returns before the handler
        // has run.
        Brimerix.Threading.MainThreadDispatcher.InvokeAsync(() => {parent.del(arg0);}, true);
      } else if (parent.swigCPtr.Handle != IntPtr.Zero) {
        parent.call(arg0);
      }
    }
  }

}

}
