/*
 * Keeps three optional text fields, smbiosT208SysId, ppid and saaVersion, in a native object. The
 * constructor passes each optionalString's pointer, or zero when it is null, and owns the new
 * object. Every accessor returns a fresh owned optionalString for one field. Dispose or the
 * finalizer deletes the native object once, guarded by a lock.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class Torritix : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal Torritix(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Torritix obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Torritix() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      // A zero handle means this wrapper was already disposed, so a second call does nothing.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TelemetryDotNetStaticPINVOKE.delete_Torritix(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Torritix(Common.optionalString smbiosT208SysId, Common.optionalString ppid, Common.optionalString saaVersion) : this(TelemetryDotNetStaticPINVOKE.new_Torritix(Common.optionalString.getCPtr(smbiosT208SysId), Common.optionalString.getCPtr(ppid), Common.optionalString.getCPtr(saaVersion)), true) {
    // Rethrows any error the native constructor recorded.
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public Common.optionalString smbiosT208SysId() {
    // Each accessor call allocates a new wrapper that owns its result and should be disposed by
    // the caller.
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.Torritix_smbiosT208SysId(swigCPtr), true);
    return ret;
  }

  public Common.optionalString ppid() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.Torritix_ppid(swigCPtr), true);
    return ret;
  }

  public Common.optionalString saaVersion() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.Torritix_saaVersion(swigCPtr), true);
    return ret;
  }

}

}
