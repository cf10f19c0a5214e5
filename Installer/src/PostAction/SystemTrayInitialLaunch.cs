/*
 * Runs as a post-install action that starts SystemTray.exe from the install directory. The launch
 * is gated by a build-level switch from FactoryHelper and by a boolean setting read from an SQLite
 * appstate database under the telemetry app data directory. In session 0 it never starts the
 * executable directly. It acts only if SystemTray processes under the install's parent directory
 * are already running, then asks schtasks to run the tray scheduled task; if that request fails,
 * it kills running tray processes whose file version differs from the installer's. Outside session
 * 0 it starts the executable directly with a hidden window. Outcomes go to the log and to
 * telemetry, and only a failed launch attempt returns false.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Installer.PostAction
{
    /// <summary>
    /// All members are static; LaunchSchTasks-free helpers here feed LaunchSystemTray.
    /// </summary>
    class SystemTrayInitialLaunch
    {
        /// <summary>
        /// First throws when no process has the id; that exception is logged and turned into null.
        /// </summary>
        private static Process GetProcessByPid(int pid)
        {
            try
            {
                return Process.GetProcesses().First(x => x.Id == pid);
            }
            catch (Exception e)
            {
                Logging.Log.Error(e, "GetProcessByPid");
                return null;
            }
        }

        /// <summary>
        /// Returns true only when the setting exists and parses as boolean true. A missing, blank
        /// or unparsable value returns false, and so does any exception, such as an unreadable
        /// database. For example, "True" or "true" gives true, while "1" gives false because
        /// Boolean.TryParse accepts only true/false text.
        /// </summary>
        static bool shouldLaunchSystemTray()
        {
            try
            {
                // Reads from appDataDir\datastore\appstate.db.
                var appDataDir = TelemetryHelper.appDataDirectory();
                var datastoreDir = Path.Combine(appDataDir, "datastore");
                var dbPath = Path.Combine(datastoreDir, "appstate.db");

                bool shouldLaunch = false;
                string settingKey = "settings.allow.background.run";
                string settingValue = SQLiteUtils.GetAppstateValue(dbPath, settingKey);

                if (settingValue == null || (settingValue != null && String.IsNullOrWhiteSpace(settingValue)))
                {
                    Logging.Log.Info("shouldLaunchSystemTray() did not find settings.allow.background.run");
                    return false;
                }
                else
                {
                    Logging.Log.Info($"shouldLaunchSystemTray() - Found run in background in appstate has value: {settingValue}");

                    if (Boolean.TryParse(settingValue, out shouldLaunch))
                    {
                        Logging.Log.Info($"shouldLaunchSystemTray() - Run in background parsed from appstate value: {shouldLaunch.ToString().ToLower()}");
                        return shouldLaunch;
                    }
                    else
                    {
                        Logging.Log.Info("shouldLaunchSystemTray() - Could not parse settings.allow.background.run");
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Log.Error(e, "shouldLaunchSystemTray()");
                return false;
            }
        }

        /// <summary>
        /// If the version resource cannot be read, the sentinel keeps the comparison in
        /// killOldSystemTrayProcesses working. A tray whose version failed to read then differs
        /// from the installer's version and is killed, unless the installer's own read also failed.
        /// </summary>
        public static string getFileVersion(string filePath)
        {
            try
            {
                return FileVersionInfo.GetVersionInfo(filePath).FileVersion;
            }
            catch (Exception e)
            {
                string msg = $"Could not extract build version (BDID) from file: {filePath}";
                Logging.Log.Error(e, msg);
                // Assemblies can never have a file version of NONE, so this is safe
                return "NONE";
            }
        }

        /// <summary>
        /// Compares each process's executable file version with the running installer's file
        /// version and kills only the ones that differ. An exception on one process, such as
        /// MainModule access or Kill failing, ends the loop and leaves later processes untouched;
        /// it is only logged.
        /// </summary>
        public static void killOldSystemTrayProcesses(Process[] systemTrayProcesses)
        {
            try
            {
                var installerBuildVersion = getFileVersion(System.Reflection.Assembly.GetExecutingAssembly().Location);

                foreach (var systemTrayProcess in systemTrayProcesses)
                {
                    var systemTrayFilePath = systemTrayProcess.MainModule.FileName;
                    var systemTrayProcessBuildVersion = getFileVersion(systemTrayFilePath);
                    if (installerBuildVersion != systemTrayProcessBuildVersion)
                    {
                        Logging.Log.Info("Killing old SystemTray process that has version: {0},  found at: {1}", systemTrayProcessBuildVersion, systemTrayFilePath);
                        systemTrayProcess.Kill();
                    }
                    else
                    {
                        Logging.Log.Info("Not killing current SystemTray process that has version: {0},  found at: {1}", systemTrayProcessBuildVersion, systemTrayFilePath);
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Log.Error(e, "Error occured when trying to kill SystemTray.exes");
            }
        }

        /// <summary>
        /// Returns false only when a launch attempt itself fails; a disabled build, an off setting,
        /// a missing executable, no running tray in session 0, and unexpected exceptions all return
        /// true.
        /// </summary>
        [PostInstallAction(11)]
        public static bool LaunchSystemTray(string installDirectory)
        {
            Logging.Log.Trace("LaunchSystemTray");

            // A missing executable is recorded as a failure in telemetry but still returns true,
            // so the install is not failed for it.
            var systemTrayExePath = Path.Combine(installDirectory, "SystemTray.exe");
            if (File.Exists(systemTrayExePath))
            {
                try
                {
                    // The build-level switch is checked before the database is read.
                    if (!FactoryHelper.shouldCreateSystemTrayTask())
                    {
                        Logging.Log.Info("Not launching SystemTray since it is disabled for this build");
                        return true;
                    }

                    if (!shouldLaunchSystemTray())
                    {
                        Logging.Log.Info("Not launching SystemTray");
                        return true;
                    }

                    // Session 0 is the non-interactive services session, where a process started
                    // directly would not reach a user's desktop, so the launch goes through the
                    // scheduled task instead.
                    if (Process.GetCurrentProcess().SessionId == 0)
                    {
                        Logging.Log.Info("Session 0 found when trying to launch SystemTray.exe");

                        // The two GetDirectoryName calls give the parent of installDirectory:
                        // C:\Apps\Product\1.2\SystemTray.exe becomes c:\apps\product. Any tray
                        // whose lowercased path contains that text matches, including trays in
                        // other folders under the same parent.
                        var basePath = Path.GetDirectoryName(Path.GetDirectoryName(systemTrayExePath)).ToLowerInvariant();

                        var processes = Process.GetProcessesByName("SystemTray").Where(proc => proc.MainModule.FileName.ToLowerInvariant().Contains(basePath.ToLowerInvariant())).ToArray();
                        // In session 0 the task is run only when a matching tray is already
                        // running; otherwise success is recorded and nothing is started.
                        if (processes == null || processes.Count() == 0)
                        {
                            Logging.Log.Info("SystemTray process not found, skipping launch.");
                            TelemetryHelper.pushTelemetryInstallRecord("post_install_action_launch_system_tray", "Completed successfully");
                            return true;
                        }

                        string stdOut;

                        var taskName = Constants.Codegen_ScheduledTask_MELDANIXSystemTrayTask;
                        // These are schtasks arguments: /RUN starts the task named by /TN now, and
                        // the quotes keep a name containing spaces as one argument.
                        string arguments = $"/RUN /TN \"{taskName}\"";

                        Logging.Log.Info("About to LaunchSchTasks with arguments: {0}", arguments);
                        int exitCode = ScheduledTaskUtils.LaunchSchTasks(arguments, out stdOut);

                        // A non-zero exit code and empty output both count as failure; trays found
                        // above with a different version are then killed before returning false.
                        if (exitCode != 0 || String.IsNullOrEmpty(stdOut))
                        {
                            killOldSystemTrayProcesses(processes);
                            Logging.Log.Warn("The SystemTray.exe scheduled task could not be launched. Exit code: {0}, message: {1}", exitCode, stdOut);
                            TelemetryHelper.pushTelemetryInstallRecord("failure_post_install_action_launch_system_tray", "Could not launch SystemTray.exe with impersonation");
                            return false;
                        }

                        Logging.Log.Info("LaunchSchTasks succeeded with exit code: {0}", exitCode);
                    }
                    else
                    {
                        try
                        {
                            Logging.Log.Info("Launching SystemTray.exe as user from: " + systemTrayExePath);
                            var systemTrayExeDir = Path.GetDirectoryName(systemTrayExePath);
                            // UseShellExecute false, together with CreateNoWindow and Hidden,
                            // starts the tray without a visible console; the working directory is
                            // the executable's folder so its relative paths resolve there.
                            var startInfo = new ProcessStartInfo()
                            {
                                FileName = systemTrayExePath,
                                Arguments = "",
                                UseShellExecute = false,
                                CreateNoWindow = true,
                                WindowStyle = ProcessWindowStyle.Hidden,
                                WorkingDirectory = systemTrayExeDir
                            };

                            // Disposing the Process object releases only the handle; the started
                            // tray keeps running.
                            using (var process = new Process())
                            {
                                process.StartInfo = startInfo;
                                process.Start();
                            }
                        }
                        catch (Exception e)
                        {
                            Logging.Log.Error(e, "Error trying to launch SystemTray.exe");
                            TelemetryHelper.pushTelemetryInstallRecord("failure_post_install_action_launch_system_tray", "Could not launch SystemTray.exe, exception thrown");
                            return false;
                        }
                    }
                    // Both successful branches, the scheduled task and the direct start, reach
                    // here.
                    TelemetryHelper.pushTelemetryInstallRecord("post_install_action_launch_system_tray", "Completed successfully");
                    return true;
                }
                catch (Exception e)
                {
                    var telemetryLabel = "Exception occurred during SystemTray launch";
                    // Wraps the label in the optional-string type that
                    // pushTelemetryExceptionRecord takes.
                    var telemetryLabelOptional = Common.optionalString.makeOptional(telemetryLabel);
                    Logging.Log.Warn(e, telemetryLabel);
                    TelemetryHelper.pushTelemetryExceptionRecord(e, telemetryLabelOptional);

                    // Return true on intended: Since this event is not critical, it should return true to allow install to be deemed complete.
                    return true;
                }
            }
            else
            {
                TelemetryHelper.pushTelemetryInstallRecord("failure_post_install_action_launch_system_tray", "SystemTray.exe could not be found");
                Logging.Log.Warn("SystemTray.exe could not be found, skipping initial launch.");
                return true;
            }
        }
    }
}
