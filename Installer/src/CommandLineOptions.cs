/*
 * Declares the installer's command-line switches as attributed properties for the CommandLine
 * parsing library and produces two forms of help text. The library fills the properties from the
 * arguments. A switch that is not given keeps its DefaultValue, or else null for strings and false
 * for bools. Most product settings are plain strings such as "true" or "weekly", and nothing here
 * converts them. GetUsage is the library's automatic help, while getUsageForArgs builds a plain
 * listing by reflection that hides options marked internal.
 */
using CommandLine;
using CommandLine.Text;
using NLog;
using System;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Installer
{
    class CommandLineOptions
    {
        private static Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// A bool flag: passing --silent sets it, and it is false when absent.
        /// </summary>
        [Option("silent", DefaultValue = false
           , HelpText = "Silent install will not show any UI while running.\r\nE.g. --silent")]
        public bool Silent { get; set; }

        /// <summary>
        /// Kept as raw text; the help example passes 1, and nothing here converts or checks the
        /// value.
        /// </summary>
        [Option("factory", HelpText = "Specifies if this is a factory installation or not.\r\n" +
                                      "E.g. --factory=1")]
        public string Factory { get; set; }

        /// <summary>
        /// Unlike the neighbouring string options, this one defaults to the text "false" rather
        /// than null when the switch is omitted.
        /// </summary>
        [Option("upload", DefaultValue = "false", HelpText = "Specifies whether or not data uploads should be " +
                                                             "enabled in the installed product.\r\nE.g. --upload=true")]
        public string UploadsAllowed { get; set; }

        [Option("download", HelpText = "Specifies whether or not download of addons and updates should be " +
                                       "enabled in the installed product.\r\nE.g. --download=true")]
        public string DownloadsAllowed { get; set; }

        [Option("runinbackground", HelpText = "Specifies whether or not the product runs in the background" +
                                              " as a service on system startup or not.\r\n" +
                                              "E.g. --runinbackground=true")]
        public string RunInBackground { get; set; }

        [Option("desktopshortcut", HelpText = "Specifies whether or not the product gets a shortcut on the" +
                                              " desktop.\r\nE.g. --desktopshortcut=true")]
        public string DesktopShortcut { get; set; }

        [Option("startmenushortcut", HelpText = "Specifies whether or not the product gets a shortcut in the" +
                                                " start menu.\r\nE.g. --startmenushortcut=true")]
        public string StartmenuShortcut { get; set; }

        [Option("enablesystemtray", HelpText = "Specifies whether or not the product appears" +
                                               " in the Windows System Tray.\r\nE.g. --enablesystemtray=true")]
        public string EnableSystemTray { get; set; }

        [Option("scheduledscanenabled", HelpText = "Specifies whether or not the Scheduled Scan is enabled.\r\n" +
                                                   "E.g. --scheduledscanenabled=true")]
        public string EnableScheduledScan { get; set; }

        [Option("scheduledscanfrequency", HelpText = "Specifies when the scheduled scan should run.\r\nE.g. " +
                                                     "--scheduledscanfrequency=weekly\r\nE.g " +
                                                     "--scheduledscanfrequency=monthly")]
        public string ScheduledScanFrequency { get; set; }

        /// <summary>
        /// The allowed day range depends on the frequency, 1-7 for weekly and 1-28 for monthly, but
        /// both values arrive here as unchecked strings.
        /// </summary>
        [Option("scheduledscanday", HelpText = "Specifies the day to run the scan with valid values being 1-7 " +
                                               "or 1-28.\r\nE.g --scheduledscanfrequency=weekly " +
                                               "--scheduledscanday=1 \r\nE.g --scheduledscanfrequency=monthly" +
                                               " --scheduledscanday=28")]
        public string ScheduledScanDay { get; set; }

        [Option("scheduledscantime", HelpText = "Specifies the time of the day the scheduled scan is to run.\r\n" +
                                                "E.g --scheduledscantime=17:00")]
        public string ScheduledScanTime { get; set; }

        [Option("installDirectory", HelpText = "Internal use only. Overrides the default location of where" +
                                               " the installer will extract the product.")]
        public string InstallDirectory { get; set; }

        /// <summary>
        /// A second switch name for the same value: the getter and setter pass straight through to
        /// InstallDirectory, so if both switches are given, the stored value is whichever one the
        /// parser sets last.
        /// </summary>
        [Option("installBaseDirectory", HelpText = "Internal use only. Overrides the default location of where" +
                                               " the installer will extract the product.")]
        public string InstallBaseDirectory
        {
            get => InstallDirectory;
            set => InstallDirectory = value;
        }

        [Option("concurrent", DefaultValue = false, HelpText = "Internal use only")]
        public bool Concurrent { get; set; }

        [Option("variant", HelpText = "Internal use only. The variant to be installed")]
        public string Variant { get; set; }

        [Option("lang", HelpText = "Internal use only. Overrides the detected language for the UI (e.g. en, ja, es, etc.)")]
        public string Lang { get; set; }

        /// <summary>
        /// The INTERNAL_ switches below are all bools whose help text contains "Internal use only",
        /// so getUsageForArgs leaves them out of its listing.
        /// </summary>
        [Option("INTERNAL_SkipMultipleInstancesCheck", HelpText = "Internal use only")]
        public bool SkipMultipleInstancesCheck { get; set; }

        [Option("INTERNAL_InvokedByCombinedInstaller", HelpText = "Internal use only")]
        public bool InvokedByCombinedInstaller { get; set; }

        [Option("INTERNAL_InvokedByUpdater", HelpText = "Internal use only")]
        public bool InvokedByUpdater { get; set; }

        [Option("INTERNAL_UninstallFromMsm", HelpText = "Internal use only")]
        public bool LaunchUninstaller { get; set; }

        [Option("INTERNAL_InstallFromMsm", HelpText = "Internal use only")]
        public bool InstallByMsm { get; set; }

        [Option("INTERNAL_PatchFromMsm", HelpText = "Internal use only")]
        public bool PatchByMsm { get; set; }

        [Option("INTERNAL_InstallFromMsi", HelpText = "Internal use only")]
        public bool InstallByMsi { get; set; }

        /// https://github.com/gsscoder/commandline/wiki/Automatic-Help-Generation
        [HelpOption]
        public string GetUsage()
        {
            // AutoBuild assembles help from the option attributes, and the handler lambda appends
            // any parsing errors the library recorded for this instance.
            return HelpText.AutoBuild(this, (HelpText current) => HelpText.DefaultParsingErrorsHandler(this, current));
        }

        /// <summary>
        /// Returns each listed option as "--name", its help text and three line breaks, followed by
        /// a fixed --help entry; any exception is logged and turned into an empty string, so
        /// callers never get partial text.
        /// </summary>
        public string getUsageForArgs()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                Log.Trace("getUsageForArgs");

                // Scans the properties of every type in the executing assembly, not only this
                // class, and keeps those carrying an OptionAttribute; the order follows reflection
                // and is not sorted.
                var optionsOnly =
                    from m in Assembly.GetExecutingAssembly().GetTypes().SelectMany(t => t.GetProperties())
                    where m.GetCustomAttributes(typeof(OptionAttribute), false).Length > 0
                    select m;

                foreach (var prop in optionsOnly.ToList())
                {
                    foreach (var attr in prop.GetCustomAttributes(typeof(OptionAttribute), false))
                    {
                        if (attr is OptionAttribute optionAttr)
                        {
                            // Filtering is by substring: an option is hidden only if its help text
                            // contains this exact phrase, so installDirectory, concurrent, variant
                            // and lang are skipped as well.
                            if (optionAttr.HelpText.Contains("Internal use only"))
                            {
                                continue;
                            }

                            // For example, Silent yields "--silent", then its help text ending in
                            // "E.g. --silent", then three CRLF pairs that separate it from the
                            // next entry.
                            string arg = $"--{optionAttr.LongName}\r\n" +
                                  $"{optionAttr.HelpText}\r\n\r\n\r\n";
                            Log.Info(arg);
                            sb.AppendFormat(arg);
                        }
                    }
                }

                // Appended after all options with no trailing breaks, so the listing always ends
                // with this entry.
                sb.AppendFormat($"--help \r\nShow a help dialog.\r\nE.g --help");

                return sb.ToString();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "getUsageForArgs() - Failed to get arg HelpText");
                // An empty result tells callers the listing failed; the exception itself appears
                // only in the log.
                return "";
            }
        }
    }
}
