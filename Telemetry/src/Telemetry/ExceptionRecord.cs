/*
 * Stores a captured exception in native memory: a required message, an optional source, data and
 * source details, and a stack trace as a native string vector. The constructor builds and owns the
 * native record from these inputs. Accessors return either a managed string, copied from a native
 * buffer that is then freed, or newly owned wrappers for the vector and the optional parts. The
 * record stays unchanged until Dispose deletes it.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class ExceptionRecord : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ExceptionRecord(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExceptionRecord obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExceptionRecord() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      // A wrapper that is already disposed has a zero handle and skips all native work.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TelemetryDotNetStaticPINVOKE.delete_ExceptionRecord(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The stack trace vector is passed by pointer; a null vector arrives as a zero pointer.
  /// </summary>
  public ExceptionRecord(string message, Common.optionalString source, Common.String_Vector stackTrace, Common.optionalString data, Common.optionalString sourceDetails) : this(TelemetryDotNetStaticPINVOKE.new_ExceptionRecord(message, Common.optionalString.getCPtr(source), Common.String_Vector.getCPtr(stackTrace), Common.optionalString.getCPtr(data), Common.optionalString.getCPtr(sourceDetails)), true) {
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public TimeSpan utcTimestamp() {
    TimeSpan ret = TimeSpan.FromMilliseconds((double) TelemetryDotNetStaticPINVOKE.ExceptionRecord_utcTimestamp(swigCPtr));
    return ret;
  }

  public string message() {
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.ExceptionRecord_message(swigCPtr);
    string ret = Marshal.PtrToStringUni(cPtr);
    // This local HandleRef only carries the buffer pointer to DeleteArrayMemory; no managed object
    // owns the buffer, so null is given as the wrapper.
    HandleRef data = new HandleRef(null, cPtr);
    Common.CommonDotNet.DeleteArrayMemory(data);
    return ret;
  }

  public Common.optionalString source() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.ExceptionRecord_source(swigCPtr), true);
    return ret;
  }

  public Common.String_Vector stackTrace() {
    // Each call yields a distinct owned String_Vector, so repeated calls create separate wrappers
    // that each need disposing.
    Common.String_Vector ret = new Common.String_Vector(TelemetryDotNetStaticPINVOKE.ExceptionRecord_stackTrace(swigCPtr), true);
    return ret;
  }

  public Common.optionalString data() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.ExceptionRecord_data(swigCPtr), true);
    return ret;
  }

  public Common.optionalString sourceDetails() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.ExceptionRecord_sourceDetails(swigCPtr), true);
    return ret;
  }

}

}
