/*
 * Holds fixed build settings as static read-only properties: payload folder names, the embedded
 * framework installer's resource name, shortcut and uninstall-entry text, scheduled task names,
 * and the defaults for product settings. Each property returns a literal, so every read gives the
 * same value.
 */
namespace Installer
{
    class Constants
    {
        public static string Codegen_Payload_DirectoryName => "Toolbox";

        /// <summary>
        /// DotNetUtils prefixes this with "Installer.Resources." to find the embedded resource and
        /// uses it as the file name written under ProgramData; an empty or blank value makes that
        /// method return false without running anything.
        /// </summary>
        public static string Codegen_Embedded_ResourceName => "ndp472-kb4054531-web.exe";

        public static bool Codegen_Enable_TBR => true;
        public static bool Codegen_Enable_TBFree => false;

        public static string Codegen_Payload_CombinedTopLevelDirectory => "PelviMex";

        public static string Codegen_Payload_TopLevelDirectoryTail => "PelviMex/Toolbox";

        /// <summary>
        /// Percent-delimited placeholders in this path and in the uninstall paths are left
        /// unexpanded here.
        /// </summary>
        public static string Codegen_Payload_FullTopLevelDirectory => "%ProgramFiles%/PelviMex/Toolbox";

        public static string Codegen_Launch_ExecutableName => "Toolbox.exe";


        public static string Codegen_Shortcut_Startmenu_File_Name => "PelviMex Toolbox";

        public static string Codegen_Shortcut_Startmenu_Folder_Name => "PelviMex Toolbox";

        public static string Codegen_Shortcut_Startmenu_Executable => "Toolbox.exe";

        /// <summary>
        /// Argument strings for the start-menu and desktop shortcuts.
        /// </summary>
        public static string Codegen_Shortcut_Startmenu_Arguments => "--start_menu";

        public static string Codegen_Shortcut_Desktop_Arguments => "--desktop_shortcut";

        /// <summary>
        /// Extract appends this name to the Uninstall registry path to find the product's uninstall
        /// entry after a combined install.
        /// </summary>
        public static string Codegen_Uninstall_ProductName => "PelviMex Toolbox";

        public static string Codegen_Uninstall_Comments => "Personal Computer Diagnostics Software";

        public static string Codegen_Uninstall_DisplayIcon => "%INSTALLDIR%/Uninstaller.exe";

        public static string Codegen_Uninstall_DisplayName => "PelviMex Toolbox";

        public static string Codegen_Uninstall_DisplayVersion => "8.2.7345.650";

        public static string Codegen_Uninstall_Publisher => "PelviMex, Inc.";

        public static string Codegen_Uninstall_RegCompany => "";

        public static string Codegen_Uninstall_RegOwner => "";

        public static string Codegen_Uninstall_UninstallString => "%INSTALLDIR%/Uninstaller.exe";

        public static string Codegen_Uninstall_URLInfoAbout => "http://www.pelvimex.com";

        /// <summary>
        /// Returns null rather than a task name, unlike the other task-name properties below.
        /// </summary>
        public static string Codegen_ScheduledTask_MELDANIXDataUploadTask => null;

        public static string Codegen_ScheduledTask_MELDANIXEventLauncherTask => "MELDANIXEventLauncherTask_bundleots";

        public static string Codegen_ScheduledTask_PelviMexBackgroundMonitorTask => "PelviMexBackgroundMonitorTask_bundleots";

        public static string Codegen_ScheduledTask_SystemToolsDailyTest => "SystemToolsDailyTest_bundleots";

        public static string Codegen_ScheduledTask_MELDANIXUpdaterTask => "MELDANIXUpdater_bundleots_retail";

        public static string Codegen_ScheduledTask_MELDANIXSystemTrayTask => "MELDANIXSystemTray_bundleots_retail";

        public static string Codegen_ScheduledTask_MELDANIXScheduledScanTask => "MELDANIXScheduledScan_bundleots_retail";

        public static string Codegen_ScheduledTask_MELDANIXDailySyncTask => "MELDANIXDailySync_bundleots_retail";

        public static string Codegen_ScheduledTask_TalriZaTask => "TalriZa_bundleots_retail";

        /// <summary>
        /// Defaults for the product settings that CommandLineOptions also exposes as switches; the
        /// scan day and time use the same formats as that help text, here a monthly scan on day 1
        /// at 17:00.
        /// </summary>
        public static bool Codegen_Telemetry_Default_Optin => false;

        public static bool Codegen_RunInBackground => true;

        public static bool Codegen_Create_DesktopShortcut => false;

        public static bool Codegen_Create_StartmenuShortcut => true;

        public static bool Codegen_EnableSystemTray => true;

        public static bool Codegen_EnableScheduledScan => true;

        public static string Codegen_ScheduledScanFrequency => "monthly";

        public static string Codegen_ScheduledScanDay => "1";

        public static string Codegen_ScheduledScanTime => "17:00";
    }
}
