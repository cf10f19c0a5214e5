/*
 * Represents a driver problem report held in native memory: a timestamp, a device id and an
 * optional problem code, vendor, version and filename. The constructor converts the managed values
 * into native form and owns the result. Each accessor reads one field back, either copying the
 * device id string and freeing its native buffer or wrapping an optional field in a new owned
 * wrapper. Dispose releases the native object once.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class DriverIssue : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DriverIssue(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DriverIssue obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DriverIssue() {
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
          swigCMemOwn = false;
          TelemetryDotNetStaticPINVOKE.delete_DriverIssue(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// TotalMilliseconds is cast to ulong, so fractions are dropped: a TimeSpan of 1500.7 ms is
  /// stored as 1500 and reads back from utcTimestamp() as 1.5 seconds.
  /// </summary>
  public DriverIssue(TimeSpan utcTimestamp, string deviceId, Common.optionalUint32 driverProblemCode, Common.optionalString driverVendor, Common.optionalString driverVersion, Common.optionalString driverFilename) : this(TelemetryDotNetStaticPINVOKE.new_DriverIssue((ulong) utcTimestamp.TotalMilliseconds, deviceId, Common.optionalUint32.getCPtr(driverProblemCode), Common.optionalString.getCPtr(driverVendor), Common.optionalString.getCPtr(driverVersion), Common.optionalString.getCPtr(driverFilename)), true) {
    // The check runs immediately, so a native construction error surfaces before the caller can
    // use the object.
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public TimeSpan utcTimestamp() {
    TimeSpan ret = TimeSpan.FromMilliseconds((double) TelemetryDotNetStaticPINVOKE.DriverIssue_utcTimestamp(swigCPtr));
    return ret;
  }

  public string deviceId() {
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.DriverIssue_deviceId(swigCPtr);
    // A zero pointer from native code yields a null string here.
    string ret = Marshal.PtrToStringUni(cPtr);
    HandleRef data = new HandleRef(null, cPtr);
    // The buffer is freed only after PtrToStringUni has copied the characters out of it.
    Common.CommonDotNet.DeleteArrayMemory(data);
    return ret;
  }

  public Common.optionalUint32 driverProblemCode() {
    // Every call returns a new wrapper that owns its native result; dispose it when done.
    Common.optionalUint32 ret = new Common.optionalUint32(TelemetryDotNetStaticPINVOKE.DriverIssue_driverProblemCode(swigCPtr), true);
    return ret;
  }

  public Common.optionalString driverVendor() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.DriverIssue_driverVendor(swigCPtr), true);
    return ret;
  }

  public Common.optionalString driverVersion() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.DriverIssue_driverVersion(swigCPtr), true);
    return ret;
  }

  public Common.optionalString driverFilename() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.DriverIssue_driverFilename(swigCPtr), true);
    return ret;
  }

}

}
