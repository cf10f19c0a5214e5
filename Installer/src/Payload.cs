using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using ICSharpCode.SharpZipLib.Zip;

namespace Installer
{
    /// <summary>
    /// The product files the installer carries. A plain installer embeds them as one zip, with
    /// their INTEGRITY manifest, and extracts it into a folder named by its file version. A combined
    /// installer embeds Toolbox.installer_integrity and Updater.installer_integrity beside its
    /// sub-installers ("*.installer.exe"), which it writes out and runs silently.
    /// </summary>
    internal static class Payload
    {
        private const string PayloadResourceName = "Installer.Resources.payload.zip";
        private const string SubInstallerSuffix = ".installer.exe";

        private static string[] resourceNames()
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceNames();
        }

        public static bool isCombinedInstaller()
        {
            var names = resourceNames();
            return names.Any(n => n.EndsWith("Toolbox.installer_integrity")) && names.Any(n => n.EndsWith("Updater.installer_integrity"));
        }

        public static (bool success, string outputPath, bool isCombined) ExtractPayload(string installDir)
        {
            var isCombined = isCombinedInstaller();
            try
            {
                if (isCombined)
                {
                    return (runSubInstallers(installDir), installDir, true);
                }

                var assembly = Assembly.GetExecutingAssembly();
                var outputPath = Path.Combine(installDir, FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion);
                Logging.Log.Info("Extracting payload to: " + outputPath);
                using (var stream = assembly.GetManifestResourceStream(PayloadResourceName))
                {
                    new FastZip().ExtractZip(stream, outputPath, FastZip.Overwrite.Always, null, null, null, true, true);
                }
                return (true, outputPath, false);
            }
            catch (Exception ex)
            {
                Logging.Log.Error(ex, "Failed to extract the payload into: " + installDir);
                return (false, installDir, isCombined);
            }
        }

        /// <summary>
        /// True when every sub-installer exits with 0. Each is given the combined top-level folder
        /// (the parent of installDir), below which it installs into a folder of its own.
        /// </summary>
        private static bool runSubInstallers(string installDir)
        {
            var assembly = Assembly.GetExecutingAssembly();
            var tempDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(tempDir);
            try
            {
                foreach (var name in resourceNames().Where(n => n.EndsWith(SubInstallerSuffix)))
                {
                    var path = Path.Combine(tempDir, name);
                    using (var stream = assembly.GetManifestResourceStream(name))
                    using (var file = File.Create(path))
                    {
                        stream.CopyTo(file);
                    }

                    var startInfo = new ProcessStartInfo(path, $"--silent --INTERNAL_InvokedByCombinedInstaller \"--installBaseDirectory={Path.GetDirectoryName(installDir)}\"")
                    {
                        UseShellExecute = false,
                        WorkingDirectory = tempDir
                    };
                    using (var process = Process.Start(startInfo))
                    {
                        process.WaitForExit();
                        Logging.Log.Info("Sub-installer {0} exited with {1}", name, process.ExitCode);
                        if (process.ExitCode != 0)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            finally
            {
                DirectoryDeletor.DeleteDirectoryTree(tempDir);
            }
        }
    }
}
