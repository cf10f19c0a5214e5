namespace Telemetry {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the upload providers. S3UploadProvider and FirehoseUploadProvider hand it their pointer
/// upcast to this interface and override its methods.
/// </summary>
public class IUploadProvider : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal IUploadProvider(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IUploadProvider obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IUploadProvider() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Only an owning wrapper deletes the native provider. A disposed or non-owning wrapper just ends
  /// up with a zero handle.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TelemetryDotNetStaticPINVOKE.delete_IUploadProvider(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// A null proxy is passed as a zero handle.
  /// </summary>
  public virtual void setProxy(Proxy proxy) {
    TelemetryDotNetStaticPINVOKE.IUploadProvider_setProxy(swigCPtr, Proxy.getCPtr(proxy));
    // This check must follow every native call. Errors raised during the call are stored and only
    // surface when Retrieve throws them here.
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null optTimeout is passed as a zero handle. The boolean result comes straight from the
  /// native call.
  /// </summary>
  public virtual bool uploadData(Common.VectorUint8 data, Common.optionalChronoMilliseconds optTimeout) {
    bool ret = TelemetryDotNetStaticPINVOKE.IUploadProvider_uploadData__SWIG_0(swigCPtr, Common.VectorUint8.getCPtr(data), Common.optionalChronoMilliseconds.getCPtr(optTimeout));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same upload through a separate native entry point that takes no timeout argument.
  /// </summary>
  public virtual bool uploadData(Common.VectorUint8 data) {
    bool ret = TelemetryDotNetStaticPINVOKE.IUploadProvider_uploadData__SWIG_1(swigCPtr, Common.VectorUint8.getCPtr(data));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned map is owned by its new wrapper, so the caller must dispose it to free the native
  /// batch.
  /// </summary>
  public virtual Common.MapUint32VectorUint8 buildUploadDataBatch(Common.MapUint32VectorUint8 data) {
    Common.MapUint32VectorUint8 ret = new Common.MapUint32VectorUint8(TelemetryDotNetStaticPINVOKE.IUploadProvider_buildUploadDataBatch(swigCPtr, Common.MapUint32VectorUint8.getCPtr(data)), true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned vector is owned through its wrapper. Dispose it when done, as with the overload
  /// below.
  /// </summary>
  public virtual Common.VectorUint32 uploadDataBatch(Common.MapUint32VectorUint8 data, Common.optionalChronoMilliseconds optTimeout) {
    Common.VectorUint32 ret = new Common.VectorUint32(TelemetryDotNetStaticPINVOKE.IUploadProvider_uploadDataBatch__SWIG_0(swigCPtr, Common.MapUint32VectorUint8.getCPtr(data), Common.optionalChronoMilliseconds.getCPtr(optTimeout)), true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Common.VectorUint32 uploadDataBatch(Common.MapUint32VectorUint8 data) {
    Common.VectorUint32 ret = new Common.VectorUint32(TelemetryDotNetStaticPINVOKE.IUploadProvider_uploadDataBatch__SWIG_1(swigCPtr, Common.MapUint32VectorUint8.getCPtr(data)), true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The director slots of IUploadProvider_director_connect, one a virtual method above.
  /// </summary>
  public delegate void SwigDelegateIUploadProvider_0(IntPtr proxy);
  /// <summary>
  /// Arguments arrive as raw native pointers rather than wrappers, and IntPtr results go back to
  /// native code as pointers.
  /// </summary>
  public delegate bool SwigDelegateIUploadProvider_1(IntPtr data, IntPtr optTimeout);
  public delegate bool SwigDelegateIUploadProvider_2(IntPtr data);
  public delegate IntPtr SwigDelegateIUploadProvider_3(IntPtr data);
  public delegate IntPtr SwigDelegateIUploadProvider_4(IntPtr data, IntPtr optTimeout);
  public delegate IntPtr SwigDelegateIUploadProvider_5(IntPtr data);

}

}
