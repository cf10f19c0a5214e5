/*
 * Runs the post-install integrity check. It passes the path of an INTEGRITY file inside the
 * install directory, together with the directory itself, to the shared FileIntegrity check, and
 * returns that result. Start, failure and completion are reported to telemetry along the way.
 */
using System;
using System.IO;
using Common;

namespace Installer.PostAction
{
    class IntegrityCheck
    {
        [PostInstallAction(ActionOrder.IntegrityCheck)]
        public static bool ActionIntegrityCheck(string installDirectory)
        {
            Logging.Log.Trace("ActionIntegrityCheck");

            try
            {
                TelemetryHelper.pushTelemetryInstallRecord("post_install_action_integrity_check", "Started");

                var integrityCheckPath = Path.Combine(installDirectory, "INTEGRITY");

                var result = Common.IntegrityCheck.CSharp.FileIntegrity.checkDirectoryIntegrity(Logging.Log, integrityCheckPath, installDirectory);
                if (result == false)
                {
                    TelemetryHelper.pushTelemetryInstallRecord("failure_post_install_action_integrity_check", "1 or more files failed integrity check");
                    Logging.Log.Error("File integrity check failed for 1 or more files");
                }

                // The completion record is pushed even after a failed check. Only the returned
                // result tells the caller that files failed.
                TelemetryHelper.pushTelemetryInstallRecord("post_install_action_integrity_check", "Completed successfully");
                return result;
            }
            catch (Exception ex)
            {
                var message = "Exception occurred during integrity check";
                // Any exception, including one thrown by the telemetry calls above, is logged and
                // reported, and the action counts as failed.
                Logging.Log.Error(ex, message);
                TelemetryHelper.pushTelemetryExceptionRecord(ex, optionalString.makeOptional(message));
                return false;
            }
        }
    }
}
