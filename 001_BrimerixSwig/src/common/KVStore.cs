/*
 * Gives managed access to a native key/value store. Every typed getter and setter forwards the key
 * and the wrapper's native pointer to a matching native function; no values are kept on the
 * managed side. Getters come in pairs: one takes only a key, the other also passes a second value
 * to native code. Nested stores, byte data and the map view come back as non-owning wrappers over
 * native memory. Calls that take a wrapped object check for a native-raised exception and rethrow
 * it in C#.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class KVStore : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native store. Wrappers returned by getters pass
  /// false.
  /// </summary>
  internal KVStore(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero pointer, so native code receives null rather than a stale
  /// handle.
  /// </summary>
  internal static HandleRef getCPtr(KVStore obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~KVStore() {
    Dispose();
  }

  /// <summary>
  /// Only an owning wrapper deletes the native store. A non-owning one just drops its handle.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_KVStore(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates a new native store that this wrapper owns.
  /// </summary>
  public KVStore() : this(CommonPINVOKE.new_KVStore__SWIG_0(), true) {
  }

  /// <summary>
  /// Copies arg0's native store into a new owned one. A native error raised during the copy, such
  /// as for a null argument, is rethrown here.
  /// </summary>
  public KVStore(KVStore arg0) : this(CommonPINVOKE.new_KVStore__SWIG_1(KVStore.getCPtr(arg0)), true) {
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Both arguments go to native code. Whatever is returned when the key is absent is decided
  /// natively.
  /// </summary>
  public bool getBoolAt(string key, bool value) {
    return CommonPINVOKE.KVStore_getBoolAt__SWIG_0(swigCPtr, key, value);
  }

  public bool getBoolAt(string key) {
    return CommonPINVOKE.KVStore_getBoolAt__SWIG_1(swigCPtr, key);
  }

  /// <summary>
  /// Integer values are unsigned 32-bit on both sides of the call.
  /// </summary>
  public uint getIntAt(string key, uint value) {
    return CommonPINVOKE.KVStore_getIntAt__SWIG_0(swigCPtr, key, value);
  }

  public uint getIntAt(string key) {
    return CommonPINVOKE.KVStore_getIntAt__SWIG_1(swigCPtr, key);
  }

  public float getFloatAt(string key, float value) {
    return CommonPINVOKE.KVStore_getFloatAt__SWIG_0(swigCPtr, key, value);
  }

  public float getFloatAt(string key) {
    return CommonPINVOKE.KVStore_getFloatAt__SWIG_1(swigCPtr, key);
  }

  public string getStringAt(string key, string value) {
    return CommonPINVOKE.KVStore_getStringAt__SWIG_0(swigCPtr, key, value);
  }

  public string getStringAt(string key) {
    return CommonPINVOKE.KVStore_getStringAt__SWIG_1(swigCPtr, key);
  }

  public string getWStringAt(string key, string value) {
    return CommonPINVOKE.KVStore_getWStringAt__SWIG_0(swigCPtr, key, value);
  }

  public string getWStringAt(string key) {
    return CommonPINVOKE.KVStore_getWStringAt__SWIG_1(swigCPtr, key);
  }

  /// <summary>
  /// The result is a non-owning wrapper, so disposing it never calls delete_KVStore. The
  /// pending-exception check surfaces native errors about the passed store.
  /// </summary>
  public KVStore getKVStoreAt(string key, KVStore value) {
    KVStore ret = new KVStore(CommonPINVOKE.KVStore_getKVStoreAt__SWIG_0(swigCPtr, key, KVStore.getCPtr(value)), false);
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public KVStore getKVStoreAt(string key) {
    return new KVStore(CommonPINVOKE.KVStore_getKVStoreAt__SWIG_1(swigCPtr, key), false);
  }

  /// <summary>
  /// Context values are raw pointers passed through unchanged; nothing here dereferences them.
  /// </summary>
  public IntPtr getContextAt(string key, IntPtr value) {
    return CommonPINVOKE.KVStore_getContextAt__SWIG_0(swigCPtr, key, value);
  }

  public IntPtr getContextAt(string key) {
    return CommonPINVOKE.KVStore_getContextAt__SWIG_1(swigCPtr, key);
  }

  /// <summary>
  /// Returns a non-owning ByteVector over native memory, so disposing it frees nothing.
  /// </summary>
  public ByteVector getDataAt(string key, ByteVector value) {
    ByteVector ret = new ByteVector(CommonPINVOKE.KVStore_getDataAt__SWIG_0(swigCPtr, key, ByteVector.getCPtr(value)), false);
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ByteVector getDataAt(string key) {
    return new ByteVector(CommonPINVOKE.KVStore_getDataAt__SWIG_1(swigCPtr, key), false);
  }

  public void setBoolAt(string key, bool value) {
    CommonPINVOKE.KVStore_setBoolAt(swigCPtr, key, value);
  }

  public void setIntAt(string key, uint value) {
    CommonPINVOKE.KVStore_setIntAt(swigCPtr, key, value);
  }

  public void setFloatAt(string key, float value) {
    CommonPINVOKE.KVStore_setFloatAt(swigCPtr, key, value);
  }

  public void setStringAt(string key, string value) {
    CommonPINVOKE.KVStore_setStringAt(swigCPtr, key, value);
  }

  public void setWStringAt(string key, string value) {
    CommonPINVOKE.KVStore_setWStringAt(swigCPtr, key, value);
  }

  /// <summary>
  /// Passes the native pointer of value. A null value becomes a zero pointer, and any resulting
  /// native error is rethrown.
  /// </summary>
  public void setKVStoreAt(string key, KVStore value) {
    CommonPINVOKE.KVStore_setKVStoreAt(swigCPtr, key, KVStore.getCPtr(value));
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setContextAt(string key, IntPtr value) {
    CommonPINVOKE.KVStore_setContextAt(swigCPtr, key, value);
  }

  /// <summary>
  /// Same as setKVStoreAt: the ByteVector's pointer is passed and native errors are rethrown.
  /// </summary>
  public void setDataAt(string key, ByteVector value) {
    CommonPINVOKE.KVStore_setDataAt(swigCPtr, key, ByteVector.getCPtr(value));
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a non-owning map view, so disposing it leaves the native map in place.
  /// </summary>
  public KVStoreMap getKVStoreMap() {
    return new KVStoreMap(CommonPINVOKE.KVStore_getKVStoreMap(swigCPtr), false);
  }

}

}
