/*
 * Wraps a native Bluetooth peer manager. The public constructor creates and owns the native
 * object, and every method forwards the stored pointer to BluetoothPINVOKE. The two verify methods
 * return the native error_code inside a wrapper that owns it, so disposing that wrapper deletes
 * it.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.bluetooth {

/// <summary>
/// Wraps the native Bluetooth peer manager: peer discovery and the checks of the installed
/// Bluetooth drivers.
/// </summary>
public class BluetoothPeerManager : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BluetoothPeerManager(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  ~BluetoothPeerManager() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          BluetoothPINVOKE.delete_BluetoothPeerManager(swigCPtr);
        }
        // After this, every method passes a zero pointer to native code. Repeat calls and the
        // finalizer skip the delete.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public BluetoothPeerManager() : this(BluetoothPINVOKE.new_BluetoothPeerManager(), true) {
  }

  /// <summary>
  /// The flag is passed through unchanged; its meaning lies with the native start.
  /// </summary>
  public void start(bool arg0) {
    BluetoothPINVOKE.BluetoothPeerManager_start(swigCPtr, arg0);
  }

  public void enablePeerScans(bool enable) {
    BluetoothPINVOKE.BluetoothPeerManager_enablePeerScans(swigCPtr, enable);
  }

  /// <summary>
  /// The returned wrapper owns the native error_code.
  /// </summary>
  public global::Brimerix.Swig.common.error_code verifyHidDriverVersion() {
    return new global::Brimerix.Swig.common.error_code(BluetoothPINVOKE.BluetoothPeerManager_verifyHidDriverVersion(swigCPtr), true);
  }

  public global::Brimerix.Swig.common.error_code verifyHandsfreeDriverVersion() {
    return new global::Brimerix.Swig.common.error_code(BluetoothPINVOKE.BluetoothPeerManager_verifyHandsfreeDriverVersion(swigCPtr), true);
  }

}

}
