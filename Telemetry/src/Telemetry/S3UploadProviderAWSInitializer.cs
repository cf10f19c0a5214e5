/*
 * Holds a native object whose creation and deletion bracket S3 uploads. The parameterless
 * constructor creates and owns it, and Dispose or the finalizer deletes it at most once. If no
 * reference is held, the GC may finalize it early. Wrapping the whole upload phase in a using
 * block ties deletion to the end of that phase.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// @ingroup TelemetryDotNetStatic
///
/// Object to handle AWS SDK C++ init and shutdown
/// this object should be create before upload data to S3 and destroyed after
/// </summary>
public class S3UploadProviderAWSInitializer : IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal S3UploadProviderAWSInitializer(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(S3UploadProviderAWSInitializer obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~S3UploadProviderAWSInitializer() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Only an owned instance reaches the native delete, so a borrowed wrapper never ends the
          // native object's lifetime.
          global::Telemetry.TelemetryDotNetStaticPINVOKE.delete_S3UploadProviderAWSInitializer(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Creates the native object and takes ownership, so disposing this wrapper deletes it.
  /// </summary>
  public S3UploadProviderAWSInitializer() : this(global::Telemetry.TelemetryDotNetStaticPINVOKE.new_S3UploadProviderAWSInitializer(), true) {
  }

}

}
