/*
 * Holds a native record of an unexpected shutdown: a UTC timestamp and two strings. The
 * constructor passes managed strings to native code. The getters copy native strings into managed
 * ones and then release the native buffers. Lifetime follows the usual handle and ownership-flag
 * pattern.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class OSUnexpectedShutdown : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal OSUnexpectedShutdown(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(OSUnexpectedShutdown obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~OSUnexpectedShutdown() {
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
          // Cleared first, so the native object is deleted at most once.
          swigCMemOwn = false;
          TelemetryDotNetStaticPINVOKE.delete_OSUnexpectedShutdown(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The timestamp is truncated to whole milliseconds, and the wrapper owns the new native object.
  /// </summary>
  public OSUnexpectedShutdown(TimeSpan utcTimestamp, string reportId, string uid) : this(TelemetryDotNetStaticPINVOKE.new_OSUnexpectedShutdown((ulong)utcTimestamp.TotalMilliseconds, reportId, uid), true) {
    // Rethrows any exception recorded during native construction.
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public TimeSpan utcTimestamp() {
    TimeSpan ret = TimeSpan.FromMilliseconds(TelemetryDotNetStaticPINVOKE.OSUnexpectedShutdown_utcTimestamp(swigCPtr));
    return ret;
  }

  public string reportId() {
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.OSUnexpectedShutdown_reportId(swigCPtr);
    // Copies the UTF-16 text before the native buffer is released on the next step.
    string ret = Marshal.PtrToStringUni(cPtr);
    HandleRef h = new HandleRef(null, cPtr);
    Common.CommonDotNet.DeleteArrayMemory(h);
    return ret;
  }

  public string uid() {
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.OSUnexpectedShutdown_uid(swigCPtr);
    // The managed copy is taken first, because the buffer is freed immediately afterwards.
    string ret = Marshal.PtrToStringUni(cPtr);
    HandleRef h = new HandleRef(null, cPtr);
    Common.CommonDotNet.DeleteArrayMemory(h);
    return ret;
  }

}

}
