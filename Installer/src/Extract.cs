using Common.IntegrityCheck.CSharp;
using Microsoft.Win32;
using NLog;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Installer
{
    /// <summary>
    /// Progress state is static, so only one extraction runs per process. The reported percentage
    /// only ever goes up.
    /// </summary>
    class Extract
    {
        private static Logger Log = LogManager.GetCurrentClassLogger();
        private static EventWaitHandle g_MultipleInstancesEvent;
        private static object progressLock = new object();
        private static readonly TimeSpan MaxProgressInterval = TimeSpan.FromSeconds(3.5);
        private static int currentPercent;

        private static int currentFileCount;
        private static int filePercentThreshold;

        /// <summary>
        /// A named event in the Global namespace is seen across all sessions. createdNew is false
        /// when another process already holds it. The handle is kept in a static field so the name
        /// stays claimed while this process lives.
        /// </summary>
        private static bool ObtainInstanceLock()
        {
            bool createdNew;
            g_MultipleInstancesEvent = new EventWaitHandle(false, EventResetMode.ManualReset, "Global\\MELDANIX_Installer_Event", out createdNew);
            return createdNew;
        }

        private static BackgroundWorker backgroundWorker;

        /// <summary>
        /// Only forward moves are reported; equal or lower values are ignored, and nothing is
        /// reported without a worker. ReportProgress requires WorkerReportsProgress to be true.
        /// Restarting the stopwatch resets the 3.5 s idle window.
        /// </summary>
        private static void UpdateProgBar(int percent, BackgroundWorker backgroundWorker, string text = "")
        {
            lock (progressLock)
            {
                if (backgroundWorker != null && percent > currentPercent)
                {
                    progressIntervalTimer.Stop();
                    currentPercent = percent;
                    backgroundWorker.ReportProgress(percent, text);
                    progressIntervalTimer.Restart();
                }
            }
        }

        /// <summary>
        /// This will be called every time the timer fires (every 500 ms). 
        /// It should return immediately on most calls (it just compares a time stamp).
        /// 
        /// If it has been more than 3.5 seconds since we last updated the progress bar,
        /// this will move the bar forward by 1% to let the user know something is happening.
        /// 
        /// We use the same "title" text that is shown initially and during standard progress
        /// updates because it's not currently possible to figure out which task is currently
        /// running.
        /// </summary>
        /// <param name="state"></param>

        private static Stopwatch progressIntervalTimer;
        private static System.Threading.Timer progressChecker;
        /// <summary>
        /// Runs on a thread-pool timer every 500 ms. It nudges the bar by 1% only once 3.5 s have
        /// passed with no report. Nudges stop at 99%, so the final 100% report always shows.
        /// </summary>
        private static void ProgressBarCheck(object state)
        {
            lock (progressLock)
            {
                if (progressIntervalTimer.Elapsed < MaxProgressInterval)
                {
                    return;
                }
            }

            // Don't stop the timer, it will be stopped when we transition to InPage
            // as part of the code in UpdateProgBar
            UpdateProgBar(Math.Min(currentPercent + 1, 99), backgroundWorker, "installation.page.title");
        }

        /// <summary>
        /// Returns the exit code and output path. The path is null when another instance is running
        /// and is installDir when a pre-install action fails.
        /// </summary>
        public static (ExitCode, string) ExtractAndRunActions(string installDir, bool skipMultipleInstanceCheck, BackgroundWorker backgroundWorker = null)
        {
            Log.Trace("ExtractAndRunActions");
            Log.Info($"Installation directory for extraction: {installDir}");
            Log.Info($"SkipMultipleInstanceCheck: {skipMultipleInstanceCheck}");

            //  progress helper timer
            progressIntervalTimer = new Stopwatch();
            // The stopwatch must exist before the first UpdateProgBar, because UpdateProgBar stops
            // and restarts it.
            progressIntervalTimer.Start();
            Extract.backgroundWorker = backgroundWorker;

            UpdateProgBar(5, backgroundWorker, "installation.page.title");

            // A due time of 0 makes the first check fire at once. Disposal at the end of the using
            // block stops the nudges on every return path.
            using (progressChecker = new System.Threading.Timer(ProgressBarCheck, null, 0, 500))
            {
                // Exit early if another installer instance is running
                if (!skipMultipleInstanceCheck)
                {
                    bool createdNew = ObtainInstanceLock();
                    Log.Info($"Instance locked obtained: {createdNew}");
                    if (!createdNew)
                    {
                        Log.Error("Another Installer appears to be running, exiting...");
                        TelemetryHelper.pushTelemetryInstallRecord("failure_extract_payload", "Installer already running");
                        return (ExitCode.InstallerAlreadyRunning, null);
                    }
                }

                bool isCombinedInstaller = Payload.isCombinedInstaller();
                Log.Info("Combined installer is: " + isCombinedInstaller);

                FileSystemWatcher fileSystemWatcher = null;
                if (isCombinedInstaller)
                {
                    string[] resourceNames = Assembly.GetExecutingAssembly().GetManifestResourceNames();
                    foreach (string resourceName in resourceNames)
                    {
                        Log.Info("Payload is: " + resourceName);
                    }
                    // First throws unless both integrity resources are embedded.
                    string toolboxIntegrityFile = resourceNames.First(x => x.EndsWith("Toolbox.installer_integrity"));
                    string updaterIntegrityFile = resourceNames.First(x => x.EndsWith("Updater.installer_integrity"));

                    var toolboxStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(toolboxIntegrityFile);
                    var updaterStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(updaterIntegrityFile);

                    int totalFiles = FileIntegrity.getIntegrityFileCount(Log, toolboxStream) + FileIntegrity.getIntegrityFileCount(Log, updaterStream);

                    currentFileCount = 0;
                    // Spreads about 60 percent across the files. Example: 1200 files gives
                    // Ceiling(1200 / 60) = 20, so each 20 created entries add 1%.
                    filePercentThreshold = (int)Math.Ceiling((double)totalFiles / 60);

                    // FileSystemWatcher throws when its directory does not exist, so the directory
                    // is created first.
                    if (!Directory.Exists(installDir))
                    {
                        Directory.CreateDirectory(installDir);
                    }

                    // Counts every file and folder created anywhere under installDir.
                    fileSystemWatcher = new FileSystemWatcher(installDir)
                    {
                        IncludeSubdirectories = true,
                        EnableRaisingEvents = true
                    };
                    fileSystemWatcher.Created += fileSystemWatcher_Created;
                }
                else
                {
                    // Run any pre install actions
                    Log.Info("Determined installer is not a combined installer, executing pre install actions");
                    // Pre-install actions run only for a non-combined installer.
                    if (!PreAction.PreAction.RunPreInstallActions(installDir))
                    {
                        Log.Error("One or more pre install actions failed");
                        TelemetryHelper.pushTelemetryInstallRecord("failure_pre_install_action", "Pre install action failed");
                        return (ExitCode.PreActionFailure, installDir);
                    }
                }

                // Extract payload
                (bool successfulExtraction, string outputPath, bool isCombined) = Payload.ExtractPayload(installDir);

                if (!successfulExtraction)
                {
                    string extractionAttemptDescription;
                    if (Payload.isCombinedInstaller())
                    {
                        extractionAttemptDescription = "extracting or running combined installer";
                    }
                    else
                    {
                        extractionAttemptDescription = "extracting";
                    }
                    Log.Error("There was an error {0} payload", extractionAttemptDescription);
                    TelemetryHelper.pushTelemetryInstallRecord("failure_extract_payload", "General failure");
                    fileSystemWatcher?.Dispose();
                    return (ExitCode.FileExtractionFailure, outputPath);
                }

                if (fileSystemWatcher != null)
                {
                    // Detached and released so later file activity no longer moves the bar.
                    fileSystemWatcher.Created -= fileSystemWatcher_Created;
                    fileSystemWatcher.Dispose();
                }

                Log.Info("Payload extraction successful");
                TelemetryHelper.pushTelemetryInstallRecord("extract_payload", "Payload extraction successful");

                if (!isCombined)
                {
                    Log.Info("Determined installer is not a combined installer, executing post install actions");
                    // Attached before the run so that each completed post action adds 2%.
                    PostAction.PostAction.PostActionCompleted += postAction_PostActionCompleted;
                    if (!PostAction.PostAction.RunPostInstallActions(outputPath))
                    {
                        Log.Error("One or more post install actions failed");
                        TelemetryHelper.pushTelemetryInstallRecord("failure_post_install_action", "Post install action failed");
                        PostAction.PostAction.PostActionCompleted -= postAction_PostActionCompleted;
                        return (ExitCode.PostActionFailure, outputPath);
                    }
                    PostAction.PostAction.PostActionCompleted -= postAction_PostActionCompleted;
                }
                else
                {
                    Log.Info("Determined installer is a combined installer, skipping post install actions");
                    // We also need to override the installation directory for the combined installation because we actually extract
                    // to a back temp directory during extraction, if we leave it as this .... then the launch will crash
                    using (RegistryKey regKeyHklmView = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                    using (RegistryKey meldanixKey = regKeyHklmView.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + Constants.Codegen_Uninstall_ProductName))
                    {
                        // The 64-bit registry view is used. If the key or value is missing,
                        // Path.GetDirectoryName(null) returns null and outputPath is kept.
                        // Example: "C:/Program Files/PelviMex/Toolbox/Uninstaller.exe" gives
                        // "C:/Program Files/PelviMex/Toolbox".
                        outputPath = Path.GetDirectoryName((string)meldanixKey?.GetValue("UninstallString")) ?? outputPath;
                    }
                }

                Log.Info("All post install actions succeeded");
                TelemetryHelper.pushTelemetryInstallRecord("extract_payload", "Completed successfully");

                // This report is final because the bar never moves back and any later nudge stops
                // when the timer is disposed.
                UpdateProgBar(100, backgroundWorker, "installation.page.finished");

                return (ExitCode.Success, outputPath);
            }
        }

        private static void fileSystemWatcher_Created(object sender, FileSystemEventArgs e)
        {
            currentFileCount++;
            // Every filePercentThreshold-th created entry adds 1%, up to 99%.
            if (currentFileCount % filePercentThreshold == 0)
            {
                UpdateProgBar(Math.Min(currentPercent + 1, 99), backgroundWorker, "installation.page.title");
            }
        }

        private static void postAction_PostActionCompleted(object sender, EventArgs args)
        {
            UpdateProgBar(Math.Min(currentPercent + 2, 99), backgroundWorker, "installation.page.title");
        }
    }
}
