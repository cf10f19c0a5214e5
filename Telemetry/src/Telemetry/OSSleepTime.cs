/*
 * Holds a native sleep record: a UTC timestamp plus optional suspend and resume durations. The
 * record is built by the constructor and read through getters. Its lifetime is governed by
 * swigCPtr and swigCMemOwn in the same way as the other event wrappers here.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class OSSleepTime : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal OSSleepTime(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // The wrapper is tied to the handle so it is not collected during native calls.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(OSSleepTime obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~OSSleepTime() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before the delete, so repeated Dispose calls never free twice.
          swigCMemOwn = false;
          TelemetryDotNetStaticPINVOKE.delete_OSSleepTime(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The timestamp is truncated to whole milliseconds, and a null optional becomes a zero pointer.
  /// </summary>
  public OSSleepTime(TimeSpan utcTimestamp, Common.optionalChronoMilliseconds suspendTime, Common.optionalChronoMilliseconds resumeTime) : this(TelemetryDotNetStaticPINVOKE.new_OSSleepTime((ulong)utcTimestamp.TotalMilliseconds, Common.optionalChronoMilliseconds.getCPtr(suspendTime), Common.optionalChronoMilliseconds.getCPtr(resumeTime)), true) {
    // Rethrows any exception the native constructor recorded.
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public TimeSpan utcTimestamp() {
    TimeSpan ret = TimeSpan.FromMilliseconds(TelemetryDotNetStaticPINVOKE.OSSleepTime_utcTimestamp(swigCPtr));
    return ret;
  }

  public Common.optionalChronoMilliseconds suspendTime() {
    // The caller owns the returned wrapper and should dispose it.
    Common.optionalChronoMilliseconds ret = new Common.optionalChronoMilliseconds(TelemetryDotNetStaticPINVOKE.OSSleepTime_suspendTime(swigCPtr), true);
    return ret;
  }

  public Common.optionalChronoMilliseconds resumeTime() {
    Common.optionalChronoMilliseconds ret = new Common.optionalChronoMilliseconds(TelemetryDotNetStaticPINVOKE.OSSleepTime_resumeTime(swigCPtr), true);
    return ret;
  }

}

}
