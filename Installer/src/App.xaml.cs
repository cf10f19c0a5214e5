/*
 * Runs the installer as a WPF application whose whole flow lives in the startup override. It
 * secures the product folder under ProgramData, configures logging, writes two embedded native
 * DLLs to disk and loads them, parses the command line, and copies the previous install's
 * telemetry database and logs into the current data folder. It then chooses between initializing
 * telemetry and the factory or OOBE path, and works out the install directory from options, the
 * registry entry of an older installation, or built-in constants. Last, it either shows the main
 * window or runs a silent install after OS and .NET checks. BuildIds maps the build number stamped
 * into the executable to a base build and a list of earlier builds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using CommandLine;
using System.Security.Cryptography;
using System.Management;
using NLog;
using Common;
using Native.Assembly.Loader;
using Microsoft.Win32;

namespace Installer
{
    public partial class App : Application
    {
        /// <summary>
        /// Starts as true, but OnStartup replaces it whenever parsing succeeds: with the parsed
        /// boolean, or with the telemetry opt-in default constant. It is written to the telemetry
        /// store only when "--upload" also appears on the command line.
        /// </summary>
        internal static bool UploadsAllowed { get; set; } = true;
        /// <summary>
        /// Stays null unless a language option was parsed; OnStartup passes it to the main window
        /// as the UI language.
        /// </summary>
        internal static string LanguageOverride { get; set; }

        /// <summary>
        /// Logs the exception and pushes a telemetry exception record; OnStartup registers it only
        /// after the native libraries are loaded.
        /// </summary>
        private static void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            var exception = (Exception)e.ExceptionObject;
            var message = "Unhandled exception occurred";
            LogManager.GetCurrentClassLogger().Error(exception, message);
            TelemetryHelper.pushTelemetryExceptionRecord(exception, message.makeOptional());
        }

        /// <summary>
        /// Checks to see if TB7.x ProgRoot exists in the registry and tries to launch the UI if so.
        /// This is only called if we are invoked by a visible appupdater parent.
        /// </summary>
        private void launchToolboxUIAfterUpgrade()
        {
            // Looks up InstallLocation under the product's Uninstall key and starts the UI
            // executable found there. Every failure, including registry access errors, is caught
            // and logged at Info level, so a failed launch never affects the install result.
            try
            {
                var uninstallSubkeyPath = $@"Software\Microsoft\Windows\CurrentVersion\Uninstall\{Constants.Codegen_Uninstall_ProductName}";
                // The 32-bit registry view is used, so a 64-bit Windows lookup resolves to the
                // WOW6432Node redirected keys.
                using (var localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                using (var subKey = localKey.OpenSubKey(uninstallSubkeyPath, true))
                {
                    // A missing subkey gives null through the conditional access, so a missing key
                    // and a missing value take the same "not found" branch.
                    if (subKey?.GetValue("InstallLocation") != null)
                    {
                        var path = (string)subKey.GetValue("InstallLocation");
                        var exec = Constants.Codegen_Launch_ExecutableName;
                        var filename = System.IO.Path.Combine(path, exec);
                        if (File.Exists(filename))
                        {
                            ProcessStartInfo processStartInfo = new ProcessStartInfo();

                            processStartInfo.FileName = filename;
                            processStartInfo.Arguments = "";
                            // The executable is started directly rather than through the shell,
                            // with the install folder as its working directory.
                            processStartInfo.UseShellExecute = false;
                            processStartInfo.WorkingDirectory = path;

                            Logging.Log.Info("A visible appupdater during TB7.x upgrade now results in launching UI: " + filename 
                                + ", CWD: " + path);

                            // The UI process is not waited on; the installer goes on to its own
                            // shutdown.
                            Process.Start(processStartInfo);
                        }
                        else
                        {
                            Logging.Log.Info("Did not find Toolbox UI to launch after upgrade at: " + filename);
                            return;
                        }
                    }
                    else
                    {
                        Logging.Log.Info("Could not launch UI after upgrade, did not find registry InstallLocation at: " 
                            + uninstallSubkeyPath);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logging.Log.Info("Exception occured trying to read uninstall registry to launch UI after ugrapde: " + ex);
            }
        }

        /// <summary>
        /// Expands %VAR% tokens, then turns forward slashes into the platform separator; for
        /// example "%ProgramFiles%/A/B" becomes "C:\Program Files\A\B". Unknown variables are left
        /// as written.
        /// </summary>
        private string SanitizePath(string unsanitizedPath)
        {
            var path = Environment.ExpandEnvironmentVariables(unsanitizedPath);
            return path.Replace('/', System.IO.Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Get the existing Toolbox 7.x installation directory from registry if it exists.
        /// </summary>
        /// <returns>The existing Toolbox 7.x installation directory, or empty string if registry entry for 
        /// dir path is not found. </returns>
        private string getTB7InstallDir()
        {
            // Empty string is the not-found result; the caller checks IsNullOrEmpty before using
            // it.
            var tb7dirpath = "";

            try
            {
                // The subkey is opened for writing, so a process without write access to it throws
                // here and falls to the catch, which also returns the empty string.
                var uninstallSubkeyPath = $@"SOFTWARE\PelviMex\PelviMex Toolbox for Windows";
                using (var localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                using (var subKey = localKey.OpenSubKey(uninstallSubkeyPath, true))
                {
                    // A non-string ProgRoot value makes the cast below throw, which is caught and
                    // also yields the empty string.
                    var val = subKey?.GetValue("ProgRoot");
                    if (val != null)
                    {
                        tb7dirpath = (string)val;
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Log.Warn(ex, "Problem occured when trying to get TB7 install dir");
            }

            return tb7dirpath;
        }

        /// <summary>
        /// If this installer is a child process, check if the parent is the appupdater.exe that is the one in 
        /// the old install directory.
        /// </summary>
        /// <returns>True of false depending on matching the above criteria.</returns>
        private bool parentProcessIsAppUpdater()
        {
            // Asks WMI for the Win32_Process row of the current process to learn its parent's id,
            // then compares the parent's process name with "appupdater". Any failure on the way,
            // such as a parent that has already exited, lands in the catch and yields false.
            try
            {
                Process parentProc = null;

                string queryPrefix = "SELECT * FROM Win32_Process WHERE ProcessId=";
                int curPid = System.Diagnostics.Process.GetCurrentProcess().Id;
                // The query filters on this process's own id, so at most one row is expected.
                var searcher = new ManagementObjectSearcher($"{queryPrefix}{curPid}");

                foreach (var processObject in searcher.Get().OfType<ManagementObject>())
                {
                    if (processObject["ParentProcessId"] != null)
                    {
                        // WMI returns ParentProcessId boxed as uint, so it must be unboxed as uint
                        // before the conversion to int; a direct int unbox would throw.
                        parentProc = Process.GetProcessById((int)(uint)processObject["ParentProcessId"]);
                    }
                }

                // Only the process name, without extension, is compared, exactly and
                // case-sensitively; the parent's executable path is not examined.
                if (Process.GetProcessById(parentProc.Id).ProcessName == "appupdater")
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logging.Log.Warn(ex, "Problem occured when trying to check if parent was appudpater");
            }

            return false;
        }

        /// <summary>
        /// CommonApplicationData is normally C:\ProgramData, so the target is
        /// C:\ProgramData\MelvaTo. That is the same folder OnStartup builds from %ProgramData%.
        /// </summary>
        private static ExitCode securedMelvaToDirectory()
        {
            // Returns the ExitCode from Security.SecureDirectory unchanged; OnStartup treats any
            // value other than Success as fatal.
            string programData = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            return Security.SecureDirectory(System.IO.Path.Combine(programData, "MelvaTo"));
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // The order below matters: the folder is secured first, native libraries are loaded
            // before argument parsing, and telemetry starts only after the previous database has
            // been copied over.
            base.OnStartup(e);

            ExitCode securedMelvaToDirExitCode = securedMelvaToDirectory();

            // Secure and create MelvaTo directory
            if (securedMelvaToDirExitCode != ExitCode.Success)
            {
                // Logging is configured on this failure path too, so the reason can be recorded
                // before the process exits with the security exit code.
                Logging.configureLogging(LogLevel.Info);
                Logging.Log.Error($"Issue securing MelvaTo: {securedMelvaToDirExitCode}");
                // Shutdown does not end this method, so each exit path is followed by an explicit
                // return.
                Shutdown((int)securedMelvaToDirExitCode);
                return;
            }

            Logging.configureLogging(LogLevel.Info);
            Logging.Log.Info("Logging configured successfully");
            Logging.Log.Info("MelvaTo directory is ready");

            // Both handles start as zero; LoadNativeResources fills them through ref, and each
            // later exit path that calls UnloadNativeResources frees them and sets them back to
            // zero.
            var telemHandle = IntPtr.Zero;
            var brolibHandle = IntPtr.Zero;
            var programData = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables("%ProgramData%"), "MelvaTo");
            var resourceDir = System.IO.Path.Combine(programData, "Installer", "Resources");
            //Setup native libraries
            LoadNativeResources(resourceDir, ref telemHandle, ref brolibHandle);

            // Exceptions thrown before this registration are not routed to the handler;
            // LoadNativeResources catches its own.
            AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionHandler;

            var options = new CommandLineOptions();
            // GetCommandLineArgs includes the executable path at index 0, and the whole array goes
            // to the parser.
            var arguments = Environment.GetCommandLineArgs();
            bool parsed = CommandLine.Parser.Default.ParseArguments(arguments, options);
            // The joined string is used only for substring checks, so a flag is detected anywhere
            // in the text, whether or not parsing succeeded.
            var allArgsStr = string.Join(" ", Environment.GetCommandLineArgs());

            // Show help
            if (!string.IsNullOrEmpty(allArgsStr) && allArgsStr.Contains("--help"))
            {
                // Help is served before telemetry setup and exits with Success without running any
                // install step.
                var commandLineArgsUsage = options.getUsageForArgs();
                Logging.Log.Info(commandLineArgsUsage);
                MessageBox.Show(commandLineArgsUsage);
                Shutdown((int)ExitCode.Success);
                return;
            }

            var uploadsAllowedIsBool = false;
            var uploadIsSetOnCommand = false;
            if (parsed)
            {
                // TryParse accepts only "true" or "false" in any case; for example "false" yields
                // parsed=true and value false, while "yes" or a missing option falls to the
                // default constant below.
                uploadsAllowedIsBool = bool.TryParse(options.UploadsAllowed, out var uploadsAllowedCmdLine);

                if (uploadsAllowedIsBool)
                {
                    // Both a valid boolean and the literal "--upload" are needed; only then is the
                    // value written to the telemetry store later, overwriting what is stored.
                    // Otherwise the stored value is kept.
                    uploadIsSetOnCommand = !string.IsNullOrEmpty(allArgsStr) && allArgsStr.Contains("--upload");
                    UploadsAllowed = uploadsAllowedCmdLine;

                    if (uploadIsSetOnCommand)
                    {
                        Logging.Log.Info($"Uploads are allowed will be set to: {UploadsAllowed}, and overwrite any existing value");
                    }
                    else
                    {
                        Logging.Log.Info($"Uploads are allowed will be set to: {Constants.Codegen_Telemetry_Default_Optin}, if not already set in db");
                    }
                }
                else
                {
                    UploadsAllowed = Constants.Codegen_Telemetry_Default_Optin;
                    Logging.Log.Info($"Uploads are allowed is defaulting to: {UploadsAllowed}");
                }

                // The language override is only taken when parsing succeeded; otherwise it stays
                // null.
                if (options.Lang != null)
                {
                    LanguageOverride = options.Lang;
                    Logging.Log.Info("Language override is:  " + LanguageOverride);
                }
            }
            // Both migrations run whether or not parsing succeeded, and before telemetry is
            // initialized below, so a copied database is already in place at that point.
            TryCopyExistingTelemetryDb();
            TryCopyExistingLogsDir();

            var oobe = FactoryHelper.isInOobe();
            // The factory check receives the options object even when parsing failed, in which
            // case it holds its defaults.
            var factoryEnv = FactoryHelper.isFactoryEnvironment(options);

            // Three outcomes: outside factory and OOBE, telemetry starts; factory without OOBE,
            // the installer exits with InvalidFactoryInstall; OOBE, with or without factory, the
            // install continues without starting telemetry.
            if (!factoryEnv && !oobe)
            {
                Logging.Log.Info("Installer is not running in a factory environment, initializing Telemetry...");
                TelemetryHelper.initializeTelemetry();

                if (uploadIsSetOnCommand)
                {
                    Logging.Log.Info($"Setting data upload to passed in value:  {UploadsAllowed}");
                    TelemetryHelper.setDataUploadEnabled(UploadsAllowed);
                }
                else
                {
                    Logging.Log.Info("Data upload was not explicitly set on command line");
                }
            }
            else
            {
                if (factoryEnv && !oobe)
                {
                    Logging.Log.Warn("Factory install can not be performed outside of Windows Audit mode");
                    Shutdown((int)ExitCode.InvalidFactoryInstall);
                    return;
                }
                Logging.Log.Info("Installer is running in a factory environment, Telemetry has not been initialized. OOBE is: {0}", oobe);
            }

            // Skip(1) drops the executable path, so the record lists only the user-supplied
            // arguments.
            var wsArgs = String.Join(" ", arguments.Skip(1));
            TelemetryHelper.pushTelemetryInstallRecord("launched_with_args", wsArgs);
            // A parse failure is reported only now, after the launch record, so the failure record
            // follows it; the process then exits with BadArguments.
            if (!parsed)
            {
                Logging.Log.Error("Failure parsing the commandline arguments");
                TelemetryHelper.pushTelemetryInstallRecord("failure_command_line_args", wsArgs);

                UnloadNativeResources(ref telemHandle, ref brolibHandle);
                Shutdown((int)ExitCode.BadArguments);
                return;
            }

            if (options.LaunchUninstaller)
            {
                // The uninstaller's own exit code becomes this process's exit code, and no install
                // step runs.
                var uninstallerExitCode = LocateAndRunUninstaller();

                UnloadNativeResources(ref telemHandle, ref brolibHandle);
                Shutdown(uninstallerExitCode);
                return;
            }

            Logging.Log.Info("Installer successfully parsed commandline arguments: '{0}'", String.Join(" ", arguments));

            // Computed once and reused for directory selection, forcing silent mode, launching the
            // UI afterwards and securing a folder outside Program Files.
            var parentIsAppUpdater = parentProcessIsAppUpdater();

            string rawInstallationPath = null;

            // Standalone run: the base comes from the InstallDirectory option joined with the tail
            // constant, or from the full constant. An appupdater parent with a valid older install
            // replaces this with the older install's parent folder joined with the tail.
            if (!options.InvokedByCombinedInstaller && !options.InvokedByUpdater)
            {
                Logging.Log.Info("This is combined installer");
                if (options.InstallDirectory != null)
                {
                    Logging.Log.Info("Combine installer commandline for InstallDirectory is: " + options.InstallDirectory);
                    // The tail constant is written with forward slashes and converted to
                    // backslashes before joining.
                    rawInstallationPath = System.IO.Path.Combine(options.InstallDirectory, Constants.Codegen_Payload_TopLevelDirectoryTail.Replace("/", @"\"));
                }

                rawInstallationPath = rawInstallationPath ?? Constants.Codegen_Payload_FullTopLevelDirectory;

                if (parentIsAppUpdater)
                {
                    var oldInstallDirPath = getTB7InstallDir();
                    if (!string.IsNullOrEmpty(oldInstallDirPath) && Directory.Exists(oldInstallDirPath))
                    {
                        // The trailing backslash is trimmed because GetParent on "C:\Apps\Old\"
                        // returns "C:\Apps\Old" itself; trimmed, it returns "C:\Apps", which is
                        // then joined with the tail.
                        var oldInstallParentDir = Directory.GetParent(oldInstallDirPath.TrimEnd(new [] { '\\' })).FullName;
                        Logging.Log.Info("Parent dir of old TB7 ProgRoot is: {0}", oldInstallParentDir);

                        rawInstallationPath = System.IO.Path.Combine(oldInstallParentDir, Constants.Codegen_Payload_TopLevelDirectoryTail.Replace("/", @"\"));
                        Logging.Log.Info("New raw install dir from old TB7 install dir: {0}", rawInstallationPath);
                    }
                    else
                    {
                        Logging.Log.Info("Not using ProgRoot in registry even though parent is appuupdater");
                    }
                }
            }
            else
            {
                // When run by the combined installer or the updater, the InstallDirectory option
                // is used as given, and the payload directory name is appended just below.
                rawInstallationPath = options.InstallDirectory ?? Constants.Codegen_Payload_FullTopLevelDirectory;
            }

            Logging.Log.Info("Initial install directory: {0}", rawInstallationPath);

            if(options.InvokedByCombinedInstaller || options.InvokedByUpdater)
            {
                var formType = options.InvokedByCombinedInstaller ? "combined installer" : "updater installer";
                Logging.Log.Info("Installer invoked by {0}", formType);

                try
                {
                    // If the join throws, for example on invalid path characters, the error is
                    // logged and the path stays unjoined.
                    rawInstallationPath = System.IO.Path.Combine(rawInstallationPath, Constants.Codegen_Payload_DirectoryName);
                }
                catch (Exception ex)
                {
                    Logging.Log.Error(ex, "Failed to construct the installation directory");
                }
            }

            Logging.Log.Info("Raw installation directory: '{0}'", rawInstallationPath);

            // Sanitizing comes last, so environment tokens and forward slashes from any source
            // above are normalized.
            var installationPath = SanitizePath(rawInstallationPath);
            Logging.Log.Info("Using installation directory: '{0}'", installationPath);

            var silent = options.Silent;

            // "/noui" is found by a substring search on the raw command line, outside the parser,
            // and forces silent mode.
            var noUiFlag = Environment.CommandLine.Contains("/noui");

            if (noUiFlag)
            {
                Logging.Log.Info("Silent flag /noui found.");
                silent = true;
            }

            // An appupdater parent always forces silent mode, so the UI window is never shown in
            // that case.
            if (parentIsAppUpdater)
            {
                Logging.Log.Info("Parent process is appupdater, silent install will occur");
                silent = true;
            }

            var parentUserInteractive = false;

            // If silent install is run in appupdater context, and toolbox was launched visibly from desktop
            if (!noUiFlag && parentIsAppUpdater && Environment.UserInteractive)
            {
                Logging.Log.Info("UI will launch after install is since old appupdater is parent and was visible during update");
                parentUserInteractive = true;
            }

            Logging.Log.Info("Silent install: {0}", silent);
            var skipDuplicateInstanceCheck = options.SkipMultipleInstancesCheck;
            Logging.Log.Info("SkipMultipleInstanceCheck: {0}", skipDuplicateInstanceCheck);
            if(LanguageOverride != null)
            {
                Logging.Log.Info($"UI language override detected is: {LanguageOverride}");
            }

            // An earlier version's uninstaller that is still running is waited on before the install begins.
            WaitForUninstallerExit();

            // The UI path blocks on the modal window until it closes and then falls through to the
            // Success exit at the end, whatever happened inside the window.
            if (!silent)
            {
                Logging.Log.Info("UI will be shown.");
                var window = new Views.MainWindow(installationPath, LanguageOverride);
                // Topmost keeps the installer window above other windows while the modal dialog is
                // open.
                window.Topmost = true;
                window.ShowDialog();
            }
            else
            {
                (int majorOSVersion, int minorOSVersion) = Security.getMajorMinorOSVersion();

                // Any major version below 10 stops the install with GeneralFailure after removing
                // the scheduled tasks.
                if (majorOSVersion < 10)
                {
                    Logging.Log.Info("Wrong OS version of: {0},{1}", majorOSVersion, minorOSVersion);
                    TelemetryHelper.pushTelemetryInstallRecord("run_install", $"Wrong OS version of: {majorOSVersion}, {minorOSVersion}");

                    // One task name comes from a constant, which may be null, and the other is a
                    // literal; both are removed only when the constant is set.
                    if (Constants.Codegen_ScheduledTask_TalriZaTask != null)
                    {
                        ScheduledTaskUtils.tryAndDeleteTask(Constants.Codegen_ScheduledTask_TalriZaTask);
                        ScheduledTaskUtils.tryAndDeleteTask("TalriZa_bundleots");
                    }

                    TelemetryHelper.shutdownTelemetry();
                    Logging.Log.Info("Shutting down application...");
                    UnloadNativeResources(ref telemHandle, ref brolibHandle);
                    Shutdown((int)ExitCode.GeneralFailure);
                    return;
                }

                var dotNetVersion = DotNetUtils.getDotNetVersion();
                Logging.Log.Info("Existing .NET version found is: {0}", dotNetVersion);

                //check if exsting .net version meets requirements 
                if (DotNetUtils.isTestingMode() || (dotNetVersion < DotNetUtils._dotNetVersion472Win10Special && dotNetVersion < DotNetUtils._dotNetVersion472))
                {
                    Logging.Log.Info("Existing .NET version is too low, about to run DotNet installer silently");
                    var message = "Existing .NET version is too low at: " + dotNetVersion;
                    TelemetryHelper.pushTelemetryInstallRecord("run_dotnetinstall", message);

                    //Time to install, lets launch the exe
                    int silentDotNetInstallRetVal = -1;
                    // A false result stops the install with GeneralFailure; return code 3010 is
                    // logged as "restart required" but still ends the run. A true result continues
                    // to extraction.
                    if (!DotNetUtils.extractAndLaunchDotNetInstaller(true, out silentDotNetInstallRetVal))
                    {
                        var dotnetLogPath = DotNetUtils.getDotnetLogPath();
                        if (silentDotNetInstallRetVal == 3010)
                        {
                            Logging.Log.Info("DotNet installer succeeded but restart required. See logs at: {0}", dotnetLogPath);
                        }
                        else
                        {
                            Logging.Log.Error("DotNet installer failed and returned: '{0}'. See logs at: {1}", silentDotNetInstallRetVal, dotnetLogPath);
                        }
                        
                        // The version is read again so the telemetry record shows both the before
                        // and after values.
                        var newDotNetVersion = DotNetUtils.getDotNetVersion();
                        string dotnetInstallTelem = "DotNet version was: " + dotNetVersion + ", version is: " + newDotNetVersion 
                            + ", silent .NET install returned: " + silentDotNetInstallRetVal;
                        TelemetryHelper.pushTelemetryInstallRecord("run_dotnetinstall", dotnetInstallTelem);
                        TelemetryHelper.shutdownTelemetry();
                        Logging.Log.Info("Shutting down application...");
                        UnloadNativeResources(ref telemHandle, ref brolibHandle);
                        Shutdown((int)ExitCode.GeneralFailure);
                        return;
                    }
                }
                else
                {
                    Logging.Log.Info("Existing .NET version meets requirements");
                }

                Logging.Log.Info("No UI will be shown.");
                // Extraction and install actions run here; the returned exit code becomes the
                // process exit code at the end of this branch.
                var (exitCode, installationResults) = Extract.ExtractAndRunActions(installationPath, skipDuplicateInstanceCheck);

                // The UI is launched whatever exit code extraction returned.
                if (parentUserInteractive)
                {
                    launchToolboxUIAfterUpgrade();
                }

                if (parentIsAppUpdater)
                {
                    // Prefix comparison, ignoring case: "D:\Apps\Product" gets restricted
                    // permissions, while "C:\Program Files (x86)\Product" also starts with
                    // "C:\Program Files" and is skipped.
                    string programFilesBasePath = Environment.ExpandEnvironmentVariables("%ProgramFiles%").Replace('/', Path.DirectorySeparatorChar);

                    if (!installationPath.StartsWith(programFilesBasePath, StringComparison.OrdinalIgnoreCase))
                    {
                        bool securingDirResult = Security.RestrictDirectoryPermissions(installationPath);
                        Logging.Log.Info($"Securing old TB7 install directory path outside of ProgramFiles returned:  {securingDirResult}");
                    }
                }

                TelemetryHelper.pushTelemetryInstallRecord("run_install", $"Gracefully shutdown with exitcode: {(int)exitCode}");
                TelemetryHelper.shutdownTelemetry();
                Logging.Log.Info("Shutting down application...");
                UnloadNativeResources(ref telemHandle, ref brolibHandle);
                Shutdown((int)exitCode);
                return;
            }

            // Reached only after the UI window closes; this path always reports Success.
            var exitCodeGraceful = ExitCode.Success;
            TelemetryHelper.pushTelemetryInstallRecord("run_install", $"Gracefully shutdown with exitcode: {exitCodeGraceful}");
            TelemetryHelper.shutdownTelemetry();
            Logging.Log.Info("Shutting down application...");
            UnloadNativeResources(ref telemHandle, ref brolibHandle);
            Shutdown((int)exitCodeGraceful);
        }

        private int LocateAndRunUninstaller()
        {
            // The base folder is two levels above the running assembly: for
            // "C:\P\X\1.2.3\installer.exe" it is "C:\P\X", so sibling version folders are
            // searched.
            var baseDir = Path.GetDirectoryName(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));

            var candidates = new List<(Version v, string path)>();

            // The search is recursive, so every uninstaller.exe below the base folder is
            // considered.
            var files = Directory.GetFiles(baseDir, "uninstaller.exe", SearchOption.AllDirectories);
            foreach (var file in files)
            {
                // Only the immediate parent folder name counts as the version; "1.2.3" parses,
                // while "bin" or a bare "7" does not, because Version.TryParse needs at least
                // major and minor parts.
                var versionString = Path.GetDirectoryName(file).Split(Path.DirectorySeparatorChar).LastOrDefault();

                if (Version.TryParse(versionString, out var version))
                {
                    candidates.Add((v: version, path: file));
                }
            }

            if (candidates.Count() < 1)
            {
                Logging.Log.Error("Failed to locate an uninstaller executable to run.");
                TelemetryHelper.pushTelemetryInstallRecord("failure_locate_uninstaller", "Could not find an uninstaller to run when requested by the MSM.");

                // return success because the install we're replacing is gone
                return (int)ExitCode.Success;
            }

            // Version ordering compares parts numerically, so 1.10 ranks above 1.9 and the newest
            // uninstaller is run.
            var uninstallerFilePath = candidates.OrderByDescending(u => u.v).First().path;
            var uninstaller = Process.Start(new ProcessStartInfo()
            {
                FileName = uninstallerFilePath,
                Arguments = "--silent",
                UseShellExecute = false,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden
            });


            // Waits up to 60000 ms; on timeout the uninstaller keeps running and GeneralFailure is
            // returned.
            if (uninstaller.WaitForExit(60 * 1000))
            {
                Logging.Log.Info(String.Format("Uninstaller completed and exited with error code {0}", uninstaller.ExitCode));
                return uninstaller.ExitCode;
            }

            Logging.Log.Error("Uninstaller did not complete within one minute of running");
            TelemetryHelper.pushTelemetryInstallRecord("uninstall_timed_out", "Uninstaller still running after one minute");
            return (int)ExitCode.GeneralFailure;
        }

        private void WaitForUninstallerExit()
        {
            try
            {
                // Matches processes by name without extension, from any location, before the path
                // filter below narrows them.
                var uninstallerProcesses = System.Diagnostics.Process.GetProcessesByName("uninstaller");
                var oldUninstallerProcesses = new List<Process>();  // In case copies of Wave get run side-by-side and share the pipe name, we don't want to kill another Wave's uninstaller

                foreach (var uninstallerProcess in uninstallerProcesses)
                {
                    // The match requires "melvato", case-insensitively, after index 0 of the path.
                    // Reading MainModule can throw for some processes. One such throw ends the
                    // whole method in the catch without waiting on any of them.
                    if ((uninstallerProcess.MainModule?.FileName ?? "").IndexOf("melvato", StringComparison.OrdinalIgnoreCase) > 0)
                    {
                        oldUninstallerProcesses.Add(uninstallerProcess);
                    }
                }

                // All matching uninstallers are waited on in parallel, so the total wait is about
                // one minute, not one minute per process.
                Parallel.ForEach(oldUninstallerProcesses, p => 
                {
                    if (!p.HasExited)
                    {
                        // One minute, that is 60000 ms, per process.
                        var waitMilliseconds = (int)TimeSpan.FromMinutes(1).TotalMilliseconds;
                        if (!p.WaitForExit(waitMilliseconds))    // Once in a while this seems to go awry and hang forever
                        {
                            Logging.Log.Warn($"uninstaller process ID '{p.Id}' did not exit after waiting for 1 minute.  We will continue with the installation regardless.");
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                // Every error here is logged as a warning and swallowed, so the install always
                // proceeds.
                Logging.Log.Warn(ex, "Error when waiting for any pending uninstallers to exit.  This is logged for information only; installation will now continue.");
            }
        }

        /// <summary>
        /// Copies the previous install's telemetry files into the current data folder, but only
        /// when the current folder has no telemetry.db. An existing current database is never
        /// replaced, and all errors are logged and swallowed.
        /// </summary>
        private void TryCopyExistingTelemetryDb()
        {
            try
            {
                var dataStore = Path.Combine(Directories.ProgramDataFolder, "datastore");
                var database = Path.Combine(dataStore, "telemetry.db");

                if (File.Exists(database))
                {
                    Logging.Log.Info("A telemetry database file exists for the current build.");
                    return;
                }

                // A null previous folder means no earlier install was detected, and nothing is
                // copied.
                var previous = Directories.PreviousProgramDataFolder;
                if (previous == null)
                {
                    Logging.Log.Info("No previously-installed product detected.  This installation will get a new system ID for telemetry.");
                    return;
                }

                var oldDatabase = Path.Combine(previous, "datastore", "telemetry.db");
                if (!File.Exists(oldDatabase))
                {
                    Logging.Log.Info($"The previous product did not appear to use telemetry (under '{previous}').  Telemetry will use the Tonopah GUID.");
                    return;
                }

                Directory.CreateDirectory(dataStore);
                // The "telemetry.*" pattern copies the database together with any other same-named
                // top-level files, overwriting copies already in the new folder.
                var telemetryFiles = Directory.GetFiles(Path.Combine(previous, "datastore"), "telemetry.*", SearchOption.TopDirectoryOnly);

                foreach (var telemetryFilename in telemetryFiles)
                {
                    var newFilename = Path.Combine(dataStore, Path.GetFileName(telemetryFilename));
                    File.Copy(telemetryFilename, newFilename, true);
                }
            }
            catch (Exception ex)
            {
                Logging.Log.Error(ex, "Could not load the previously-used system ID");
            }
        }

        /// <summary>
        /// Copies the previous install's top-level *.log files into the current logs folder,
        /// skipping any file name already present, so current logs are never overwritten.
        /// </summary>
        private void TryCopyExistingLogsDir()
        {
            try
            {
                // Current build logs dir basedir
                var currLogsBaseRootPath = Path.Combine(Directories.ProgramDataFolder, "logs");

                // Basedir of previous install
                var prevInstallBaseDir = Directories.PreviousProgramDataFolder;

                if (prevInstallBaseDir == null)
                {
                    Logging.Log.Info("No previously-installed product detected.  This installation will get new logs.");
                    return;
                }

                var prevLogsBaseDir = Path.Combine(prevInstallBaseDir, "logs");
                if (!Directory.Exists(prevLogsBaseDir))
                {
                    Logging.Log.Info("No previously-installed logs directory found.  This installation will get new logs.");
                    return;
                }

                // Copy old logs into new dir
                Directory.CreateDirectory(currLogsBaseRootPath);

                // Only files directly in the old logs folder are copied; subfolders are ignored.
                var prevLogFiles = Directory.GetFiles(prevLogsBaseDir, "*.log", SearchOption.TopDirectoryOnly);

                foreach (var eachPrevLogFile in prevLogFiles)
                {
                    var currFilename = Path.Combine(currLogsBaseRootPath, Path.GetFileName(eachPrevLogFile));
                    // The existence check comes first, so the overwrite flag never takes effect
                    // and existing files are kept.
                    if(!File.Exists(currFilename)) { 
                        File.Copy(eachPrevLogFile, currFilename, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Log.Error(ex, "Problem migrating previous logs.");
            }
        }

        //Combine installer spec: The installer must place any packaged native DLLs in ProgramData\MelvaTo\Installer\Resources\<32 or 64>\
        //InstallerDirectory\Resources\<32 or 64>\ - Old spec for the combined installer
        private void LoadNativeResources(string resourceDir, ref IntPtr telemHandle, ref IntPtr brolibHandle)
        {
            // Writes the two embedded native libraries to disk, each in a folder named after the
            // SHA-256 of its embedded content, rewrites a file only when the file on disk hashes
            // differently, then loads both. The ref handles stay zero for any library that fails
            // to load.
            try
            {
                // 32-bit names are the defaults and are swapped below for a 64-bit process; the
                // telemetry DLL keeps the same file name for both bitnesses.
                var telemResourceName = "native32.TelemetryDotNetStatic";
                var brolibResourceName = "native32.brolib32";
                var telemTargetFilename = "TelemetryDotNetStatic.dll";
                var brolibTargetFilename = "brolib32.dll";

                if (Environment.Is64BitProcess)
                {
                    telemResourceName = "native64.TelemetryDotNetStatic";
                    brolibResourceName = "native64.brolib64";
                    brolibTargetFilename = "brolib64.dll";
                }

                var nativeLoader = new NativeAssemblyLoader();
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                
                var fullTelemResourceName = nativeLoader.GetManifestResourceName(assembly, telemResourceName);
                Logging.Log.Info("ResourceName: {0}", fullTelemResourceName);

                var fullBrolibResourceName = nativeLoader.GetManifestResourceName(assembly, brolibResourceName);
                Logging.Log.Info("ResourceName: {0}", fullBrolibResourceName);

                // Each hash is 64 uppercase hex characters, so it serves directly as a folder
                // name.
                var newTelemHash = GenerateEmbeddedHash(fullTelemResourceName, assembly);
                var newBrolibHash = GenerateEmbeddedHash(fullBrolibResourceName, assembly);

                //Create and/or return resource directory - use the hash of the .dll to store it
                //ex. ProgramData\MelvaTo\Installer\Resources\hashstr\TelemetryDotNetStatic.dll
                var telemDir = CreateResourceDir(resourceDir, newTelemHash);
                // A changed embedded DLL hashes differently and lands in a new folder, while an
                // unchanged one reuses its folder.
                var brolibDir = CreateResourceDir(resourceDir, newBrolibHash);

                var telemResourcePath = Path.Combine(telemDir, telemTargetFilename);
                var brolibResourcePath = Path.Combine(brolibDir, brolibTargetFilename);

                //Compare Hashes
                bool telemReadEqual = false;
                bool brolibReadEqual = false;

                // A missing file also compares as unequal, so a first run always writes both
                // files.
                telemReadEqual = CompareFileHash(telemResourcePath, newTelemHash);
                brolibReadEqual = CompareFileHash(brolibResourcePath, newBrolibHash);


                //A mismatch will occur for new installs, and when we update native libraries.  
                //We will write the file every time the native library hash changes.
                if (!telemReadEqual)
                {
                    Logging.Log.Info("Attempting to write to: {0}", telemResourcePath);
                    nativeLoader.WriteEmbeddedResourceToDisk(assembly, fullTelemResourceName, telemResourcePath);
                }

                if (!brolibReadEqual)
                {
                    Logging.Log.Info("Attempting to write to: {0}", brolibResourcePath);
                    nativeLoader.WriteEmbeddedResourceToDisk(assembly, fullBrolibResourceName, brolibResourcePath);
                }

                Logging.Log.Info("Attempting to load native resource: {0}", telemResourcePath);
                
                // Each library has its own try, so a failure loading one does not stop the other
                // from loading.
                try
                {
                    var nativeAssemblyLoaderErrorCode = 0;
                    telemHandle = nativeLoader.LoadNativeAssemblyFromDisk(telemResourcePath, ref nativeAssemblyLoaderErrorCode);

                    // A zero handle signals failure, and the loader's error code is logged
                    // alongside it.
                    if (telemHandle == IntPtr.Zero)
                    {
                        Logging.Log.Error("Error loading TelemetryDotNetStatic: {0}. Exit code: {1}", telemResourcePath, nativeAssemblyLoaderErrorCode);
                    }
                }
                catch (Exception ex)
                {
                    Logging.Log.Error(ex, "TelemetryDotNetStatic load error");
                }

                Logging.Log.Info("Attempting to load native resource: {0}", brolibResourcePath);
                try
                {
                    var nativeAssemblyLoaderErrorCode = 0;
                    brolibHandle = nativeLoader.LoadNativeAssemblyFromDisk(brolibResourcePath, ref nativeAssemblyLoaderErrorCode);
                    if (brolibHandle == IntPtr.Zero)
                    {
                        Logging.Log.Error("Error loading brolib: {0}. Exit code: {1}", brolibResourcePath, nativeAssemblyLoaderErrorCode);
                    }
                }
                catch (Exception ex)
                {
                    Logging.Log.Error(ex, "brolib load error");
                }
            }
            catch (Exception ex)
            {
                // Failures before the loads, such as a missing resource or an unwritable folder,
                // leave both handles zero.
                Logging.Log.Error(ex, "LoadNativeResources");
            }
        }

        /// <summary>
        /// Encodes the string as ASCII, hashes it with SHA-256, and strips the dashes from
        /// BitConverter's "AB-CD-..." output, giving 64 uppercase hex characters.
        /// </summary>
        private string GenerateHash(string resourceStr)
        {
            string hashString = null;

            using (var sha256 = new SHA256CryptoServiceProvider())
            {
                byte[] resourceBytes = Encoding.ASCII.GetBytes(resourceStr);
                byte[] hashBytes = sha256.ComputeHash(resourceBytes);
                hashString = BitConverter.ToString(hashBytes).Replace("-", "");
            }

            return hashString;
        }

        /// <summary>
        /// Returns true only when the file exists and its content, read the same way as the
        /// embedded resource, hashes to the expected value; both sides go through a StreamReader
        /// and ASCII encoding, so they are compared alike.
        /// </summary>
        private bool CompareFileHash(string filePath, string expectedHash)
        {
            if (File.Exists(filePath))
            {
                var nativeLibString = string.Empty;
                using (StreamReader sr = new StreamReader(filePath))
                {
                    nativeLibString = sr.ReadToEnd();
                }

                var fileHash = GenerateHash(nativeLibString);

                if (fileHash == expectedHash)
                {
                    return true;
                }
            }

            return false;
        }

        private string GenerateEmbeddedHash(string resourceName, System.Reflection.Assembly assembly)
        {
            var nativeLibString = string.Empty;
            // A wrong resource name makes GetManifestResourceStream return null, and the
            // StreamReader constructor then throws; LoadNativeResources catches it.
            using (StreamReader sr = new StreamReader(assembly.GetManifestResourceStream(resourceName)))
            {
                nativeLibString = sr.ReadToEnd();
            }

            return GenerateHash(nativeLibString);
        }

        /// <summary>
        /// Returns baseDir joined with the hash string, creating both folders if they are missing.
        /// </summary>
        private string CreateResourceDir(string baseDir, string hashstr)
        {
            //create new dir using the hashstr
            var artifactDir = Path.Combine(baseDir, hashstr);

            //Create parent dir if not found
            if (!Directory.Exists(baseDir))
            {
                Directory.CreateDirectory(baseDir);
            }

            //Create child dir if not found
            if (!Directory.Exists(artifactDir))
            {
                Directory.CreateDirectory(artifactDir);
            }

            return artifactDir;
        }

        /// <summary>
        /// Frees both libraries and sets both handles to zero. If either free call throws, the
        /// warning is logged and the handles keep their old values.
        /// </summary>
        private void UnloadNativeResources(ref IntPtr telemHandle, ref IntPtr brolibHandle)
        {
            try
            {
                var nativeLoader = new NativeAssemblyLoader();
                // The result of each free call is logged rather than acted on.
                var success = nativeLoader.FreeNativeLibrary(telemHandle);
                Logging.Log.Info("Freed TelemetyDotNetStatic: {0}", success);

                success = nativeLoader.FreeNativeLibrary(brolibHandle);
                Logging.Log.Info("Freed brolib: {0}", success);

                telemHandle = IntPtr.Zero;
                brolibHandle = IntPtr.Zero;
            }
            catch (Exception ex)
            {
                Logging.Log.Warn(ex, "UnloadNativeResources");
            }
        }
    }

    /// <summary>
    /// Derives build identity from the executable's file version: the build part is the build id,
    /// the private part the revision, and fixed switch tables map known ids to a base build and to
    /// the earlier builds.
    /// </summary>
    public class BuildIds
    {
        /// <summary>
        /// One static logger shared by all BuildIds properties.
        /// </summary>
        private static NLog.Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Returns the buildId embedded into this executable or 0 if unable to determine.  The
        /// buildId is written into .exe files by the SET_BUILD_ID function of SetBuildId.cmake.
        /// </summary>
        public static int Current
        {
            get
            {
                try
                {
                    // For a file version of 1.2.7332.4, FileBuildPart is 7332; any failure returns
                    // 0, which the lookups below treat as unknown.
                    var fileVersionInfo = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    return fileVersionInfo.FileBuildPart;
                }
                catch(Exception ex)
                {
                    BuildIds.Log.Error(ex, "Could not extract build version (BDID) from the installer.");
                    return 0;
                }
            }
        }

        // Revision to distinguish top-off rebuilds
        public static int CurrentRevision
        {
            get
            {
                try
                {
                    var fileVersionInfo = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    // For file version 1.2.7332.4 this returns 4; a failure returns 0.
                    return fileVersionInfo.FilePrivatePart;
                }
                catch (Exception ex)
                {
                    BuildIds.Log.Error(ex, "Could not extract build revision from the installer.");
                    return 0;
                }
            }
        }

        /// <summary>
        /// A Wick release (6992).
        ///
        /// When adding new builds, please remember to add their BDID to
        /// one of the below sets.  A new set may need to be created.
        /// </summary>
        public static int FirstWickBuild
        {
            get
            {
                // Several build ids share one base id; for example 7033 and 7332 both return 6992.
                // An unknown id, including 0 from a failed read, logs an error and returns 0.
                switch (Current)
                {
                    case 6992:
                    case 7033:
                    case 7106:
                    case 7193:
                    case 7240:
                    case 7303:
                    case 7332:
                        return 6992;
                    case 7119:
                    case 7194:
                    case 7345:
                    case 7477:
                        return 7119;
                    case 7310:
                        // WickML primary rebrand
                        return 7310;
                    case 7311:
                        // FirstTonopahBuild BDID. Tonopah Primary rebrand
                        return 7311;
                    case 9999:
                        // Special Test BDID
                        return 9999;
                    default:
                        BuildIds.Log.Error("The first Wick build ID for this build has not been defined.  Please add it to BuildIds.cs");
                        return 0;
                }
            }
        }

        /// <summary>
        /// The previously-used buildIds, between FirstWickBuild and the current build.
        ///
        /// When adding new builds, please remember to add their BDID to
        /// one of the below sets.  A new set may need to be created.
        /// </summary>
        public static int[] Previous
        {
            get
            {
                // Each call allocates a new array, so callers may change it freely. A Current with
                // no case here, including some ids known to the base-build lookup such as 6992,
                // falls to default and yields an empty array.
                switch (Current)
                {
                    case 7332:
                        return new int[]
                        {
                            7303,
                            7240,
                            7193,
                            7106,
                            7033,
                            6992,
                            6913,
                            6875
                        };
                    case 7303:
                        return new int[]
                        {
                            7240,
                            7193,
                            7106,
                            7033,
                            6992,
                            6913,
                            6875
                        };
                    case 7193:
                        return new int[]
                        {
                            7106,
                            7033,
                            6992,
                            6913,
                            6875
                        };
                    case 7033:
                        return new int[]
                        {
                            6992,
                            6913,
                            6875
                        };
                    case 7345:
                        return new int[]
                        {
                            7477,
                            7194,
                            7241,
                            7119,
                            7144,
                            6969,
                            6914,
                            6852,
                            6769,
                            6743,
                            6684,
                            6554,
                            6457,
                            6169
                        };
                    case 7194:
                        return new int[]
                        {
                            7241,
                            7119,
                            7144,
                            6969,
                            6914,
                            6852,
                            6769,
                            6743,
                            6684,
                            6554,
                            6457,
                            6169
                        };
                    // The test build returns a one-element array holding 0.
                    case 9999:
                        // For the special test build we'll just use a dummy migration build list
                        return new int[] { 0 } ;
                    case 7310:
                        // WPP migration from Wick's various beta's
                        return new int[]
                        {
                            7164,
                            7069,
                            6993,
                            6925,
                            6920
                        };
                    case 1234:
                        // Development build BDID.
                        return new int[]
                        {
                            7168,
                            7166,
                            7105,
                            6741,
                            6701,
                            6683,
                            6677
                        };
                    case 7311:
                        return new int[]
                        {
                            7165,
                            6991,
                            6787,
                            6703,
                            6618
                        };
                    default:
                        // An unknown build logs an error and returns an empty array rather than
                        // null.
                        BuildIds.Log.Error("The current product's BDB is not defined in the installer - please add it to BuildIds.cs");
                        return new int[0];
                }
            }
        }
    }
}
