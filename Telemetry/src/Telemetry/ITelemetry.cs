/*
 * Wraps the native telemetry object. Records of many types are pushed into it, stored records are
 * uploaded, and three queue-work methods drive the throttle, upload and database-store steps. Each
 * public method forwards to one native entry point with this wrapper's handle and the handles of
 * its arguments, then rethrows any exception the native side left pending. Every method is
 * virtual, but no callback is registered here, so an override changes only what managed callers
 * get. Disposal deletes the native object only when this wrapper owns it.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class ITelemetry : global::System.IDisposable {
  /// <summary>
  /// Handle to the native telemetry object; it is zero after disposal, and every method passes it
  /// on unchanged.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// Decides whether disposal deletes the native object or merely forgets it.
  /// </summary>
  private bool swigCMemOwnBase;

  /// <summary>
  /// This constructor only wraps an existing pointer, and the class has no public constructor, so
  /// managed code cannot create a native telemetry object through this type.
  /// </summary>
  internal ITelemetry(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(ITelemetry obj) {
    // Null maps to a zero handle, letting callers pass null where a native pointer is expected.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~ITelemetry() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Finalization is suppressed after explicit disposal; if the finalizer still ran, Dispose
    // would find a zero handle and do nothing.
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock serializes an explicit Dispose against other calls that lock this same object.
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          TelemetryDotNetStaticPINVOKE.delete_ITelemetry(swigCPtr);
        }
        // Zeroed whether or not the object was owned, so methods called after disposal pass a null
        // pointer.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Shutting down does not dispose this wrapper; the native object is deleted only by Dispose or
  /// the finalizer.
  /// </summary>
  public virtual void shutdown() {
    TelemetryDotNetStaticPINVOKE.ITelemetry_shutdown(swigCPtr);
    // A native error raised during shutdown surfaces here as a managed exception.
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// These overloads differ only in record type, and the compiler picks one by the argument's
  /// static type, not its runtime type. For example, a variable declared as Click binds to
  /// pushRecord(Click), which calls ITelemetry_pushRecord__SWIG_1. Only the record's native handle
  /// crosses the boundary.
  /// </summary>
  public virtual void pushRecord(ClientEvent record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_0(swigCPtr, ClientEvent.getCPtr(record));
    // Each overload checks for a pending native exception after the push, so a rejected record
    // throws in the caller.
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(Click record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_1(swigCPtr, Click.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(ErrorRecord record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_2(swigCPtr, ErrorRecord.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(ExceptionRecord record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_3(swigCPtr, ExceptionRecord.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(InstallUninstall record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_4(swigCPtr, InstallUninstall.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(View record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_5(swigCPtr, View.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(Launch record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_6(swigCPtr, Launch.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(Addon record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_7(swigCPtr, Addon.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(AddonAction record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_8(swigCPtr, AddonAction.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(Warranty record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_9(swigCPtr, Warranty.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(JsonError record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_10(swigCPtr, JsonError.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(JsonInitAckSettings record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_11(swigCPtr, JsonInitAckSettings.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(JsonMessage record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_12(swigCPtr, JsonMessage.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(JsonNotification record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_13(swigCPtr, JsonNotification.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(Alert record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_14(swigCPtr, Alert.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(ApplicationCrash record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_15(swigCPtr, ApplicationCrash.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(DriverIssue record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_16(swigCPtr, DriverIssue.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The overloads from here on follow the same pattern, with entry-point suffixes running from 17
  /// to 27.
  /// </summary>
  public virtual void pushRecord(OSCrash record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_17(swigCPtr, OSCrash.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(OSHibernateTime record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_18(swigCPtr, OSHibernateTime.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(OSShutdownTime record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_19(swigCPtr, OSShutdownTime.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(OSSleepTime record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_20(swigCPtr, OSSleepTime.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(OSStartupTime record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_21(swigCPtr, OSStartupTime.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(OSUnexpectedShutdown record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_22(swigCPtr, OSUnexpectedShutdown.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(UpdaterLaunched record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_23(swigCPtr, UpdaterLaunched.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(UpdaterAvailableProductUpdate record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_24(swigCPtr, UpdaterAvailableProductUpdate.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(UpdaterDownloadProductUpdate record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_25(swigCPtr, UpdaterDownloadProductUpdate.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void pushRecord(UpdaterExecuteInstaller record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_26(swigCPtr, UpdaterExecuteInstaller.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This is the last of 28 overloads. Its suffix is 27 because the numbering starts at 0.
  /// </summary>
  public virtual void pushRecord(SystemInformationCollection record) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_pushRecord__SWIG_27(swigCPtr, SystemInformationCollection.getCPtr(record));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// component is passed as a plain string, while the other five arguments are wrapper objects of
  /// which only the native handles are passed.
  /// </summary>
  public virtual void createAndPushRecordError(string component, Common.optionalString source, Common.optionalInt64 code, Common.optionalString message, Common.optionalString description, Common.optionalString details) {
    TelemetryDotNetStaticPINVOKE.ITelemetry_createAndPushRecordError(swigCPtr, component, Common.optionalString.getCPtr(source), Common.optionalInt64.getCPtr(code), Common.optionalString.getCPtr(message), Common.optionalString.getCPtr(description), Common.optionalString.getCPtr(details));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual bool uploadStoredRecords() {
    // The boolean comes straight from the native call, which this wrapper waits on before checking
    // for a pending exception.
    bool ret = TelemetryDotNetStaticPINVOKE.ITelemetry_uploadStoredRecords(swigCPtr);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The three work methods take no arguments and return nothing, so the only result a managed
  /// caller can see is an exception rethrown from a pending native error.
  /// </summary>
  public virtual void workThrottleQueue() {
    TelemetryDotNetStaticPINVOKE.ITelemetry_workThrottleQueue(swigCPtr);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This is one synchronous native call, like the throttle and database-store work methods around
  /// it.
  /// </summary>
  public virtual void workUploadQueue() {
    TelemetryDotNetStaticPINVOKE.ITelemetry_workUploadQueue(swigCPtr);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void workDatabaseStoreQueue() {
    TelemetryDotNetStaticPINVOKE.ITelemetry_workDatabaseStoreQueue(swigCPtr);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
