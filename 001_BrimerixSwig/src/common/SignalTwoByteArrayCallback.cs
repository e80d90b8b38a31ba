/*
 * Wraps a native signal object through a handle so managed code can attach delegates that take two
 * ByteVector arguments, count or clear the attached slots, and fire the signal. Each connect wraps
 * the delegate in a TwoByteArrayCallback, passes its native pointer along, and returns a
 * connection that owns its native result. Dispose deletes the native signal only when this wrapper
 * owns it, and the finalizer runs the same path.
 */
namespace Brimerix.Swig.common {
  using System;
  using System.Runtime.InteropServices;

  public class SignalTwoByteArrayCallback : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal SignalTwoByteArrayCallback(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(SignalTwoByteArrayCallback obj) {
      // A null wrapper maps to a zero handle, so native calls receive a null pointer.
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~SignalTwoByteArrayCallback() {
      Dispose();
    }

    public virtual void Dispose() {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            // Ownership is cleared before deletion, and the handle is then zeroed, so a later
            // Dispose or finalizer run deletes nothing twice.
            swigCMemOwn = false;
            CommonPINVOKE.delete_SignalTwoByteArrayCallback(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    public connection connect(Action<ByteVector, ByteVector> callback) {
      // A null delegate passes a zero pointer instead of a wrapped callback.
      HandleRef nativeCallback = (callback == null) ? new HandleRef(null, IntPtr.Zero) : TwoByteArrayCallback.getCPtr(TwoByteArrayCallback.makeNative(new TwoByteArrayCallback(callback)));
      return new connection(CommonPINVOKE.SignalTwoByteArrayCallback_connect__SWIG_0(swigCPtr, nativeCallback), true);
    }

    public connection connect(int arg0, Action<ByteVector, ByteVector> callback) {
      HandleRef nativeCallback = (callback == null) ? new HandleRef(null, IntPtr.Zero) : TwoByteArrayCallback.getCPtr(TwoByteArrayCallback.makeNative(new TwoByteArrayCallback(callback)));
      // arg0 is forwarded unchanged to the second native connect overload.
      return new connection(CommonPINVOKE.SignalTwoByteArrayCallback_connect__SWIG_1(swigCPtr, arg0, nativeCallback), true);
    }

    public void disconnect_all_slots() {
      CommonPINVOKE.SignalTwoByteArrayCallback_disconnect_all_slots(swigCPtr);
    }

    public bool empty() {
      return CommonPINVOKE.SignalTwoByteArrayCallback_empty(swigCPtr);
    }

    public uint num_slots() {
      return CommonPINVOKE.SignalTwoByteArrayCallback_num_slots(swigCPtr);
    }

    public void call(ByteVector arg0, ByteVector arg1) {
      CommonPINVOKE.SignalTwoByteArrayCallback_call(swigCPtr, ByteVector.getCPtr(arg0), ByteVector.getCPtr(arg1));
    }
  }
}
