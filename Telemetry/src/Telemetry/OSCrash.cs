/*
 * Wraps a native crash record behind a handle. The public constructor builds that record from a
 * timestamp, two strings, a string vector and a set of optional driver and device fields, and each
 * getter reads one field back through TelemetryDotNetStaticPINVOKE. Every member shares the handle
 * in swigCPtr. The flag swigCMemOwn decides whether Dispose or the finalizer deletes the native
 * object. After disposal the handle is zero, so getters pass a zero pointer to the native side.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class OSCrash : IDisposable {
  /// <summary>
  /// HandleRef pairs the native pointer with this wrapper, so the wrapper stays reachable for as
  /// long as a native call that receives it is running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object. The public constructor sets it, and the
  /// internal constructor takes it from its caller.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Adopts an existing native pointer. Pass false when something else frees that memory; otherwise
  /// Dispose will delete it.
  /// </summary>
  internal OSCrash(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers hand this object to native calls. A null object maps to a zero pointer
  /// instead of throwing.
  /// </summary>
  internal static HandleRef getCPtr(OSCrash obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, and releases the native object on that path.
  /// </summary>
  ~OSCrash() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Dispose(true) has already released the native object, so the finalizer would have nothing
    // left to do.
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Serialises concurrent Dispose calls on one instance, so the delete runs at most once.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete, so a repeated call skips the delete even if the
          // first one threw.
          swigCMemOwn = false;
          TelemetryDotNetStaticPINVOKE.delete_OSCrash(swigCPtr);
        }
        // Zeroing the handle turns every later Dispose into a no-op. A non-owning wrapper drops
        // its pointer here without freeing it.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The cast truncates the TimeSpan to whole milliseconds: 1500.7 ms is sent as 1500. Optional
  /// arguments passed as null reach native code as zero pointers through getCPtr. The new native
  /// object is owned by this wrapper.
  /// </summary>
  public OSCrash(TimeSpan utcTimestamp, string reportId, string code, Common.String_Vector parameters, Common.optionalString dumpPath, Common.optionalChronoMilliseconds bsodTimestamp, Common.optionalString probableCauseDevice, Common.optionalString probableCauseDriver, Common.optionalUint32 probableCauseDriverTimestamp, Common.optionalString probableCauseDriverChecksum, Common.optionalString currentDriver, Common.optionalUint32 currentDriverTimestamp, Common.optionalString currentDriverChecksum, Common.optionalString currentDriverVersion, Common.optionalString currentDriverVendor) : this(TelemetryDotNetStaticPINVOKE.new_OSCrash((ulong)utcTimestamp.TotalMilliseconds, reportId, code, Common.String_Vector.getCPtr(parameters), Common.optionalString.getCPtr(dumpPath), Common.optionalChronoMilliseconds.getCPtr(bsodTimestamp), Common.optionalString.getCPtr(probableCauseDevice), Common.optionalString.getCPtr(probableCauseDriver), Common.optionalUint32.getCPtr(probableCauseDriverTimestamp), Common.optionalString.getCPtr(probableCauseDriverChecksum), Common.optionalString.getCPtr(currentDriver), Common.optionalUint32.getCPtr(currentDriverTimestamp), Common.optionalString.getCPtr(currentDriverChecksum), Common.optionalString.getCPtr(currentDriverVersion), Common.optionalString.getCPtr(currentDriverVendor)), true) {
    // Rethrows any exception recorded while the native constructor ran, so the caller receives no
    // wrapper in that case.
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public TimeSpan utcTimestamp() {
    // Reverses the constructor's conversion: a native value of 1500 gives a TimeSpan of 1.5
    // seconds.
    TimeSpan ret = TimeSpan.FromMilliseconds(TelemetryDotNetStaticPINVOKE.OSCrash_utcTimestamp(swigCPtr));
    return ret;
  }

  public string reportId() {
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.OSCrash_reportId(swigCPtr);
    // Copies the native UTF-16 text into a managed string. This must happen before the buffer is
    // released two lines below.
    string ret = Marshal.PtrToStringUni(cPtr);
    HandleRef h = new HandleRef(null, cPtr);
    // Releases the buffer the native getter returned. The managed string built above does not
    // depend on it.
    Common.CommonDotNet.DeleteArrayMemory(h);
    return ret;
  }

  public string code() {
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.OSCrash_code(swigCPtr);
    string ret = Marshal.PtrToStringUni(cPtr);
    HandleRef h = new HandleRef(null, cPtr);
    Common.CommonDotNet.DeleteArrayMemory(h);
    return ret;
  }

  public Common.String_Vector parameters() {
    // The wrapper takes ownership of the returned vector, so disposing it deletes that native
    // vector. Each call yields a separate wrapper.
    Common.String_Vector ret = new Common.String_Vector(TelemetryDotNetStaticPINVOKE.OSCrash_parameters(swigCPtr), true);
    return ret;
  }

  public Common.optionalString dumpPath() {
    // Follows the same ownership rule as parameters(): the caller owns the returned optional and
    // should dispose it.
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.OSCrash_dumpPath(swigCPtr), true);
    return ret;
  }

  public Common.optionalChronoMilliseconds bsodTimestamp() {
    Common.optionalChronoMilliseconds ret = new Common.optionalChronoMilliseconds(TelemetryDotNetStaticPINVOKE.OSCrash_bsodTimestamp(swigCPtr), true);
    return ret;
  }

  public Common.optionalString probableCauseDevice() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.OSCrash_probableCauseDevice(swigCPtr), true);
    return ret;
  }

  public Common.optionalString probableCauseDriver() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.OSCrash_probableCauseDriver(swigCPtr), true);
    return ret;
  }

  public Common.optionalUint32 probableCauseDriverTimestamp() {
    Common.optionalUint32 ret = new Common.optionalUint32(TelemetryDotNetStaticPINVOKE.OSCrash_probableCauseDriverTimestamp(swigCPtr), true);
    return ret;
  }

  public Common.optionalString probableCauseDriverChecksum() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.OSCrash_probableCauseDriverChecksum(swigCPtr), true);
    return ret;
  }

  public Common.optionalString currentDriver() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.OSCrash_currentDriver(swigCPtr), true);
    return ret;
  }

  public Common.optionalUint32 currentDriverTimestamp() {
    Common.optionalUint32 ret = new Common.optionalUint32(TelemetryDotNetStaticPINVOKE.OSCrash_currentDriverTimestamp(swigCPtr), true);
    return ret;
  }

  public Common.optionalString currentDriverChecksum() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.OSCrash_currentDriverChecksum(swigCPtr), true);
    return ret;
  }

  public Common.optionalString currentDriverVersion() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.OSCrash_currentDriverVersion(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// Like every optional getter in this class, this passes true, so the result owns its native
  /// value.
  /// </summary>
  public Common.optionalString currentDriverVendor() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.OSCrash_currentDriverVendor(swigCPtr), true);
    return ret;
  }

}

}
