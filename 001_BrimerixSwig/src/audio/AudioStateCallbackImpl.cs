/*
 * Lets managed code implement a native audio-state callback. The public constructor creates and
 * owns a native object. SwigDirectorConnect then hands native code a delegate for each of pin,
 * unpin and call that a subclass overrides, so native calls reach the managed override. The
 * internal constructor only wraps an existing pointer and connects nothing. The delegate fields
 * keep those delegates reachable for as long as this object lives.
 */
namespace Brimerix.Swig.audio {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Director base: native code reaches the overrides of pin, unpin and call through delegates
/// registered at construction.
/// </summary>
public abstract class AudioStateCallbackImpl : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Abstract, so every concrete subclass overrides it and SwigDirectorConnect always gives call a
  /// delegate.
  /// </summary>
  protected abstract void call(AudioState arg0);

  internal AudioStateCallbackImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null object yields a zero handle, so callers can pass no callback without a separate check.
  /// </summary>
  internal static HandleRef getCPtr(AudioStateCallbackImpl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AudioStateCallbackImpl() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          AudioPINVOKE.delete_AudioStateCallbackImpl(swigCPtr);
        }
        // Once the pointer is zeroed, a later Dispose, including the finalizer's, skips the native
        // delete.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual void pin() {
    AudioPINVOKE.AudioStateCallbackImpl_pin(swigCPtr);
  }

  public virtual bool unpin() {
    return AudioPINVOKE.AudioStateCallbackImpl_unpin(swigCPtr);
  }

  /// <summary>
  /// SwigDirectorConnect reads swigCPtr, so it can only run after the chained constructor has
  /// stored the new pointer.
  /// </summary>
  public AudioStateCallbackImpl() : this(AudioPINVOKE.new_AudioStateCallbackImpl(), true) {
    SwigDirectorConnect();
  }

  /// <summary>
  /// Only methods a subclass overrides get a delegate. The rest stay null when passed to native
  /// code.
  /// </summary>
  private  void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("pin", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateAudioStateCallbackImpl_0(SwigDirectorpin);
    if (SwigDerivedClassHasMethod("unpin", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateAudioStateCallbackImpl_1(SwigDirectorunpin);
    if (SwigDerivedClassHasMethod("call", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateAudioStateCallbackImpl_2(SwigDirectorcall);
    AudioPINVOKE.AudioStateCallbackImpl_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  /// <summary>
  /// Looks up the most derived method with exactly these parameter types. For a subclass that
  /// overrides only call, pin resolves to the method declared here. Its declaring type is not a
  /// subclass of this class, so the answer is false.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, methodTypes, null);
    return methodInfo.DeclaringType.IsSubclassOf(typeof(AudioStateCallbackImpl));
  }

  private  void SwigDirectorpin() {
    pin();
  }

  private  bool SwigDirectorunpin() {
    return unpin();
  }

  /// <summary>
  /// The state crosses as its number and is cast back without a check.
  /// </summary>
  private  void SwigDirectorcall(int arg0) {
    call((AudioState)arg0);
  }

  public delegate void SwigDelegateAudioStateCallbackImpl_0();
  public delegate bool SwigDelegateAudioStateCallbackImpl_1();
  public delegate void SwigDelegateAudioStateCallbackImpl_2(int arg0);

  private SwigDelegateAudioStateCallbackImpl_0 swigDelegate0;
  private SwigDelegateAudioStateCallbackImpl_1 swigDelegate1;
  private SwigDelegateAudioStateCallbackImpl_2 swigDelegate2;

  /// <summary>
  /// These parameter lists pick the overload to look up: none for pin and unpin, and one AudioState
  /// for call.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[]{  };
  private static Type[] swigMethodTypes1 = new Type[]{  };
  private static Type[] swigMethodTypes2 = new Type[]{ typeof(AudioState) };
}

}
