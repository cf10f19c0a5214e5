/*
 * Keeps S3 connection settings in a native object: access key, secret key, region, bucket and key
 * prefix. Each getter receives a native UTF-16 buffer, copies it into a managed string and then
 * passes the buffer to DeleteArrayMemory, so the string it returns does not depend on native
 * memory. Setters and the five-argument constructor hand managed strings to native code, then
 * rethrow any pending native exception. The parameterless constructor takes no values, and the
 * fields can be filled afterwards through the setters. Both constructors own the native object,
 * which Dispose or the finalizer deletes at most once.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// @ingroup TelemetryDotNetStatic
///
/// settings for S3-metods
/// </summary>
public class S3ConnectionSettings : IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// Dispose deletes the native settings only while this is true. It is cleared first, so disposing
  /// twice cannot free them twice.
  /// </summary>
  protected bool swigCMemOwn;

  internal S3ConnectionSettings(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(S3ConnectionSettings obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~S3ConnectionSettings() {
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
          global::Telemetry.TelemetryDotNetStaticPINVOKE.delete_S3ConnectionSettings(swigCPtr);
        }
        // Zeroing the handle makes any later Dispose, including the one from the finalizer, skip
        // all work.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Builds a native settings object with no values given; the set methods fill it in later.
  /// </summary>
  public S3ConnectionSettings() : this(global::Telemetry.TelemetryDotNetStaticPINVOKE.new_S3ConnectionSettings__SWIG_0(), true) {
  }

  /// <exception cref="global::System.ApplicationException">Thrown when an underlying C++ exception is raised.</exception>
  public S3ConnectionSettings(string accessKey, string secretKey, string region, string bucket, string keyPrefix) : this(global::Telemetry.TelemetryDotNetStaticPINVOKE.new_S3ConnectionSettings__SWIG_1(accessKey, secretKey, region, bucket, keyPrefix), true) {
    // The native constructor can leave an exception pending instead of throwing across the
    // boundary. This check turns it into a managed throw.
    if (global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public string getAccessKey() {
    global::System.IntPtr cPtr = global::Telemetry.TelemetryDotNetStaticPINVOKE.S3ConnectionSettings_getAccessKey(swigCPtr);
	// PtrToStringUni reads UTF-16 characters up to the first null character and returns null for a
	// zero pointer. The copy has to happen here, before the buffer is handed off.
	string ret = Marshal.PtrToStringUni(cPtr);
    // The wrapper slot is null because this handle only carries the raw buffer pointer; no managed
    // object needs to be kept alive.
    global::System.Runtime.InteropServices.HandleRef pArray = new global::System.Runtime.InteropServices.HandleRef(null, cPtr);
    // Comes after the copy above; doing it first would read the buffer after handing it off.
    global::Common.CommonDotNet.DeleteArrayMemory(pArray);
    return ret;
  }

  public string getSecretKey() {
    // Same copy-then-hand-off order as getAccessKey; ret is complete before the buffer goes to
    // DeleteArrayMemory.
    global::System.IntPtr cPtr = global::Telemetry.TelemetryDotNetStaticPINVOKE.S3ConnectionSettings_getSecretKey(swigCPtr);
	string ret = Marshal.PtrToStringUni(cPtr);
    global::System.Runtime.InteropServices.HandleRef pArray = new global::System.Runtime.InteropServices.HandleRef(null, cPtr);
    global::Common.CommonDotNet.DeleteArrayMemory(pArray);
    return ret;
  }

  public string getRegion() {
    global::System.IntPtr cPtr = global::Telemetry.TelemetryDotNetStaticPINVOKE.S3ConnectionSettings_getRegion(swigCPtr);
	string ret = Marshal.PtrToStringUni(cPtr);
    global::System.Runtime.InteropServices.HandleRef pArray = new global::System.Runtime.InteropServices.HandleRef(null, cPtr);
    global::Common.CommonDotNet.DeleteArrayMemory(pArray);
    return ret;
  }

  public string getBucket() {
    // Same copy-then-hand-off order as getAccessKey, for the bucket name.
    global::System.IntPtr cPtr = global::Telemetry.TelemetryDotNetStaticPINVOKE.S3ConnectionSettings_getBucket(swigCPtr);
	string ret = Marshal.PtrToStringUni(cPtr);
    global::System.Runtime.InteropServices.HandleRef pArray = new global::System.Runtime.InteropServices.HandleRef(null, cPtr);
    global::Common.CommonDotNet.DeleteArrayMemory(pArray);
    return ret;
  }

  public string getKeyPrefix() {
    // Same copy-then-hand-off order as getAccessKey, for the key prefix.
    global::System.IntPtr cPtr = global::Telemetry.TelemetryDotNetStaticPINVOKE.S3ConnectionSettings_getKeyPrefix(swigCPtr);
	string ret = Marshal.PtrToStringUni(cPtr);
    global::System.Runtime.InteropServices.HandleRef pArray = new global::System.Runtime.InteropServices.HandleRef(null, cPtr);
    global::Common.CommonDotNet.DeleteArrayMemory(pArray);
    return ret;
  }

  /// <exception cref="global::System.ApplicationException">Thrown when an underlying C++ exception is raised.</exception>
  public void setAccessKey(string value) {
    // The managed string is passed straight to native code. Any native failure comes back as a
    // pending exception and is rethrown on the next line.
    global::Telemetry.TelemetryDotNetStaticPINVOKE.S3ConnectionSettings_setAccessKey(swigCPtr, value);
    if (global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <exception cref="global::System.ApplicationException">Thrown when an underlying C++ exception is raised.</exception>
  public void setSecretKey(string value) {
    global::Telemetry.TelemetryDotNetStaticPINVOKE.S3ConnectionSettings_setSecretKey(swigCPtr, value);
    if (global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <exception cref="global::System.ApplicationException">Thrown when an underlying C++ exception is raised.</exception>
  public void setRegion(string value) {
    global::Telemetry.TelemetryDotNetStaticPINVOKE.S3ConnectionSettings_setRegion(swigCPtr, value);
    if (global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <exception cref="global::System.ApplicationException">Thrown when an underlying C++ exception is raised.</exception>
  public void setBucket(string value) {
    global::Telemetry.TelemetryDotNetStaticPINVOKE.S3ConnectionSettings_setBucket(swigCPtr, value);
    if (global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <exception cref="global::System.ApplicationException">Thrown when an underlying C++ exception is raised.</exception>
  public void setKeyPrefix(string value) {
    // Same call-then-rethrow order as the other setters; the check must follow the native call, or
    // a failure would stay pending.
    global::Telemetry.TelemetryDotNetStaticPINVOKE.S3ConnectionSettings_setKeyPrefix(swigCPtr, value);
    if (global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
