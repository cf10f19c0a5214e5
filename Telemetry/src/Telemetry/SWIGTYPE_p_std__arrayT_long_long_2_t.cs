/*
 * Holds an opaque native pointer to a two-element long long array, used as the hash argument of
 * the throttle-hash methods. It owns nothing and frees nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace Telemetry {

public class SWIGTYPE_p_std__arrayT_long_long_2_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__arrayT_long_long_2_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__arrayT_long_long_2_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__arrayT_long_long_2_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
