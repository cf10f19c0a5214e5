/*
 * Wraps a native parameter-provider object and lets a managed subclass supply the answer to its
 * parameters() query. The public constructor creates the native object and takes ownership of it.
 * It then registers a callback only when the runtime type overrides parameters(), so native calls
 * reach the override through SwigDirectorMethodparameters. Managed calls to parameters() run the
 * override if there is one, or go straight to native code otherwise. Dispose or the finalizer
 * deletes the native object at most once.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class IOutOfBandProductParameterProvider : global::System.IDisposable {
  /// <summary>
  /// The HandleRef ties the native pointer to this wrapper, so the wrapper cannot be finalized
  /// while a native call is using the pointer.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper must delete the native object; Dispose clears it before deleting,
  /// so the delete runs at most once.
  /// </summary>
  private bool swigCMemOwnBase;
  /// <summary>
  /// Held in a field so the callback delegate stays reachable for as long as this wrapper does; it
  /// stays null when parameters() is not overridden.
  /// </summary>
  private SwigDelegateIOutOfBandProductParameterProvider_0 swigDelegate0;

  internal IOutOfBandProductParameterProvider(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(IOutOfBandProductParameterProvider obj) {
    // A null wrapper maps to a zero handle, so callers can pass null where native code takes a
    // pointer.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~IOutOfBandProductParameterProvider() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      // A zero handle means disposal already ran, so a second Dispose, or the finalizer after
      // Dispose, does nothing.
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          TelemetryDotNetStaticPINVOKE.delete_IOutOfBandProductParameterProvider(swigCPtr);
        }
        // The handle is zeroed even when the object was not owned, so later calls pass a null
        // pointer instead of a stale one.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  public virtual Common.MapStringString parameters() {
    global::System.IntPtr cPtr = TelemetryDotNetStaticPINVOKE.IOutOfBandProductParameterProvider_parameters(swigCPtr);
    // A zero pointer becomes null; otherwise the new map wrapper is marked as owner of the
    // returned native map.
    Common.MapStringString ret = (cPtr == global::System.IntPtr.Zero) ? null : new Common.MapStringString(cPtr, true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public IOutOfBandProductParameterProvider() : this(TelemetryDotNetStaticPINVOKE.new_IOutOfBandProductParameterProvider(), true) {
    // This runs after the chained constructor has set swigCPtr, which the connect call needs.
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("parameters", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateIOutOfBandProductParameterProvider_0(SwigDirectorMethodparameters);
    TelemetryDotNetStaticPINVOKE.IOutOfBandProductParameterProvider_director_connect(swigCPtr, swigDelegate0);
  }

  private bool SwigDerivedClassHasMethod(string methodName, global::System.Type[] methodTypes) {
    global::System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // GetType() gives the runtime type even inside the base constructor. If parameters() is not
    // overridden, its DeclaringType is this class, and a class is not its own subclass, so the
    // result is false.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(IOutOfBandProductParameterProvider));
    return hasDerivedMethod;
  }

  private global::System.IntPtr SwigDirectorMethodparameters() {
    // Hands the native caller the raw native pointer of the map returned by the managed override.
    return Common.MapStringString.getCPtr(parameters()).Handle;
  }

  public delegate global::System.IntPtr SwigDelegateIOutOfBandProductParameterProvider_0();

  private static global::System.Type[] swigMethodTypes0 = new global::System.Type[] {  };
}

}
