/*
 * Carries an error report in native memory: a required component name plus an optional source,
 * 64-bit code, message, description and details. The timestamp comes from native code, since the
 * constructor takes none. The constructor passes each optional wrapper's pointer, or zero for
 * null, and takes ownership of the new record. Accessors copy the component string and free its
 * buffer, or return fresh owned wrappers for the optional fields.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class ErrorRecord : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Used for pointers obtained elsewhere; cMemoryOwn decides whether Dispose deletes the native
  /// record.
  /// </summary>
  internal ErrorRecord(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ErrorRecord obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ErrorRecord() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Explicit Dispose (disposing true) and the finalizer (disposing false) both arrive here; the
    // argument goes unused because only native memory is released.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TelemetryDotNetStaticPINVOKE.delete_ErrorRecord(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Each null optional argument is passed as a zero pointer through its getCPtr.
  /// </summary>
  public ErrorRecord(string component, Common.optionalString source, Common.optionalInt64 code, Common.optionalString message, Common.optionalString description, Common.optionalString details) : this(TelemetryDotNetStaticPINVOKE.new_ErrorRecord(component, Common.optionalString.getCPtr(source), Common.optionalInt64.getCPtr(code), Common.optionalString.getCPtr(message), Common.optionalString.getCPtr(description), Common.optionalString.getCPtr(details)), true) {
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public TimeSpan utcTimestamp() {
    // The millisecond count is widened to double before conversion; 60000 gives one minute.
    TimeSpan ret = TimeSpan.FromMilliseconds((double) TelemetryDotNetStaticPINVOKE.ErrorRecord_utcTimestamp(swigCPtr));
    return ret;
  }

  public string component() {
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.ErrorRecord_component(swigCPtr);
    string ret = Marshal.PtrToStringUni(cPtr);
    HandleRef data = new HandleRef(null, cPtr);
    // Runs only after the copy on the line above; reversing the two steps would read a released
    // buffer.
    Common.CommonDotNet.DeleteArrayMemory(data);
    return ret;
  }

  public Common.optionalString source() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.ErrorRecord_source(swigCPtr), true);
    return ret;
  }

  public Common.optionalInt64 code() {
    // Each call returns the code in a new owned optionalInt64 wrapper.
    Common.optionalInt64 ret = new Common.optionalInt64(TelemetryDotNetStaticPINVOKE.ErrorRecord_code(swigCPtr), true);
    return ret;
  }

  public Common.optionalString message() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.ErrorRecord_message(swigCPtr), true);
    return ret;
  }

  public Common.optionalString description() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.ErrorRecord_description(swigCPtr), true);
    return ret;
  }

  public Common.optionalString details() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.ErrorRecord_details(swigCPtr), true);
    return ret;
  }

}

}
