/*
 * Exposes a native HID report provider to C# and lets a C# subclass replace its behaviour. Eight
 * virtual methods, including the protected dispatchReport, can be overridden, and native code
 * calls the overrides through delegates registered at construction. setDevice attaches an
 * IHIDDeviceClient by its native handle, the send methods pass mouse, scroll, click and key input,
 * and dispatchReport passes an IMediaBuffer. Only the parameterless constructor creates a native
 * object and registers delegates. The (IntPtr, bool) constructor wraps an existing pointer, and
 * HIDReportProvider builds its base this way.
 */
namespace Brimerix.Swig.input {
using System;
using System.Runtime.InteropServices;

public class IHIDReportProvider : IDisposable {
  /// <summary>
  /// Wraps cPtr without registering delegates; cMemoryOwn decides whether Dispose deletes the
  /// native object.
  /// </summary>
  public IHIDReportProvider(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle. Called through this class on a HIDReportProvider, it
  /// returns the base pointer held here, not the derived one that HIDReportProvider.getCPtr
  /// returns.
  /// </summary>
  public static HandleRef getCPtr(IHIDReportProvider obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IHIDReportProvider() {
    Dispose();
  }

  /// <summary>
  /// HIDReportProvider.Dispose calls this last, after releasing its own pointer. Clearing ownership
  /// before the delete and zeroing the handle keep repeated calls from deleting twice.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          InputPINVOKE.delete_IHIDReportProvider(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The native object is created owned, then the delegates are registered, so Dispose or the
  /// finalizer deletes it.
  /// </summary>
  public IHIDReportProvider() : this(InputPINVOKE.new_IHIDReportProvider(), true) {
    SwigDirectorConnect();
  }

  /// <summary>
  /// A null device is passed to native as a zero pointer.
  /// </summary>
  public virtual void setDevice(IHIDDeviceClient device) {
    InputPINVOKE.IHIDReportProvider_setDevice(swigCPtr, IHIDDeviceClient.getCPtr(device));
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void sendMouseMove(int deltaX, int deltaY) {
    InputPINVOKE.IHIDReportProvider_sendMouseMove(swigCPtr, deltaX, deltaY);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void sendMouseScroll(int deltaZ) {
    InputPINVOKE.IHIDReportProvider_sendMouseScroll(swigCPtr, deltaZ);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void sendMouseLeftClick(bool down) {
    InputPINVOKE.IHIDReportProvider_sendMouseLeftClick(swigCPtr, down);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void sendMouseRightClick(bool down) {
    InputPINVOKE.IHIDReportProvider_sendMouseRightClick(swigCPtr, down);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void sendKey(int key, bool down) {
    InputPINVOKE.IHIDReportProvider_sendKey(swigCPtr, key, down);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void resetState() {
    InputPINVOKE.IHIDReportProvider_resetState(swigCPtr);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Because this method is protected, only subclasses call it directly; native code reaches an
  /// override through swigDelegate7.
  /// </summary>
  protected virtual void dispatchReport(avstack_base.IMediaBuffer buf) {
    InputPINVOKE.IHIDReportProvider_dispatchReport(swigCPtr, avstack_base.IMediaBuffer.getCPtr(buf));
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each of the eight slots gets a delegate only when the runtime type overrides that method, and
  /// unset slots go to native as null. Example: a subclass that overrides sendKey and
  /// dispatchReport fills only swigDelegate5 and swigDelegate7. The fields hold the delegates so
  /// they are not collected while native code keeps them.
  /// </summary>
  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("setDevice", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateIHIDReportProvider_0(SwigDirectorsetDevice);
    if (SwigDerivedClassHasMethod("sendMouseMove", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateIHIDReportProvider_1(SwigDirectorsendMouseMove);
    if (SwigDerivedClassHasMethod("sendMouseScroll", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateIHIDReportProvider_2(SwigDirectorsendMouseScroll);
    if (SwigDerivedClassHasMethod("sendMouseLeftClick", swigMethodTypes3))
      swigDelegate3 = new SwigDelegateIHIDReportProvider_3(SwigDirectorsendMouseLeftClick);
    if (SwigDerivedClassHasMethod("sendMouseRightClick", swigMethodTypes4))
      swigDelegate4 = new SwigDelegateIHIDReportProvider_4(SwigDirectorsendMouseRightClick);
    if (SwigDerivedClassHasMethod("sendKey", swigMethodTypes5))
      swigDelegate5 = new SwigDelegateIHIDReportProvider_5(SwigDirectorsendKey);
    if (SwigDerivedClassHasMethod("resetState", swigMethodTypes6))
      swigDelegate6 = new SwigDelegateIHIDReportProvider_6(SwigDirectorresetState);
    if (SwigDerivedClassHasMethod("dispatchReport", swigMethodTypes7))
      swigDelegate7 = new SwigDelegateIHIDReportProvider_7(SwigDirectordispatchReport);
    InputPINVOKE.IHIDReportProvider_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3, swigDelegate4, swigDelegate5, swigDelegate6, swigDelegate7);
  }

  /// <summary>
  /// NonPublic is included so the protected dispatchReport is found. A method counts as overridden
  /// only when it is declared in a subclass of IHIDReportProvider.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    return methodInfo.DeclaringType.IsSubclassOf(typeof(IHIDReportProvider));
  }

  /// <summary>
  /// Entry point for swigDelegate0.
  /// </summary>
  private void SwigDirectorsetDevice(IntPtr device) {
    // The device stays the native side's: the wrapper is created without ownership, so disposing
    // or finalizing it deletes nothing. A zero pointer is passed on as null.
    setDevice((device == IntPtr.Zero) ? null : new IHIDDeviceClient(device, false));
  }

  /// <summary>
  /// Each of these forwarders calls the virtual method, so the subclass override handles the native
  /// call.
  /// </summary>
  private void SwigDirectorsendMouseMove(int deltaX, int deltaY) {
    sendMouseMove(deltaX, deltaY);
  }

  private void SwigDirectorsendMouseScroll(int deltaZ) {
    sendMouseScroll(deltaZ);
  }

  private void SwigDirectorsendMouseLeftClick(bool down) {
    sendMouseLeftClick(down);
  }

  private void SwigDirectorsendMouseRightClick(bool down) {
    sendMouseRightClick(down);
  }

  private void SwigDirectorsendKey(int key, bool down) {
    sendKey(key, down);
  }

  private void SwigDirectorresetState() {
    resetState();
  }

  private void SwigDirectordispatchReport(IntPtr buf) {
    // The buffer stays the native side's: the wrapper is created without ownership, so disposing
    // or finalizing it deletes nothing. A zero pointer is passed on as null.
    dispatchReport((buf == IntPtr.Zero) ? null : new avstack_base.IMediaBuffer(buf, false));
  }

  /// <summary>
  /// Native-side signatures, in which object arguments arrive as IntPtr and are wrapped before the
  /// virtual call.
  /// </summary>
  public delegate void SwigDelegateIHIDReportProvider_0(IntPtr device);
  public delegate void SwigDelegateIHIDReportProvider_1(int deltaX, int deltaY);
  public delegate void SwigDelegateIHIDReportProvider_2(int deltaZ);
  public delegate void SwigDelegateIHIDReportProvider_3(bool down);
  public delegate void SwigDelegateIHIDReportProvider_4(bool down);
  public delegate void SwigDelegateIHIDReportProvider_5(int key, bool down);
  public delegate void SwigDelegateIHIDReportProvider_6();
  public delegate void SwigDelegateIHIDReportProvider_7(IntPtr buf);

  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;
  private SwigDelegateIHIDReportProvider_0 swigDelegate0;
  private SwigDelegateIHIDReportProvider_1 swigDelegate1;
  private SwigDelegateIHIDReportProvider_2 swigDelegate2;
  private SwigDelegateIHIDReportProvider_3 swigDelegate3;
  private SwigDelegateIHIDReportProvider_4 swigDelegate4;
  private SwigDelegateIHIDReportProvider_5 swigDelegate5;
  private SwigDelegateIHIDReportProvider_6 swigDelegate6;
  private SwigDelegateIHIDReportProvider_7 swigDelegate7;
  /// <summary>
  /// Parameter lists for the reflection lookup, where index n matches swigDelegaten; they use the
  /// public virtual parameter types, not the IntPtr types of the delegates.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] { typeof(IHIDDeviceClient) };
  private static Type[] swigMethodTypes1 = new Type[] { typeof(int), typeof(int) };
  private static Type[] swigMethodTypes2 = new Type[] { typeof(int) };
  private static Type[] swigMethodTypes3 = new Type[] { typeof(bool) };
  private static Type[] swigMethodTypes4 = new Type[] { typeof(bool) };
  private static Type[] swigMethodTypes5 = new Type[] { typeof(int), typeof(bool) };
  private static Type[] swigMethodTypes6 = new Type[] {  };
  private static Type[] swigMethodTypes7 = new Type[] { typeof(avstack_base.IMediaBuffer) };
}
}
