/*
 * Holds a native record of a shutdown: a UTC timestamp plus four optional durations. The
 * constructor sends these values to native code, and each getter fetches one of them back. All
 * members work through the shared handle swigCPtr. Disposal deletes the native object only while
 * swigCMemOwn is true, then zeroes the handle, so a second call does nothing.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class OSShutdownTime : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps a native pointer. cMemoryOwn says whether Dispose should delete it.
  /// </summary>
  internal OSShutdownTime(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(OSShutdownTime obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~OSShutdownTime() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Prevents two threads disposing one instance from deleting the native object twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before the delete, so a repeated call cannot delete again.
          swigCMemOwn = false;
          TelemetryDotNetStaticPINVOKE.delete_OSShutdownTime(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The four durations share one type and are passed by position, so swapping two of them still
  /// compiles. The timestamp loses any fraction of a millisecond.
  /// </summary>
  public OSShutdownTime(TimeSpan utcTimestamp, Common.optionalChronoMilliseconds shutdownTime, Common.optionalChronoMilliseconds shutdownNotificationTime, Common.optionalChronoMilliseconds servicesTime, Common.optionalChronoMilliseconds kernelTime) : this(TelemetryDotNetStaticPINVOKE.new_OSShutdownTime((ulong)utcTimestamp.TotalMilliseconds, Common.optionalChronoMilliseconds.getCPtr(shutdownTime), Common.optionalChronoMilliseconds.getCPtr(shutdownNotificationTime), Common.optionalChronoMilliseconds.getCPtr(servicesTime), Common.optionalChronoMilliseconds.getCPtr(kernelTime)), true) {
    // Surfaces any native constructor failure as a managed exception.
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public TimeSpan utcTimestamp() {
    TimeSpan ret = TimeSpan.FromMilliseconds(TelemetryDotNetStaticPINVOKE.OSShutdownTime_utcTimestamp(swigCPtr));
    return ret;
  }

  public Common.optionalChronoMilliseconds shutdownTime() {
    // Returns an owning wrapper around a native optional. Dispose it when done.
    Common.optionalChronoMilliseconds ret = new Common.optionalChronoMilliseconds(TelemetryDotNetStaticPINVOKE.OSShutdownTime_shutdownTime(swigCPtr), true);
    return ret;
  }

  public Common.optionalChronoMilliseconds shutdownNotificationTime() {
    Common.optionalChronoMilliseconds ret = new Common.optionalChronoMilliseconds(TelemetryDotNetStaticPINVOKE.OSShutdownTime_shutdownNotificationTime(swigCPtr), true);
    return ret;
  }

  public Common.optionalChronoMilliseconds servicesTime() {
    Common.optionalChronoMilliseconds ret = new Common.optionalChronoMilliseconds(TelemetryDotNetStaticPINVOKE.OSShutdownTime_servicesTime(swigCPtr), true);
    return ret;
  }

  public Common.optionalChronoMilliseconds kernelTime() {
    Common.optionalChronoMilliseconds ret = new Common.optionalChronoMilliseconds(TelemetryDotNetStaticPINVOKE.OSShutdownTime_kernelTime(swigCPtr), true);
    return ret;
  }

}

}
