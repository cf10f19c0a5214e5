/*
 * Holds a native event record built from a type, an event string and an optional description, and
 * reads its fields and timestamp back from native code.
 */
namespace Telemetry {
using System;
using System.Runtime.InteropServices;

public class InstallUninstall : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal InstallUninstall(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(InstallUninstall obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~InstallUninstall() {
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
          TelemetryDotNetStaticPINVOKE.delete_InstallUninstall(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The description is optional and is passed by its wrapper's handle, while type and evt go as
  /// plain strings.
  /// </summary>
  public InstallUninstall(string type, string evt, Common.optionalString description) : this(TelemetryDotNetStaticPINVOKE.new_InstallUninstall(type, evt, Common.optionalString.getCPtr(description)), true) {
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public TimeSpan utcTimestamp() {
    // The native millisecond count becomes a TimeSpan through double; for example, 250 gives 0.25
    // seconds.
    TimeSpan ret = TimeSpan.FromMilliseconds((double)TelemetryDotNetStaticPINVOKE.InstallUninstall_utcTimestamp(swigCPtr));
    return ret;
  }

  public string type() {
    // Native code returns a UTF-16 buffer. The string is copied out with PtrToStringUni before the
    // buffer is released, and reversing that order would read freed memory.
    IntPtr instanceArray = TelemetryDotNetStaticPINVOKE.InstallUninstall_type(swigCPtr);
    string ret = Marshal.PtrToStringUni(instanceArray);
    HandleRef instanceArrayRef = new HandleRef(null, instanceArray);
    Common.CommonDotNet.DeleteArrayMemory(instanceArrayRef);
    return ret;
  }

  public string evt() {
    IntPtr instanceArray = TelemetryDotNetStaticPINVOKE.InstallUninstall_evt(swigCPtr);
    string ret = Marshal.PtrToStringUni(instanceArray);
    HandleRef instanceArrayRef = new HandleRef(null, instanceArray);
    Common.CommonDotNet.DeleteArrayMemory(instanceArrayRef);
    return ret;
  }

  public Common.optionalString description() {
    // Unlike type and evt, the optional description comes back as an owning wrapper rather than a
    // copied string.
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.InstallUninstall_description(swigCPtr), true);
    return ret;
  }

}

}
