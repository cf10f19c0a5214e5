using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Installer;
using Xunit;

namespace Product.Tests
{
    public class OneFileInstallerTests : InstallerDataTest
    {
        private static readonly string OutputDir = Path.GetDirectoryName(typeof(OneFileInstallerTests).Assembly.Location);

        /// <summary>
        /// Runs an action of the lone Installer.exe through ActionRunner beside it, with HOME and the
        /// working folder (where the empty Start menu folder of Mono leads) set to home.
        /// </summary>
        private static void RunAlone(string folder, string home, string action, string argument, string switches = "")
        {
            var (exitCode, _, errors) = ActionRunnerProcess.Run(folder, Path.Combine(folder, "Installer.exe"), action, argument, switches, startInfo =>
            {
                startInfo.WorkingDirectory = home;
                startInfo.EnvironmentVariables["HOME"] = home;
            });
            Assert.True(exitCode == 0, action + ": " + errors);
        }

        [Fact]
        public void TheInstallerAloneResolvesItsBundledAssembliesFromItsResources()
        {
            var root = NewTempFolder();
            var folder = Path.Combine(root, "alone");
            var product = Path.Combine(root, "product");
            var home = Path.Combine(root, "home");
            Directory.CreateDirectory(folder);
            Directory.CreateDirectory(product);
            Directory.CreateDirectory(home);
            // Only these two files are copied; the final folder check proves no bundled assembly
            // was written beside them.
            File.Copy(Path.Combine(OutputDir, "Installer.exe"), Path.Combine(folder, "Installer.exe"));
            File.Copy(Path.Combine(OutputDir, "ActionRunner.exe"), Path.Combine(folder, "ActionRunner.exe"));
            File.WriteAllText(Path.Combine(product, "Toolbox.txt"), "product");
            using (var sha256 = SHA256.Create())
            {
                // Upper-case hex with no dashes, then two spaces and the file name, e.g. "3A7F…
                // Toolbox.txt".
                var hash = BitConverter.ToString(sha256.ComputeHash(File.ReadAllBytes(Path.Combine(product, "Toolbox.txt")))).Replace("-", "");
                File.WriteAllText(Path.Combine(product, "INTEGRITY"), hash + "  Toolbox.txt\n");
            }

            // None of what these load is in the folder: NLog and the telemetry binding (integrity
            // check), Microsoft.Data.Sqlite with SQLitePCLRaw and System.Memory (appstate), the
            // shortcut library (shortcuts).
            RunAlone(folder, home, "Installer.PostAction.IntegrityCheck ActionIntegrityCheck", product);
            RunAlone(folder, home, "Installer.PostAction.SetUploadDownloadOptions ActionSetUploadDownloadOptions", product, "--download=false");
            RunAlone(folder, home, "Installer.PostAction.Shortcuts ActionShortcut", product, "--desktopshortcut=true");

            // --download=false ends up as "false" under settings.automatic.updates in the appstate
            // database.
            Assert.Equal("false", SQLiteUtils.GetAppstateValue(AppstateDb, "settings.automatic.updates"));
            // The desktop shortcut lands under HOME, which RunAlone points at the home folder.
            Assert.Contains("TargetPath=" + Path.Combine(product, "Toolbox.exe"), File.ReadAllText(Path.Combine(home, "Desktop", "PelviMex Toolbox.lnk")));
            // Sorted because the order of GetFileSystemEntries is not fixed.
            Assert.Equal(new[] { "ActionRunner.exe", "Installer.exe" }, Array.ConvertAll(Directory.GetFileSystemEntries(folder), Path.GetFileName).OrderBy(name => name));
            Directory.Delete(root, true);
        }

        [Fact]
        public void TheLauncherRunsItsEmbeddedInstallerAndReturnsItsExitCode()
        {
            // The folder above OutputDir is the configuration, e.g. ".../bin/Release/net48" gives
            // "Release".
            var configuration = Path.GetFileName(Path.GetDirectoryName(OutputDir));
            // Five levels up from .../tests/Product.Tests/bin/<configuration>/net48 reaches the
            // folder that holds tests and DualWrapper.
            var launcher = Path.GetFullPath(Path.Combine(OutputDir, "..", "..", "..", "..", "..", "DualWrapper", "bin", configuration, "net48", "DualWrapper.exe"));

            var (exitCode, tempDir, _, errors) = LauncherTests.RunLauncher(launcher, "--silent");

            // Under Mono the installer stops at once, since WPF is absent.
            Assert.True(exitCode != 0, errors);
            var runFolder = Assert.Single(Directory.GetDirectories(tempDir));
            var log = File.ReadAllText(Path.Combine(runFolder, "wrapper.log"));
            Assert.Contains("Running executable payload: DualWrapper.Payload.x64.exe, with arguments: --silent", log);
            // The same exit code must appear in the log and come out of the launcher, so it is
            // passed through unchanged.
            Assert.Contains("Executable payload completed with exit code: " + exitCode, log);
            Assert.Contains("Finished and will exit with: " + exitCode, log);
        }
    }
}
