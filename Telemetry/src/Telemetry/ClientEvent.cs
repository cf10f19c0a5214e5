/*
 * Wraps a native client event behind a managed IDisposable handle. The public constructor builds
 * the native object through TelemetryDotNetStaticPINVOKE and takes ownership of it, and the
 * accessors read fields back through the same pointer. Dispose or the finalizer releases the
 * object once. String fields arrive as native UTF-16 buffers that are copied and then passed to
 * DeleteArrayMemory, while optional fields arrive as new owned wrappers.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class ClientEvent : IDisposable {
  /// <summary>
  /// Pairs the native pointer with this wrapper, so the wrapper stays reachable for the length of
  /// each native call that receives it.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object on dispose; internal callers pass false
  /// for pointers they only borrow.
  /// </summary>
  protected bool swigCMemOwn;

  internal ClientEvent(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ClientEvent obj) {
    // A null wrapper maps to a zero handle, so native functions receive a null pointer and no
    // NullReferenceException is raised.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ClientEvent() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock stops concurrent or repeated calls from both deleting the object; clearing the flag
    // and zeroing the handle make every later call a no-op.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TelemetryDotNetStaticPINVOKE.delete_ClientEvent(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public ClientEvent(string component, string event_, Common.optionalString description, Common.optionalString details) : this(TelemetryDotNetStaticPINVOKE.new_ClientEvent(component, event_, Common.optionalString.getCPtr(description), Common.optionalString.getCPtr(details)), true) {
    // The native constructor reports failures through a pending-exception slot rather than by
    // throwing, so that slot is checked and its exception rethrown here.
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public TimeSpan utcTimestamp() {
    // The native value is a millisecond count; 1500 becomes a TimeSpan of 1.5 seconds.
    TimeSpan ret = TimeSpan.FromMilliseconds((double) TelemetryDotNetStaticPINVOKE.ClientEvent_utcTimestamp(swigCPtr));
    return ret;
  }

  public string component() {
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.ClientEvent_component(swigCPtr);
    // The string is copied into managed memory before the native buffer goes to DeleteArrayMemory,
    // so these steps must stay in this order.
    string ret = Marshal.PtrToStringUni(cPtr);
    HandleRef data = new HandleRef(null, cPtr);
    Common.CommonDotNet.DeleteArrayMemory(data);
    return ret;
  }

  public string event_() {
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.ClientEvent_event_(swigCPtr);
    string ret = Marshal.PtrToStringUni(cPtr);
    HandleRef data = new HandleRef(null, cPtr);
    Common.CommonDotNet.DeleteArrayMemory(data);
    return ret;
  }

  public Common.optionalString description() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.ClientEvent_description(swigCPtr), true);
    return ret;
  }

  public Common.optionalString details() {
    Common.optionalString ret = new Common.optionalString(TelemetryDotNetStaticPINVOKE.ClientEvent_details(swigCPtr), true);
    return ret;
  }

}

}
