/*
 * Holds two optional text settings, an ETag and XML content, on a native object that the
 * parameterless constructor creates and owns. Unlike the method-style accessors of the record
 * types, these are read-write properties. Setters pass the value's native pointer, or a zero
 * pointer for null. Getters return a wrapper that points into this object's fields without owning
 * them.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class DatabaseThrottleConfiguration : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DatabaseThrottleConfiguration(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DatabaseThrottleConfiguration obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DatabaseThrottleConfiguration() {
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
          TelemetryDotNetStaticPINVOKE.delete_DatabaseThrottleConfiguration(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Common.optionalString optETag {
    set {
      // A null value reaches the native setter as a zero pointer through getCPtr.
      TelemetryDotNetStaticPINVOKE.DatabaseThrottleConfiguration_optETag_set(swigCPtr, Common.optionalString.getCPtr(value));
    } 
    get {
      IntPtr cPtr = TelemetryDotNetStaticPINVOKE.DatabaseThrottleConfiguration_optETag_get(swigCPtr);
      // The wrapper is created with ownership false, so it refers to storage held by this
      // configuration rather than to a separate owned copy.
      Common.optionalString ret = (cPtr == IntPtr.Zero) ? null : new Common.optionalString(cPtr, false);
      return ret;
    } 
  }

  public Common.optionalString optXMLContent {
    set {
      TelemetryDotNetStaticPINVOKE.DatabaseThrottleConfiguration_optXMLContent_set(swigCPtr, Common.optionalString.getCPtr(value));
    } 
    get {
      IntPtr cPtr = TelemetryDotNetStaticPINVOKE.DatabaseThrottleConfiguration_optXMLContent_get(swigCPtr);
      // Follows the same borrowing rule as optETag; a zero pointer yields null rather than an
      // empty wrapper.
      Common.optionalString ret = (cPtr == IntPtr.Zero) ? null : new Common.optionalString(cPtr, false);
      return ret;
    } 
  }

  public DatabaseThrottleConfiguration() : this(TelemetryDotNetStaticPINVOKE.new_DatabaseThrottleConfiguration(), true) {
  }

}

}
