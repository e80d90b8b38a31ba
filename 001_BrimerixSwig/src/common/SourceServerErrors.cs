/*
 * Holds the source server error codes as an enum and uses getErrorCode to convert an int into an
 * owned error_code through CommonPINVOKE. Instances wrap an unmanaged SourceServerErrors that the
 * public constructor creates and owns, released once by Dispose or by the finalizer.
 */
namespace Brimerix.Swig.common {

using System;
using System.Runtime.InteropServices;

public class SourceServerErrors : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SourceServerErrors(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SourceServerErrors obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SourceServerErrors() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonPINVOKE.delete_SourceServerErrors(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public static error_code getErrorCode(int value) {
    // The int is sent as given; this wrapper does no range check against the enum.
    return new error_code(CommonPINVOKE.SourceServerErrors_getErrorCode(value), true);
  }

  public SourceServerErrors() : this(CommonPINVOKE.new_SourceServerErrors(), true) {
  }

  public enum ErrorCode {
    ErrorValue_Success = 0,
    /// <summary>
    /// Codes fill the gap between 21229 and 21247, so InvalidUserState is 21230 and
    /// VideoFormatIsNotSupported is 21246, seventeen values in all.
    /// </summary>
    ErrorValue_BeforeFirst = 21229,
    InvalidUserState = 21230,
    InvalidRmiState = 21231,
    InvalidP2pState = 21232,
    InvalidStackState = 21233,
    P2pConnectTimedOut = 21234,
    StackConnectionTimedOut = 21235,
    PeerDisconnected = 21236,
    SinkEventFailed = 21237,
    AudioScoUnsupported = 21238,
    AudioScoOn = 21239,
    AudioScoOff = 21240,
    AVStackToolError = 21241,
    AlreadyConnected = 21242,
    FailedDisconnectingHid = 21243,
    FailedHidDisconnectionTimeout = 21244,
    InvalidCodecRequested = 21245,
    VideoFormatIsNotSupported = 21246,
ErrorValue_AfterLast=21247
  }

}

}
