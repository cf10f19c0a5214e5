/*
 * Writes the product's entry under the Windows Uninstall key in HKEY_LOCAL_MACHINE, which is where
 * Windows reads its installed-programs list. ActionRegistryUninstall fills each text value from a
 * build constant: it first replaces %INSTALLDIR% with the install directory, then expands
 * environment variables and turns forward slashes into backslashes. It then adds an estimated
 * size, computed from the files on disk, and flags that hide Modify and Repair. The first registry
 * exception stops the remaining writes, is logged, and makes the action return false.
 */
using System;
using System.Linq;
using System.IO;



namespace Installer.PostAction
{

    static class RegistryUninstall
    {
        private static NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        private static string BuildKey(string subKey)
        {
            return @"HKEY_LOCAL_MACHINE\Software\Microsoft\Windows\CurrentVersion\Uninstall\" + subKey;
        }

        /// <summary>
        /// Expands %NAME% environment variables from the installer process's environment, leaving
        /// unknown ones as written, then turns every '/' into '\'. For example "%SystemRoot%/x.ico"
        /// becomes "C:\Windows\x.ico" on a system whose SystemRoot is C:\Windows.
        /// </summary>
        private static string SanitizePath(this string path)
        {
            return Environment.ExpandEnvironmentVariables(path)
                .Replace('/', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Called before SanitizePath in the writes below. %INSTALLDIR% must be replaced first,
        /// because ExpandEnvironmentVariables would otherwise leave it in place unless such an
        /// environment variable happened to exist.
        /// </summary>
        private static string ExpandVariables(this string key, string installDirectory)
        {
            return key.Replace("%INSTALLDIR%", installDirectory);
        }

        /// <summary>
        /// Sums, as long values, the byte lengths of every file under the install directory and its
        /// subdirectories, divides by 1024, then casts to Int32 for the DWORD value. For example,
        /// three files of 1,000,000 bytes give 3,000,000 / 1024 = 2929. An empty directory makes
        /// the seedless Aggregate throw InvalidOperationException; that exception, like any
        /// enumeration or access error, is logged and yields 0.
        /// </summary>
        private static Int32 GetEstimatedProductSizeKB(string installDirectory)
        {
            try
            {
                return (Int32)(Directory.EnumerateFiles(installDirectory, "*", SearchOption.AllDirectories)
                    .Select(filename => new FileInfo(filename).Length)
                    .Aggregate((curr, next) => curr + next) / 1024);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Failure estimating the product size in folder '{0}'", installDirectory);
                return 0;
            }
        }

        [PostInstallAction(ActionOrder.RegistryUninstall)]
        public static bool ActionRegistryUninstall(string installDirectory)
        {
            Log.Trace("ActionRegistryUninstall");


            // Under a 32-bit process on 64-bit Windows, WOW64 may redirect this entry into the
            // WOW6432Node view of the Uninstall key. The action warns and continues.
            if (!Environment.Is64BitProcess && Environment.Is64BitOperatingSystem)
            {
                Log.Warn("Registry key may be written to incorrect location, 32-bit process is running under a 64-bit OS");
            }

            var key = BuildKey(Constants.Codegen_Uninstall_ProductName);
            try
            {
                // Values are written one by one in this order, so a failure partway through leaves
                // the values already written in place.
                Microsoft.Win32.Registry.SetValue(key, "InstallLocation", installDirectory);

                Microsoft.Win32.Registry.SetValue(key, "Comments", Constants.Codegen_Uninstall_Comments?.ExpandVariables(installDirectory).SanitizePath());
                Microsoft.Win32.Registry.SetValue(key, "DisplayIcon", Constants.Codegen_Uninstall_DisplayIcon?.ExpandVariables(installDirectory).SanitizePath());
                Microsoft.Win32.Registry.SetValue(key, "DisplayName", Constants.Codegen_Uninstall_DisplayName?.ExpandVariables(installDirectory).SanitizePath());
                Microsoft.Win32.Registry.SetValue(key, "DisplayVersion", Constants.Codegen_Uninstall_DisplayVersion?.ExpandVariables(installDirectory).SanitizePath());
                Microsoft.Win32.Registry.SetValue(key, "Publisher", Constants.Codegen_Uninstall_Publisher?.ExpandVariables(installDirectory).SanitizePath());
                Microsoft.Win32.Registry.SetValue(key, "RegCompany", Constants.Codegen_Uninstall_RegCompany?.ExpandVariables(installDirectory).SanitizePath());
                Microsoft.Win32.Registry.SetValue(key, "RegOwner", Constants.Codegen_Uninstall_RegOwner?.ExpandVariables(installDirectory).SanitizePath());
                Microsoft.Win32.Registry.SetValue(key, "UninstallString", Constants.Codegen_Uninstall_UninstallString?.ExpandVariables(installDirectory).SanitizePath());
                // URLInfoAbout skips SanitizePath, so a URL keeps its forward slashes.
                Microsoft.Win32.Registry.SetValue(key, "URLInfoAbout", Constants.Codegen_Uninstall_URLInfoAbout?.ExpandVariables(installDirectory));

                // EstimatedSize is a DWORD in kilobytes. A failed estimate still writes 0 instead
                // of stopping the action.
                Microsoft.Win32.Registry.SetValue(key, "EstimatedSize", GetEstimatedProductSizeKB(installDirectory), Microsoft.Win32.RegistryValueKind.DWord);
                // Setting NoModify and NoRepair to 1 tells Windows to hide the Modify and Repair
                // options for this entry.
                Microsoft.Win32.Registry.SetValue(key, "NoModify", 1, Microsoft.Win32.RegistryValueKind.DWord);
                Microsoft.Win32.Registry.SetValue(key, "NoRepair", 1, Microsoft.Win32.RegistryValueKind.DWord);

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
