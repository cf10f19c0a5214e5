/*
 * Exposes a native record of system-wide attributes (build, operating system, customer, product,
 * system identifiers and attribute maps) through read-only accessors. It is built either from
 * individual optional values or by combining an existing Global with product specifics and
 * customer attributes. Each accessor calls into the native object and wraps the returned pointer
 * in a new managed object that owns it, so callers should dispose what they read. Only the
 * constructors check for a pending native error; the accessors return directly.
 */
namespace Telemetry {
using System;
using System.Runtime.InteropServices;

public class Global : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership flag: when true, Dispose deletes the native object. It is protected, so subclasses
  /// can read or clear it.
  /// </summary>
  protected bool swigCMemOwn;

  internal Global(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // HandleRef ties the pointer to this wrapper, so the garbage collector keeps the wrapper, and
    // with it the native object, alive for the length of each native call.
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle instead of throwing, so callers can pass null straight
  /// through.
  /// </summary>
  internal static HandleRef getCPtr(Global obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Global() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // After an explicit release the finalizer has nothing left to do, so it is suppressed.
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Clearing the flag before deleting makes a repeated Dispose call, or a later finalizer
          // run, skip the delete.
          swigCMemOwn = false;
          TelemetryDotNetStaticPINVOKE.delete_Global(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Global(optionalBuild build, optionalOperatingSystem operatingSystem, optionalCustomer customer, Common.optionalString systemGuid, Common.optionalString systemSerial, Common.optionalString systemModel, Common.optionalString systemVersion, Common.optionalString systemFirmwareVersion, Common.optionalString boardSerial, Common.MapStringString otherAttributes, Common.MapStringString customerAttributes) : this(TelemetryDotNetStaticPINVOKE.new_Global__SWIG_0(optionalBuild.getCPtr(build), optionalOperatingSystem.getCPtr(operatingSystem), optionalCustomer.getCPtr(customer), Common.optionalString.getCPtr(systemGuid), Common.optionalString.getCPtr(systemSerial), Common.optionalString.getCPtr(systemModel), Common.optionalString.getCPtr(systemVersion), Common.optionalString.getCPtr(systemFirmwareVersion), Common.optionalString.getCPtr(boardSerial), Common.MapStringString.getCPtr(otherAttributes), Common.MapStringString.getCPtr(customerAttributes)), true) {
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passing null for global sends a zero handle, through getCPtr, to the native constructor.
  /// </summary>
  public Global(Global global, optionalProduct productSpecifics, Common.optionalMapStringString customerAttributes) : this(TelemetryDotNetStaticPINVOKE.new_Global__SWIG_1(Global.getCPtr(global), optionalProduct.getCPtr(productSpecifics), Common.optionalMapStringString.getCPtr(customerAttributes)), true) {
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public TimeSpan utcTimestamp() {
    // The native value is a millisecond count converted through double; for example, 1500 becomes
    // a TimeSpan of 1.5 seconds.
    TimeSpan ret = TimeSpan.FromMilliseconds((double)TelemetryDotNetStaticPINVOKE.Global_utcTimestamp(swigCPtr));
    return ret;
  }

  public optionalBuild build() {
    // The result wrapper owns its native object, so disposing it deletes that object and leaves
    // this Global untouched.
    optionalBuild ret = new optionalBuild(TelemetryDotNetStaticPINVOKE.Global_build(swigCPtr), true);
    return ret;
  }

  public optionalOperatingSystem operatingSystem() {
    optionalOperatingSystem ret = new optionalOperatingSystem(TelemetryDotNetStaticPINVOKE.Global_operatingSystem(swigCPtr), true);
    return ret;
  }

  public optionalCustomer customer() {
    optionalCustomer ret = new optionalCustomer(TelemetryDotNetStaticPINVOKE.Global_customer(swigCPtr), true);
    return ret;
  }

  public optionalProduct product() {
    optionalProduct ret = new optionalProduct(TelemetryDotNetStaticPINVOKE.Global_product(swigCPtr), true);
    return ret;
  }

  public Common.optionalString systemGuid() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.Global_systemGuid(swigCPtr), true);
    return ret;
  }

  public Common.optionalString systemSerial() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.Global_systemSerial(swigCPtr), true);
    return ret;
  }

  public Common.optionalString systemModel() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.Global_systemModel(swigCPtr), true);
    return ret;
  }

  public Common.optionalString systemVersion() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.Global_systemVersion(swigCPtr), true);
    return ret;
  }

  public Common.optionalString systemFirmwareVersion() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.Global_systemFirmwareVersion(swigCPtr), true);
    return ret;
  }

  public Common.optionalString boardSerial() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.Global_boardSerial(swigCPtr), true);
    return ret;
  }

  public Common.MapStringString otherAttributes() {
    Common.MapStringString ret = new Common.MapStringString(TelemetryDotNetStaticPINVOKE.Global_otherAttributes(swigCPtr), true);
    return ret;
  }

  public Common.MapStringString customerAttributes() {
    Common.MapStringString ret = new Common.MapStringString(TelemetryDotNetStaticPINVOKE.Global_customerAttributes(swigCPtr), true);
    return ret;
  }

}

}
