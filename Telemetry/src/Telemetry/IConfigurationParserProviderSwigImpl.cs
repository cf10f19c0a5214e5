/*
 * Wraps a native configuration parser so it can be used through the IConfigurationParserProvider
 * interface. parseConfiguration sends an XML string to native code and returns the resulting
 * throttle configuration provider in a wrapper that owns it.
 */
namespace Telemetry {
using System;
using System.Runtime.InteropServices;

public class IConfigurationParserProviderSwigImpl : IConfigurationParserProvider, IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Cleared before the native delete, so repeated disposal deletes at most once.
  /// </summary>
  private bool swigCMemOwnBase;

  internal IConfigurationParserProviderSwigImpl(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IConfigurationParserProviderSwigImpl obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IConfigurationParserProviderSwigImpl() {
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
          TelemetryDotNetStaticPINVOKE.delete_IConfigurationParserProviderSwigImpl(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Hidden from editor completion, this method asks native code to convert this object's pointer
  /// to its interface pointer and keeps this wrapper alive through the returned HandleRef.
  /// </summary>
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  HandleRef IConfigurationParserProvider.GetInterfaceCPtr() {
    return new HandleRef(this, TelemetryDotNetStaticPINVOKE.IConfigurationParserProviderSwigImpl_IConfigurationParserProvider_GetInterfaceCPtr(swigCPtr.Handle));
  }

  public virtual IThrottleConfigurationProvider parseConfiguration(string xml) {
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.IConfigurationParserProviderSwigImpl_parseConfiguration(swigCPtr, xml);
    // A zero pointer from native code yields null instead of a wrapper around nothing.
    IThrottleConfigurationProvider ret = (cPtr == IntPtr.Zero) ? null : new IThrottleConfigurationProvider(cPtr, true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
