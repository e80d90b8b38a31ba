/*
 * Presents a native string-to-KVStore map as a managed IDictionary. Size, lookup, insertion,
 * removal and clearing each go straight to native functions. Enumeration is built on top of them:
 * Keys walks a native iterator, and the enumerator snapshots those keys and fetches each value by
 * key. Values returned by the indexer are fresh non-owning KVStore wrappers, so several wrappers
 * can refer to the same native entry.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

public class KVStoreMap : IDisposable, IDictionary<string, KVStore>, ICollection<KeyValuePair<string, KVStore>>, IEnumerable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal KVStoreMap(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(KVStoreMap obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~KVStoreMap() {
    Dispose();
  }

  /// <summary>
  /// Only an owning map deletes its native object. Maps returned by KVStore.getKVStoreMap do not
  /// own theirs.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_KVStoreMap(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Both accessors go through native getitem and setitem, which rethrow native errors such as a
  /// missing key.
  /// </summary>
  public KVStore this[string key] {
    get {
      return getitem(key);
    }
    set {
      setitem(key, value);
    }
  }

  /// <summary>
  /// Makes two native lookups, ContainsKey and then getitem, so value is null only when the key is
  /// absent.
  /// </summary>
  public bool TryGetValue(string key, out KVStore value) {
    if (this.ContainsKey(key)) {
      value = this[key];
      return true;
    }
    value = null;
    return false;
  }

  /// <summary>
  /// The native size is unsigned and is cast to int here.
  /// </summary>
  public int Count {
    get {
      return (int)size();
    }
  }

  public bool IsReadOnly {
    get {
      return false;
    }
  }

  /// <summary>
  /// The native iterator is created only when count &gt; 0 and is destroyed after exactly count
  /// get_next_key calls. With 3 entries this makes one create, three key reads and one destroy.
  /// </summary>
  public ICollection<string> Keys {
    get {
      ICollection<string> keys = new List<string>();
      int count = this.Count;
      if (count > 0) {
        IntPtr iter = this.create_iterator_begin();
        for (int i = 0; i < count; i++) {
          keys.Add(this.get_next_key(iter));
        }
        this.destroy_iterator(iter);
      }
      return keys;
    }
  }

  /// <summary>
  /// Built through the enumerator, so the keys are copied first and each value is then fetched by
  /// key.
  /// </summary>
  public ICollection<KVStore> Values {
    get {
      ICollection<KVStore> vals = new List<KVStore>();
      foreach (KeyValuePair<string, KVStore> pair in this) {
        vals.Add(pair.Value);
      }
      return vals;
    }
  }

  public void Add(KeyValuePair<string, KVStore> item) {
    Add(item.Key, item.Value);
  }

  public bool Remove(KeyValuePair<string, KVStore> item) {
    if (Contains(item)) {
      return Remove(item.Key);
    } else {
      return false;
    }
  }

  public bool Contains(KeyValuePair<string, KVStore> item) {
    if (this[item.Key] == item.Value) {
      return true;
    } else {
      return false;
    }
  }

  public void CopyTo(KeyValuePair<string, KVStore>[] array) {
    CopyTo(array, 0);
  }

  /// <summary>
  /// Checks the bounds before copying. With Length 5, arrayIndex 3 and Count 3, 3+3=6 &gt; 5
  /// throws. Values are read per key from a snapshot of Keys.
  /// </summary>
  public void CopyTo(KeyValuePair<string, KVStore>[] array, int arrayIndex) {
    if (array == null) {
      throw new ArgumentNullException("array");
    }
    if (arrayIndex < 0) {
      throw new ArgumentOutOfRangeException("arrayIndex", "Value is less than zero");
    }
    if (array.Rank > 1) {
      throw new ArgumentException("Multi dimensional array.", "array");
    }
    if (arrayIndex+this.Count > array.Length) {
      throw new ArgumentException("Number of elements to copy is too large.");
    }

    IList<string> keyList = new List<string>(Keys);
    for (int i = 0; i < keyList.Count; i++) {
      string currentKey = keyList[i];
      array.SetValue(new KeyValuePair<string, KVStore>(currentKey, this[currentKey]), arrayIndex+i);
    }
  }

  System.Collections.Generic.IEnumerator<KeyValuePair<string, KVStore>> System.Collections.Generic.IEnumerable<KeyValuePair<string, KVStore>>.GetEnumerator() {
    return new KVStoreMapEnumerator(this);
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return new KVStoreMapEnumerator(this);
  }

  public KVStoreMapEnumerator GetEnumerator() {
    return new KVStoreMapEnumerator(this);
  }

  public sealed class KVStoreMapEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<KeyValuePair<string, KVStore>>
  {
    /// <summary>
    /// The enumerator keeps the map, a key snapshot taken at construction, its position (-1 before
    /// the first MoveNext), the current pair and the count seen at construction.
    /// </summary>
    private KVStoreMap collectionRef;
    private IList<string> keyCollection;
    private int currentIndex;
    private object currentObject;
    private int currentSize;

    public KVStoreMapEnumerator(KVStoreMap collection)
    {
      collectionRef = collection;
      keyCollection = new List<string>(collection.Keys);
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    // Type-safe iterator Current
    public KeyValuePair<string, KVStore> Current
    {
      get {
        if (currentIndex == -1)
          throw new System.InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new System.InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new System.InvalidOperationException("Collection modified.");
        return (KeyValuePair<string, KVStore>)currentObject;
      }
    }

    // Type-unsafe IEnumerator.Current
    object IEnumerator.Current
    {
      get {
        return Current;
      }
    }

    /// <summary>
    /// Advances only while the next index is in range and the live count still equals the count
    /// taken at construction. With 2 entries, calls succeed at index 0 and 1, and the third returns
    /// false and clears currentObject.
    /// </summary>
    public bool MoveNext()
    {
      int size = collectionRef.Count;
      bool moveOkay = (currentIndex + 1 < size) && (size == currentSize);
      if (moveOkay) {
        currentIndex++;
        string currentKey = keyCollection[currentIndex];
        currentObject = new KeyValuePair<string, KVStore>(currentKey, collectionRef[currentKey]);
      } else {
        currentObject = null;
      }
      return moveOkay;
    }

    /// <summary>
    /// Rewinds first, then throws if the live count has changed since construction.
    /// </summary>
    public void Reset()
    {
      currentIndex = -1;
      currentObject = null;
      if (collectionRef.Count != currentSize) {
        throw new System.InvalidOperationException("Collection modified.");
      }
    }

    /// <summary>
    /// Only resets the position. The enumerator holds no native resource.
    /// </summary>
    public void Dispose() {
        currentIndex = -1;
        currentObject = null;
    }
  }

  private uint size() {
    return CommonPINVOKE.KVStoreMap_size(swigCPtr);
  }

  public bool empty() {
    return CommonPINVOKE.KVStoreMap_empty(swigCPtr);
  }

  public void Clear() {
    CommonPINVOKE.KVStoreMap_Clear(swigCPtr);
  }

  /// <summary>
  /// Wraps the native entry without ownership. A missing key surfaces as the rethrown native
  /// exception.
  /// </summary>
  private KVStore getitem(string key) {
    KVStore ret = new KVStore(CommonPINVOKE.KVStoreMap_getitem(swigCPtr, key), false);
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(string key, KVStore x) {
    CommonPINVOKE.KVStoreMap_setitem(swigCPtr, key, KVStore.getCPtr(x));
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool ContainsKey(string key) {
    return CommonPINVOKE.KVStoreMap_ContainsKey(swigCPtr, key);
  }

  public void Add(string key, KVStore val) {
    CommonPINVOKE.KVStoreMap_Add(swigCPtr, key, KVStore.getCPtr(val));
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The result comes from native code, reporting whether a removal happened.
  /// </summary>
  public bool Remove(string key) {
    return CommonPINVOKE.KVStoreMap_Remove(swigCPtr, key);
  }

  private IntPtr create_iterator_begin() {
    return CommonPINVOKE.KVStoreMap_create_iterator_begin(swigCPtr);
  }

  private string get_next_key(IntPtr swigiterator) {
    return CommonPINVOKE.KVStoreMap_get_next_key(swigCPtr, swigiterator);
  }

  private void destroy_iterator(IntPtr swigiterator) {
    CommonPINVOKE.KVStoreMap_destroy_iterator(swigCPtr, swigiterator);
  }

  /// <summary>
  /// Unlike most accessors, this returns an owning StringVector, so disposing it frees the native
  /// key list.
  /// </summary>
  public StringVector getKeys() {
    return new StringVector(CommonPINVOKE.KVStoreMap_getKeys(swigCPtr), true);
  }

  public KVStoreMap() : this(CommonPINVOKE.new_KVStoreMap__SWIG_0(), true) {
  }

  /// <summary>
  /// Makes an owned native copy of other. Native errors, for example a null other, are rethrown.
  /// </summary>
  public KVStoreMap(KVStoreMap other) : this(CommonPINVOKE.new_KVStoreMap__SWIG_1(KVStoreMap.getCPtr(other)), true) {
    if (CommonPINVOKE.SWIGPendingException.Pending) throw CommonPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
