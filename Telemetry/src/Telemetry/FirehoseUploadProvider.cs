/*
 * Wraps a native upload provider behind the IUploadProvider interface and forwards each upload
 * call through TelemetryDotNetStaticPINVOKE with this wrapper's native handle. Instances come from
 * either public constructor, which creates the native object and takes ownership of it, or from
 * the internal constructor for pointers already held. Where a method checks for it, a pending
 * native error is rethrown as a managed exception before any result is returned. Disposal releases
 * the derived native object first and then lets the base class release its own upcast handle.
 */
namespace Telemetry {
using System;
using System.Runtime.InteropServices;

public class FirehoseUploadProvider : IUploadProvider {
  private HandleRef swigCPtr;
  /// <summary>
  /// True while this wrapper must delete the native object; it is cleared before deletion so a
  /// second Dispose or the finalizer cannot delete it again.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base receives an upcast copy of the pointer and always owns it, while this class records
  /// its own ownership separately.
  /// </summary>
  internal FirehoseUploadProvider(IntPtr cPtr, bool cMemoryOwn) : base(TelemetryDotNetStaticPINVOKE.FirehoseUploadProvider_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(FirehoseUploadProvider obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // The lock stops concurrent Dispose calls from both seeing a nonzero handle, and base.Dispose
    // runs inside it so both handles are cleared together.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          TelemetryDotNetStaticPINVOKE.delete_FirehoseUploadProvider(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public FirehoseUploadProvider(string accessKey, string secretKey, string deliveryStream) : this(TelemetryDotNetStaticPINVOKE.new_FirehoseUploadProvider__SWIG_0(accessKey, secretKey, deliveryStream), true) {
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public FirehoseUploadProvider() : this(TelemetryDotNetStaticPINVOKE.new_FirehoseUploadProvider__SWIG_1(), true) {
  }

  public override void setProxy(Proxy proxy) {
    TelemetryDotNetStaticPINVOKE.FirehoseUploadProvider_setProxy(swigCPtr, Proxy.getCPtr(proxy));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool uploadData(Common.VectorUint8 data, Common.optionalChronoMilliseconds optTimeout) {
    bool ret = TelemetryDotNetStaticPINVOKE.FirehoseUploadProvider_uploadData__SWIG_0(swigCPtr, Common.VectorUint8.getCPtr(data), Common.optionalChronoMilliseconds.getCPtr(optTimeout));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool uploadData(Common.VectorUint8 data) {
    bool ret = TelemetryDotNetStaticPINVOKE.FirehoseUploadProvider_uploadData__SWIG_1(swigCPtr, Common.VectorUint8.getCPtr(data));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Common.MapUint32VectorUint8 buildUploadDataBatch(Common.MapUint32VectorUint8 data) {
    // The returned map wrapper is constructed with ownership, so disposing it deletes the native
    // map it points to.
    Common.MapUint32VectorUint8 ret = new Common.MapUint32VectorUint8(TelemetryDotNetStaticPINVOKE.FirehoseUploadProvider_buildUploadDataBatch(swigCPtr, Common.MapUint32VectorUint8.getCPtr(data)), true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Common.VectorUint32 uploadDataBatch(Common.MapUint32VectorUint8 data, Common.optionalChronoMilliseconds optTimeout) {
    Common.VectorUint32 ret = new Common.VectorUint32(TelemetryDotNetStaticPINVOKE.FirehoseUploadProvider_uploadDataBatch__SWIG_0(swigCPtr, Common.MapUint32VectorUint8.getCPtr(data), Common.optionalChronoMilliseconds.getCPtr(optTimeout)), true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same as the overload above, but it calls a separate native entry point that takes no timeout
  /// argument.
  /// </summary>
  public override Common.VectorUint32 uploadDataBatch(Common.MapUint32VectorUint8 data) {
    Common.VectorUint32 ret = new Common.VectorUint32(TelemetryDotNetStaticPINVOKE.FirehoseUploadProvider_uploadDataBatch__SWIG_1(swigCPtr, Common.MapUint32VectorUint8.getCPtr(data)), true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
