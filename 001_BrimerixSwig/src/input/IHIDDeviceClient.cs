/*
 * Lets C# both call a native HID device client and act as one. A C# subclass can override connect,
 * disconnect, isConnected, sendReport or virtualCableUnplug, and native code then reaches those
 * overrides through delegates. The public parameterless constructor creates an owned native object
 * and registers the delegates. The (IntPtr, bool) constructor only wraps an existing pointer and
 * registers none. Each public method forwards to InputPINVOKE with swigCPtr and rethrows a pending
 * native exception.
 */
namespace Brimerix.Swig.input {
using System;
using System.Runtime.InteropServices;

public class IHIDDeviceClient : IDisposable {
  public IHIDDeviceClient(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so the native callee receives a null pointer; the
  /// HandleRef keeps the wrapper reachable for the duration of the call.
  /// </summary>
  public static HandleRef getCPtr(IHIDDeviceClient obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IHIDDeviceClient() {
    Dispose();
  }

  /// <summary>
  /// Ownership is cleared before the native delete and the handle is zeroed, so a later call from
  /// the finalizer or from user code deletes nothing a second time.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          InputPINVOKE.delete_IHIDDeviceClient(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The returned wrapper does not own the native callback, so disposing it leaves that object in
  /// place; a zero pointer yields null.
  /// </summary>
  public common.SignalErrorCodeCallback onDisconnected {
    get {
      IntPtr cPtr = InputPINVOKE.IHIDDeviceClient_onDisconnected_get(swigCPtr);
      common.SignalErrorCodeCallback ret = (cPtr == IntPtr.Zero) ? null : new common.SignalErrorCodeCallback(cPtr, false);
      if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public IHIDDeviceClient() : this(InputPINVOKE.new_IHIDDeviceClient(), true) {
    SwigDirectorConnect();
  }

  /// <summary>
  /// The result wrapper takes ownership of the native error_code it receives.
  /// </summary>
  public virtual common.error_code connect(string btAddress) {
    common.error_code ret = new common.error_code(InputPINVOKE.IHIDDeviceClient_connect(swigCPtr, btAddress), true);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void disconnect() {
    InputPINVOKE.IHIDDeviceClient_disconnect(swigCPtr);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual bool isConnected() {
    bool ret = InputPINVOKE.IHIDDeviceClient_isConnected(swigCPtr);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// length is passed as given; nothing here checks it against data.Length.
  /// </summary>
  public virtual void sendReport(byte[] data, uint length) {
    InputPINVOKE.IHIDDeviceClient_sendReport(swigCPtr, data, length);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual common.error_code virtualCableUnplug() {
    common.error_code ret = new common.error_code(InputPINVOKE.IHIDDeviceClient_virtualCableUnplug(swigCPtr), true);
    if (InputPINVOKE.SWIGPendingException.Pending) throw InputPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Only methods overridden in a subclass get a delegate; the other slots stay null and are passed
  /// to native as null. Example: a subclass that overrides only isConnected sets swigDelegate2 and
  /// passes null for slots 0, 1, 3 and 4. The delegates are kept in fields so they stay reachable
  /// while native code holds them.
  /// </summary>
  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("connect", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateIHIDDeviceClient_0(SwigDirectorconnect);
    if (SwigDerivedClassHasMethod("disconnect", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateIHIDDeviceClient_1(SwigDirectordisconnect);
    if (SwigDerivedClassHasMethod("isConnected", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateIHIDDeviceClient_2(SwigDirectorisConnected);
    if (SwigDerivedClassHasMethod("sendReport", swigMethodTypes3))
      swigDelegate3 = new SwigDelegateIHIDDeviceClient_3(SwigDirectorsendReport);
    if (SwigDerivedClassHasMethod("virtualCableUnplug", swigMethodTypes4))
      swigDelegate4 = new SwigDelegateIHIDDeviceClient_4(SwigDirectorvirtualCableUnplug);
    InputPINVOKE.IHIDDeviceClient_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3, swigDelegate4);
  }

  /// <summary>
  /// Looks up the method with exactly these parameter types on the runtime type, non-public members
  /// included. It counts as overridden only when its declaring type is a subclass of
  /// IHIDDeviceClient, which is false for this class's own definition.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    return methodInfo.DeclaringType.IsSubclassOf(typeof(IHIDDeviceClient));
  }

  /// <summary>
  /// Native code gets back the raw handle of the error_code the override returned, or zero when it
  /// returned null.
  /// </summary>
  private IntPtr SwigDirectorconnect(string btAddress) {
    return common.error_code.getCPtr(connect(btAddress)).Handle;
  }

  private void SwigDirectordisconnect() {
    disconnect();
  }

  private bool SwigDirectorisConnected() {
    return isConnected();
  }

  private void SwigDirectorsendReport(byte[] data, uint length) {
    sendReport(data, length);
  }

  private IntPtr SwigDirectorvirtualCableUnplug() {
    return common.error_code.getCPtr(virtualCableUnplug()).Handle;
  }

  /// <summary>
  /// Native-side signatures, in which error_code results travel as IntPtr.
  /// </summary>
  public delegate IntPtr SwigDelegateIHIDDeviceClient_0(string btAddress);
  public delegate void SwigDelegateIHIDDeviceClient_1();
  public delegate bool SwigDelegateIHIDDeviceClient_2();
  public delegate void SwigDelegateIHIDDeviceClient_3(byte[] data, uint length);
  public delegate IntPtr SwigDelegateIHIDDeviceClient_4();

  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;
  private SwigDelegateIHIDDeviceClient_0 swigDelegate0;
  private SwigDelegateIHIDDeviceClient_1 swigDelegate1;
  private SwigDelegateIHIDDeviceClient_2 swigDelegate2;
  private SwigDelegateIHIDDeviceClient_3 swigDelegate3;
  private SwigDelegateIHIDDeviceClient_4 swigDelegate4;
  /// <summary>
  /// Parameter lists used to pick the exact overload; index n matches swigDelegaten.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] { typeof(string) };
  private static Type[] swigMethodTypes1 = new Type[] {  };
  private static Type[] swigMethodTypes2 = new Type[] {  };
  private static Type[] swigMethodTypes3 = new Type[] { typeof(byte[]), typeof(uint) };
  private static Type[] swigMethodTypes4 = new Type[] {  };
}
}
