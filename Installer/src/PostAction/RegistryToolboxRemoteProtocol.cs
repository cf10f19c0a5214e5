/*
 * Registers a pelvimex: URL protocol under HKEY_CLASSES_ROOT, so that Windows starts Toolbox.exe
 * from the install directory with the opened URL as its argument. This happens only when the build
 * constant Codegen_Enable_TBR is set; otherwise the action logs a warning and still returns true.
 * A registry exception is logged and makes the action return false.
 */
namespace Installer.PostAction
{
    using System;
    using Microsoft.Win32;
    using NLog;

    static class RegistryToolboxRemoteProtocol
    {
        private static Logger Log = LogManager.GetCurrentClassLogger();

        [PostInstallAction(ActionOrder.RegistryToolboxRemoteProtocol)]
        public static bool ActionRegistryToolboxRemoteProtocol(string installDirectory)
        {
            Log.Trace("ActionRegistryToolboxRemoteProtocol");

            if (Constants.Codegen_Enable_TBR)
            {
                // Under WOW64 a 32-bit process may see a redirected view of the classes root, so
                // the keys may not land where a 64-bit process looks. This only produces a
                // warning.
                if (!Environment.Is64BitProcess && Environment.Is64BitOperatingSystem)
                {
                    Log.Warn("Registry key may be written to incorrect location, 32-bit process is running under a 64-bit OS");
                }

                try
                {
                    using (var key = Registry.ClassesRoot.CreateSubKey("pelvimex"))
                    {
                        // An empty value name sets the key's default value. The presence of a "URL
                        // Protocol" value, even an empty one, is what marks the key as a URL
                        // scheme handler.
                        key.SetValue(String.Empty, "URL:PelviMex Toolbox");
                        key.SetValue("URL Protocol", String.Empty);
                    }

                    using (var command = Registry.ClassesRoot.CreateSubKey(@"pelvimex\shell\open\command"))
                    {
                        // Windows substitutes the full pelvimex: URL for %1. Both are quoted, so
                        // spaces in either stay inside one argument. CreateSubKey creates the
                        // intermediate shell and open keys.
                        command.SetValue(String.Empty, "\"" + installDirectory + "\\Toolbox.exe\" \"%1\"");
                    }

                    Log.Info("Toolbox Remote protocol registry updated successfully");

                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Failed to setup TBR protocol registry record");
                    return false;
                }
                return true;
            }

            // A disabled feature is not treated as an install failure, so this path returns true.
            Log.Warn("Toolbox Remote is not enabled for this build.");
            return true;
        }
    }
}
