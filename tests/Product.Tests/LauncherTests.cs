using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Product.Tests
{
    public class LauncherTests
    {
        private static readonly string OutputDir = Path.GetDirectoryName(typeof(LauncherTests).Assembly.Location);

        /// <summary>
        /// Starts the launcher under Mono with its own temp folder; returns its exit code, the folder
        /// and what the payload recorded (null when the payload did not run).
        /// </summary>
        internal static (int exitCode, string tempDir, string record, string errors) RunLauncher(string launcherPath, string arguments,
            Action<ProcessStartInfo> setUp = null)
        {
            // A fresh folder per run, so RunFolders sees only the run folders this launcher left
            // under its TMPDIR.
            var tempDir = Path.Combine(Path.GetTempPath(), "launcher-" + Guid.NewGuid());
            Directory.CreateDirectory(tempDir);
            var recordPath = Path.Combine(tempDir, "payload.record");
            var startInfo = new ProcessStartInfo("mono", "\"" + launcherPath + "\" " + arguments) { UseShellExecute = false, RedirectStandardError = true };
            startInfo.EnvironmentVariables["TMPDIR"] = tempDir;
            startInfo.EnvironmentVariables["PAYLOAD_RECORD"] = recordPath;
            setUp?.Invoke(startInfo);
            using (var process = Process.Start(startInfo))
            {
                // Standard error is read while the test waits; otherwise a launcher that fills the
                // pipe would block and only end at the timeout.
                var errors = process.StandardError.ReadToEndAsync();
                var exited = process.WaitForExit(120000);
                // A launcher still running after 120000 ms (two minutes) is killed before the
                // assert fails, so it does not outlive the test.
                if (!exited) process.Kill();
                Assert.True(exited, "the launcher did not exit");
                // The record is null when the payload never wrote to PAYLOAD_RECORD.
                return (process.ExitCode, tempDir, File.Exists(recordPath) ? File.ReadAllText(recordPath) : null, errors.Result);
            }
        }

        private static string[] RunFolders(string tempDir) => Directory.GetDirectories(tempDir);

        [Fact]
        public void RunsThePayloadWithItsCommandLineAndCleansUpOnSuccess()
        {
            var (exitCode, tempDir, record, errors) = RunLauncher(Path.Combine(OutputDir, "wrapper", "DualWrapper.exe"), "--silent --exit=0 --lang=de");

            // The launcher's standard error is the failure message, so a wrong exit code shows
            // why.
            Assert.True(exitCode == 0, errors);
            // The first record line must end with the payload name followed by the arguments
            // passed through unchanged.
            Assert.EndsWith("CombinedInstaller_x64.exe --silent --exit=0 --lang=de", record.Split('\n')[0]);
            Assert.Empty(RunFolders(tempDir));
        }

        [Fact]
        public void ThePlainStartShowsTheSplashAndEndsWithThePayloadsExitCode()
        {
            var (exitCode, tempDir, record, errors) = RunLauncher(Path.Combine(OutputDir, "wrapper", "DualWrapper.exe"), "--exit=5");

            Assert.True(exitCode == 5, errors);
            Assert.NotNull(record);
            var log = File.ReadAllText(Path.Combine(Assert.Single(RunFolders(tempDir)), "wrapper.log"));
            Assert.Contains("Showing splashscreen", log);
            Assert.Contains("Finished and will exit with: 5", log);
        }

        [Fact]
        public void ThePlainStartEndsWhenThePayloadCannotBeWrittenOut()
        {
            var (exitCode, _, record, errors) = RunLauncher(Path.Combine(OutputDir, "wrapper", "DualWrapper.exe"), "--exit=0",
                startInfo => startInfo.EnvironmentVariables["TMPDIR"] = "/dev/null/launcher");

            Assert.True(exitCode == 1, errors);
            Assert.Null(record);
        }

        [Fact]
        public void ReturnsThePayloadsFailureAndKeepsItsLog()
        {
            var (exitCode, tempDir, record, errors) = RunLauncher(Path.Combine(OutputDir, "wrapper", "DualWrapper.exe"), "--silent --exit=7");

            Assert.True(exitCode == 7, errors);
            Assert.NotNull(record);
            var runFolder = Assert.Single(RunFolders(tempDir));
            var log = File.ReadAllText(Path.Combine(runFolder, "wrapper.log"));
            Assert.Contains("Silent mode", log);
            Assert.DoesNotContain("Showing splashscreen", log);
            Assert.Contains("Executable payload completed with exit code: 7", log);
            // The run folder and its log stay after a failure, but the payload executable is still
            // removed.
            Assert.False(File.Exists(Path.Combine(runFolder, "CombinedInstaller_x64.exe")));
        }
    }
}
