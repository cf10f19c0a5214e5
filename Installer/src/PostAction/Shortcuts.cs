/*
 * Creates the application's start-menu and desktop shortcuts after install and refreshes existing
 * taskbar pins. ActionShortcut, at priority 3, picks which shortcuts to make from parsed switches
 * or Codegen constants, copies the localization resource file into a per-build folder under common
 * application data, and builds each .lnk through the Windows Script Host shell object. Created
 * shortcuts and the start-menu folder get localized display names through SHSetLocalizedName with
 * resource 101, and their description refers to string resource 102 in the same file. Pins under
 * each user profile are then retargeted, with the icon cache cleared and Explorer notified. Helper
 * failures are logged and swallowed.
 */
using CommandLine;
using IWshRuntimeLibrary;
using static Installer.Logging;
using Microsoft.Win32;
using NLog;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using File = System.IO.File;

namespace Installer.PostAction
{
    internal static class Shortcuts
    {
        private static Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// File name of the localization resource as shipped in the install directory; copyMuiDll
        /// copies it under a build- and revision-specific name.
        /// </summary>
        private const string muiDllName = "bundle.dll.mui";

        /// <summary>
        /// Only this one event value is used. It is passed to SHChangeNotify so the shell refreshes
        /// associations and icons after a pin changes.
        /// </summary>
        [Flags]
        private enum HChangeNotifyEventID
        {
            SHCNE_ASSOCCHANGED = 0x08000000
        }

        /// <summary>
        /// Zero flag value; with SHCNE_ASSOCCHANGED, both item pointers are passed as IntPtr.Zero.
        /// </summary>
        [Flags]
        public enum HChangeNotifyFlags
        {
            SHCNF_IDLIST = 0
        }

        [DllImport("shell32.dll")]
        private static extern void SHChangeNotify(HChangeNotifyEventID wEventId, HChangeNotifyFlags uFlags, IntPtr dwItem1, IntPtr dwItem2);

        /// <summary>
        /// Both localization imports return an HRESULT, where 0 means success. SetLastError lets
        /// callers read Marshal.GetLastWin32Error right after the call.
        /// </summary>
        [DllImport("Shell32.dll", SetLastError = true)]
        private static extern uint SHSetLocalizedName([MarshalAs(UnmanagedType.LPWStr)] string path, [MarshalAs(UnmanagedType.LPWStr)] string resourcePath, int resourceID);

        [DllImport("Shell32.dll", SetLastError = true)]
        private static extern uint SHRemoveLocalizedName([MarshalAs(UnmanagedType.LPWStr)] string path);

        /// <summary>
        /// Runs ie4uinit.exe -ClearIconCache from the system directory without a window and blocks
        /// until it exits. A non-zero exit code is only logged and launch errors are caught, so
        /// callers cannot tell whether the cache was cleared.
        /// </summary>
        public static void clearIconCache()
        {
            try
            {
                System.Diagnostics.ProcessStartInfo processInfo;
                Process process;

                processInfo = new ProcessStartInfo();
                processInfo.CreateNoWindow = true;
                processInfo.FileName = Path.Combine(Environment.SystemDirectory, "ie4uinit.exe");
                processInfo.Arguments = "-ClearIconCache";
                processInfo.UseShellExecute = false;
                processInfo.WorkingDirectory = Environment.SystemDirectory;

                process = new System.Diagnostics.Process();
                process.StartInfo = processInfo;
                process.Start();
                process.WaitForExit();

                if (process.ExitCode != 0)
                    Log.Info("ie4uinit returned non-zero: '{0}'", process.ExitCode);
                else
                    Log.Info("ie4uinit succeeded");
                process.Dispose();
            }
            catch (Exception e)
            {
                Log.Error(e, "Failed when launching ie4uinit");
            }
        }

        /// <summary>
        /// Creates or rewrites one .lnk at shortcutLocation, pointing at the configured executable
        /// inside installDirectory. Returns false on any exception, which makes ActionShortcut skip
        /// localizing that shortcut.
        /// </summary>
        private static bool createNewShortcuts(
            string installDirectory,
            string shortcutLocation,
            string shortcutArgs,
            string pathToMUIDLL
            )
        {
            try
            {
                string exeLocation = Path.Combine(installDirectory, Constants.Codegen_Shortcut_Startmenu_Executable);

                Log.Info("Constructed shortcut location: '{0}'", shortcutLocation);
                // Creates any missing parent folders and does nothing when they already exist.
                Directory.CreateDirectory(Path.GetDirectoryName(shortcutLocation));

                // The description is an indirect string, @file,-102, naming string resource 102 in
                // the copied resource file. When that file is missing, the description is left
                // empty.
                string shortcutDescription = File.Exists(pathToMUIDLL) ? $"@{pathToMUIDLL},-102" : "";

                IWshShortcut newShortcut = (IWshShortcut)new WshShell().CreateShortcut(shortcutLocation);
                newShortcut.TargetPath = exeLocation;
                newShortcut.Arguments = shortcutArgs;
                newShortcut.Description = shortcutDescription;

                newShortcut.Save();
                return true;
            }
            catch (Exception e)
            {
                Log.Error(e, "Failed to create shortcut");
                return false;
            }
        }

        /// <summary>
        /// Retargets existing taskbar pins in every user hive to the executable in newInstallDir.
        /// Returns false when that executable is missing. It also returns false if any user's step
        /// throws, and then the remaining users are not processed.
        /// </summary>
        private static bool updateUserPinnedShortcuts(string newInstallDir, string pathToMUIDLL)
        {
            try
            {
                string exeLocation = Path.Combine(newInstallDir, Constants.Codegen_Shortcut_Startmenu_Executable);

                if (!File.Exists(exeLocation))
                {
                    Log.Info("The targetpath needed for updateUserPinnedShortcuts does not exist at: " + exeLocation);
                    return false;
                }

                string shortcutDescription = File.Exists(pathToMUIDLL) ? $"@{pathToMUIDLL},-102" : "";

                // Each subkey of HKEY_USERS is a loaded profile hive named by SID. Hives without
                // the Shell Folders key or without an AppData value give null and are skipped.
                foreach (string sid in Registry.Users.GetSubKeyNames())
                {
                    bool renamedOldShortcut = false;

                    string appData = Registry.GetValue(
                                    @"HKEY_USERS\<SID>\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders".Replace("<SID>", sid)
                                    , "AppData"
                                    , null) as string;

                    if (appData != null)
                    {
                        var folderPath = Path.Combine(appData, @"Microsoft\Internet Explorer\Quick Launch\User Pinned\TaskBar");

                        // Pin under an older fixed file name, migrated below to the current
                        // configured name.
                        var oldFilePath = Path.Combine(folderPath, @"PelviMex Toolbox for Windows.lnk");
                        var newFilePath = Path.Combine(folderPath, Constants.Codegen_Shortcut_Startmenu_File_Name+".lnk");

                        // The old pinned name is renamed to the current one so the pin is kept. If
                        // both files already exist, the current one is kept as it is.
                        if (File.Exists(oldFilePath) && !File.Exists(newFilePath))
                        {
                            Log.Info("Renaming old pinned shortcut that was found at: " + oldFilePath);
                            File.Move(oldFilePath, newFilePath);
                            renamedOldShortcut = true;

                        }

                        // A pin is rewritten in place only if it already exists; no pin is created
                        // for users who never pinned the app.
                        if (File.Exists(newFilePath))
                        {
                            Log.Info("User pinned shortcut found at: " + newFilePath);

                            IWshShortcut newShortcut = (IWshShortcut)new WshShell().CreateShortcut(newFilePath);
                            newShortcut.TargetPath = exeLocation;
                            newShortcut.Arguments = Constants.Codegen_Shortcut_Startmenu_Arguments;
                            newShortcut.Description = shortcutDescription;

                            Log.Info("Updated pinned shortcut at: " + newFilePath + ", points to: " + exeLocation);
                            newShortcut.Save();

                            Log.Info("Clearning cache and notifying explorer");
                            // The icon cache is cleared and the shell notified once per pin found,
                            // so several users with pins mean several ie4uinit runs.
                            clearIconCache();
                            SHChangeNotify(HChangeNotifyEventID.SHCNE_ASSOCCHANGED, HChangeNotifyFlags.SHCNF_IDLIST, IntPtr.Zero, IntPtr.Zero);

                        }else if (renamedOldShortcut)
                        {
                            // this would mean that the renaming happened above, but for some reason the file wasn't there after the rename. This shouldn't happen
                            Log.Info("Old pinned shortcut was renamed, but not found after rename at:" + newFilePath);
                        }
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                Log.Error(e, "Error in updateUserPinnedShortcuts");
                return false;
            }
        }

        /// <summary>
        /// Returns the parsed switch value when the text is true or false in any letter case,
        /// otherwise defaultValue. Example: "False" gives false, while null, empty or "1" give
        /// defaultValue.
        /// </summary>
        public static bool CalculateValueWithArgs(string cmdArg, string argText, bool defaultValue)
        {

            Logging.Log.Info("ActionShortcut - Parsed successfully, looking at: " + cmdArg);

            bool calculatedValue = false;
            if (Boolean.TryParse(cmdArg, out calculatedValue))
            {
                Logging.Log.Info("ActionShortcut - Found explicit " + argText + " arg with value: " + calculatedValue.ToString());
            }
            else
            {
                calculatedValue = defaultValue;
                Logging.Log.Info("ActionShortcut - Defaulting " + argText + " to constant: " + calculatedValue.ToString());
            }

            return calculatedValue;
        }

        /// <summary>
        /// Gives a file or folder a localized display name from resource displayNameResourceID in
        /// pathToMUIDLL, after turning forward slashes into the platform separator. Returns true
        /// only when the shell call returns 0. Otherwise it logs the last Win32 error, which is
        /// read straight after the call so that no later call overwrites it.
        /// </summary>
        public static bool localizeFileName(string pathToFile, string pathToMUIDLL, int displayNameResourceID)
        {
            try
            {
                pathToFile = pathToFile.Replace('/', Path.DirectorySeparatorChar);
                pathToMUIDLL = pathToMUIDLL.Replace('/', Path.DirectorySeparatorChar);

                Log.Info("ActionShortcut - Using path to mui at: " + pathToMUIDLL);
                var localizeReturn = SHSetLocalizedName(pathToFile, pathToMUIDLL, displayNameResourceID);
                var lastError = Marshal.GetLastWin32Error();

                if (localizeReturn == 0)
                {
                    Log.Info("ActionShortcut - Localize shortcut name succesed at: " + pathToFile);
                    return true;
                }
                else
                {
                    Log.Info("ActionShortcut - Localize file name failed: " + pathToFile + ", Last error: " + lastError.ToString());
                    return false;
                }
            }
            catch (Exception e)
            {
                Log.Error(e, "ActionShortcut - Error in localizeFileName");
                return false;
            }
        }

        /// <summary>
        /// Copies the shipped resource file into a per-build localization folder under common
        /// application data, overwriting any earlier copy. ActionShortcut rebuilds the same folder
        /// and file name, so both computations must match. All errors are logged and swallowed.
        /// </summary>
        public static void copyMuiDll(string installDirectory)
        {
            try
            {
                /* 
                 * Copying bundle.dll.mui to %PROGRAMDATA%/MelvaTo/Revision/localization
                */

       
                // Get shortcut paths
                string shortcutDirectory = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu),
                "Programs",
                Constants.Codegen_Shortcut_Startmenu_Folder_Name);

                string shortcutPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu),
                "Programs",
                Constants.Codegen_Shortcut_Startmenu_Folder_Name,
                Constants.Codegen_Shortcut_Startmenu_File_Name+ ".lnk");

                // Get MUI dll paths

                string pathToMUIDLL = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "MelvaTo",
                    BuildIds.Current.ToString(),
                    "localization");

                // Example: with BuildIds.Current B and CurrentRevision R, the copy is named
                // bundle.dll.mui.B.R.
                string muiDLLNameWithRevision = "bundle.dll.mui." + BuildIds.Current.ToString() + "." + BuildIds.CurrentRevision.ToString();
                string localizedResourcePath = Path.Combine(pathToMUIDLL, muiDLLNameWithRevision);

                // prepare for rename

                if (File.Exists(shortcutPath))
                {
                    // When the shortcut already exists, the localized names on the shortcut file
                    // and its start-menu folder are removed first, so the new resource can be
                    // applied later. Results are only logged.
                    var freeNameReturn = SHRemoveLocalizedName(shortcutPath);
                    var lastError = Marshal.GetLastWin32Error();

                    var removeSuccess = freeNameReturn == 0 ? "ActionShortcut - Success with removeLocalization() on shorcut" : "ActionShortcut - Failed with removeLocalization() with shortcut path: " + shortcutPath + ", get last error: " + lastError.ToString();
                    Log.Info(removeSuccess);

                    freeNameReturn = SHRemoveLocalizedName(shortcutDirectory);
                    lastError = Marshal.GetLastWin32Error();
                    removeSuccess = freeNameReturn == 0 ? "ActionShortcut - Success with removeLocalization() on shorcut folder" : "ActionShortcut - Failed with removeLocalization() with directory path: " + shortcutDirectory + ", get last error: " + lastError.ToString();
                    Log.Info(removeSuccess);

                }


                // prepare localization directory
                if (!Directory.Exists(pathToMUIDLL))
                {
                    Log.Info("ActionShortcut - Creating non-existant localization directory at: " + pathToMUIDLL);
                    Directory.CreateDirectory(pathToMUIDLL);
                }

                // The copy overwrites an existing file; the existence check afterwards only
                // chooses the log message.
                System.IO.File.Copy(Path.Combine(installDirectory, muiDllName), localizedResourcePath, true);
                if (System.IO.File.Exists(localizedResourcePath))
                {
                    Log.Info("ActionShortcut - Success copying file to: " + localizedResourcePath);
                }
                else
                {
                    Log.Info("ActionShortcut - Failed copying file to: " + localizedResourcePath);
                }
            }
            catch (Exception e)
            {
                Log.Error(e, "ActionShortcut - Error in copyMuiDll");
            }
        }

        /// <summary>
        /// Priority 3: runs after higher-priority actions such as the settings action at 26. It
        /// always returns true, so shortcut problems never stop later actions in
        /// RunPostInstallActions.
        /// </summary>
        [PostInstallAction(3)]
        public static bool ActionShortcut(string installDirectory)
        {
            Log.Trace("ActionShortcut");

            CommandLineOptions commandLineOptions = new CommandLineOptions();
            var cmdLineArgs = System.Environment.GetCommandLineArgs();
            // Set default to us configured constants, can be overridden below after attempting to parse cmd switches
            bool doCreateDesktopShortcut = Constants.Codegen_Create_DesktopShortcut;
            bool doCreateStartmenuShortcut = Constants.Codegen_Create_StartmenuShortcut;

            var parsedArgsSuccess = CommandLine.Parser.Default.ParseArguments(cmdLineArgs, commandLineOptions);

            // When parsing fails, both choices fall back to the Codegen constants. When parsing
            // succeeds, a switch that is not true or false also falls back to them through
            // CalculateValueWithArgs.
            doCreateDesktopShortcut = parsedArgsSuccess ? CalculateValueWithArgs(commandLineOptions.DesktopShortcut, "desktopshortcut", Constants.Codegen_Create_DesktopShortcut) : Constants.Codegen_Create_DesktopShortcut;
            doCreateStartmenuShortcut = parsedArgsSuccess ? CalculateValueWithArgs(commandLineOptions.StartmenuShortcut, "startmenushortcut", Constants.Codegen_Create_StartmenuShortcut) : Constants.Codegen_Create_StartmenuShortcut;


            // Copied before any shortcut is made, because createNewShortcuts needs this file to
            // exist to set the description, and localizeFileName reads name resource 101 from it.
            copyMuiDll(installDirectory);
            
            // Must match the folder and file name that copyMuiDll writes to.
            string pathToMUIDLL = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "MelvaTo",
                BuildIds.Current.ToString(),
                "localization");

            string muiDLLNameWithRevision = "bundle.dll.mui." + BuildIds.Current.ToString() + "." + BuildIds.CurrentRevision.ToString();
            string localizedResourcePath = Path.Combine(pathToMUIDLL, muiDLLNameWithRevision);



                // The start-menu shortcut goes under the all-users start menu's Programs folder.
                // On success, both its folder and the shortcut itself get localized names.
                if (doCreateStartmenuShortcut)
                {
                    string StartmenuDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu);

                    string StartMenuLocation = Path.Combine(
                        StartmenuDirectoryPath,
                        @"Programs",
                        Constants.Codegen_Shortcut_Startmenu_Folder_Name,
                        Constants.Codegen_Shortcut_Startmenu_File_Name+ ".lnk");
                    
                    if (createNewShortcuts(installDirectory,
                        StartMenuLocation,
                        Constants.Codegen_Shortcut_Startmenu_Arguments,
                        localizedResourcePath
                        ))
                    {
                        localizeFileName(
                            Path.Combine(StartmenuDirectoryPath, @"Programs", Constants.Codegen_Shortcut_Startmenu_Folder_Name),
                            localizedResourcePath,
                            101);

                        localizeFileName(
                            StartMenuLocation,
                            localizedResourcePath,
                            101);
                    }else
                    {
                    Log.Info("Could not create new startmenu shortcuts");
                    }
                }

                // The desktop shortcut goes on the current user's desktop. It reuses the
                // start-menu file name but has its own argument constant.
                if (doCreateDesktopShortcut)
                {
                    string DesktopLocation =
                        Path.Combine(
                            Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                            Constants.Codegen_Shortcut_Startmenu_File_Name + ".lnk");
                    
                    if (createNewShortcuts(installDirectory,
                                        DesktopLocation,
                                        Constants.Codegen_Shortcut_Desktop_Arguments,
                                        localizedResourcePath))
                    {
                        localizeFileName(
                                        DesktopLocation,
                                        localizedResourcePath,
                                        101);
                    }else
                    {
                    Log.Info("Could not create new desktop shortcut");
                    }
                }

                // Pinned shortcuts are refreshed regardless of the shortcut switches, and a false
                // result is only logged.
                if (!updateUserPinnedShortcuts(installDirectory, localizedResourcePath))
                {
                    Log.Info("Problem occured with migrating user pinned shortcut");
                }

            return true;
        }
    }
}
