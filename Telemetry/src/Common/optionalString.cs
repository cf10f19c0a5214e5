namespace Common {

using System;
using System.Runtime.InteropServices;

public class optionalString : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal optionalString(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(optionalString obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~optionalString() {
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
          CommonDotNet.delete_optionalString(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Returns a wrapper that owns the native optional built from v. The caller must dispose it to
  /// free the native object.
  /// </summary>
  public static optionalString makeOptional(string v) {
    optionalString ret = new optionalString(CommonDotNet.optionalString_makeOptional(v), true);
    return ret;
  }

  /// <summary>
  /// Also an owned wrapper. Dispose it like the one from makeOptional.
  /// </summary>
  public static optionalString none() {
    optionalString ret = new optionalString(CommonDotNet.optionalString_none(), true);
    return ret;
  }

}

}
