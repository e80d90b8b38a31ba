// Stands in for the native core library's Bluetooth module, which is not in this repository. There
// is no Bluetooth peer here to find, and no Bluetooth driver of the product installed: both driver
// checks answer so.
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.bluetooth {

internal class BluetoothPINVOKE {

  /// <summary>
  /// DriverErrors.ErrorCode.DriverNotInstalled.
  /// </summary>
  private const int DRIVER_NOT_INSTALLED = 20153;

  public static IntPtr new_BluetoothPeerManager() => NativeCore.Handle(new object());
  public static void delete_BluetoothPeerManager(HandleRef self) => NativeCore.Delete(self);
  public static void BluetoothPeerManager_start(HandleRef self, bool arg0) { }
  public static void BluetoothPeerManager_enablePeerScans(HandleRef self, bool enable) { }
  public static IntPtr BluetoothPeerManager_verifyHidDriverVersion(HandleRef self) => NativeErrorCode.New(DRIVER_NOT_INSTALLED, NativeErrorCategory.Driver);
  public static IntPtr BluetoothPeerManager_verifyHandsfreeDriverVersion(HandleRef self) => NativeErrorCode.New(DRIVER_NOT_INSTALLED, NativeErrorCategory.Driver);

}

}
