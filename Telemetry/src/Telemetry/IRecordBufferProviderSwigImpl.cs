/*
 * Wraps a native record-buffer provider behind the IRecordBufferProvider interface. It passes a
 * single byte vector, or a vector of byte vectors, to the matching native write call and returns
 * that call's success flag. GetInterfaceCPtr converts this wrapper's pointer into the pointer
 * native code expects for the interface. Whether disposal deletes the native object depends on the
 * cMemoryOwn flag given at construction.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class IRecordBufferProviderSwigImpl : IRecordBufferProvider, global::System.IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  /// <summary>
  /// When cMemoryOwn is false, Dispose only forgets the pointer and leaves the native object alive.
  /// </summary>
  internal IRecordBufferProviderSwigImpl(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(IRecordBufferProviderSwigImpl obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~IRecordBufferProviderSwigImpl() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          TelemetryDotNetStaticPINVOKE.delete_IRecordBufferProviderSwigImpl(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// This member is hidden from editor completion, and because it is an explicit implementation it
  /// is reachable only through an IRecordBufferProvider reference.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  global::System.Runtime.InteropServices.HandleRef IRecordBufferProvider.GetInterfaceCPtr() {
    // The raw handle is passed instead of the HandleRef. The returned interface pointer is wrapped
    // with this object as its reference, so this wrapper stays alive while that pointer is in use.
    global::System.IntPtr ret = TelemetryDotNetStaticPINVOKE.IRecordBufferProviderSwigImpl_IRecordBufferProvider_GetInterfaceCPtr(swigCPtr.Handle);
    return new global::System.Runtime.InteropServices.HandleRef(this, ret);
  }

  public virtual bool writeRecordData(Common.VectorUint8 data) {
    bool ret = TelemetryDotNetStaticPINVOKE.IRecordBufferProviderSwigImpl_writeRecordData(swigCPtr, Common.VectorUint8.getCPtr(data));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool writeBatchRecordData(VectorVectorUint8 data) {
    // Only the native handle of the nested vector is passed. If a native exception is pending, the
    // caller gets that exception in place of the result.
    bool ret = TelemetryDotNetStaticPINVOKE.IRecordBufferProviderSwigImpl_writeBatchRecordData(swigCPtr, VectorVectorUint8.getCPtr(data));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
