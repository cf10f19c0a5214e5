namespace Common {

using System;
using System.Runtime.InteropServices;

public class String_Vector : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal String_Vector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(String_Vector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~String_Vector() {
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
          CommonDotNet.delete_String_Vector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Creates a new native vector that this wrapper owns, so Dispose or the finalizer frees it.
  /// </summary>
  public String_Vector() : this(CommonDotNet.new_String_Vector(), true) {
  }

  /// <summary>
  /// The string is handed to the native vector and appended there.
  /// </summary>
  public void Add(string x) {
    CommonDotNet.String_Vector_Add(swigCPtr, x);
  }

}

}
