using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using Common;
using Installer;
using Installer.PostAction;
using Installer.PreAction;
using Microsoft.Win32;
using Xunit;

// The installer's data folder and registry are shared by these tests, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Product.Tests
{
    /// <summary>
    /// Removes the installer's data folders of this build and of the previous one around a test.
    /// </summary>
    public abstract class InstallerDataTest : IDisposable
    {
        /// <summary>
        /// The parent of this build's data folder, which holds one folder per build id.
        /// </summary>
        protected static readonly string MelvaTo = Path.GetDirectoryName(Directories.ProgramDataFolder);
        /// <summary>
        /// The previous build is taken as the largest id in BuildIds.Previous.
        /// </summary>
        protected static readonly string PreviousBuildFolder = Path.Combine(MelvaTo, BuildIds.Previous.Max().ToString());

        protected InstallerDataTest()
        {
            // Starting with a cleanup removes folders left by a run that failed before its own
            // Dispose.
            Dispose();
        }

        public void Dispose()
        {
            // A pooled connection would go on reading a removed appstate.db.
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            foreach (var folder in new[] { Directories.ProgramDataFolder, PreviousBuildFolder })
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }

        protected static string AppstateDb => Path.Combine(Directories.ProgramDataFolder, "datastore", "appstate.db");

        protected static string NewTempFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "installer-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            return folder;
        }
    }

    /// <summary>
    /// Runs a static method of an Installer.exe through tests/ActionRunner, in a process of its own.
    /// </summary>
    internal static class ActionRunnerProcess
    {
        internal static (int exitCode, string output, string errors) Run(string runnerFolder, string installer, string typeAndMethod,
            string argument, string switches = "", Action<ProcessStartInfo> setUp = null)
        {
            // Paths and the argument are quoted because they may hold spaces; switches stay
            // unquoted so each becomes a separate argument.
            var startInfo = new ProcessStartInfo("mono", $"\"{Path.Combine(runnerFolder, "ActionRunner.exe")}\" \"{installer}\" {typeAndMethod} \"{argument}\" {switches}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            // Runs after the defaults are set, so it can add environment variables for the child
            // process.
            setUp?.Invoke(startInfo);
            using (var process = Process.Start(startInfo))
            {
                // Stderr is drained asynchronously while stdout is read; reading both in turn
                // could block once the unread pipe's buffer fills.
                var errors = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return (process.ExitCode, output.Trim(), errors.Result);
            }
        }
    }

    public class CommandLineTests
    {
        [Fact]
        public void DocumentedFormsParseIntoTheOptions()
        {
            var options = new CommandLineOptions();

            // Options that are not given keep their defaults: UploadsAllowed "false", Concurrent
            // false, Factory null.
            var parsed = CommandLine.Parser.Default.ParseArguments(new[] { "/opt/Installer.exe", "--silent",
                "--scheduledscanfrequency=weekly", "--scheduledscanday=1", "--installBaseDirectory=/opt/base", "/noui" }, options);

            Assert.True(parsed);
            Assert.True(options.Silent);
            Assert.Equal("false", options.UploadsAllowed);
            Assert.Equal("weekly", options.ScheduledScanFrequency);
            Assert.Equal("1", options.ScheduledScanDay);
            Assert.Equal("/opt/base", options.InstallDirectory);
            Assert.False(options.Concurrent);
            Assert.Null(options.Factory);
        }
    }

    public class PayloadTests : InstallerDataTest
    {
        [Fact]
        public void ExtractsTheProductIntoItsVersionFolderAndPassesTheIntegrityCheck()
        {
            var installDir = NewTempFolder();

            var (success, outputPath, isCombined) = Payload.ExtractPayload(installDir);

            Assert.True(success);
            Assert.False(isCombined);
            Assert.False(Payload.isCombinedInstaller());
            // The product lands in a folder named after its version, here "8.2.7345.650".
            Assert.Equal(Path.Combine(installDir, "8.2.7345.650"), outputPath);
            Assert.True(File.Exists(Path.Combine(outputPath, "README.txt")));
            Assert.True(IntegrityCheck.ActionIntegrityCheck(outputPath));

            // The integrity check must fail both for changed content and for a missing file.
            File.AppendAllText(Path.Combine(outputPath, "README.txt"), "changed");
            Assert.False(IntegrityCheck.ActionIntegrityCheck(outputPath));
            File.Delete(Path.Combine(outputPath, "README.txt"));
            Assert.False(IntegrityCheck.ActionIntegrityCheck(outputPath));
            Directory.Delete(installDir, true);
        }
    }

    public class CombinedInstallerTests
    {
        private static readonly string OutputDir = Path.GetDirectoryName(typeof(CombinedInstallerTests).Assembly.Location);

        /// <summary>
        /// Runs the extraction of the combined build (tests/Payload as both sub-installers) in a
        /// process of its own, and returns what it returned.
        /// </summary>
        private static string ExtractCombined(string installDir, string recordPath)
        {
            // The configuration is the name of the folder above the output folder:
            // ".../bin/Debug/net48" gives "Debug".
            var configuration = Path.GetFileName(Path.GetDirectoryName(OutputDir));
            // Five levels up from ".../tests/Product.Tests/bin/Debug/net48" is the folder that
            // holds Installer.
            var installer = Path.GetFullPath(Path.Combine(OutputDir, "..", "..", "..", "..", "..", "Installer", "bin", configuration, "combined", "net48", "Installer.exe"));
            // PAYLOAD_RECORD is set only in the child's environment, not in the test process.
            return ActionRunnerProcess.Run(OutputDir, installer, "Installer.Extract ExtractAndRunActions", installDir, "",
                startInfo => startInfo.EnvironmentVariables["PAYLOAD_RECORD"] = recordPath).output;
        }

        [Fact]
        public void RunsBothSubInstallersOnTheCombinedTopLevelFolder()
        {
            // The "Program Files" segment puts a space in every path, so the quoting of arguments
            // is exercised.
            var root = Path.Combine(Path.GetTempPath(), "combined-" + Guid.NewGuid(), "Program Files");
            var installDir = Path.Combine(root, "PelviMex", "Toolbox");
            Directory.CreateDirectory(root);
            var record = Path.Combine(root, "record");

            Assert.Equal($"(Success, {installDir})", ExtractCombined(installDir, record));
            // The whole --installBaseDirectory switch is quoted, and its value is the parent of
            // the install folder.
            var arguments = $" --silent --INTERNAL_InvokedByCombinedInstaller \"--installBaseDirectory={Path.Combine(root, "PelviMex")}\"";
            Assert.Contains("Installer.Resources.Toolbox.installer.exe" + arguments, File.ReadAllText(record));
            Assert.Contains("Installer.Resources.Updater.installer.exe" + arguments, File.ReadAllText(record));

            // With its record in a missing folder, a sub-installer fails with exit code 1.
            Assert.Equal($"(FileExtractionFailure, {installDir})", ExtractCombined(installDir, Path.Combine(root, "missing", "record")));
            // Removes the "combined-" folder above root, including the record.
            Directory.Delete(Path.GetDirectoryName(root), true);
        }
    }

    public class DotNetPrerequisiteTests
    {
        [Fact]
        public void TheEmbeddedDotNetInstallerRunsSilentlyWithItsLog()
        {
            var programData = Path.Combine(Path.GetTempPath(), "programdata-" + Guid.NewGuid());
            Directory.CreateDirectory(Path.Combine(programData, "MelvaTo", "Installer", "Resources"));
            Directory.CreateDirectory(Path.Combine(programData, "MelvaTo", "Installer", "Logs"));
            // ProgramData points at a fresh temp folder; it is removed again in finally, so later
            // tests do not inherit it.
            Environment.SetEnvironmentVariable("ProgramData", programData);
            try
            {
                Assert.True(DotNetUtils.extractAndLaunchDotNetInstaller(true, out var returnCode));
                Assert.Equal(0, returnCode);
                // The silent run must pass "/q /norestart" to the embedded installer.
                Assert.Contains("/q /norestart", File.ReadAllText(DotNetUtils.getDotnetLogPath()));
            }
            finally
            {
                Environment.SetEnvironmentVariable("ProgramData", null);
                Directory.Delete(programData, true);
            }
        }
    }

    public class PreInstallActionTests : InstallerDataTest
    {
        [Fact]
        public void CopiesThePreviousBuildsDatabasesWithoutOverwriting()
        {
            Directory.CreateDirectory(Path.Combine(PreviousBuildFolder, "datastore"));
            File.WriteAllText(Path.Combine(PreviousBuildFolder, "datastore", "event.db"), "old events");
            File.WriteAllText(Path.Combine(PreviousBuildFolder, "datastore", "appstate.db"), "old appstate");
            File.WriteAllText(Path.Combine(PreviousBuildFolder, "rac.db"), "old rac");
            Directory.CreateDirectory(Path.Combine(Directories.ProgramDataFolder, "datastore"));
            File.WriteAllText(AppstateDb, "current appstate");

            Assert.True(CopyDBs.CopyDataBases("unused"));

            // Missing databases are copied from the previous build, and rac.db goes to the folder
            // root, not to datastore.
            Assert.Equal("old events", File.ReadAllText(Path.Combine(Directories.ProgramDataFolder, "datastore", "event.db")));
            // An appstate.db that already exists is kept.
            Assert.Equal("current appstate", File.ReadAllText(AppstateDb));
            Assert.Equal("old rac", File.ReadAllText(Path.Combine(Directories.ProgramDataFolder, "rac.db")));
        }

        [Fact]
        public void DiskSpaceCheckAcceptsAnInstallPathAndRejectsABareRoot()
        {
            Assert.True(checkDiskSpace.CheckDiskSpace(Path.Combine(Path.GetTempPath(), "Product")));
            // A bare drive root must be rejected.
            Assert.False(checkDiskSpace.CheckDiskSpace(Path.GetPathRoot(Path.GetTempPath())));
        }
    }

    public class RegistryActionTests : IDisposable
    {
        private const string UninstallKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\PelviMex Toolbox";
        private const string InstalledKey = @"Software\PelviMex\Installed\PelviMex Toolbox";

        public void Dispose()
        {
            // With false, a missing key does not throw, so cleanup works after a test failed
            // early.
            Registry.LocalMachine.DeleteSubKeyTree(UninstallKey, false);
            Registry.LocalMachine.DeleteSubKeyTree(InstalledKey, false);
            Registry.ClassesRoot.DeleteSubKeyTree("pelvimex", false);
        }

        [Fact]
        public void WritesTheUninstallEntryWithValuesExpandedAndSanitized()
        {
            var installDir = Path.Combine(Path.GetTempPath(), "Toolbox-" + Guid.NewGuid());
            Directory.CreateDirectory(installDir);
            // 4096 bytes give an EstimatedSize of 4, that is 4096 / 1024.
            File.WriteAllBytes(Path.Combine(installDir, "Toolbox.exe"), new byte[4096]);

            Assert.True(RegistryUninstall.ActionRegistryUninstall(installDir));

            using (var key = Registry.LocalMachine.OpenSubKey(UninstallKey))
            {
                Assert.Equal(installDir, key.GetValue("InstallLocation"));
                Assert.Equal(installDir + Path.DirectorySeparatorChar + "Uninstaller.exe", key.GetValue("UninstallString"));
                Assert.Equal("8.2.7345.650", key.GetValue("DisplayVersion"));
                Assert.Equal("http://www.pelvimex.com", key.GetValue("URLInfoAbout"));
                Assert.Equal(4, key.GetValue("EstimatedSize"));
                Assert.Equal(1, key.GetValue("NoModify"));
            }
            Directory.Delete(installDir, true);
        }

        [Fact]
        public void WritesTheInstalledEntryAndTheUrlProtocol()
        {
            Assert.True(RegistryInstalled.ActionRegistryInstalled("/opt/PelviMex/Toolbox"));
            Assert.True(RegistryToolboxRemoteProtocol.ActionRegistryToolboxRemoteProtocol("/opt/Program Files/PelviMex/Toolbox"));

            using (var installed = Registry.LocalMachine.OpenSubKey(InstalledKey))
            using (var protocol = Registry.ClassesRoot.OpenSubKey("pelvimex"))
            using (var command = Registry.ClassesRoot.OpenSubKey(@"pelvimex\shell\open\command"))
            {
                Assert.Equal("/opt/PelviMex/Toolbox", installed.GetValue("InstallLocation"));
                Assert.Equal("URL:PelviMex Toolbox", protocol.GetValue(""));
                Assert.Equal("", protocol.GetValue("URL Protocol"));
                // The executable path is quoted for its space, and "%1" passes the URL on.
                Assert.Equal("\"/opt/Program Files/PelviMex/Toolbox\\Toolbox.exe\" \"%1\"", command.GetValue(""));
            }
        }
    }

    public class FactoryModeTests : IDisposable
    {
        public void Dispose()
        {
            // The 64-bit view is used for both writing and cleanup, so both touch the same key.
            using (var localMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            {
                localMachine.DeleteSubKeyTree(@"SYSTEM\Setup", false);
            }
        }

        [Fact]
        public void OobeFollowsTheWindowsSetupStateAndFactoryTheSwitch()
        {
            Assert.False(FactoryHelper.isInOobe());
            using (var localMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            using (var setup = localMachine.CreateSubKey(@"SYSTEM\Setup"))
            {
                // OOBEInProgress at 0 alone does not count; AuditInProgress at 1 makes isInOobe
                // true.
                setup.SetValue("OOBEInProgress", 0, RegistryValueKind.DWord);
                Assert.False(FactoryHelper.isInOobe());
                setup.SetValue("AuditInProgress", 1, RegistryValueKind.DWord);
            }
            Assert.True(FactoryHelper.isInOobe());

            // Only "1" enables factory mode; "true" does not.
            Assert.True(FactoryHelper.isFactoryEnvironment(new CommandLineOptions { Factory = "1" }));
            Assert.False(FactoryHelper.isFactoryEnvironment(new CommandLineOptions { Factory = "true" }));
        }
    }

    public class AppstateTests : InstallerDataTest
    {
        private static readonly string OutputDir = Path.GetDirectoryName(typeof(AppstateTests).Assembly.Location);

        private static int RunSetUploadDownloadOptions(string switches)
        {
            return ActionRunnerProcess.Run(OutputDir, Path.Combine(OutputDir, "Installer.exe"),
                "Installer.PostAction.SetUploadDownloadOptions ActionSetUploadDownloadOptions", "/opt/PelviMex/Toolbox", switches).exitCode;
        }

        [Fact]
        public void SwitchesAreWrittenAndARunWithoutThemKeepsThem()
        {
            // Day 2 is stored as "monday", 17:00 as "PM05", and --factory=1 as factory.install
            // "true".
            Assert.Equal(0, RunSetUploadDownloadOptions("--download=false --runinbackground=false --enablesystemtray=false "
                + "--scheduledscanfrequency=weekly --scheduledscanday=2 --scheduledscantime=17:00 --factory=1"));

            Assert.Equal("false", SQLiteUtils.GetAppstateValue(AppstateDb, "settings.automatic.updates"));
            Assert.Equal("false", SQLiteUtils.GetAppstateValue(AppstateDb, "settings.allow.background.run"));
            Assert.Equal("weekly", SQLiteUtils.GetAppstateValue(AppstateDb, "scheduled.scan.frequency"));
            Assert.Equal("monday", SQLiteUtils.GetAppstateValue(AppstateDb, "scheduled.scan.dayofweek"));
            Assert.Equal("PM05", SQLiteUtils.GetAppstateValue(AppstateDb, "scheduled.scan.timeofday"));
            Assert.Equal("true", SQLiteUtils.GetAppstateValue(AppstateDb, "factory.install"));
            Assert.False(FactoryHelper.shouldCreateSystemTrayTask());
            Assert.False(ServiceUtils.ShouldServiceAutoStart());

            // A run without switches keeps the stored values instead of resetting them.
            Assert.Equal(0, RunSetUploadDownloadOptions(""));

            Assert.Equal("false", SQLiteUtils.GetAppstateValue(AppstateDb, "settings.automatic.updates"));
            Assert.Equal("weekly", SQLiteUtils.GetAppstateValue(AppstateDb, "scheduled.scan.frequency"));
            Assert.Equal("PM05", SQLiteUtils.GetAppstateValue(AppstateDb, "scheduled.scan.timeofday"));
            Assert.Equal("1", SQLiteUtils.GetAppstateValue(AppstateDb, "scheduled.scan.dayofmonth"));
            Assert.False(FactoryHelper.shouldCreateSystemTrayTask());

            // The override turns the tray task back on despite --enablesystemtray=false.
            SQLiteUtils.WriteAppstateValue(AppstateDb, "setting.systemtray.enable.override", "true");
            Assert.True(FactoryHelper.shouldCreateSystemTrayTask());
        }

        [Fact]
        public void WithoutStoredValuesTheProductDefaultsApply()
        {
            // The constructor's cleanup ensures no appstate value is stored.
            Assert.Null(SQLiteUtils.GetAppstateValue(AppstateDb, "settings.allow.background.run"));
            Assert.Equal(Constants.Codegen_EnableSystemTray, FactoryHelper.shouldCreateSystemTrayTask());
            Assert.Equal(Constants.Codegen_RunInBackground, ServiceUtils.ShouldServiceAutoStart());
        }
    }

    public class RemoveOldDirsTests : InstallerDataTest
    {
        [Fact]
        public void KeepsThePreviousBuildFolderAndMovesAnUndeletableOlderOneAside()
        {
            // Assumes Previous[1] differs from the largest id, so this folder is older than
            // PreviousBuildFolder.
            var older = Path.Combine(MelvaTo, BuildIds.Previous[1].ToString());
            Directory.CreateDirectory(PreviousBuildFolder);
            Directory.CreateDirectory(older);
            File.WriteAllText(Path.Combine(older, "locked.txt"), "x");
            // The immutable flag makes the file undeletable, so the older folder cannot simply be
            // deleted.
            Process.Start("chattr", $"+i \"{Path.Combine(older, "locked.txt")}\"").WaitForExit();
            try
            {
                Assert.True(RemoveOldDirs.ActionRemoveOldDirs(NewTempFolder()));

                Assert.True(Directory.Exists(PreviousBuildFolder));
                Assert.False(Directory.Exists(older));
            }
            finally
            {
                foreach (var folder in new[] { older, Path.Combine(Path.GetTempPath(), "MelvaTo") }.Where(Directory.Exists))
                {
                    // Immutable flags are cleared recursively first, or Directory.Delete fails.
                    Process.Start("chattr", $"-R -i \"{folder}\"").WaitForExit();
                    Directory.Delete(folder, true);
                }
            }
        }
    }

    public class DailySyncScheduleTests : InstallerDataTest
    {
        [Fact]
        public void TheGeneratedStartIsStoredInTheGregorianCalendarWhateverTheCulture()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(AppstateDb));
            SQLiteUtils.CreateNewAppstateDb(AppstateDb);
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // th-TH formats dates in the Buddhist calendar by default, 543 years ahead (2024
            // becomes 2567), so the stored value must not follow the culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("th-TH");
            try
            {
                ScheduledTasks.setupDailySyncScheduledTask(NewTempFolder(), AppstateDb, true, new Microsoft.Win32.TaskScheduler.ExecAction[0]);
            }
            finally
            {
                // The culture is restored even on failure, as later tests share this thread.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            var start = DateTime.ParseExact(SQLiteUtils.GetAppstateValue(AppstateDb, "tapi.daily.sync"), "yyyy-MM-ddTHH:mm:ssZ",
                System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
            // The stored start must fall within the next two days.
            Assert.InRange(start, DateTime.UtcNow, DateTime.UtcNow.AddDays(2));
        }
    }

    public class ScheduleRuleTests
    {
        [Fact]
        public void ConvertsTimesAndWeekdays()
        {
            // Minutes are dropped: "00:30" gives "AM12" and "12:00" gives "PM12".
            Assert.Equal("AM12", FactoryHelper.convertMilitaryToOurTime("00:30"));
            Assert.Equal("PM12", FactoryHelper.convertMilitaryToOurTime("12:00"));
            // A number outside the weekdays gives an empty string.
            Assert.Equal("", FactoryHelper.convertStringNumberToWeekDay("8"));
        }

        private static XmlDocument TaskXml(string trigger)
        {
            var doc = new XmlDocument();
            // The start of 14:30 is read as "PM02", and Enabled false as "false".
            doc.LoadXml("<Task xmlns=\"http://schemas.microsoft.com/windows/2004/02/mit/task\"><Triggers><CalendarTrigger>"
                + "<StartBoundary>2024-03-01T14:30:00</StartBoundary>" + trigger + "</CalendarTrigger></Triggers>"
                + "<Settings><Enabled>false</Enabled></Settings></Task>");
            return doc;
        }

        [Fact]
        public void ReadsWeeklyAndMonthlyTaskSchedules()
        {
            var weekly = new ScheduleTaskReader.ScanSchedule();
            Assert.True(ScheduleTaskReader.PopulateScanScheduleFromXML(TaskXml("<ScheduleByWeek><DaysOfWeek><Tuesday /></DaysOfWeek></ScheduleByWeek>"), ref weekly));
            Assert.Equal("weekly", weekly.scheduled_scan_frequency);
            Assert.Equal("tuesday", weekly.scheduled_scan_dayofweek);
            Assert.Equal("PM02", weekly.scheduled_scan_timeofday);
            Assert.Equal("false", weekly.scheduled_scan_enabled);

            var monthly = new ScheduleTaskReader.ScanSchedule();
            Assert.True(ScheduleTaskReader.PopulateScanScheduleFromXML(TaskXml("<ScheduleByMonth><DaysOfMonth><Day>30</Day></DaysOfMonth><Months><January /></Months></ScheduleByMonth>"), ref monthly));
            Assert.Equal("monthly", monthly.scheduled_scan_frequency);
            // Day 30 is stored as "28".
            Assert.Equal("28", monthly.scheduled_scan_dayofmonth);

            var noMonths = new ScheduleTaskReader.ScanSchedule();
            // A monthly trigger without a Months element is rejected.
            Assert.False(ScheduleTaskReader.PopulateScanScheduleFromXML(TaskXml("<ScheduleByMonth><DaysOfMonth><Day>3</Day></DaysOfMonth></ScheduleByMonth>"), ref noMonths));
        }
    }

    public class TelemetryHelperTests : InstallerDataTest
    {
        private static string TelemetryDb => Path.Combine(Directories.ProgramDataFolder, "datastore", "telemetry.db");

        [Fact]
        public void RecordsInstallAndExceptionEventsInTheDataFolder()
        {
            TelemetryHelper.initializeTelemetry();
            TelemetryHelper.setDataUploadEnabled(true);
            TelemetryHelper.pushTelemetryInstallRecord("run_install", "Gracefully shutdown with exitcode: 0");
            try { throw new IOException("disk gone"); }
            catch (Exception e) { TelemetryHelper.pushTelemetryExceptionRecord(e, "Failed to copy".makeOptional()); }
            TelemetryHelper.shutdownTelemetry();
            // A record pushed after shutdown is not written, so the count stays 2.
            TelemetryHelper.pushTelemetryInstallRecord("after_shutdown", "dropped");

            Assert.Equal("2", TelemetryBindingTests.QueryOne(TelemetryDb, "SELECT count(*) FROM records"));
            Assert.Equal("Gracefully shutdown with exitcode: 0", TelemetryBindingTests.QueryOne(TelemetryDb, "SELECT description FROM records WHERE event = 'run_install'"));
            // An exception record keeps the exception message and the optional detail.
            Assert.Equal("disk gone|Failed to copy", TelemetryBindingTests.QueryOne(TelemetryDb, "SELECT message || '|' || details FROM records WHERE record_type = 'exception'"));
            // The upload setting is stored as "1".
            Assert.Equal("1", TelemetryBindingTests.QueryOne(TelemetryDb, "SELECT value FROM settings WHERE key = 'data_upload_enabled'"));
        }
    }

    public class SecurityTests
    {
        [Fact]
        public void FindsASymbolicLinkInADirectory()
        {
            var folder = Path.Combine(Path.GetTempPath(), "secure-" + Guid.NewGuid());
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllText(Path.Combine(folder, "sub", "file.txt"), "x");
            // A directory without links reports Success.
            Assert.Equal(ExitCode.Success, Security.dirContainsReparsePoint(folder));

            Process.Start("ln", $"-s \"{Path.Combine(folder, "sub", "file.txt")}\" \"{Path.Combine(folder, "sub", "link.txt")}\"").WaitForExit();
            Assert.Equal(ExitCode.ReparseFilePointFound, Security.dirContainsReparsePoint(folder));

            Process.Start("ln", $"-s \"{Path.Combine(folder, "sub")}\" \"{Path.Combine(folder, "dirlink")}\"").WaitForExit();
            // With both a file link and a directory link present, the directory link is reported.
            Assert.Equal(ExitCode.ReparseDirPointFound, Security.dirContainsReparsePoint(folder));
            Directory.Delete(folder, true);
        }
    }
}

namespace Product.Tests
{
    public class PolyglotterTests
    {
        [Fact]
        public void TheEnglishTextsHoldThePlaceholdersTheWindowFills()
        {
            var english = new Polyglotter("en");

            // The English texts must keep $InstalledAppName and {Version}, or the window has
            // nothing to fill in.
            Assert.Contains("$InstalledAppName", english.translate("attention.page.text3"));
            Assert.Contains("{Version}", english.translate("existing.page.dotnet.version.text"));
            Assert.Contains("{Version}", english.translate("existing.page.dotnet.continue.text"));
            Assert.Contains("run this installer again", english.translate("existing.page.dotnet.relaunch.text"));
        }

        [Fact]
        public void ALanguageWithoutATableFallsBackToEnglish()
        {
            var translator = new Polyglotter("xx");

            // An unknown language falls back to English, and an unknown key comes back unchanged.
            Assert.Equal("en", translator.Language);
            Assert.Equal("Next", translator.translate("next.button"));
            Assert.Equal("no.such.key", translator.translate("no.such.key"));
        }
    }
}
