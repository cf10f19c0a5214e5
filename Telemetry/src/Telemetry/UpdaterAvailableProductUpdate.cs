namespace Telemetry {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Owns its native object only when created with cMemoryOwn true. Either way the wrapper must not
/// be used after Dispose, since its handle becomes zero.
/// </summary>
public class UpdaterAvailableProductUpdate : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal UpdaterAvailableProductUpdate(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UpdaterAvailableProductUpdate obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~UpdaterAvailableProductUpdate() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TelemetryDotNetStaticPINVOKE.delete_UpdaterAvailableProductUpdate(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

}

}
