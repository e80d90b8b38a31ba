// Stands in for the native core library (Bluetooth, HID, audio devices, logging, crash handling),
// which is not in this repository. The PINVOKE classes beside this file take the place of its entry
// points; this file holds what they share: the handle table of native objects, the pending
// exception of the calling thread, and the native signals, callbacks and error codes.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Brimerix.Swig {

  /// <summary>
  /// The handle table: every native object the wrappers hold is known here by one handle.
  /// </summary>
  internal static class NativeCore {
    private static readonly object _lock = new object();
    private static readonly Dictionary<IntPtr, object> _objects = new Dictionary<IntPtr, object>();
    private static readonly Dictionary<object, IntPtr> _handles = new Dictionary<object, IntPtr>(ReferenceEqualityComparer.Instance);
    private static long _lastHandle;

    /// <summary>
    /// The handle of obj, made on its first use; a null object gives a zero handle.
    /// </summary>
    internal static IntPtr Handle(object obj) {
      if (obj == null) {
        return IntPtr.Zero;
      }
      lock (_lock) {
        if (!_handles.TryGetValue(obj, out IntPtr handle)) {
          handle = new IntPtr(++_lastHandle);
          _handles.Add(obj, handle);
          _objects.Add(handle, obj);
        }
        return handle;
      }
    }

    /// <summary>
    /// The object behind a handle, or null for a zero or deleted handle.
    /// </summary>
    internal static T Get<T>(HandleRef handle) where T : class {
      lock (_lock) {
        return _objects.TryGetValue(handle.Handle, out object obj) ? obj as T : null;
      }
    }

    /// <summary>
    /// Like Get, for an argument passed by reference: a missing object leaves an
    /// ArgumentNullException pending for the wrapper to throw.
    /// </summary>
    internal static T Ref<T>(HandleRef handle, string typeName) where T : class {
      T obj = Get<T>(handle);
      if (obj == null) {
        NativePendingException.Set(new ArgumentNullException(null, typeName + " const & type is null"));
      }
      return obj;
    }

    internal static void Delete(HandleRef handle) {
      lock (_lock) {
        if (_objects.Remove(handle.Handle, out object obj)) {
          _handles.Remove(obj);
        }
      }
    }

    // The entry points shared by every callback type: a director (the *Impl object whose
    // overrides native code calls) and a callback around it.

    internal static IntPtr NewDirector() {
      return Handle(new NativeDirector());
    }

    internal static void ConnectDirector(HandleRef self, Delegate pin, Delegate unpin, Delegate call) {
      NativeDirector director = Get<NativeDirector>(self);
      director.Pin = pin;
      director.Unpin = unpin;
      director.Call = call;
    }

    internal static IntPtr NewCallback(HandleRef impl) {
      return Handle(new NativeCallback(Get<NativeDirector>(impl)));
    }

    internal static IntPtr CopyCallback(HandleRef other, string typeName) {
      NativeCallback callback = Ref<NativeCallback>(other, typeName);
      return (callback == null) ? IntPtr.Zero : Handle(new NativeCallback(callback.Director));
    }

    internal static T Call<T>(HandleRef callback) where T : Delegate {
      return Get<NativeCallback>(callback)?.Call<T>();
    }
  }

  /// <summary>
  /// The exception a native call left pending on the calling thread, for its wrapper to throw. Each
  /// PINVOKE class names it SWIGPendingException.
  /// </summary>
  internal class NativePendingException {
    [ThreadStatic]
    private static Exception _pending;

    internal static void Set(Exception e) {
      _pending = e;
    }

    public static bool Pending {
      get { return _pending != null; }
    }

    public static Exception Retrieve() {
      Exception e = _pending;
      _pending = null;
      return e;
    }
  }

  /// <summary>
  /// The native side of a director: the delegates a managed subclass registered for pin, unpin and
  /// call; a method the subclass does not override has none.
  /// </summary>
  internal class NativeDirector {
    internal Delegate Pin;
    internal Delegate Unpin;
    internal Delegate Call;
  }

  /// <summary>
  /// A native callback: a copy of it calls the same director.
  /// </summary>
  internal class NativeCallback {
    internal readonly NativeDirector Director;

    internal NativeCallback(NativeDirector director) {
      Director = director;
    }

    internal T Call<T>() where T : Delegate {
      return Director?.Call as T;
    }
  }

  /// <summary>
  /// A signal: its slots are callbacks, called in order, those connected with a group first by
  /// ascending group, then the others in the order they were connected.
  /// </summary>
  internal class NativeSignal {
    private readonly List<NativeConnection> _slots = new List<NativeConnection>();

    /// <summary>
    /// The director is pinned while the slot holds it, so its managed side stays alive.
    /// </summary>
    internal IntPtr Connect(int? group, NativeCallback callback) {
      var connection = new NativeConnection(group, callback);
      lock (_slots) {
        int at = (group == null) ? _slots.Count : _slots.FindLastIndex(s => s.Group != null && s.Group <= group) + 1;
        _slots.Insert(at, connection);
      }
      callback?.Director?.Pin?.DynamicInvoke();
      return NativeCore.Handle(connection);
    }

    /// <summary>
    /// Disconnects every slot and unpins its director.
    /// </summary>
    internal void DisconnectAll() {
      NativeConnection[] slots;
      lock (_slots) {
        slots = _slots.ToArray();
        _slots.Clear();
      }
      foreach (NativeConnection connection in slots) {
        connection.Callback?.Director?.Unpin?.DynamicInvoke();
      }
    }

    internal uint NumSlots() {
      lock (_slots) {
        return (uint)_slots.Count;
      }
    }

    /// <summary>
    /// Calls each slot's callback; a slot connected or disconnected meanwhile does not change this
    /// round.
    /// </summary>
    internal void Invoke<T>(Action<T> call) where T : Delegate {
      foreach (NativeConnection connection in Slots()) {
        T target = connection.Callback?.Call<T>();
        if (target != null) {
          call(target);
        }
      }
    }

    private NativeConnection[] Slots() {
      lock (_slots) {
        return _slots.ToArray();
      }
    }
  }

  /// <summary>
  /// A connection: one slot of a signal, connected until its signal disconnects it. Deleting the
  /// connection object leaves the slot connected.
  /// </summary>
  internal class NativeConnection {
    internal readonly int? Group;
    internal readonly NativeCallback Callback;

    internal NativeConnection(int? group, NativeCallback callback) {
      Group = group;
      Callback = callback;
    }
  }

  /// <summary>
  /// An error category: its name and the message of each of its values.
  /// </summary>
  internal class NativeErrorCategory {
    /// <summary>
    /// The operating system's codes; 1167 is what a device that is not there answers.
    /// </summary>
    internal static readonly NativeErrorCategory System = new NativeErrorCategory("system", new Dictionary<int, string> {
      { 0, "The operation completed successfully." },
      { 1167, "The device is not connected." },
    });

    /// <summary>
    /// The driver codes of DriverErrors.ErrorCode.
    /// </summary>
    internal static readonly NativeErrorCategory Driver = new NativeErrorCategory("driver", new Dictionary<int, string> {
      { 0, "Success" },
      { 20153, "Driver isn't installed" },
    });

    internal readonly string Name;
    private readonly Dictionary<int, string> _messages;

    private NativeErrorCategory(string name, Dictionary<int, string> messages) {
      Name = name;
      _messages = messages;
    }

    internal string Message(int value) {
      return _messages.TryGetValue(value, out string message) ? message : Name + " error " + value;
    }
  }

  /// <summary>
  /// An error code: a value and the category that gives its message.
  /// </summary>
  internal class NativeErrorCode {
    internal readonly int Value;
    internal readonly NativeErrorCategory Category;

    internal NativeErrorCode(int value, NativeErrorCategory category) {
      Value = value;
      Category = category;
    }

    /// <summary>
    /// A new error code, for a wrapper that owns what it gets.
    /// </summary>
    internal static IntPtr New(int value, NativeErrorCategory category) {
      return NativeCore.Handle(new NativeErrorCode(value, category));
    }
  }

}
