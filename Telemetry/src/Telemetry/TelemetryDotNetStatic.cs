/*
 * Static entry points that assemble the native telemetry object from provider wrappers, shut it
 * down, enable logging, and build an XML throttle configuration provider. Providers typed as
 * interfaces with GetInterfaceCPtr are passed through that method, and a null one becomes a zero
 * handle. The other providers go through their getCPtr. Returned objects are owned wrappers, or
 * null when the native side returns a zero pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Telemetry {

public class TelemetryDotNetStatic {
  public static ITelemetry createTelemetry(IConfiguration configuration, IOutOfBandProvider outOfBandProvider, IGlobalDataProvider globalDataProvider, IUploadProvider uploadProvider, IDatabaseProvider databaseProvider, IRecordBufferProvider recordBufferProvider) {
    // For example, one SQLiteDatabaseAndRecordBufferProvider passed as both databaseProvider and
    // recordBufferProvider supplies two different interface addresses from its explicit
    // GetInterfaceCPtr methods.
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.createTelemetry__SWIG_0(IConfiguration.getCPtr(configuration), IOutOfBandProvider.getCPtr(outOfBandProvider), (globalDataProvider != null) ? globalDataProvider.GetInterfaceCPtr() : new HandleRef(null, IntPtr.Zero), IUploadProvider.getCPtr(uploadProvider), (databaseProvider != null) ? databaseProvider.GetInterfaceCPtr() : new HandleRef(null, IntPtr.Zero), (recordBufferProvider != null) ? recordBufferProvider.GetInterfaceCPtr() : new HandleRef(null, IntPtr.Zero));
    ITelemetry ret = (cPtr == IntPtr.Zero) ? null : new ITelemetry(cPtr, true);
    return ret;
  }

  public static ITelemetry createTelemetry(IConfiguration configuration, IOutOfBandProvider outOfBandProvider, IGlobalDataProvider globalDataProvider, IUploadProvider uploadProvider, IDatabaseProvider databaseProvider, IRecordBufferProvider recordBufferProvider, IThrottleConfigurationProvider throttleConfigurationProvider) {
    // Same as the overload above, plus a throttle configuration provider passed by its plain
    // pointer.
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.createTelemetry__SWIG_1(IConfiguration.getCPtr(configuration), IOutOfBandProvider.getCPtr(outOfBandProvider), (globalDataProvider != null) ? globalDataProvider.GetInterfaceCPtr() : new HandleRef(null, IntPtr.Zero), IUploadProvider.getCPtr(uploadProvider), (databaseProvider != null) ? databaseProvider.GetInterfaceCPtr() : new HandleRef(null, IntPtr.Zero), (recordBufferProvider != null) ? recordBufferProvider.GetInterfaceCPtr() : new HandleRef(null, IntPtr.Zero), IThrottleConfigurationProvider.getCPtr(throttleConfigurationProvider));
    ITelemetry ret = (cPtr == IntPtr.Zero) ? null : new ITelemetry(cPtr, true);
    return ret;
  }

  public static void fullShutdownTelemetry() {
    TelemetryDotNetStaticPINVOKE.fullShutdownTelemetry();
  }

  public static void enableLogging(string loggingBaseDir) {
    TelemetryDotNetStaticPINVOKE.enableLogging(loggingBaseDir);
    // Only enableLogging among these entry points rethrows a pending native exception.
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public static IThrottleConfigurationProvider createXMLThrottleConfigurationProvider(IDatabaseProvider dbProvider) {
    // The database provider is passed by its IDatabaseProvider interface address. A null provider
    // sends a zero handle.
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.createXMLThrottleConfigurationProvider((dbProvider != null) ? dbProvider.GetInterfaceCPtr() : new HandleRef(null, IntPtr.Zero));
    IThrottleConfigurationProvider ret = (cPtr == IntPtr.Zero) ? null : new IThrottleConfigurationProvider(cPtr, true);
    return ret;
  }

}

}
