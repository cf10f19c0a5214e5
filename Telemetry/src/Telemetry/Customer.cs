/*
 * Manages a native customer object that holds an optional Torritix value. The constructor creates
 * and owns it, torritix() reads the value back as a new owned optionalCustomerTorritix, and
 * Dispose or the finalizer deletes it once through TelemetryDotNetStaticPINVOKE.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class Customer : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal Customer(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Customer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Customer() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock keeps the finalizer path and explicit calls from deleting the native object twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TelemetryDotNetStaticPINVOKE.delete_Customer(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// A null torritix is passed as a zero pointer.
  /// </summary>
  public Customer(optionalCustomerTorritix torritix) : this(TelemetryDotNetStaticPINVOKE.new_Customer(optionalCustomerTorritix.getCPtr(torritix)), true) {
    // Errors raised while building the native customer surface here as a managed exception.
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public optionalCustomerTorritix torritix() {
    // Each call returns a separate wrapper that owns its native result, so the caller should
    // dispose it.
    optionalCustomerTorritix ret = new optionalCustomerTorritix(TelemetryDotNetStaticPINVOKE.Customer_torritix(swigCPtr), true);
    return ret;
  }

}

}
