/*
 * Holds a native boot record: a UTC timestamp, six optional durations and an optional count of
 * applications. The constructor passes every value to native code by position, and each getter
 * returns one of them. The handle swigCPtr and the ownership flag swigCMemOwn are shared by all
 * members. Dispose or the finalizer deletes the native object at most once, then leaves a zero
 * handle.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class OSStartupTime : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Adopts a native pointer. Pass cMemoryOwn as false if this wrapper must not delete it.
  /// </summary>
  internal OSStartupTime(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null object becomes a zero pointer for native calls.
  /// </summary>
  internal static HandleRef getCPtr(OSStartupTime obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~OSStartupTime() {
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
          // Cleared before the delete, so a later Dispose skips it.
          swigCMemOwn = false;
          TelemetryDotNetStaticPINVOKE.delete_OSStartupTime(swigCPtr);
        }
        // A zero handle makes every later Dispose return immediately.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// bootTimeTotal, bootTimeToDesktop and bootTimeToDesktopToIdle share a type and go by position,
  /// so an accidental swap compiles silently. bootNumApps is a count rather than a duration. The
  /// timestamp is truncated to whole milliseconds.
  /// </summary>
  public OSStartupTime(TimeSpan utcTimestamp, Common.optionalChronoMilliseconds bootTimeTotal, Common.optionalChronoMilliseconds bootTimeToDesktop, Common.optionalChronoMilliseconds bootTimeToDesktopToIdle, Common.optionalUint32 bootNumApps, Common.optionalChronoMilliseconds driversTime, Common.optionalChronoMilliseconds devicesTime, Common.optionalChronoMilliseconds servicesTime) : this(TelemetryDotNetStaticPINVOKE.new_OSStartupTime((ulong)utcTimestamp.TotalMilliseconds, Common.optionalChronoMilliseconds.getCPtr(bootTimeTotal), Common.optionalChronoMilliseconds.getCPtr(bootTimeToDesktop), Common.optionalChronoMilliseconds.getCPtr(bootTimeToDesktopToIdle), Common.optionalUint32.getCPtr(bootNumApps), Common.optionalChronoMilliseconds.getCPtr(driversTime), Common.optionalChronoMilliseconds.getCPtr(devicesTime), Common.optionalChronoMilliseconds.getCPtr(servicesTime)), true) {
    // Rethrows an exception the native constructor recorded.
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public TimeSpan utcTimestamp() {
    // Converts the stored milliseconds back to a TimeSpan: 250 gives a quarter second.
    TimeSpan ret = TimeSpan.FromMilliseconds(TelemetryDotNetStaticPINVOKE.OSStartupTime_utcTimestamp(swigCPtr));
    return ret;
  }

  public Common.optionalChronoMilliseconds bootTimeTotal() {
    Common.optionalChronoMilliseconds ret = new Common.optionalChronoMilliseconds(TelemetryDotNetStaticPINVOKE.OSStartupTime_bootTimeTotal(swigCPtr), true);
    return ret;
  }

  public Common.optionalChronoMilliseconds bootTimeToDesktop() {
    Common.optionalChronoMilliseconds ret = new Common.optionalChronoMilliseconds(TelemetryDotNetStaticPINVOKE.OSStartupTime_bootTimeToDesktop(swigCPtr), true);
    return ret;
  }

  public Common.optionalChronoMilliseconds bootTimeToDesktopToIdle() {
    Common.optionalChronoMilliseconds ret = new Common.optionalChronoMilliseconds(TelemetryDotNetStaticPINVOKE.OSStartupTime_bootTimeToDesktopToIdle(swigCPtr), true);
    return ret;
  }

  public Common.optionalUint32 bootNumApps() {
    // The count comes back as an owning optional wrapper, just as the durations do.
    Common.optionalUint32 ret = new Common.optionalUint32(TelemetryDotNetStaticPINVOKE.OSStartupTime_bootNumApps(swigCPtr), true);
    return ret;
  }

  public Common.optionalChronoMilliseconds driversTime() {
    Common.optionalChronoMilliseconds ret = new Common.optionalChronoMilliseconds(TelemetryDotNetStaticPINVOKE.OSStartupTime_driversTime(swigCPtr), true);
    return ret;
  }

  public Common.optionalChronoMilliseconds devicesTime() {
    Common.optionalChronoMilliseconds ret = new Common.optionalChronoMilliseconds(TelemetryDotNetStaticPINVOKE.OSStartupTime_devicesTime(swigCPtr), true);
    return ret;
  }

  public Common.optionalChronoMilliseconds servicesTime() {
    Common.optionalChronoMilliseconds ret = new Common.optionalChronoMilliseconds(TelemetryDotNetStaticPINVOKE.OSStartupTime_servicesTime(swigCPtr), true);
    // Like every getter here, this returns a wrapper that owns its native optional and should be
    // disposed.
    return ret;
  }

}

}
