/*
 * Wraps a native record built from an optional addon tracking id, an optional addon version and a
 * vector of file archives. The public constructor passes their native pointers, takes ownership of
 * the new object, and rethrows any pending native exception. The getters read fields back as owned
 * copies or, for the timestamp, as a TimeSpan. Dispose and the finalizer share one guarded path
 * that deletes the native object at most once.
 */
using System;
using System.Runtime.InteropServices;

namespace Telemetry {
using Common;

public class SystemInformationCollection : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Protected, so derived wrappers can read or change ownership before disposal.
  /// </summary>
  protected bool swigCMemOwn;

  internal SystemInformationCollection(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SystemInformationCollection obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SystemInformationCollection() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          TelemetryDotNetStaticPINVOKE.delete_SystemInformationCollection(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Null arguments become null native pointers through each type's getCPtr. The chained
  /// constructor takes ownership before the pending-exception check runs.
  /// </summary>
  public SystemInformationCollection(optionalString addonTrackingId, optionalUint32 addonVersion, VectorFileArchive fileArchives) : this(TelemetryDotNetStaticPINVOKE.new_SystemInformationCollection(optionalString.getCPtr(addonTrackingId), optionalUint32.getCPtr(addonVersion), VectorFileArchive.getCPtr(fileArchives)), true) {
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public TimeSpan utcTimestamp() {
    // The native value is taken as milliseconds. For example, 1500 becomes a TimeSpan of 1.5
    // seconds.
    TimeSpan ret = System.TimeSpan.FromMilliseconds(TelemetryDotNetStaticPINVOKE.SystemInformationCollection_utcTimestamp(swigCPtr));
    return ret;
  }

  public optionalString addonTrackingId() {
    // Unlike the constructor, these getters do not check for a pending native exception.
    optionalString ret = new optionalString(TelemetryDotNetStaticPINVOKE.SystemInformationCollection_addonTrackingId(swigCPtr), true);
    return ret;
  }

  public optionalUint32 addonVersion() {
    optionalUint32 ret = new optionalUint32(TelemetryDotNetStaticPINVOKE.SystemInformationCollection_addonVersion(swigCPtr), true);
    return ret;
  }

  public VectorFileArchive fileArchives() {
    VectorFileArchive ret = new VectorFileArchive(TelemetryDotNetStaticPINVOKE.SystemInformationCollection_fileArchives(swigCPtr), true);
    return ret;
  }

}

}
