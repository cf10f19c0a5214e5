/*
 * Wraps a native default provider of global data that also implements IGlobalDataProvider. Public
 * callers get instances from the static create method, which converts an optional
 * IDatabaseProvider to its native interface pointer and wraps the result with ownership.
 * globalData() then asks the native provider for a Global and returns it as an owned wrapper.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class DefaultGlobalDataProvider : IGlobalDataProvider, IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Although private and named differently here, this flag plays the same role as the ownership
  /// flag in the other wrappers: it decides whether Dispose deletes the native object.
  /// </summary>
  private bool swigCMemOwnBase;

  internal DefaultGlobalDataProvider(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DefaultGlobalDataProvider obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DefaultGlobalDataProvider() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          TelemetryDotNetStaticPINVOKE.delete_DefaultGlobalDataProvider(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  HandleRef IGlobalDataProvider.GetInterfaceCPtr() {
    // Turns the provider's own pointer into the pointer for its IGlobalDataProvider part; the
    // explicit implementation and the EditorBrowsable attribute keep this member out of normal
    // member lists.
    return new HandleRef(this, TelemetryDotNetStaticPINVOKE.DefaultGlobalDataProvider_IGlobalDataProvider_GetInterfaceCPtr(swigCPtr.Handle));
  }

  public static DefaultGlobalDataProvider create(IDatabaseProvider databaseProvider) {
    // A null database provider is sent as a zero pointer, so GetInterfaceCPtr is never called on
    // null.
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.DefaultGlobalDataProvider_create(databaseProvider == null ? new HandleRef(null, IntPtr.Zero) : databaseProvider.GetInterfaceCPtr());
    // If the native factory returns no object, create returns null instead of a wrapper around a
    // zero pointer.
    DefaultGlobalDataProvider ret = (cPtr == IntPtr.Zero) ? null : new DefaultGlobalDataProvider(cPtr, true);
    return ret;
  }

  public virtual Global globalData() {
    Global ret = new Global(TelemetryDotNetStaticPINVOKE.DefaultGlobalDataProvider_globalData(swigCPtr), true);
    // Any error the native globalData call reported is rethrown here as a managed exception.
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
