/*
 * Holds a handle to a native pipeline list; the public constructor creates an owned native list,
 * and Dispose or the finalizer deletes it once while it is owned.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimerix.Swig.avstack_base {

public class MediaPipelineImplList : global::System.IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// Protected, so subclasses can read or clear ownership; true only when Dispose should delete the
  /// native list.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Internal, so only code in this assembly can wrap an existing native pointer and choose whether
  /// the wrapper owns it.
  /// </summary>
  internal MediaPipelineImplList(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(MediaPipelineImplList obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~MediaPipelineImplList() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          AVStackBasePINVOKE.delete_MediaPipelineImplList(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public MediaPipelineImplList() : this(AVStackBasePINVOKE.new_MediaPipelineImplList(), true) {
  }

}

}
