using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DualWrapper
{
    class Program
    {
        private const uint LOAD_LIBRARY_SEARCH_SYSTEM32 = 0x00000800;

        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool SetDefaultDllDirectories(uint directoryFlags);
        private static AutoResetEvent workerFinished = new AutoResetEvent(false);

        /// <summary>
        /// Errors are swallowed so that logging can never stop the install. The folder is created
        /// on demand because Log can run before CreateTempDir. The timestamp format is exactly 24
        /// characters (10 + 1 + 8 + 5), so the {0,-24} padding adds nothing.
        /// </summary>
        private static void Log( string logMsg )
        {
            try
            {
                if (!Directory.Exists(RandomTempDirPath))
                {
                    Directory.CreateDirectory(RandomTempDirPath);
                }

                string pid = Process.GetCurrentProcess().Id.ToString() + ":" + Process.GetCurrentProcess().SessionId.ToString();
                string curDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffff");
                string logEntry = pid + " | " + String.Format("{0,-24} | {1}", curDate, logMsg);
                File.AppendAllLines(tempLogPath, new[] { logEntry });
            }
            catch { }
        }

        /// <summary>
        /// The path is returned even if creation failed; the later File.Open then fails, and that
        /// failure is logged.
        /// </summary>
        private static string CreateTempDir()
        {
            try
            {
                if (!Directory.Exists(RandomTempDirPath))
                {
                    Directory.CreateDirectory(RandomTempDirPath);
                }
            }
            catch (Exception e)
            {
                Log("Error creating directory at: " + RandomTempDirPath + ", " + e);
            }

            return RandomTempDirPath;
        }

        private static int runExecutablePayload(SplashScreen splashScreenForm, string resourceName, string commandLineArguments, string archSuffix)
        {
            // Starts at 1, so every failure before the installer reports its own code is returned
            // as failure.
            int exitCode = 1;
            string fileName = null;
            Stream resourceStream;

            try
            {
                Log("Running executable payload: " + resourceName + ", with arguments: " + commandLineArguments);
                resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);

                fileName = Path.Combine(CreateTempDir(), "CombinedInstaller_" + archSuffix + ".exe");
                Log("Constructed temporary filename for the executable: " + fileName);
            }
            catch (Exception e)
            {
                Log("Error, Could not extract payload executable: " + e);
                return exitCode;
            }

            try
            {
                // Create & open the file to write contents to disk, then close file
                using (var destinationFile = File.Open(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read))
                {
                    Log("Writing payload at: " + fileName);
                    try
                    {
                        resourceStream.CopyTo(destinationFile);
                        Log("File contents written to disk successfully");
                    }
                    catch (Exception e)
                    {
                        Log("Error, Failed writing executable payload to file: " + fileName + " :" + e);
                        return exitCode;
                    }
                }

                // The handle stays open for the whole run, so other processes can read the file
                // but not write or delete it until the installer exits.
                using (var destinationFile = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    Log("Launching payload at: " + fileName);
                    try
                    {
                        using (var proc = new Process())
                        {
                            proc.StartInfo.Arguments = commandLineArguments;
                            proc.StartInfo.FileName = fileName;
                            proc.StartInfo.UseShellExecute = false;
                            proc.StartInfo.WorkingDirectory = RandomTempDirPath;

                            if (!proc.Start())
                            {
                                Log("Error, Failed to start executable payload process");
                                return exitCode;
                            }

                            // Let the splash screen hide itself on its own UI thread, if applicable
                            if (null != splashScreenForm) { splashScreenForm.PayloadStarted.Set(); }

                            proc.WaitForExit();

                            exitCode = proc.ExitCode;
                            Log("Executable payload completed with exit code: " + exitCode);
                            return exitCode;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log("Error while executing payload file: " + ex);
                        return exitCode;
                    }
                }
            }
            catch (Exception e)
            {
                Log("Error while locking file: " + e.ToString());
                return exitCode;
            }
            finally
            {
                try
                {
                    Log("Cleaning up temporary file: " + fileName);
                    File.Delete(fileName);
                }
                catch (Exception e)
                {
                    Log("Failed deleting temporary file: " + e);
                }
            }
        }

        private static int extractAndRunCombinedInstaller(SplashScreen splashScreenForm)
        {
            string x86ResourceName = "";
            string x64ResourceName = "";

            try
            {
                var resourceNames = Assembly.GetExecutingAssembly().GetManifestResourceNames();

                // Any ".exe" resource whose name contains "x86" or "x64" counts. If several match,
                // the last one enumerated wins, and a name containing both fills both slots.
                for (int i = 0; i < resourceNames.Length; i++)
                {
                    var resourceName = resourceNames[i];
                    if (resourceName.EndsWith(".exe"))
                    {
                        x86ResourceName = resourceName.Contains("x86") ? resourceName : x86ResourceName;
                        x64ResourceName = resourceName.Contains("x64") ? resourceName : x64ResourceName;
                    }
                }

                var has64bitOnly = string.IsNullOrEmpty(x86ResourceName) && !string.IsNullOrEmpty(x64ResourceName);
                var has32bitOnly = !string.IsNullOrEmpty(x86ResourceName) && string.IsNullOrEmpty(x64ResourceName);
                // The command line begins with this program's own path, quoted or not; only the
                // arguments after it are passed on, as they were written.
                var commandLine = Environment.CommandLine;
                var programPathEnd = commandLine.StartsWith("\"") ? commandLine.IndexOf('"', 1) + 1 : commandLine.IndexOf(' ');
                commandLine = programPathEnd <= 0 ? "" : commandLine.Substring(programPathEnd).TrimStart();

                // This checks the OS, not the process, so a 32-bit launcher on 64-bit Windows
                // still picks the x64 payload.
                if (Environment.Is64BitOperatingSystem)
                {
                    // Prefer the x64 payload unless only the x86 one is embedded
                    if (has32bitOnly)
                    {
                        return runExecutablePayload(splashScreenForm, x86ResourceName, commandLine, "x86");
                    }

                    return runExecutablePayload(splashScreenForm, x64ResourceName, commandLine, "x64");
                }

                // A 32-bit OS can only run the x86 payload.
                if (has64bitOnly)
                {
                    Log("Error, Can't run 64-bit installer on 32-bit OS");
                    return 1;
                }

                return runExecutablePayload(splashScreenForm, x86ResourceName, commandLine, "x86");
            }
            catch (Exception e)
            {
                Log("Error, Failed installer: " + e);
                return 1;
            }
        }

        /// <summary>
        /// Field initializers run in textual order, so this path must stay above tempLogPath, which
        /// is built from it. A fresh GUID gives each run its own folder for the log and the
        /// extracted installer.
        /// </summary>
        private static readonly string RandomTempDirPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private static readonly string tempLogPath = Path.Combine(RandomTempDirPath, "wrapper.log");

        /// <summary>
        /// Stays 1 if the worker throws before assigning it.
        /// </summary>
        private static int _progExitCode = 1;

        /// <summary>
        /// Clean up temporary files
        /// </summary>
        private static void cleanupTempDir()
        {
            try
            {
                // The Log call below recreates wrapper.log; the recursive delete then removes it
                // along with the folder.
                File.Delete(tempLogPath);
                Log("Cleaning up temporary file at: " + RandomTempDirPath);
                Directory.Delete(RandomTempDirPath, true);
            }
            catch (Exception e)
            {
                Log("Error, Failed deleting temporary directory at: " + e);
            }
        }

        /// <summary>
        /// Check if OS is Win 7
        /// </summary>
        /// <returns>True, if Win 7</returns>
        private static bool isWin7()
        {
            Version osVersion = System.Environment.OSVersion.Version;
            if (osVersion.Major != 6 || osVersion.Minor != 1)
            {
                return false;
            }

            return true;
        }

        static int Main(string[] args)
        {
            // This limits later DLL loads by the process to System32, so it has to run before
            // anything else loads DLLs. Where the export is missing, the P/Invoke throws. Only
            // Windows 7 (version 6.1) is allowed to continue past that; every other system exits
            // with 1.
            try
            {
                // Call this early to avoid having issues with the setuptool
                SetDefaultDllDirectories(LOAD_LIBRARY_SEARCH_SYSTEM32);
                Log("Called SetDefaultDllDirectories()");
            }
            catch (Exception e)
            {
                if (!isWin7())
                {
                    Log("Failed calling SetDefaultDllDirectories(): " + e);
                    return 1;
                }

                Log("Win 7 did not work with SetDefaultDllDirectories()");
            }

            SplashScreen splashScreenForm = null;

            // No splash is shown on Windows 7; the worker then receives null and signals nothing.
            if (!isWin7())
            {
                splashScreenForm = new SplashScreen();
            }

            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.WorkerReportsProgress = false;
            backgroundWorker.DoWork += (object s1, DoWorkEventArgs e1) =>
            {
                try
                {
                    _progExitCode = extractAndRunCombinedInstaller(splashScreenForm);
                    Thread.Sleep(200);
                }
                catch (Exception e)
                {
                    Log("General failure when running installation worker: " + e);
                }

                // This runs after the catch, so Main and the splash are always released, even if the
                // worker throws or ends before the installer starts. _progExitCode then keeps its
                // default of 1.
                splashScreenForm?.PayloadStarted.Set();
                workerFinished.Set();
            };

            backgroundWorker.RunWorkerAsync();

            var commandLineParams = String.Join(" ", Environment.GetCommandLineArgs());
            // Any argument containing "--silent" as a substring turns on silent mode.
            if (!string.IsNullOrEmpty(commandLineParams) && commandLineParams.Contains("--silent"))
            {
                Log("Silent mode");
            }
            else if (splashScreenForm != null)
            {
                Log("Showing splashscreen");
                // ShowDialog blocks here until the form hides itself on this thread, once it is
                // shown and the installer process has started (or the worker has ended), whichever
                // comes last.
                splashScreenForm.ShowDialog();
            }
            else
            {
                Log("Skipping splashscreen");
            }

            // In silent mode, or with no splash, Main gets here at once and must wait for the
            // worker to finish.
            workerFinished.WaitOne();

            // On failure the folder and wrapper.log are left in place.
            Log("Finished and will exit with: " + _progExitCode);

            // Clean up temporary working directory if success
            if (_progExitCode == 0) { cleanupTempDir(); }

            return _progExitCode;
        }

        /// <summary>
        /// Simple splash screen which consumes the splash.png
        /// image in the embedded resources.
        /// </summary>
        class SplashScreen : Form
        {
            /// <summary>
            /// Set by the worker once the installer process has started, or once it ends without
            /// starting it.
            /// </summary>
            public readonly ManualResetEvent PayloadStarted = new ManualResetEvent(false);

            public SplashScreen()
            {
                // Once shown, the splash waits for the payload to start (or the worker to end) and
                // then hides itself on its own UI thread, which ends ShowDialog.
                this.Shown += async (s, e) => { await Task.Run(() => PayloadStarted.WaitOne()); this.Hide(); };

                this.StartPosition = FormStartPosition.CenterScreen;
                // With no control box the user cannot close the splash; it goes away only when it
                // is hidden.
                this.ControlBox = false;
                this.FormBorderStyle = FormBorderStyle.FixedSingle;

                this.Width = 480;
                this.Height = 320;

                PictureBox box = new PictureBox();
                box.Location = new Point(0, 0);
                box.Size = new Size(480, 320);

                string resourceName = "DualWrapper.Resources.splash.png";

                Bitmap picture = new Bitmap(Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName), true, true));

                box.Image = picture;
                box.Visible = true;
                this.Controls.Add(box);
            }
        }
    }
}
