/*
 * Wraps a native global data provider behind IGlobalDataProvider. globalData asks native code for
 * the Global record and returns it in a new wrapper that owns the native object.
 */
namespace Telemetry {
using System;
using System.Runtime.InteropServices;

public class IGlobalDataProviderSwigImpl : IGlobalDataProvider, IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Cleared before the native delete, so a repeat Dispose or the finalizer skips it.
  /// </summary>
  private bool swigCMemOwnBase;

  internal IGlobalDataProviderSwigImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IGlobalDataProviderSwigImpl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IGlobalDataProviderSwigImpl() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          TelemetryDotNetStaticPINVOKE.delete_IGlobalDataProviderSwigImpl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Hidden from editor completion; the native call maps this object's pointer to its
  /// IGlobalDataProvider pointer.
  /// </summary>
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  HandleRef IGlobalDataProvider.GetInterfaceCPtr() {
    return new HandleRef(this, TelemetryDotNetStaticPINVOKE.IGlobalDataProviderSwigImpl_IGlobalDataProvider_GetInterfaceCPtr(swigCPtr.Handle));
  }

  public virtual Global globalData() {
    // Ownership passes to the new Global, so disposing it deletes the native record it points to.
    Global ret = new Global(TelemetryDotNetStaticPINVOKE.IGlobalDataProviderSwigImpl_globalData(swigCPtr), true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
