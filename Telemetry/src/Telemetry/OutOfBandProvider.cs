/*
 * Wraps a native out-of-band provider object so managed code can create it and issue GET requests
 * through P/Invoke. Each create overload turns its provider arguments into native handles, calls a
 * native factory, and wraps any non-zero pointer in an owning wrapper. checkGetRequestAllowed and
 * issueGetRequest then pass the stored handle back to native code, and Dispose releases the native
 * object at most once.
 */
using System;
using System.Runtime.InteropServices;

namespace Telemetry {

public class OutOfBandProvider : IOutOfBandProvider {
  /// <summary>
  /// Handle to the native object used by every instance call; HandleRef keeps this wrapper
  /// reachable for the duration of each native call, and Dispose resets it to zero.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object itself; it is set from the constructor's
  /// cMemoryOwn argument.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base class gets the upcast pointer and always owns it, while this class keeps the original
  /// pointer and its own ownership flag.
  /// </summary>
  internal OutOfBandProvider(IntPtr cPtr, bool cMemoryOwn) : base(TelemetryDotNetStaticPINVOKE.OutOfBandProvider_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(OutOfBandProvider obj) {
    // A null wrapper maps to a zero handle, so native code receives a null pointer instead of a
    // NullReferenceException being raised here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Locking on the instance prevents two concurrent Dispose calls from both deleting the native
    // object.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          // The flag is cleared before the delete, so a repeated Dispose skips the deletion even
          // if the handle check were to pass again.
          swigCMemOwnDerived = false;
          TelemetryDotNetStaticPINVOKE.delete_OutOfBandProvider(swigCPtr);
        }
        // The handle is zeroed whether or not this wrapper owned the object, so later Dispose
        // calls skip straight to the base.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // The base class disposes its upcast handle after this class has cleared its own.
      base.Dispose(disposing);
    }
  }

  public static OutOfBandProvider create(IDatabaseProvider databaseProvider, IGlobalDataProvider globalDataProvider, bool overrideAlwaysAllowRequests) {
    // Null provider arguments become zero handles. A zero result yields null instead of a wrapper,
    // and a non-zero result is wrapped with ownership, so disposing it deletes the native object.
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.OutOfBandProvider_create__SWIG_0(databaseProvider == null ? new HandleRef(null, IntPtr.Zero) : databaseProvider.GetInterfaceCPtr(), globalDataProvider == null ? new HandleRef(null, IntPtr.Zero) : globalDataProvider.GetInterfaceCPtr(), overrideAlwaysAllowRequests);
    OutOfBandProvider ret = (cPtr == IntPtr.Zero) ? null : new OutOfBandProvider(cPtr, true);
    return ret;
  }

  public static OutOfBandProvider create(IDatabaseProvider databaseProvider, IGlobalDataProvider globalDataProvider) {
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.OutOfBandProvider_create__SWIG_1(databaseProvider == null ? new HandleRef(null, IntPtr.Zero) : databaseProvider.GetInterfaceCPtr(), globalDataProvider == null ? new HandleRef(null, IntPtr.Zero) : globalDataProvider.GetInterfaceCPtr());
    OutOfBandProvider ret = (cPtr == IntPtr.Zero) ? null : new OutOfBandProvider(cPtr, true);
    return ret;
  }

  public static OutOfBandProvider create(IOutOfBandProductParameterProvider parameterProvider, IDatabaseProvider databaseProvider, IGlobalDataProvider globalDataProvider, bool overrideAlwaysAllowRequests) {
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.OutOfBandProvider_create__SWIG_2(IOutOfBandProductParameterProvider.getCPtr(parameterProvider), databaseProvider == null ? new HandleRef(null, IntPtr.Zero) : databaseProvider.GetInterfaceCPtr(), globalDataProvider == null ? new HandleRef(null, IntPtr.Zero) : globalDataProvider.GetInterfaceCPtr(), overrideAlwaysAllowRequests);
    OutOfBandProvider ret = (cPtr == IntPtr.Zero) ? null : new OutOfBandProvider(cPtr, true);
    return ret;
  }

  public static OutOfBandProvider create(IOutOfBandProductParameterProvider parameterProvider, IDatabaseProvider databaseProvider, IGlobalDataProvider globalDataProvider) {
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.OutOfBandProvider_create__SWIG_3(IOutOfBandProductParameterProvider.getCPtr(parameterProvider), databaseProvider == null ? new HandleRef(null, IntPtr.Zero) : databaseProvider.GetInterfaceCPtr(), globalDataProvider == null ? new HandleRef(null, IntPtr.Zero) : globalDataProvider.GetInterfaceCPtr());
    OutOfBandProvider ret = (cPtr == IntPtr.Zero) ? null : new OutOfBandProvider(cPtr, true);
    return ret;
  }

  public static OutOfBandProvider create(IOutOfBandProductParameterProvider parameterProvider, IDatabaseProvider databaseProvider, IGlobalDataProvider globalDataProvider, string requestUrl, bool overrideAlwaysAllowRequests) {
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.OutOfBandProvider_create__SWIG_4(IOutOfBandProductParameterProvider.getCPtr(parameterProvider), databaseProvider == null ? new HandleRef(null, IntPtr.Zero) : databaseProvider.GetInterfaceCPtr(), globalDataProvider == null ? new HandleRef(null, IntPtr.Zero) : globalDataProvider.GetInterfaceCPtr(), requestUrl, overrideAlwaysAllowRequests);
    OutOfBandProvider ret = (cPtr == IntPtr.Zero) ? null : new OutOfBandProvider(cPtr, true);
    // Only the requestUrl overloads check for a pending native error; if one was recorded, it is
    // thrown here and the wrapper is not returned.
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static OutOfBandProvider create(IOutOfBandProductParameterProvider parameterProvider, IDatabaseProvider databaseProvider, IGlobalDataProvider globalDataProvider, string requestUrl) {
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.OutOfBandProvider_create__SWIG_5(IOutOfBandProductParameterProvider.getCPtr(parameterProvider), databaseProvider == null ? new HandleRef(null, IntPtr.Zero) : databaseProvider.GetInterfaceCPtr(), globalDataProvider == null ? new HandleRef(null, IntPtr.Zero) : globalDataProvider.GetInterfaceCPtr(), requestUrl);
    OutOfBandProvider ret = (cPtr == IntPtr.Zero) ? null : new OutOfBandProvider(cPtr, true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool checkGetRequestAllowed() {
    // Asks the native object whether a GET request may be sent, then rethrows any error native
    // code recorded during the call.
    bool ret = TelemetryDotNetStaticPINVOKE.OutOfBandProvider_checkGetRequestAllowed(swigCPtr);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool issueGetRequest() {
    // Sends the request through the native object and returns its result, or throws a native error
    // recorded during the call.
    bool ret = TelemetryDotNetStaticPINVOKE.OutOfBandProvider_issueGetRequest(swigCPtr);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
