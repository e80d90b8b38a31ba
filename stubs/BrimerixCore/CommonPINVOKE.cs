// Stands in for the native core library's common module (key-value stores, error codes, signals
// and callbacks, logging, focus assist, crash handling), which is not in this repository. Native
// objects live in the NativeCore handle table.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.common {

internal class CommonPINVOKE {

  internal class SWIGPendingException : NativePendingException {
  }

  /// <summary>
  /// A native KVStore: typed values by key, and a map of nested stores. A copy copies the nested
  /// stores and byte data too.
  /// </summary>
  private class KVStoreData {
    internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
    internal readonly SortedDictionary<string, KVStoreData> Stores = new SortedDictionary<string, KVStoreData>(StringComparer.Ordinal);

    internal KVStoreData Copy() {
      var copy = new KVStoreData();
      foreach (KeyValuePair<string, object> pair in Values) {
        copy.Values.Add(pair.Key, (pair.Value is byte[] data) ? data.Clone() : pair.Value);
      }
      CopyStores(Stores, copy.Stores);
      return copy;
    }

    internal static void CopyStores(SortedDictionary<string, KVStoreData> from, SortedDictionary<string, KVStoreData> to) {
      foreach (KeyValuePair<string, KVStoreData> pair in from) {
        to.Add(pair.Key, pair.Value.Copy());
      }
    }
  }

  private static T GetAt<T>(HandleRef self, string key, T value) {
    return (NativeCore.Get<KVStoreData>(self).Values.TryGetValue(key, out object stored) && stored is T found) ? found : value;
  }

  private static void SetAt(HandleRef self, string key, object value) {
    NativeCore.Get<KVStoreData>(self).Values[key] = value;
  }

  public static IntPtr new_KVStore__SWIG_0() => NativeCore.Handle(new KVStoreData());
  public static IntPtr new_KVStore__SWIG_1(HandleRef other) => NativeCore.Handle(NativeCore.Ref<KVStoreData>(other, "KVStore")?.Copy());
  public static void delete_KVStore(HandleRef self) => NativeCore.Delete(self);
  public static bool KVStore_getBoolAt__SWIG_0(HandleRef self, string key, bool value) => GetAt(self, key, value);
  public static bool KVStore_getBoolAt__SWIG_1(HandleRef self, string key) => GetAt(self, key, false);
  public static uint KVStore_getIntAt__SWIG_0(HandleRef self, string key, uint value) => GetAt(self, key, value);
  public static uint KVStore_getIntAt__SWIG_1(HandleRef self, string key) => GetAt(self, key, 0u);
  public static float KVStore_getFloatAt__SWIG_0(HandleRef self, string key, float value) => GetAt(self, key, value);
  public static float KVStore_getFloatAt__SWIG_1(HandleRef self, string key) => GetAt(self, key, 0f);
  public static string KVStore_getStringAt__SWIG_0(HandleRef self, string key, string value) => GetAt(self, key, value);
  public static string KVStore_getStringAt__SWIG_1(HandleRef self, string key) => GetAt(self, key, "");
  public static string KVStore_getWStringAt__SWIG_0(HandleRef self, string key, string value) => GetAt(self, key, value);
  public static string KVStore_getWStringAt__SWIG_1(HandleRef self, string key) => GetAt(self, key, "");
  public static IntPtr KVStore_getContextAt__SWIG_0(HandleRef self, string key, IntPtr value) => GetAt(self, key, value);
  public static IntPtr KVStore_getContextAt__SWIG_1(HandleRef self, string key) => GetAt(self, key, IntPtr.Zero);
  public static void KVStore_setBoolAt(HandleRef self, string key, bool value) => SetAt(self, key, value);
  public static void KVStore_setIntAt(HandleRef self, string key, uint value) => SetAt(self, key, value);
  public static void KVStore_setFloatAt(HandleRef self, string key, float value) => SetAt(self, key, value);
  public static void KVStore_setStringAt(HandleRef self, string key, string value) => SetAt(self, key, value);
  public static void KVStore_setWStringAt(HandleRef self, string key, string value) => SetAt(self, key, value);
  public static void KVStore_setContextAt(HandleRef self, string key, IntPtr value) => SetAt(self, key, value);

  /// <summary>
  /// The stored byte data itself, or the given default when the key holds none.
  /// </summary>
  public static IntPtr KVStore_getDataAt__SWIG_0(HandleRef self, string key, HandleRef value) {
    byte[] fallback = NativeCore.Ref<byte[]>(value, "ByteVector");
    return (fallback == null) ? IntPtr.Zero : NativeCore.Handle(GetAt(self, key, fallback));
  }

  public static IntPtr KVStore_getDataAt__SWIG_1(HandleRef self, string key) {
    return NativeCore.Handle(GetAt(self, key, Array.Empty<byte>()));
  }

  public static void KVStore_setDataAt(HandleRef self, string key, HandleRef value) {
    byte[] data = NativeCore.Ref<byte[]>(value, "ByteVector");
    if (data != null) {
      SetAt(self, key, data.Clone());
    }
  }

  /// <summary>
  /// The nested store itself, or the given default when there is none under the key.
  /// </summary>
  public static IntPtr KVStore_getKVStoreAt__SWIG_0(HandleRef self, string key, HandleRef value) {
    KVStoreData fallback = NativeCore.Ref<KVStoreData>(value, "KVStore");
    if (fallback == null) {
      return IntPtr.Zero;
    }
    return NativeCore.Handle(NativeCore.Get<KVStoreData>(self).Stores.TryGetValue(key, out KVStoreData store) ? store : fallback);
  }

  /// <summary>
  /// A missing key gets a new empty store, as a native map's operator[] does.
  /// </summary>
  public static IntPtr KVStore_getKVStoreAt__SWIG_1(HandleRef self, string key) {
    SortedDictionary<string, KVStoreData> stores = NativeCore.Get<KVStoreData>(self).Stores;
    if (!stores.TryGetValue(key, out KVStoreData store)) {
      store = new KVStoreData();
      stores.Add(key, store);
    }
    return NativeCore.Handle(store);
  }

  public static void KVStore_setKVStoreAt(HandleRef self, string key, HandleRef value) {
    KVStoreData store = NativeCore.Ref<KVStoreData>(value, "KVStore");
    if (store != null) {
      NativeCore.Get<KVStoreData>(self).Stores[key] = store.Copy();
    }
  }

  public static IntPtr KVStore_getKVStoreMap(HandleRef self) => NativeCore.Handle(NativeCore.Get<KVStoreData>(self).Stores);

  private static SortedDictionary<string, KVStoreData> Map(HandleRef self) {
    return NativeCore.Get<SortedDictionary<string, KVStoreData>>(self);
  }

  public static IntPtr new_KVStoreMap__SWIG_0() => NativeCore.Handle(new SortedDictionary<string, KVStoreData>(StringComparer.Ordinal));
  public static void delete_KVStoreMap(HandleRef self) => NativeCore.Delete(self);
  public static uint KVStoreMap_size(HandleRef self) => (uint)Map(self).Count;
  public static bool KVStoreMap_empty(HandleRef self) => Map(self).Count == 0;
  public static void KVStoreMap_Clear(HandleRef self) => Map(self).Clear();
  public static bool KVStoreMap_ContainsKey(HandleRef self, string key) => Map(self).ContainsKey(key);
  public static bool KVStoreMap_Remove(HandleRef self, string key) => Map(self).Remove(key);
  public static IntPtr KVStoreMap_getKeys(HandleRef self) => NativeCore.Handle(new List<string>(Map(self).Keys));
  public static IntPtr KVStoreMap_create_iterator_begin(HandleRef self) => NativeCore.Handle(Map(self).Keys.GetEnumerator());
  public static void KVStoreMap_destroy_iterator(HandleRef self, IntPtr iterator) => NativeCore.Delete(new HandleRef(null, iterator));

  /// <summary>
  /// Gives the key the iterator stands at, then moves it on.
  /// </summary>
  public static string KVStoreMap_get_next_key(HandleRef self, IntPtr iterator) {
    IEnumerator<string> keys = NativeCore.Get<IEnumerator<string>>(new HandleRef(null, iterator));
    keys.MoveNext();
    return keys.Current;
  }

  public static IntPtr new_KVStoreMap__SWIG_1(HandleRef other) {
    SortedDictionary<string, KVStoreData> from = NativeCore.Ref<SortedDictionary<string, KVStoreData>>(other, "KVStoreMap");
    if (from == null) {
      return IntPtr.Zero;
    }
    var copy = new SortedDictionary<string, KVStoreData>(StringComparer.Ordinal);
    KVStoreData.CopyStores(from, copy);
    return NativeCore.Handle(copy);
  }

  public static IntPtr KVStoreMap_getitem(HandleRef self, string key) {
    if (Map(self).TryGetValue(key, out KVStoreData store)) {
      return NativeCore.Handle(store);
    }
    NativePendingException.Set(new KeyNotFoundException("key not found"));
    return IntPtr.Zero;
  }

  public static void KVStoreMap_setitem(HandleRef self, string key, HandleRef value) {
    KVStoreData store = NativeCore.Ref<KVStoreData>(value, "KVStore");
    if (store != null) {
      Map(self)[key] = store.Copy();
    }
  }

  public static void KVStoreMap_Add(HandleRef self, string key, HandleRef value) {
    KVStoreData store = NativeCore.Ref<KVStoreData>(value, "KVStore");
    if (store != null && !Map(self).TryAdd(key, store.Copy())) {
      NativePendingException.Set(new ArgumentException("key already exists"));
    }
  }

  public static void delete_ByteVector(HandleRef self) => NativeCore.Delete(self);
  public static void delete_StringVector(HandleRef self) => NativeCore.Delete(self);

  public static IntPtr new_error_code__SWIG_0() => NativeErrorCode.New(0, NativeErrorCategory.System);
  public static void delete_error_code(HandleRef self) => NativeCore.Delete(self);
  public static int error_code_value(HandleRef self) => NativeCore.Get<NativeErrorCode>(self).Value;
  public static string error_code_message(HandleRef self) => NativeCore.Get<NativeErrorCode>(self).Category.Message(error_code_value(self));
  public static IntPtr error_category_SWIGUpcast(IntPtr category) => category;
  public static string error_category_name(HandleRef self) => NativeCore.Get<NativeErrorCategory>(self).Name;
  public static string error_category_message(HandleRef self, int value) => NativeCore.Get<NativeErrorCategory>(self).Message(value);

  public static IntPtr new_error_code__SWIG_1(int value, HandleRef category) {
    NativeErrorCategory found = NativeCore.Ref<NativeErrorCategory>(category, "error_category");
    return (found == null) ? IntPtr.Zero : NativeErrorCode.New(value, found);
  }

  public static IntPtr new_error_code__SWIG_2(HandleRef other) {
    NativeErrorCode code = NativeCore.Ref<NativeErrorCode>(other, "error_code");
    return (code == null) ? IntPtr.Zero : NativeErrorCode.New(code.Value, code.Category);
  }

  /// <summary>
  /// A callback that takes its error_code by value hands the director a copy, which the managed
  /// side then owns.
  /// </summary>
  internal static IntPtr CopyErrorCode(HandleRef code) {
    NativeErrorCode found = NativeCore.Get<NativeErrorCode>(code);
    return (found == null) ? IntPtr.Zero : NativeErrorCode.New(found.Value, found.Category);
  }

  public static IntPtr new_BoolCallbackImpl() => NativeCore.NewDirector();
  public static void delete_BoolCallbackImpl(HandleRef self) => NativeCore.Delete(self);
  public static void BoolCallbackImpl_director_connect(HandleRef self, BoolCallbackImpl.SwigDelegateBoolCallbackImpl_0 pin, BoolCallbackImpl.SwigDelegateBoolCallbackImpl_1 unpin, BoolCallbackImpl.SwigDelegateBoolCallbackImpl_2 call) => NativeCore.ConnectDirector(self, pin, unpin, call);
  public static void BoolCallbackImpl_pin(HandleRef self) { }
  public static bool BoolCallbackImpl_unpin(HandleRef self) => false;
  public static IntPtr new_BoolCallback__SWIG_0(HandleRef other) => NativeCore.CopyCallback(other, "BoolCallback");
  public static IntPtr new_BoolCallback__SWIG_1(HandleRef impl) => NativeCore.NewCallback(impl);
  public static void delete_BoolCallback(HandleRef self) => NativeCore.Delete(self);
  public static void BoolCallback_call(HandleRef self, bool arg0) => NativeCore.Call<BoolCallbackImpl.SwigDelegateBoolCallbackImpl_2>(self)?.Invoke(arg0);

  public static IntPtr new_ErrorCodeCallbackImpl() => NativeCore.NewDirector();
  public static void delete_ErrorCodeCallbackImpl(HandleRef self) => NativeCore.Delete(self);
  public static void ErrorCodeCallbackImpl_director_connect(HandleRef self, ErrorCodeCallbackImpl.SwigDelegateErrorCodeCallbackImpl_0 pin, ErrorCodeCallbackImpl.SwigDelegateErrorCodeCallbackImpl_1 unpin, ErrorCodeCallbackImpl.SwigDelegateErrorCodeCallbackImpl_2 call) => NativeCore.ConnectDirector(self, pin, unpin, call);
  public static void ErrorCodeCallbackImpl_pin(HandleRef self) { }
  public static bool ErrorCodeCallbackImpl_unpin(HandleRef self) => false;
  public static IntPtr new_ErrorCodeCallback__SWIG_0(HandleRef other) => NativeCore.CopyCallback(other, "ErrorCodeCallback");
  public static IntPtr new_ErrorCodeCallback__SWIG_1(HandleRef impl) => NativeCore.NewCallback(impl);
  public static void delete_ErrorCodeCallback(HandleRef self) => NativeCore.Delete(self);
  public static void ErrorCodeCallback_call(HandleRef self, HandleRef arg0) => NativeCore.Call<ErrorCodeCallbackImpl.SwigDelegateErrorCodeCallbackImpl_2>(self)?.Invoke(CopyErrorCode(arg0));

  public static IntPtr new_ErrorCodeConstRefCallbackImpl() => NativeCore.NewDirector();
  public static void delete_ErrorCodeConstRefCallbackImpl(HandleRef self) => NativeCore.Delete(self);
  public static void ErrorCodeConstRefCallbackImpl_director_connect(HandleRef self, ErrorCodeConstRefCallbackImpl.SwigDelegateErrorCodeConstRefCallbackImpl_0 pin, ErrorCodeConstRefCallbackImpl.SwigDelegateErrorCodeConstRefCallbackImpl_1 unpin, ErrorCodeConstRefCallbackImpl.SwigDelegateErrorCodeConstRefCallbackImpl_2 call) => NativeCore.ConnectDirector(self, pin, unpin, call);
  public static void ErrorCodeConstRefCallbackImpl_pin(HandleRef self) { }
  public static bool ErrorCodeConstRefCallbackImpl_unpin(HandleRef self) => false;
  public static IntPtr new_ErrorCodeConstRefCallback__SWIG_0(HandleRef other) => NativeCore.CopyCallback(other, "ErrorCodeConstRefCallback");
  public static IntPtr new_ErrorCodeConstRefCallback__SWIG_1(HandleRef impl) => NativeCore.NewCallback(impl);
  public static void delete_ErrorCodeConstRefCallback(HandleRef self) => NativeCore.Delete(self);

  /// <summary>
  /// The director gets the caller's own error_code, which it must not delete.
  /// </summary>
  public static void ErrorCodeConstRefCallback_call(HandleRef self, HandleRef arg0) {
    if (NativeCore.Ref<NativeErrorCode>(arg0, "error_code") != null) {
      NativeCore.Call<ErrorCodeConstRefCallbackImpl.SwigDelegateErrorCodeConstRefCallbackImpl_2>(self)?.Invoke(arg0.Handle);
    }
  }

  public static void delete_connection(HandleRef self) => NativeCore.Delete(self);
  public static void delete_SignalTwoBoolCallback(HandleRef self) => NativeCore.Delete(self);

  public static void delete_SignalBoolCallback(HandleRef self) => NativeCore.Delete(self);
  public static IntPtr SignalBoolCallback_connect__SWIG_0(HandleRef self, HandleRef callback) => NativeCore.Get<NativeSignal>(self).Connect(null, NativeCore.Get<NativeCallback>(callback));
  public static IntPtr SignalBoolCallback_connect__SWIG_1(HandleRef self, int group, HandleRef callback) => NativeCore.Get<NativeSignal>(self).Connect(group, NativeCore.Get<NativeCallback>(callback));
  public static void SignalBoolCallback_disconnect_all_slots(HandleRef self) => NativeCore.Get<NativeSignal>(self).DisconnectAll();
  public static bool SignalBoolCallback_empty(HandleRef self) => NativeCore.Get<NativeSignal>(self).NumSlots() == 0;
  public static uint SignalBoolCallback_num_slots(HandleRef self) => NativeCore.Get<NativeSignal>(self).NumSlots();
  public static void SignalBoolCallback_call(HandleRef self, bool arg0) => NativeCore.Get<NativeSignal>(self).Invoke<BoolCallbackImpl.SwigDelegateBoolCallbackImpl_2>(call => call(arg0));

  public static void delete_SignalErrorCodeCallback(HandleRef self) => NativeCore.Delete(self);
  public static IntPtr SignalErrorCodeCallback_connect__SWIG_0(HandleRef self, HandleRef callback) => NativeCore.Get<NativeSignal>(self).Connect(null, NativeCore.Get<NativeCallback>(callback));
  public static IntPtr SignalErrorCodeCallback_connect__SWIG_1(HandleRef self, int group, HandleRef callback) => NativeCore.Get<NativeSignal>(self).Connect(group, NativeCore.Get<NativeCallback>(callback));
  public static void SignalErrorCodeCallback_disconnect_all_slots(HandleRef self) => NativeCore.Get<NativeSignal>(self).DisconnectAll();
  public static bool SignalErrorCodeCallback_empty(HandleRef self) => NativeCore.Get<NativeSignal>(self).NumSlots() == 0;
  public static uint SignalErrorCodeCallback_num_slots(HandleRef self) => NativeCore.Get<NativeSignal>(self).NumSlots();
  public static void SignalErrorCodeCallback_call(HandleRef self, HandleRef arg0) => NativeCore.Get<NativeSignal>(self).Invoke<ErrorCodeCallbackImpl.SwigDelegateErrorCodeCallbackImpl_2>(call => call(CopyErrorCode(arg0)));

  /// <summary>
  /// There is no crash handler here to arm.
  /// </summary>
  public static IntPtr new_CExceptionHandler(bool arg0, bool arg1) => NativeCore.Handle(new object());
  public static void CExceptionHandler_SetHandler(HandleRef self) { }
  public static void delete_CExceptionHandler(HandleRef self) => NativeCore.Delete(self);

  /// <summary>
  /// This machine has no focus assist to read.
  /// </summary>
  public static int getFocusAssistState() => (int)FocusAssistState.not_supported;

  private const string LOG_FILE_NAME = "desktop.log";
  private static readonly object _logLock = new object();
  private static string _logNamePrefix = "";
  private static bool _logEnablePrivate;
  private static int _logLevel = (int)level_enum_spdlog.info;
  private static string _logHeader = "";
  private static string _logFolder;
  private static string _logFile;

  public static void log_name_prefix_set(string value) { lock (_logLock) { _logNamePrefix = value; } }
  public static void log_enable_private_set(bool value) { lock (_logLock) { _logEnablePrivate = value; } }
  public static void log_level_set(int value) { lock (_logLock) { _logLevel = value; } }
  public static void log_header_set(string value) { lock (_logLock) { _logHeader = value; } }
  public static void log_folder_set(string value) { lock (_logLock) { _logFolder = value; } }

  public static void log(int level, string tag, string line) => WriteLine(level, tag, line, false);
  public static void logPrivate(int level, string tag, string line) => WriteLine(level, tag, line, true);

  /// <summary>
  /// Writes a line to the file named by the prefix in the log folder, when its level is at or above
  /// the log level, or is critical: a critical line is written even when the log is off. Private
  /// lines are written only when enabled. Each file this process opens starts with the header.
  /// Lines that come before the folder is set are dropped.
  /// </summary>
  private static void WriteLine(int level, string tag, string line, bool isPrivate) {
    lock (_logLock) {
      if ((level < _logLevel && level != (int)level_enum_spdlog.critical) || (isPrivate && !_logEnablePrivate) || string.IsNullOrEmpty(_logFolder)) {
        return;
      }
      try {
        string file = Path.Combine(_logFolder, _logNamePrefix + LOG_FILE_NAME);
        if (file != _logFile) {
          File.AppendAllText(file, _logHeader + Environment.NewLine);
          _logFile = file;
        }
        File.AppendAllText(file, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{Environment.CurrentManagedThreadId}] [{(level_enum_spdlog)level}] {tag}{(isPrivate ? "[PP]" : "")}:: {line}{Environment.NewLine}");
      }
      catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) {
        // A log line that cannot be written is dropped, as the native logger does.
      }
    }
  }

}

}
