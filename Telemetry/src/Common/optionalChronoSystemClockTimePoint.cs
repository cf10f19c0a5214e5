namespace Common {

using System;
using System.Runtime.InteropServices;

public class optionalChronoSystemClockTimePoint : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal optionalChronoSystemClockTimePoint(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(optionalChronoSystemClockTimePoint obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~optionalChronoSystemClockTimePoint() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// After the first call the handle is zero, so later calls skip the native delete. A wrapper that
  /// never owned the object only drops its handle.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonDotNet.delete_optionalChronoSystemClockTimePoint(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

}

}
