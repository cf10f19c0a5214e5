namespace Common {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native optional duration. A null instance is passed as a zero handle, as in the timeout
/// overloads of uploadData and uploadDataBatch.
/// </summary>
public class optionalChronoMilliseconds : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal optionalChronoMilliseconds(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(optionalChronoMilliseconds obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~optionalChronoMilliseconds() {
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
          CommonDotNet.delete_optionalChronoMilliseconds(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

}

}
