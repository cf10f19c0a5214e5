/*
 * Wraps a native out-of-band provider and exposes two boolean queries. Each query makes one native
 * call and rethrows any exception the native side left pending. The wrapper deletes the native
 * object on Dispose or finalization only when it was created as its owner.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class IOutOfBandProvider : global::System.IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal IOutOfBandProvider(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(IOutOfBandProvider obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~IOutOfBandProvider() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      // A zero handle means the wrapper is already disposed; the owner flag is cleared before the
      // delete so a repeat call cannot delete twice.
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          TelemetryDotNetStaticPINVOKE.delete_IOutOfBandProvider(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  public virtual bool checkGetRequestAllowed() {
    bool ret = TelemetryDotNetStaticPINVOKE.IOutOfBandProvider_checkGetRequestAllowed(swigCPtr);
    // This check follows the native call, so when an exception is pending the boolean result is
    // discarded and never returned.
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool issueGetRequest() {
    bool ret = TelemetryDotNetStaticPINVOKE.IOutOfBandProvider_issueGetRequest(swigCPtr);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
