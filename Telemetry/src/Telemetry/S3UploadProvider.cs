/*
 * Binds a native S3 upload provider to the IUploadProvider base and keeps two handles. The base
 * holds an upcast handle that it always owns, while this class holds the derived pointer under its
 * own ownership flag. Dispose releases the derived pointer first, then lets the base release its
 * handle. Uploads take a byte vector, or a map from uint32 keys to byte vectors, with an optional
 * timeout in milliseconds. Every call rethrows any pending native exception, and batch calls
 * return new native containers owned by their wrappers.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// @ingroup TelemetryDotNetStatic
///
/// Upload provider that uses S3
/// </summary>
public class S3UploadProvider : IUploadProvider {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// Kept separate from the base's flag so that each layer deletes only the pointer it holds.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always gets ownership (true) of the upcast handle, whatever cMemoryOwn is; only the
  /// derived pointer follows the caller's flag.
  /// </summary>
  internal S3UploadProvider(global::System.IntPtr cPtr, bool cMemoryOwn) : base(TelemetryDotNetStaticPINVOKE.S3UploadProvider_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(S3UploadProvider obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// This override adds the derived-pointer cleanup and then chains to the base, so callers only
  /// ever need the single public Dispose.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          global::Telemetry.TelemetryDotNetStaticPINVOKE.delete_S3UploadProvider(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      // Runs on every path, even when the derived handle was already zero, so the base handle is
      // still released.
      base.Dispose(disposing);
    }
  }

  /// <exception cref="global::System.ApplicationException">Thrown when an underlying C++ exception is raised.</exception>
  public S3UploadProvider(S3ConnectionSettings settings) : this(global::Telemetry.TelemetryDotNetStaticPINVOKE.new_S3UploadProvider(S3ConnectionSettings.getCPtr(settings)), true) {
    // The settings are passed by handle only; the settings object keeps its own ownership and
    // stays the caller's to dispose.
    if (global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <exception cref="global::System.ApplicationException">Thrown when an underlying C++ exception is raised.</exception>
  public override void setProxy(Proxy proxy) {
    // A null proxy becomes a zero handle through Proxy.getCPtr.
    global::Telemetry.TelemetryDotNetStaticPINVOKE.S3UploadProvider_setProxy(swigCPtr, Proxy.getCPtr(proxy));
    if (global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <exception cref="global::System.ApplicationException">Thrown when an underlying C++ exception is raised.</exception>
  public override bool uploadData(Common.VectorUint8 data, Common.optionalChronoMilliseconds optTimeout) {
    // A null timeout becomes a zero handle, so the native side gets an empty optional rather than
    // a managed exception.
    bool ret = global::Telemetry.TelemetryDotNetStaticPINVOKE.S3UploadProvider_uploadData__SWIG_0(swigCPtr, Common.VectorUint8.getCPtr(data), Common.optionalChronoMilliseconds.getCPtr(optTimeout));
    if (global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <exception cref="global::System.ApplicationException">Thrown when an underlying C++ exception is raised.</exception>
  public override bool uploadData(Common.VectorUint8 data) {
    // This overload has no timeout argument and uses its own native entry point, not the timed one
    // with a null timeout.
    bool ret = global::Telemetry.TelemetryDotNetStaticPINVOKE.S3UploadProvider_uploadData__SWIG_1(swigCPtr, Common.VectorUint8.getCPtr(data));
    if (global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <exception cref="global::System.ApplicationException">Thrown when an underlying C++ exception is raised.</exception>
  public override Common.MapUint32VectorUint8 buildUploadDataBatch(Common.MapUint32VectorUint8 data) {
    // The returned map is wrapped with ownership true, so the caller must dispose it. The input
    // map is only read by handle, and its ownership does not change.
    Common.MapUint32VectorUint8 ret = new Common.MapUint32VectorUint8(global::Telemetry.TelemetryDotNetStaticPINVOKE.S3UploadProvider_buildUploadDataBatch(swigCPtr, Common.MapUint32VectorUint8.getCPtr(data)), true);
    if (global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <exception cref="global::System.ApplicationException">Thrown when an underlying C++ exception is raised.</exception>
  public override Common.VectorUint32 uploadDataBatch(Common.MapUint32VectorUint8 data, Common.optionalChronoMilliseconds optTimeout) {
    // The result vector is owned by its new wrapper, and disposing it frees the native vector. The
    // input map keeps its own ownership.
    Common.VectorUint32 ret = new Common.VectorUint32(global::Telemetry.TelemetryDotNetStaticPINVOKE.S3UploadProvider_uploadDataBatch__SWIG_0(swigCPtr, Common.MapUint32VectorUint8.getCPtr(data), Common.optionalChronoMilliseconds.getCPtr(optTimeout)), true);
    if (global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <exception cref="global::System.ApplicationException">Thrown when an underlying C++ exception is raised.</exception>
  public override Common.VectorUint32 uploadDataBatch(Common.MapUint32VectorUint8 data) {
    // Same result ownership as the timed overload, using the native entry point without a timeout.
    Common.VectorUint32 ret = new Common.VectorUint32(global::Telemetry.TelemetryDotNetStaticPINVOKE.S3UploadProvider_uploadDataBatch__SWIG_1(swigCPtr, Common.MapUint32VectorUint8.getCPtr(data)), true);
    if (global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
