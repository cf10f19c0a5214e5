using System;

namespace Telemetry {
  internal partial class TelemetryDotNetStaticPINVOKE {
    protected class SWIGExceptionHelper {
    }

    protected class SWIGStringHelper {
    }

    /// <summary>
    /// An exception raised on the native side during a call, held for the calling thread until the
    /// wrapper rethrows it.
    /// </summary>
    public class SWIGPendingException {
      [ThreadStatic]
      private static Exception pendingException = null;

      public static bool Pending {
        get { return pendingException != null; }
      }

      public static Exception Retrieve() {
        Exception e = pendingException;
        pendingException = null;
        return e;
      }
    }
  }
}
