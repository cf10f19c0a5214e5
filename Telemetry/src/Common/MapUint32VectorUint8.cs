namespace Common {

using System;
using System.Runtime.InteropServices;

public class MapUint32VectorUint8 : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal MapUint32VectorUint8(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so callers can pass null straight through to the native
  /// side without a check.
  /// </summary>
  internal static HandleRef getCPtr(MapUint32VectorUint8 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MapUint32VectorUint8() {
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
          CommonDotNet.delete_MapUint32VectorUint8(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

}

}
