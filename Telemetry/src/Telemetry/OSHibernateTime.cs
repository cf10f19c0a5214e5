/*
 * Holds a native record of a hibernate event: a UTC timestamp plus four optional millisecond
 * durations. The record is created once by the constructor and read back by getters. swigCPtr is
 * the native handle. swigCMemOwn decides whether Dispose or the finalizer deletes the handle, and
 * Dispose leaves a zero handle behind, so a later call does nothing.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class OSHibernateTime : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Adopts a native pointer. cMemoryOwn decides whether this wrapper frees it.
  /// </summary>
  internal OSHibernateTime(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(OSHibernateTime obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~OSHibernateTime() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Ensures concurrent Dispose calls delete the native object at most once.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before the delete, so a repeated call never deletes again.
          swigCMemOwn = false;
          TelemetryDotNetStaticPINVOKE.delete_OSHibernateTime(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The timestamp is truncated to whole milliseconds. Null optionals become zero pointers, and the
  /// wrapper owns the native object it creates.
  /// </summary>
  public OSHibernateTime(TimeSpan utcTimestamp, Common.optionalChronoMilliseconds suspendTime, Common.optionalChronoMilliseconds resumeTime, Common.optionalChronoMilliseconds hibernateReadTime, Common.optionalChronoMilliseconds hibernateWriteTime) : this(TelemetryDotNetStaticPINVOKE.new_OSHibernateTime((ulong)utcTimestamp.TotalMilliseconds, Common.optionalChronoMilliseconds.getCPtr(suspendTime), Common.optionalChronoMilliseconds.getCPtr(resumeTime), Common.optionalChronoMilliseconds.getCPtr(hibernateReadTime), Common.optionalChronoMilliseconds.getCPtr(hibernateWriteTime)), true) {
    // Rethrows an exception recorded during native construction instead of returning a wrapper.
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public TimeSpan utcTimestamp() {
    // Native milliseconds come back as a TimeSpan: 60000 gives one minute.
    TimeSpan ret = TimeSpan.FromMilliseconds(TelemetryDotNetStaticPINVOKE.OSHibernateTime_utcTimestamp(swigCPtr));
    return ret;
  }

  public Common.optionalChronoMilliseconds suspendTime() {
    // Each duration getter returns a new owning wrapper, which the caller should dispose.
    Common.optionalChronoMilliseconds ret = new Common.optionalChronoMilliseconds(TelemetryDotNetStaticPINVOKE.OSHibernateTime_suspendTime(swigCPtr), true);
    return ret;
  }

  public Common.optionalChronoMilliseconds resumeTime() {
    Common.optionalChronoMilliseconds ret = new Common.optionalChronoMilliseconds(TelemetryDotNetStaticPINVOKE.OSHibernateTime_resumeTime(swigCPtr), true);
    return ret;
  }

  public Common.optionalChronoMilliseconds hibernateReadTime() {
    Common.optionalChronoMilliseconds ret = new Common.optionalChronoMilliseconds(TelemetryDotNetStaticPINVOKE.OSHibernateTime_hibernateReadTime(swigCPtr), true);
    return ret;
  }

  public Common.optionalChronoMilliseconds hibernateWriteTime() {
    Common.optionalChronoMilliseconds ret = new Common.optionalChronoMilliseconds(TelemetryDotNetStaticPINVOKE.OSHibernateTime_hibernateWriteTime(swigCPtr), true);
    return ret;
  }

}

}
