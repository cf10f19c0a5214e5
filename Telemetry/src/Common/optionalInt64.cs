namespace Common {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Native-backed value. Dispose it when done rather than waiting for the finalizer, which frees the
/// native object only at an unpredictable time.
/// </summary>
public class optionalInt64 : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal optionalInt64(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(optionalInt64 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~optionalInt64() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonDotNet.delete_optionalInt64(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

}

}
