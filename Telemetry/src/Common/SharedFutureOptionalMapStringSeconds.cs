/*
 * Wraps a native shared future whose result is an optional map from strings to seconds, forwarding
 * get and wait to native code. A future made with the public constructor is owned and deleted on
 * disposal.
 */
namespace Common {
  
using System;
using System.Runtime.InteropServices;

public class SharedFutureOptionalMapStringSeconds : IDisposable {
  /// <summary>
  /// Native pointer. It is zeroed once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SharedFutureOptionalMapStringSeconds(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SharedFutureOptionalMapStringSeconds obj) { return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr; }

  ~SharedFutureOptionalMapStringSeconds() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock and zero check keep disposal to a single native delete.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonDotNet.delete_SharedFutureOptionalMapStringSeconds(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public virtual optionalMapStringSeconds get() {
    // The result wrapper is built with ownership false. Disposing it leaves the native value in
    // place.
    optionalMapStringSeconds ret = new optionalMapStringSeconds(CommonDotNet.SharedFutureOptionalMapStringSeconds_get(swigCPtr), false);
    return ret;
  }

  public virtual void wait() {
    CommonDotNet.SharedFutureOptionalMapStringSeconds_wait(swigCPtr);
  }

  /// <summary>
  /// Owns the new native future, so Dispose deletes it.
  /// </summary>
  public SharedFutureOptionalMapStringSeconds() : this(CommonDotNet.new_SharedFutureOptionalMapStringSeconds(), true) {
  }

}

}
