/*
 * Helpers for getting the .NET Framework installed before the product: reading the installed
 * release number from the registry, locating the log and test-marker files under ProgramData, and
 * extracting and launching the embedded framework web installer. A silent launch blocks until the
 * setup process exits and reports its exit code. An interactive launch only waits for the setup to
 * show a window and then returns. The path from getDotnetLogPath is handed to the setup through
 * its /log switch.
 */
using Microsoft.Win32;
using NLog;
using System;
using System.IO;
using System.Diagnostics;

namespace Installer
{
    public class DotNetUtils
    {
        private static Logger Log = LogManager.GetCurrentClassLogger();

        public static string _requiredDotNetVersionString = "4.7.2";

        public static int _dotNetVersion472 = 461814;
        // win 10 creator update 947 fix is 461808 https://devblogs.microsoft.com/dotnet/the-net-framework-4-7-2-windows-means-business/
        // win fall creators update has v2 update which is 2053 which we wont check for
        // win insider 1709 win10 is 390113 - win 10 IoT used to be affected and needed a fix 372254 / 378724 which we wont check, the update 378724 contains 372254 which contains 378723 which contains 1114
        public static int _dotNetVersion472Win10Special = 461808;

        /// <summary>
        /// Builds the Installer\Logs\dotnetinstall.log path inside the data folder under
        /// %ProgramData%; it does not create the folder, and returns an empty string if building
        /// the path throws.
        /// </summary>
        public static string getDotnetLogPath()
        {
            try
            {
                string programData = Environment.ExpandEnvironmentVariables("%ProgramData%");
                string logDir = Path.Combine(Path.Combine(Path.Combine(programData, "MelvaTo"), "Installer"), "Logs");
                return Path.Combine(logDir, "dotnetinstall.log");
            }
            catch
            {
                return "";
            }

        }

        /// <summary>
        /// Returns the Release value under the v4 Full setup key, or 0 when the key or value is
        /// missing or when reading or casting it throws, so 0 means no usable 4.x release was
        /// found.
        /// </summary>
        public static int getDotNetVersion()
        {
            try
            {
                using (RegistryKey ndpKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\"))
                {
                    if (ndpKey != null && ndpKey.GetValue("Release") != null)
                    {
                        return (int)ndpKey.GetValue("Release");
                    }
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// True only if the installer.test marker file exists in the Installer folder under
        /// ProgramData; any error counts as false.
        /// </summary>
        public static bool isTestingMode()
        {
            try
            {
                string programData = Environment.ExpandEnvironmentVariables("%ProgramData%");
                var marker = Path.Combine(Path.Combine(Path.Combine(programData, "MelvaTo"), "Installer"), "installer.test");
                return File.Exists(marker);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// returnCode stays -1 for early failures, exceptions and the silent timeout, becomes the
        /// setup's exit code when that code is nonzero, and is 0 on success. In interactive mode,
        /// true means the setup started, not that it finished.
        /// </summary>
        public static bool extractAndLaunchDotNetInstaller(bool silentInstall, out int returnCode)
        {
            returnCode = -1;
            try
            {
                string resourceName = Constants.Codegen_Embedded_ResourceName;
                if (string.IsNullOrWhiteSpace(resourceName))
                {
                    Log.Info("Embedded resource name is not set");
                    return false;
                }
                //  Resource file should always extract into ProgramData
                string programData = Environment.ExpandEnvironmentVariables("%ProgramData%");
                var path = Path.Combine(Path.Combine(Path.Combine(Path.Combine(programData, "MelvaTo"), "Installer"), "Resources"), Constants.Codegen_Embedded_ResourceName);
                

                // The manifest name is built as "Installer.Resources." plus the configured file
                // name, then resolved through the loader before the resource is written to disk.
                string dotNetResourceName = "Installer.Resources." + resourceName;

                Native.Assembly.Loader.NativeAssemblyLoader loader = new Native.Assembly.Loader.NativeAssemblyLoader();
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                string requestedResource = loader.GetManifestResourceName(assembly, dotNetResourceName);
                Log.Info("Attempting to write dot net installer to: {0}", path);
                loader.WriteEmbeddedResourceToDisk(assembly, requestedResource, path);
                string log = getDotnetLogPath();

                // A silent run gets "/q /norestart /log "<log>"" and an interactive run gets just
                // " /log "<log>"", so both write the same log file.
                string args = silentInstall ? "/q /norestart" : "";
                string workingDirectory = Path.GetDirectoryName(path);

                Log.Info("Launching DotNetInstaller from UI: {0} , CWD: {1}", path, workingDirectory);
                using (Process installer = new Process())
                {
                    installer.StartInfo.FileName = path;
                    installer.StartInfo.Arguments = args + $" /log \"{log}\"";
                    // Shell execution is used only for the interactive run; the silent run starts
                    // the process directly.
                    installer.StartInfo.UseShellExecute = (silentInstall ? false : true);
                    installer.StartInfo.WorkingDirectory = Path.GetDirectoryName(path);
                    installer.Start();
                    int pid = installer.Id;
                    Log.Info("Lauchned .NET installer pid is: {0}", pid);
                    if (silentInstall)
                    {
                        Log.Info("Waiting for process to exit");
                        // 1800000 ms is 30 minutes; if the process is still running afterwards,
                        // HasExited is false and the timeout branch returns false without stopping
                        // it.
                        installer.WaitForExit(1800000);
                        if (installer.HasExited)
                        {
                            if (installer.ExitCode != 0)
                            {
                                Log.Error("DotNet installer returned: '{0}'. See logs at: {1}", installer.ExitCode, log);
                                returnCode = installer.ExitCode;
                                return false;
                            }
                            Log.Info("Success running DotNet installer");
                        }
                        else
                        {
                            
                            Log.Error("DotNet installer timed out after 30 minutes.");
                            return false;
                        }
                    }
                    else
                    {
                        // Twelve minutes expressed in seconds, which is 720; the method returns
                        // true after this wait, whatever the setup does afterwards.
                        var timeOut = (int)TimeSpan.FromMinutes(12).TotalSeconds;
                        Log.Info("Waiting for a child window to appear for .NET installer with pid: {0}", pid);
                        WindowUtils.waitForAChildWindowToAppear(pid, timeOut);
                        Log.Info("Finished waiting for a child window to appear");
                    }
                    returnCode = 0;
                    return true;
                }
            }
            catch (Exception dotNetEx)
            {
                // Failures here, including extraction errors, are logged at Info level and leave
                // returnCode at -1.
                Log.Info(dotNetEx, "Error occured trying to run DotNetInstaller");
                return false;
            }
        }
    }
}
