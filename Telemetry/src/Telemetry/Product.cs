/*
 * Wraps a native product object behind a managed handle and deletes it at most once, from Dispose
 * or from the finalizer. The public constructor builds the native object from an optional factory
 * and rethrows any pending native exception. factory() returns a separate wrapper that owns its
 * own native value.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// @ingroup TelemetryDotNetStatic
///
/// The product
/// </summary>
public class Product : IDisposable {
  /// <summary>
  /// Raw native pointer, paired with this wrapper so the wrapper stays reachable during native
  /// calls; it is reset to a zero handle once disposed.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object; it is cleared before the delete, so
  /// a repeated Dispose cannot free it twice.
  /// </summary>
  protected bool swigCMemOwn;

  internal Product(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(Product obj) {
    // A null wrapper becomes a zero handle instead of throwing.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~Product() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          global::Telemetry.TelemetryDotNetStaticPINVOKE.delete_Product(swigCPtr);
        }
        // Runs even for a non-owned wrapper, so after Dispose no wrapper keeps pointing at native
        // memory.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  /// <exception cref="global::System.ApplicationException">Thrown when an underlying C++ exception is raised.</exception>
  public Product(optionalProductFactory factory) : this(global::Telemetry.TelemetryDotNetStaticPINVOKE.new_Product(optionalProductFactory.getCPtr(factory)), true) {
    if (global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw global::Telemetry.TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public optionalProductFactory factory() {
    // Ownership is true, so disposing the returned value frees only that value and leaves this
    // product alone.
    optionalProductFactory ret = new optionalProductFactory(global::Telemetry.TelemetryDotNetStaticPINVOKE.Product_factory(swigCPtr), true);
    return ret;
  }

}

}
