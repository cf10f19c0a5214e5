/*
 * Holds proxy settings for S3 upload in a native object, with Host, Port, UserName and Password
 * read and written through native accessors. Setters pass the native handle of the given optional
 * value, and a null value becomes a zero handle. Getters wrap the returned pointer without taking
 * ownership, so disposing a result never deletes anything. The parameterless constructor creates
 * and owns a fresh native proxy, which Dispose or the finalizer deletes at most once.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// @ingroup TelemetryDotNetStatic
///
/// Proxy for S3-upload
/// </summary>
public class Proxy : IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// Dispose calls the native delete only while this is true, so a wrapper over a borrowed pointer
  /// never frees it.
  /// </summary>
  protected bool swigCMemOwn;

  internal Proxy(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(Proxy obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~Proxy() {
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
          global::Telemetry.TelemetryDotNetStaticPINVOKE.delete_Proxy(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  public Common.optionalString Host {
    set {
      // getCPtr turns a null value into a zero handle, so no null check is needed here.
      global::Telemetry.TelemetryDotNetStaticPINVOKE.Proxy_Host_set(swigCPtr, Common.optionalString.getCPtr(value));
    } 
    get {
      global::System.IntPtr cPtr = global::Telemetry.TelemetryDotNetStaticPINVOKE.Proxy_Host_get(swigCPtr);
      // A zero pointer becomes null. Otherwise the wrapper is built with ownership false, so
      // disposing it does not delete the native value.
      Common.optionalString ret = (cPtr == global::System.IntPtr.Zero) ? null : new Common.optionalString(cPtr, false);
      return ret;
    } 
  }

  public Common.optionalUint32 Port {
    set {
      global::Telemetry.TelemetryDotNetStaticPINVOKE.Proxy_Port_set(swigCPtr, Common.optionalUint32.getCPtr(value));
    } 
    get {
      global::System.IntPtr cPtr = global::Telemetry.TelemetryDotNetStaticPINVOKE.Proxy_Port_get(swigCPtr);
      // Same non-owning wrap as Host, for the optional port number.
      Common.optionalUint32 ret = (cPtr == global::System.IntPtr.Zero) ? null : new Common.optionalUint32(cPtr, false);
      return ret;
    } 
  }

  public Common.optionalString UserName {
    set {
      global::Telemetry.TelemetryDotNetStaticPINVOKE.Proxy_UserName_set(swigCPtr, Common.optionalString.getCPtr(value));
    } 
    get {
      global::System.IntPtr cPtr = global::Telemetry.TelemetryDotNetStaticPINVOKE.Proxy_UserName_get(swigCPtr);
      Common.optionalString ret = (cPtr == global::System.IntPtr.Zero) ? null : new Common.optionalString(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Follows the same pattern as UserName: null maps to a zero handle on set, and a zero pointer
  /// maps to null on get.
  /// </summary>
  public Common.optionalString Password {
    set {
      global::Telemetry.TelemetryDotNetStaticPINVOKE.Proxy_Password_set(swigCPtr, Common.optionalString.getCPtr(value));
    } 
    get {
      global::System.IntPtr cPtr = global::Telemetry.TelemetryDotNetStaticPINVOKE.Proxy_Password_get(swigCPtr);
      Common.optionalString ret = (cPtr == global::System.IntPtr.Zero) ? null : new Common.optionalString(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Creates a native proxy owned by this wrapper; its four fields are then set through the
  /// properties.
  /// </summary>
  public Proxy() : this(global::Telemetry.TelemetryDotNetStaticPINVOKE.new_Proxy(), true) {
  }

}

}
