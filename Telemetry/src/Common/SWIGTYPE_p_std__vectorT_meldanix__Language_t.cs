using System;
using System.Runtime.InteropServices;

namespace Common {

/// <summary>
/// Opaque handle to a native object. It holds no ownership and never frees it.
/// </summary>
public class SWIGTYPE_p_std__vectorT_meldanix__Language_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_meldanix__Language_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_meldanix__Language_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_meldanix__Language_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
