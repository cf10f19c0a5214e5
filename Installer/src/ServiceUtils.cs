using System;
using System.Diagnostics;
using System.IO;
using Installer.PostAction;

namespace Installer
{
    /// <summary>
    /// The product's Windows service: one per install directory, named "Toolbox_" and the first 8
    /// characters of the directory's hash, running the product executable there. It is managed
    /// through sc.exe.
    /// </summary>
    internal static class ServiceUtils
    {
        private static string serviceName(string installDirectory)
        {
            // The same directory always yields the same name; the hash must have at least 8
            // characters.
            return "Toolbox_" + RemoveOldDirs.ComputeHashOfDir(installDirectory).Substring(0, 8);
        }

        /// <summary>
        /// Returns the sc.exe exit code, 0 on success, or -1 when it could not be started. The full
        /// System32 path avoids a search of PATH.
        /// </summary>
        private static int launchSc(string arguments)
        {
            try
            {
                var startInfo = new ProcessStartInfo(Path.Combine(Environment.SystemDirectory, "sc.exe"), arguments)
                {
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    WorkingDirectory = Environment.SystemDirectory
                };
                using (var process = Process.Start(startInfo))
                {
                    // Output is read to the end before WaitForExit; waiting first can hang once
                    // sc.exe fills the output pipe.
                    var output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    Logging.Log.Info("sc.exe {0} exited with {1}: {2}", arguments, process.ExitCode, output);
                    return process.ExitCode;
                }
            }
            catch (Exception ex)
            {
                Logging.Log.Error(ex, "Failed when sc.exe launched with arguments: " + arguments);
                return -1;
            }
        }

        /// <summary>
        /// The appstate setting written from --runinbackground, else the product default.
        /// </summary>
        public static bool ShouldServiceAutoStart()
        {
            var value = SQLiteUtils.GetAppstateValue(SQLiteUtils.AppstateDbPath(), "settings.allow.background.run");
            // A missing key, a failed read or any text other than "true" or "false" (case ignored)
            // falls back to the product default.
            return bool.TryParse(value, out var autoStart) ? autoStart : Constants.Codegen_RunInBackground;
        }

        private static bool installService(string installDirectory, string startType)
        {
            var name = serviceName(installDirectory);
            var binPath = Path.Combine(installDirectory, Constants.Codegen_Launch_ExecutableName);
            // An existing service is pointed at this directory and given the start type.
            var verb = launchSc($"query \"{name}\"") == 0 ? "config" : "create";
            // sc.exe needs the space after each "name=", as in "start= auto".
            return launchSc($"{verb} \"{name}\" binPath= \"{binPath}\" start= {startType} DisplayName= \"{Constants.Codegen_Uninstall_DisplayName}\"") == 0;
        }

        public static bool InstallServiceAsAutoStart(string installDirectory)
        {
            return installService(installDirectory, "auto");
        }

        public static bool InstallServiceAsManualStart(string installDirectory)
        {
            // "demand" is the sc.exe start type for manual start.
            return installService(installDirectory, "demand");
        }

        public static bool DeleteService(string installDirectory, string name)
        {
            Logging.Log.Info("Deleting service {0} while installing to {1}", name, installDirectory);
            // The stop result is ignored, so a service that is already stopped is still deleted.
            launchSc($"stop \"{name}\"");
            return launchSc($"delete \"{name}\"") == 0;
        }
    }
}
