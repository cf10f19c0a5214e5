namespace Installer.PostAction
{
    /// <summary>
    /// Priorities of the post-install actions that are not given as literals, placed among the
    /// literal ones (SetUploadDownloadOptions 26, ScheduledUpdaterTasks 24, LaunchSystemTray 11,
    /// Shortcuts 3, ServiceInstall 1, ScheduledTask 0). Higher runs first: the integrity check
    /// before anything else, the tray task after the appstate settings it reads and before the
    /// launch that runs it.
    /// </summary>
    internal static class ActionOrder
    {
        public const int IntegrityCheck = 30;
        public const int RegistryUninstall = 29;
        public const int RegistryInstalled = 28;
        public const int RegistryToolboxRemoteProtocol = 27;
        public const int RemoveOldDirs = 25;
        public const int SystemTrayTask = 20;
    }
}
