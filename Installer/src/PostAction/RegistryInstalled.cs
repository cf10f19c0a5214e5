/*
 * Records the install location under the product's Installed key in HKEY_LOCAL_MACHINE as a
 * post-install action. ActionRegistryInstalled builds the key path from the uninstall product-name
 * constant and writes a single InstallLocation value. A registry exception is logged and makes the
 * action return false.
 */
using System;
using System.Linq;
using System.IO;

namespace Installer.PostAction
{
    static class RegistryInstalled
    {
        private static NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        private static string BuildKey(string subKey)
        {
            // Registry.SetValue takes a full key path that starts with the root hive name, so the
            // hive is spelled out here rather than opened through a RegistryKey.
            return @"HKEY_LOCAL_MACHINE\Software\PelviMex\Installed\" + subKey;
        }

        private static string SanitizePath(this string path)
        {
            return Environment.ExpandEnvironmentVariables(path)
                .Replace('/', Path.DirectorySeparatorChar);
        }

        private static string ExpandVariables(this string key, string installDirectory)
        {
            return key.Replace("%INSTALLDIR%", installDirectory);
        }

        private static Int32 GetEstimatedProductSizeKB(string installDirectory)
        {
            try
            {
                return Directory.EnumerateFiles(installDirectory, "*", SearchOption.AllDirectories)
                    .Select(filename => new FileInfo(filename).Length)
                    .Select(length => (Int32)length)
                    .Aggregate((curr, next) => curr + next) / 1024;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Failure estimating the product size in folder '{0}'", installDirectory);
                return 0;
            }
        }

        [PostInstallAction(ActionOrder.RegistryInstalled)]
        public static bool ActionRegistryInstalled(string installDirectory)
        {
            Log.Trace("ActionRegistryInstalled");

            // A 32-bit process on 64-bit Windows has its HKLM\Software writes redirected by WOW64
            // into the WOW6432Node view. The action only warns about this and carries on.
            if (!Environment.Is64BitProcess && Environment.Is64BitOperatingSystem)
            {
                Log.Warn("Registry key may be written to incorrect location, 32-bit process is running under a 64-bit OS");
            }

            var key = BuildKey(Constants.Codegen_Uninstall_ProductName);
            try
            {
                // Registry.SetValue creates the key if it does not exist yet. Lacking write access
                // to HKLM raises an exception, which ends up in the catch below.
                Microsoft.Win32.Registry.SetValue(key, "InstallLocation", installDirectory);
                Log.Info("Uninstall registry updated successfully");
            }
            catch (Exception ex)
            {
                Log.Error($"Failed to setup uninstall registry record: {ex}");
                return false;
            }

            return true;
        }
    }
}
