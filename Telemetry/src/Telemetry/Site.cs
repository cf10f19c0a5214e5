/*
 * Stores site details in a native object: site id, company, address, repair activity, repair
 * activity detail and dongle status. All six are optional strings set once in the constructor, and
 * the class exposes no setters. The constructor passes each value's handle, with null becoming a
 * zero handle, and rethrows any pending native exception. Each accessor returns a new wrapper that
 * owns its native value, so callers dispose results separately from the site. Dispose or the
 * finalizer deletes the owned native site at most once.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// @ingroup TelemetryDotNetStatic
///
/// Site specific information
/// </summary>
public class Site : IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// Dispose calls the native delete only while this is true; it is cleared first to prevent a
  /// second delete.
  /// </summary>
  protected bool swigCMemOwn;

  internal Site(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(Site obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~Site() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          global::Telemetry.TelemetryDotNetStaticPINVOKE.delete_Site(swigCPtr);
        }
        // Zeroing the handle makes later Dispose calls, including the finalizer's, do nothing.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  /// <exception cref="global::System.ApplicationException">Thrown when an underlying C++ exception is raised.</exception>
  public Site(Common.optionalString siteId, Common.optionalString company, Common.optionalString address, Common.optionalString repairActivity, Common.optionalString repairActivityDetail, Common.optionalString dongleStatus) : this(global::Telemetry.TelemetryDotNetStaticPINVOKE.new_Site(Common.optionalString.getCPtr(siteId), Common.optionalString.getCPtr(company), Common.optionalString.getCPtr(address), Common.optionalString.getCPtr(repairActivity), Common.optionalString.getCPtr(repairActivityDetail), Common.optionalString.getCPtr(dongleStatus)), true) {
    // Surfaces a failure raised while the native site was built from the six optional values.
    if (global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public Common.optionalString siteId() {
    // Ownership is true, so the returned optional is freed when its own wrapper is disposed, not
    // when this site is.
    Common.optionalString ret = new Common.optionalString(global::Telemetry.TelemetryDotNetStaticPINVOKE.Site_siteId(swigCPtr), true);
    return ret;
  }

  public Common.optionalString company() {
    Common.optionalString ret = new Common.optionalString(global::Telemetry.TelemetryDotNetStaticPINVOKE.Site_company(swigCPtr), true);
    return ret;
  }

  public Common.optionalString address() {
    Common.optionalString ret = new Common.optionalString(global::Telemetry.TelemetryDotNetStaticPINVOKE.Site_address(swigCPtr), true);
    return ret;
  }

  public Common.optionalString repairActivity() {
    Common.optionalString ret = new Common.optionalString(global::Telemetry.TelemetryDotNetStaticPINVOKE.Site_repairActivity(swigCPtr), true);
    return ret;
  }

  public Common.optionalString repairActivityDetail() {
    Common.optionalString ret = new Common.optionalString(global::Telemetry.TelemetryDotNetStaticPINVOKE.Site_repairActivityDetail(swigCPtr), true);
    return ret;
  }

  public Common.optionalString dongleStatus() {
    // Same owned-result wrap as siteId(); each call gives a new wrapper that needs its own
    // disposal.
    Common.optionalString ret = new Common.optionalString(global::Telemetry.TelemetryDotNetStaticPINVOKE.Site_dongleStatus(swigCPtr), true);
    return ret;
  }

}

}
