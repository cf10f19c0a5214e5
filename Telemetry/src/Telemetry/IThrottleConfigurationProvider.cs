/*
 * Wraps a native throttle-configuration provider whose only query, timeWindow, returns a
 * shared-future wrapper around an optional map from strings to seconds. The returned wrapper is
 * created as owner of the native result. This provider's own native object is deleted on disposal
 * only when the provider owns it.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class IThrottleConfigurationProvider : global::System.IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal IThrottleConfigurationProvider(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(IThrottleConfigurationProvider obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~IThrottleConfigurationProvider() {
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
          TelemetryDotNetStaticPINVOKE.delete_IThrottleConfigurationProvider(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  public virtual Common.SharedFutureOptionalMapStringSeconds timeWindow() {
    // The native pointer is wrapped with ownership and without a zero check, so the caller always
    // gets a non-null wrapper object.
    Common.SharedFutureOptionalMapStringSeconds ret = new Common.SharedFutureOptionalMapStringSeconds(TelemetryDotNetStaticPINVOKE.IThrottleConfigurationProvider_timeWindow(swigCPtr), true);
    // The wrapper is built before this check, so a pending native exception still throws and the
    // wrapper is never returned.
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
