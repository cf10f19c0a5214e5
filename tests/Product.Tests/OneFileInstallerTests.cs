using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Xunit;

namespace Product.Tests
{
    public class OneFileInstallerTests
    {
        private static readonly string OutputDir = Path.GetDirectoryName(typeof(OneFileInstallerTests).Assembly.Location);

        [Fact]
        public void TheInstallerAloneResolvesItsBundledAssembliesFromItsResources()
        {
            var folder = Path.Combine(Path.GetTempPath(), "alone-" + Guid.NewGuid());
            var product = Path.Combine(folder, "product");
            Directory.CreateDirectory(product);
            File.Copy(Path.Combine(OutputDir, "Installer.exe"), Path.Combine(folder, "Installer.exe"));
            File.Copy(Path.Combine(OutputDir, "ActionRunner.exe"), Path.Combine(folder, "ActionRunner.exe"));
            File.WriteAllText(Path.Combine(product, "Toolbox.txt"), "product");
            using (var sha256 = SHA256.Create())
            {
                var hash = BitConverter.ToString(sha256.ComputeHash(File.ReadAllBytes(Path.Combine(product, "Toolbox.txt")))).Replace("-", "");
                File.WriteAllText(Path.Combine(product, "INTEGRITY"), hash + "  Toolbox.txt\n");
            }

            // The integrity check logs through NLog and records through the telemetry binding,
            // neither of which is in the folder.
            var startInfo = new ProcessStartInfo("mono", $"ActionRunner.exe Installer.exe Installer.PostAction.IntegrityCheck ActionIntegrityCheck \"{product}\"")
            {
                UseShellExecute = false,
                WorkingDirectory = folder,
                RedirectStandardError = true
            };
            using (var process = Process.Start(startInfo))
            {
                var errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, errors);
            }
            Assert.Equal(new[] { "ActionRunner.exe", "Installer.exe", "product" }, Array.ConvertAll(Directory.GetFileSystemEntries(folder), Path.GetFileName).OrderBy(name => name));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TheLauncherRunsItsEmbeddedInstallerAndReturnsItsExitCode()
        {
            var configuration = Path.GetFileName(Path.GetDirectoryName(OutputDir));
            var launcher = Path.GetFullPath(Path.Combine(OutputDir, "..", "..", "..", "..", "..", "002_DualWrapper", "bin", configuration, "net48", "DualWrapper.exe"));

            var (exitCode, tempDir, _, errors) = LauncherTests.RunLauncher(launcher, "--silent");

            // Under Mono the installer stops at once, since WPF is absent.
            Assert.True(exitCode != 0, errors);
            var runFolder = Assert.Single(Directory.GetDirectories(tempDir));
            var log = File.ReadAllText(Path.Combine(runFolder, "wrapper.log"));
            Assert.Contains("Running executable payload: DualWrapper.Payload.x64.exe, with arguments: " + launcher + " --silent", log);
            Assert.Contains("Executable payload completed with exit code: " + exitCode, log);
            Assert.Contains("Finished and will exit with: " + exitCode, log);
        }
    }
}
