/*
 * Wraps a native optional 64-bit unsigned value: isPresent reports whether a value is held, and
 * get reads it. makeOptional and none build owned instances with and without a value. The
 * parameterless constructor also owns its native object.
 */
namespace Common {
  
using System;
using System.Runtime.InteropServices;

public class optionalUint64 : IDisposable {
  /// <summary>
  /// Native pointer. It is zero after disposal, when calls pass a null pointer.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal optionalUint64(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(optionalUint64 obj) { return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr; }

  ~optionalUint64() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock plus zero check mean the native object is deleted at most once, even if Dispose
    // runs again or the finalizer follows.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonDotNet.delete_optionalUint64(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public virtual ulong get() {
    ulong ret = CommonDotNet.optionalUint64_get(swigCPtr);
    return ret;
  }

  public virtual bool isPresent() {
    bool ret = CommonDotNet.optionalUint64_isPresent(swigCPtr);
    return ret;
  }

  public static optionalUint64 makeOptional(ulong v) {
    // Created as owner (true), so disposing the result deletes the native optional.
    optionalUint64 ret = new optionalUint64(CommonDotNet.optionalUint64_makeOptional(v), true);
    return ret;
  }

  public static optionalUint64 none() {
    // Owned empty optional. isPresent on it reports the native answer for the none case.
    optionalUint64 ret = new optionalUint64(CommonDotNet.optionalUint64_none(), true);
    return ret;
  }

  public optionalUint64() : this(CommonDotNet.new_optionalUint64(), true) {
  }

}

}
