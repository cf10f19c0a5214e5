/*
 * Holds an opaque native pointer to an optional Linux record. It only hands that pointer to native
 * calls through getCPtr, never frees it, and maps a null wrapper to a zero pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Telemetry {

public class SWIGTYPE_p_boost__optionalT_telemetry__records__operatingSystem__Linux_t {
  private HandleRef swigCPtr;

  /// <summary>
  /// futureUse is ignored; the pointer is stored without taking ownership.
  /// </summary>
  internal SWIGTYPE_p_boost__optionalT_telemetry__records__operatingSystem__Linux_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_boost__optionalT_telemetry__records__operatingSystem__Linux_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_boost__optionalT_telemetry__records__operatingSystem__Linux_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
