/*
 * Wraps a native optional 8-bit unsigned value with the same shape as the 64-bit wrapper.
 * isPresent tells whether a byte is held and get reads it. makeOptional, none and the
 * parameterless constructor each return an owned native object.
 */
namespace Common {
  
using System;
using System.Runtime.InteropServices;

public class optionalUint8 : IDisposable {
  /// <summary>
  /// Native pointer. It is zeroed when the wrapper is disposed.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal optionalUint8(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(optionalUint8 obj) { return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr; }

  ~optionalUint8() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Serialized disposal: only an owned, non-zero handle triggers delete_optionalUint8.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonDotNet.delete_optionalUint8(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public virtual byte get() {
    byte ret = CommonDotNet.optionalUint8_get(swigCPtr);
    return ret;
  }

  public virtual bool isPresent() {
    bool ret = CommonDotNet.optionalUint8_isPresent(swigCPtr);
    return ret;
  }

  public static optionalUint8 makeOptional(byte v) {
    // Owning wrapper around a native optional holding v. Dispose frees it.
    optionalUint8 ret = new optionalUint8(CommonDotNet.optionalUint8_makeOptional(v), true);
    return ret;
  }

  public static optionalUint8 none() {
    // Owned native optional created without a value.
    optionalUint8 ret = new optionalUint8(CommonDotNet.optionalUint8_none(), true);
    return ret;
  }

  public optionalUint8() : this(CommonDotNet.new_optionalUint8(), true) {
  }

}

}
