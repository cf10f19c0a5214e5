/*
 * Describes a factory setup in native memory: an upload channel plus optional site and server
 * values. The constructor sends the channel as its integer value along with the optional pointers,
 * and owns the result. The accessors read each field back, turning the integer into an
 * UploadChannel and wrapping the optional parts in new owned wrappers.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class Factory : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal Factory(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Factory obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Factory() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TelemetryDotNetStaticPINVOKE.delete_Factory(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The enum is cast to int for the native call, so DIRECT_AWS_S3 is sent as 0 and PROXIED_NFS as
  /// 1.
  /// </summary>
  public Factory(UploadChannel channel, optionalProductFactorySite arg1, optionalProductFactoryServer arg2) : this(TelemetryDotNetStaticPINVOKE.new_Factory((int)channel, optionalProductFactorySite.getCPtr(arg1), optionalProductFactoryServer.getCPtr(arg2)), true) {
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public UploadChannel uploadChannel() {
    // The cast does no validation: an integer other than 0 or 1 becomes an unnamed UploadChannel
    // value.
    UploadChannel ret = (UploadChannel)TelemetryDotNetStaticPINVOKE.Factory_uploadChannel(swigCPtr);
    return ret;
  }

  public optionalProductFactorySite Site() {
    optionalProductFactorySite ret = new optionalProductFactorySite(TelemetryDotNetStaticPINVOKE.Factory_Site(swigCPtr), true);
    return ret;
  }

  public optionalProductFactoryServer server() {
    optionalProductFactoryServer ret = new optionalProductFactoryServer(TelemetryDotNetStaticPINVOKE.Factory_server(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// The constructor and uploadChannel pass these numbers as raw integers, so changing them changes
  /// what crosses the native boundary.
  /// </summary>
  public enum UploadChannel {
    DIRECT_AWS_S3 = 0,
    PROXIED_NFS = 1
  }

}

}
