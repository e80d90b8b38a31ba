// Stands in for the native core library's input module, which is not in this repository. There is
// no HID device here: a connect answers that the device is not connected, and nothing is ever
// connected to disconnect or to send a report to.
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.input {

internal class InputPINVOKE {

  internal class SWIGPendingException : NativePendingException {
  }

  /// <summary>
  /// A native HID device client: only its disconnect signal has a state.
  /// </summary>
  private class HidClient {
    internal readonly NativeSignal OnDisconnected = new NativeSignal();
  }

  private const int ERROR_DEVICE_NOT_CONNECTED = 1167;

  public static IntPtr new_HIDDeviceClient(HandleRef config) {
    return (NativeCore.Ref<object>(config, "KVStore") == null) ? IntPtr.Zero : NativeCore.Handle(new HidClient());
  }

  /// <summary>
  /// The client and its interface are one object with one handle.
  /// </summary>
  public static IntPtr HIDDeviceClient_SWIGSmartPtrUpcast(IntPtr self) => self;
  public static void delete_HIDDeviceClient(HandleRef self) => NativeCore.Delete(self);
  public static IntPtr HIDDeviceClient_onDisconnected_get(HandleRef self) => NativeCore.Handle(NativeCore.Get<HidClient>(self).OnDisconnected);
  public static IntPtr HIDDeviceClient_connect(HandleRef self, string btAddress) => NativeErrorCode.New(ERROR_DEVICE_NOT_CONNECTED, NativeErrorCategory.System);
  public static void HIDDeviceClient_disconnect(HandleRef self) { }
  public static bool HIDDeviceClient_isConnected(HandleRef self) => false;
  public static void HIDDeviceClient_sendReport(HandleRef self, byte[] data, uint length) { }
  public static IntPtr HIDDeviceClient_virtualCableUnplug(HandleRef self) => NativeErrorCode.New(ERROR_DEVICE_NOT_CONNECTED, NativeErrorCategory.System);

  public static IntPtr new_IHIDDeviceClient() => NativeCore.Handle(new HidClient());
  public static void delete_IHIDDeviceClient(HandleRef self) => NativeCore.Delete(self);
  public static IntPtr IHIDDeviceClient_onDisconnected_get(HandleRef self) => HIDDeviceClient_onDisconnected_get(self);
  public static IntPtr IHIDDeviceClient_connect(HandleRef self, string btAddress) => HIDDeviceClient_connect(self, btAddress);
  public static void IHIDDeviceClient_disconnect(HandleRef self) { }
  public static bool IHIDDeviceClient_isConnected(HandleRef self) => false;
  public static void IHIDDeviceClient_sendReport(HandleRef self, byte[] data, uint length) { }
  public static IntPtr IHIDDeviceClient_virtualCableUnplug(HandleRef self) => HIDDeviceClient_virtualCableUnplug(self);

  /// <summary>
  /// No native code here calls a client's methods, so the overrides of a managed subclass are
  /// never reached through these.
  /// </summary>
  public static void IHIDDeviceClient_director_connect(HandleRef self, IHIDDeviceClient.SwigDelegateIHIDDeviceClient_0 connect, IHIDDeviceClient.SwigDelegateIHIDDeviceClient_1 disconnect, IHIDDeviceClient.SwigDelegateIHIDDeviceClient_2 isConnected, IHIDDeviceClient.SwigDelegateIHIDDeviceClient_3 sendReport, IHIDDeviceClient.SwigDelegateIHIDDeviceClient_4 virtualCableUnplug) { }

}

}
