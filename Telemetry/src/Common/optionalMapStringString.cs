namespace Common {

using System;
using System.Runtime.InteropServices;

public class optionalMapStringString : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal optionalMapStringString(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns the zero handle for null. Otherwise it returns the wrapper's own handle, which is also
  /// zero once the wrapper has been disposed.
  /// </summary>
  internal static HandleRef getCPtr(optionalMapStringString obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~optionalMapStringString() {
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
          CommonDotNet.delete_optionalMapStringString(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

}

}
