/*
 * Wraps a native database provider behind the IDatabaseProvider interface. Each virtual method
 * forwards to native code with this wrapper's handle, rethrows any pending native error, and
 * returns either a plain value or a new owning wrapper around a native optional. Disposal deletes
 * the native object only when this wrapper owns it.
 */
namespace Telemetry {
using System;
using System.Runtime.InteropServices;

public class IDatabaseProviderSwigImpl : IDatabaseProvider, IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal IDatabaseProviderSwigImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IDatabaseProviderSwigImpl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IDatabaseProviderSwigImpl() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Locking makes concurrent Dispose calls and the finalizer handle the pointer one at a time, and
  /// zeroing it turns later calls into no-ops.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          TelemetryDotNetStaticPINVOKE.delete_IDatabaseProviderSwigImpl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Explicit implementation hidden from editor completion; native code converts this wrapper's
  /// pointer to its IDatabaseProvider pointer.
  /// </summary>
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  HandleRef IDatabaseProvider.GetInterfaceCPtr() {
    return new HandleRef(this, TelemetryDotNetStaticPINVOKE.IDatabaseProviderSwigImpl_IDatabaseProvider_GetInterfaceCPtr(swigCPtr.Handle));
  }

  public virtual bool storeData(Common.VectorUint8 data) {
    bool ret = TelemetryDotNetStaticPINVOKE.IDatabaseProviderSwigImpl_storeData(swigCPtr, Common.VectorUint8.getCPtr(data));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Common.optionalBool dataUploadEnabled() {
    // The flag is optional, so the returned wrapper can represent an unset value as well as true
    // or false; dispose it to free its native object.
    Common.optionalBool ret = new Common.optionalBool(TelemetryDotNetStaticPINVOKE.IDatabaseProviderSwigImpl_dataUploadEnabled(swigCPtr), true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the native result of setting the flag, after rethrowing any pending native error.
  /// </summary>
  public virtual bool setDataUploadEnabled(bool dataUploadEnabled) {
    bool ret = TelemetryDotNetStaticPINVOKE.IDatabaseProviderSwigImpl_setDataUploadEnabled(swigCPtr, dataUploadEnabled);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Common.optionalString systemId() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.IDatabaseProviderSwigImpl_systemId(swigCPtr), true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Common.optionalChronoSystemClockTimePoint internalLastRecordBufferReadTime() {
    // Returns an owning wrapper around an optional system-clock time point read from native code.
    Common.optionalChronoSystemClockTimePoint ret = new Common.optionalChronoSystemClockTimePoint(TelemetryDotNetStaticPINVOKE.IDatabaseProviderSwigImpl_internalLastRecordBufferReadTime(swigCPtr), true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
