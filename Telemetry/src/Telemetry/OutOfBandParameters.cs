/*
 * Exposes six optional string settings held in a native object, each as a read-write property.
 * Setters pass the value's handle to a native setter. Getters wrap the returned pointer without
 * taking ownership, so those wrappers never free anything. The default constructor creates and
 * owns the native object, and Dispose releases it through the same handle and flag pattern as the
 * other wrappers.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class OutOfBandParameters : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Adopts a native pointer. cMemoryOwn decides whether Dispose deletes it.
  /// </summary>
  internal OutOfBandParameters(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(OutOfBandParameters obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~OutOfBandParameters() {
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
          // Cleared before the delete, so repeated Dispose calls free at most once.
          swigCMemOwn = false;
          TelemetryDotNetStaticPINVOKE.delete_OutOfBandParameters(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Common.optionalString model {
    set {
      // A null value reaches the native setter as a zero pointer.
      TelemetryDotNetStaticPINVOKE.OutOfBandParameters_model_set(swigCPtr, Common.optionalString.getCPtr(value));
    } 
    get {
      IntPtr cPtr = TelemetryDotNetStaticPINVOKE.OutOfBandParameters_model_get(swigCPtr);
      // A zero pointer yields null. Otherwise the wrapper is non-owning, so disposing it frees
      // nothing and the pointer comes from this object's native side.
      Common.optionalString ret = (cPtr == IntPtr.Zero) ? null : new Common.optionalString(cPtr, false);
      return ret;
    } 
  }

  public Common.optionalString os {
    set {
      TelemetryDotNetStaticPINVOKE.OutOfBandParameters_os_set(swigCPtr, Common.optionalString.getCPtr(value));
    } 
    get {
      IntPtr cPtr = TelemetryDotNetStaticPINVOKE.OutOfBandParameters_os_get(swigCPtr);
      // Like every getter in this class, this passes false, so this object's native side keeps its
      // storage.
      Common.optionalString ret = (cPtr == IntPtr.Zero) ? null : new Common.optionalString(cPtr, false);
      return ret;
    } 
  }

  public Common.optionalString build {
    set {
      TelemetryDotNetStaticPINVOKE.OutOfBandParameters_build_set(swigCPtr, Common.optionalString.getCPtr(value));
    } 
    get {
      IntPtr cPtr = TelemetryDotNetStaticPINVOKE.OutOfBandParameters_build_get(swigCPtr);
      Common.optionalString ret = (cPtr == IntPtr.Zero) ? null : new Common.optionalString(cPtr, false);
      return ret;
    } 
  }

  public Common.optionalString upload {
    set {
      TelemetryDotNetStaticPINVOKE.OutOfBandParameters_upload_set(swigCPtr, Common.optionalString.getCPtr(value));
    } 
    get {
      IntPtr cPtr = TelemetryDotNetStaticPINVOKE.OutOfBandParameters_upload_get(swigCPtr);
      Common.optionalString ret = (cPtr == IntPtr.Zero) ? null : new Common.optionalString(cPtr, false);
      return ret;
    } 
  }

  public Common.optionalString guid {
    set {
      TelemetryDotNetStaticPINVOKE.OutOfBandParameters_guid_set(swigCPtr, Common.optionalString.getCPtr(value));
    } 
    get {
      IntPtr cPtr = TelemetryDotNetStaticPINVOKE.OutOfBandParameters_guid_get(swigCPtr);
      Common.optionalString ret = (cPtr == IntPtr.Zero) ? null : new Common.optionalString(cPtr, false);
      return ret;
    } 
  }

  public Common.optionalString serial {
    set {
      // A null serial is passed as a zero pointer, as in the other setters.
      TelemetryDotNetStaticPINVOKE.OutOfBandParameters_serial_set(swigCPtr, Common.optionalString.getCPtr(value));
    } 
    get {
      IntPtr cPtr = TelemetryDotNetStaticPINVOKE.OutOfBandParameters_serial_get(swigCPtr);
      // Returns null when the native getter gives a zero pointer.
      Common.optionalString ret = (cPtr == IntPtr.Zero) ? null : new Common.optionalString(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Creates an empty native parameter set owned by this wrapper. The properties above fill it in.
  /// </summary>
  public OutOfBandParameters() : this(TelemetryDotNetStaticPINVOKE.new_OutOfBandParameters(), true) {
  }

}

}
