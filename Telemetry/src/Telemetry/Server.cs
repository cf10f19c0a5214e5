/*
 * Stores server details in a native object: version, operating system, group, config and phase,
 * each an optional string fixed at construction, since the class has no setters. The constructor
 * passes each value's handle, with null becoming a zero handle, and rethrows any pending native
 * exception. Each accessor wraps the native result with ownership true. Callers therefore dispose
 * every returned value themselves, separately from the server.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// @ingroup TelemetryDotNetStatic
///
/// Server specific information
/// </summary>
public class Server : IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// Dispose deletes the native server only while this is true; it is cleared before the delete.
  /// </summary>
  protected bool swigCMemOwn;

  internal Server(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(Server obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~Server() {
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
          global::Telemetry.TelemetryDotNetStaticPINVOKE.delete_Server(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  /// <exception cref="global::System.ApplicationException">Thrown when an underlying C++ exception is raised.</exception>
  public Server(Common.optionalString version, Common.optionalString operatingSystem, Common.optionalString group, Common.optionalString config, Common.optionalString phase) : this(global::Telemetry.TelemetryDotNetStaticPINVOKE.new_Server(Common.optionalString.getCPtr(version), Common.optionalString.getCPtr(operatingSystem), Common.optionalString.getCPtr(group), Common.optionalString.getCPtr(config), Common.optionalString.getCPtr(phase)), true) {
    // Surfaces a failure raised while the native object was built from the five optional values.
    if (global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public Common.optionalString version() {
    // Ownership true: the returned wrapper frees its own native value when disposed. This differs
    // from the Proxy getters, which do not take ownership.
    Common.optionalString ret = new Common.optionalString(global::Telemetry.TelemetryDotNetStaticPINVOKE.Server_version(swigCPtr), true);
    return ret;
  }

  public Common.optionalString operatingSystem() {
    Common.optionalString ret = new Common.optionalString(global::Telemetry.TelemetryDotNetStaticPINVOKE.Server_operatingSystem(swigCPtr), true);
    return ret;
  }

  public Common.optionalString group() {
    Common.optionalString ret = new Common.optionalString(global::Telemetry.TelemetryDotNetStaticPINVOKE.Server_group(swigCPtr), true);
    return ret;
  }

  public Common.optionalString config() {
    Common.optionalString ret = new Common.optionalString(global::Telemetry.TelemetryDotNetStaticPINVOKE.Server_config(swigCPtr), true);
    return ret;
  }

  public Common.optionalString phase() {
    // Same owned-result wrap as version(); each call yields a new wrapper to dispose.
    Common.optionalString ret = new Common.optionalString(global::Telemetry.TelemetryDotNetStaticPINVOKE.Server_phase(swigCPtr), true);
    return ret;
  }

}

}
