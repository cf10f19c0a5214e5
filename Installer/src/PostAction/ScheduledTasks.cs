using Microsoft.Win32.TaskScheduler;
using NLog;
using System;
using System.Linq;
using System.ServiceProcess;

namespace Installer.PostAction
{
    /// <summary>
    /// Post-install steps that start the installed service from scheduled tasks: a weekly or
    /// monthly scan task and a daily sync task, built from command-line values, appstate values or
    /// constants.
    /// </summary>
    static class ScheduledTasks
    {
        private static NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();
        private static string dailySyncKey = "tapi.daily.sync";

        // This needs to be the same as RemoveOldDirs.ComputeHashOfDir
        private static string ComputeHashOfDir(string pathToDir)
        {
            // Normalizes the path before hashing: full path, lower case, backslashes removed, so
            // "C:\Program Files\App" hashes as "c:program filesapp". ASCII encoding turns any
            // non-ASCII character into '?'.
            var path = System.IO.Path.GetFullPath(pathToDir).ToLowerInvariant().Replace(@"\", "");
            using var sha256 = System.Security.Cryptography.SHA256.Create();
            // Yields 64 uppercase hex characters with the dashes stripped; the service name uses
            // only the first 8.
            return BitConverter.ToString(sha256.ComputeHash(System.Text.Encoding.ASCII.GetBytes(path))).Replace("-", "");
        }

        public static bool serviceExists(String serviceName)
        {
            // Exact, case-sensitive match on ServiceName.
            var service = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == serviceName);
            if (service == null)
            {
                Log.Info("ActionScheduledTask - Service Not installed: " + serviceName);
                return false;
            }
            // Now just check for the current status of the service
            Log.Info("ActionScheduledTask - Service is installed, status is: " + service.Status.ToString());
            return true;
        }

        /**
         *  0 AM in toolbox needs to convert to 12 AM military time
         *  12 PM needs to convert to 12 -> 0 AM in military time
         *  Then we have the following range 1 - 11 AM -> 1 hr - 11 hr - > 12 hr - 23 hr
         *  13 - 23 PM -> 13 hr + 12 hr -> 25 - 35 hr - > 19 hr - 23 hr
         *
         *  caveat
         *  13 PM cannot be valid - so then the range is 14 - 24 PM which in military time would be 26 hr - 36 hr
         *  27 PM ??? also we get an out of bounds exception
         **/

        private static bool setupScheduledScanScheduledTask(String installDirectory, String taskName, bool enablescheduledscan, string scheduledscanfrequency, string scheduledscanWeekOrMonthDay, string scheduledscanmilitarytime, ExecAction[] execActions)
        {
            Log.Info("ActionScheduledTask - setupScheduledScanScheduledTask");

            Logging.Log.Info("ActionScheduledTask - setupScheduledScanScheduledTask: taskName: " + taskName);
            Logging.Log.Info("ActionScheduledTask - setupScheduledScanScheduledTask: scheduledscanenabled: " + enablescheduledscan);
            Logging.Log.Info("ActionScheduledTask - setupScheduledScanScheduledTask: scheduledscanfrequency: " + scheduledscanfrequency);
            Logging.Log.Info("ActionScheduledTask - setupScheduledScanScheduledTask: scheduledscanWeekOrMonthDay: " + scheduledscanWeekOrMonthDay);
            Logging.Log.Info("ActionScheduledTask - setupScheduledScanScheduledTask: scheduledscanmilitarytime: " + scheduledscanmilitarytime);

            try
            {
                // Defaults used when no later value overrides them: weekly on Sunday, or monthly
                // on day 1 of every month.
                var weeklyTrigger = new WeeklyTrigger(DaysOfTheWeek.Sunday, 1);
                var monthlyTrigger = new MonthlyTrigger(1, MonthsOfTheYear.AllMonths);

                // Hours must be in the range of 0 - 23 hour scale
                string hrConv = FactoryHelper.convertMilitaryToOurTime(scheduledscanmilitarytime);
                // The converted hour string needs at least 4 characters: a 2-character AM/PM
                // prefix, then a 2-digit hour. A shorter string throws, which the catch below
                // turns into false. Any prefix other than "AM" takes the +12 offset.
                int AM = ((hrConv.Substring(0,2) == "AM" || hrConv.Substring(0,2) == "PM") && hrConv.Substring(0,2) == "AM") ? 0 : 12;
                int numhr = 0;
                if (!Int32.TryParse(hrConv.Substring(2,2), out numhr))
                {
                    Logging.Log.Info("ActionScheduledTask - setupScheduledScanScheduledTask - Failed to parse hour: " + hrConv.Substring(2, 2));
                    return false;
                }

                int hour = 0;
                // 12-hour to 24-hour: AM12 -> 0, PM12 -> 12, otherwise offset plus hour, e.g. AM04
                // -> 4 and PM07 -> 19. A result above 23 makes the DateTime constructor below
                // throw, and the method returns false.
                if (AM == 0 && numhr == 12)
                {
                    hour = 0;
                }
                else if (AM == 12 && numhr == 12)
                {
                    hour = 12;
                }
                else
                {
                    hour = AM + numhr;
                }

                // Today's date at the computed hour, minute 0; the trigger repeats from this first
                // run.
                var defaultMonthTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, 0, 0);

                if (scheduledscanfrequency == FactoryHelper.freqEnum.monthly.ToString())
                {
                    monthlyTrigger.StartBoundary = defaultMonthTime;

                    int month;
                    // This value is the day of the month, not a month number.
                    if (!int.TryParse(scheduledscanWeekOrMonthDay, out month))
                    {
                        // Then the arg is invalid do return immediately
                        Logging.Log.Info("ActionScheduledTask - setupScheduledScanScheduledTask - Failed to parse month: " + scheduledscanWeekOrMonthDay);
                        return false;
                    }

                    // Set to V8 toolbox range of 1-28 days - only 28 days or less
                    if (month > 28)
                    {
                        // Days above 28 are clamped to 28.
                        monthlyTrigger.DaysOfMonth = new int[] { 28 };
                    }
                    else
                    {
                        monthlyTrigger.DaysOfMonth = new int[] { month };
                    }

                    return ScheduledTaskUtils.CreateOrUpdateTaskImp(installDirectory, taskName, enablescheduledscan, monthlyTrigger, execActions);
                }
                else if (scheduledscanfrequency == FactoryHelper.freqEnum.weekly.ToString())
                {
                    // A value that maps to no weekday leaves the trigger on its default Sunday.
                    var convertedWeek = FactoryHelper.convertStringNumberToWeekDay(scheduledscanWeekOrMonthDay);
                    if (convertedWeek == FactoryHelper.weekEnum.sunday.ToString())
                    {
                        weeklyTrigger.DaysOfWeek = DaysOfTheWeek.Sunday;
                    }

                    if (convertedWeek == FactoryHelper.weekEnum.monday.ToString())
                    {
                        weeklyTrigger.DaysOfWeek = DaysOfTheWeek.Monday;
                    }

                    if (convertedWeek == FactoryHelper.weekEnum.tuesday.ToString())
                    {
                        weeklyTrigger.DaysOfWeek = DaysOfTheWeek.Tuesday;
                    }

                    if (convertedWeek == FactoryHelper.weekEnum.wednesday.ToString())
                    {
                        weeklyTrigger.DaysOfWeek = DaysOfTheWeek.Wednesday;
                    }

                    if (convertedWeek == FactoryHelper.weekEnum.thursday.ToString())
                    {
                        weeklyTrigger.DaysOfWeek = DaysOfTheWeek.Thursday;
                    }

                    if (convertedWeek == FactoryHelper.weekEnum.friday.ToString())
                    {
                        weeklyTrigger.DaysOfWeek = DaysOfTheWeek.Friday;
                    }

                    if (convertedWeek == FactoryHelper.weekEnum.saturday.ToString())
                    {
                        weeklyTrigger.DaysOfWeek = DaysOfTheWeek.Saturday;
                    }

                    // Runs every week, at the same time of day as the monthly case.
                    weeklyTrigger.WeeksInterval = 1;
                    weeklyTrigger.StartBoundary = defaultMonthTime;
                    return ScheduledTaskUtils.CreateOrUpdateTaskImp(installDirectory, taskName, enablescheduledscan, weeklyTrigger, execActions);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "ActionScheduledTask - setupScheduledScanScheduledTask - Failed to setup scheduled task '{0}'", taskName);
                return false;
            }
            // Returning early right now
            return true;
        }

        /// <summary>
        /// Returns the command-line value when it parses as a bool (case-insensitive
        /// "true"/"false"). Null or any other text falls back to defaultValue.
        /// </summary>
        public static bool CalculateValueWithArgs(string cmdArg, string argText, bool defaultValue)
        {
            Logging.Log.Info("ActionScheduledTask - Parsed successfully, looking at: " + cmdArg);
            bool valParsed = false;
            if (bool.TryParse(cmdArg, out valParsed))
            {
                Logging.Log.Info("ActionScheduledTask - Found explicit " + argText + " arg with value: " + valParsed);
            }
            else
            {
                valParsed = defaultValue; // use constant
                Logging.Log.Info("ActionScheduledTask - Defaulting " + argText + " to constant: " + valParsed);
            }
            return valParsed;
        }

        /// <summary>
        /// Only null or empty counts as missing; a whitespace-only argument is returned as it is.
        /// </summary>
        public static string getValidValueFromStringArg(string cmdArg, string argText, string defaultValue)
        {
            String ret;
            if (string.IsNullOrEmpty(cmdArg))
            {
                Logging.Log.Info("ActionScheduledTask - Defaulting " + argText + " to constant: " + defaultValue);
                ret = defaultValue;
            }
            else
            {
                Logging.Log.Info("ActionScheduledTask - Found explicit " + argText + " arg with value: " + cmdArg);
                ret = cmdArg;
            }
            return ret;
        }

        /// <summary>
        /// Creates or updates the daily sync task. Its first run time is generated once and kept in
        /// appstate, so reinstalls reuse the same time of day.
        /// </summary>
        public static bool setupDailySyncScheduledTask(String installDirectory, String appstateDbFile, bool enablescheduledscan, ExecAction[] execActions)
        {
            try
            {
              // Determine the run time
              var currentDailySyncStr = SQLiteUtils.GetAppstateValue(appstateDbFile, dailySyncKey);
              // A time is generated only when the key is absent or blank; an existing value is
              // never overwritten here.
              if (String.IsNullOrWhiteSpace(currentDailySyncStr))
              {
                  var nextDay = DateTime.Today.AddDays(1);
                  var nextDayMorning = nextDay.AddHours(9);

                  // 8 hours = 480 minutes. Random.Next(480) returns 0..479, so the start falls
                  // between 09:00 and 16:59 local time tomorrow. For example, 125 gives 11:05
                  // local, which is then converted to UTC.
                  var plusRandomizedMinutes = TimeSpan.FromHours(8).TotalMinutes;
                  var randomizedMinutesToAdd = new Random().Next((int)plusRandomizedMinutes);

                  var randomizedStartTime = nextDayMorning.AddMinutes(randomizedMinutesToAdd).ToUniversalTime();

                  // Need to specify Z for UTC: Appstate is currently the only entity that stores this date string.
                  // DateTimeOffset formats the string in a way that TryParseExact can't parse
                  // e.g. "2/23/2017 4:59:53 PM +00:00" vs. "2017-02-23 11:59:52 PM +00:00"
                  // We want to always carry around UTC times, so when we write this we should have a Z to indicate there is 0 offset from UTC.
                  var randomizedMinutesFromNineAmNextDayStr = randomizedStartTime.ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                  Log.Info("ActionScheduledTask - setupDailySyncScheduledTask - Writing generated time for " + dailySyncKey + " to appstate: " + randomizedMinutesFromNineAmNextDayStr);
                  SQLiteUtils.WriteAppstateValue(appstateDbFile, dailySyncKey, randomizedMinutesFromNineAmNextDayStr);
              }
              else
              {
                Log.Info("ActionScheduledTask - setupDailySyncScheduledTask - The " + dailySyncKey + " key already exists in appstate with value: " + currentDailySyncStr);
              }

              // Need to do this just in case we didn't write a value to appstate above because one already existed
              var appstateDailySyncDateTimeStr = SQLiteUtils.GetAppstateValue(appstateDbFile, dailySyncKey);
              Log.Info("ActionScheduledTask - setupDailySyncScheduledTask - Final " + dailySyncKey + " found in appstate is: " + appstateDailySyncDateTimeStr);

              // Only the exact "yyyy-MM-ddTHH:mm:ssZ" form is accepted, and AdjustToUniversal
              // keeps the result in UTC. A stored value in any other form makes this method return
              // false without creating the task.
              DateTime outDateTime;

              // Need to parse the string again to generate the correct date time structure
              // This will be converted to a different date time again when it actually gets written to task scheduler
              // This introduces conversion claims but this is what we have to live with, but it should be small since we write minutes, seconds, and hours
              if (!DateTime.TryParseExact(appstateDailySyncDateTimeStr, "yyyy-MM-ddTHH:mm:ssZ", System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.AdjustToUniversal, out outDateTime))
              {
                  Log.Info("ActionScheduledTask - setupDailySyncScheduledTask - Failed to convert appstate value to date for daily sync");
                  return false;
              }

              Log.Info("ActionScheduledTask - setupDailySyncScheduledTask - Using DailyScan DateTime: " + outDateTime);

              // This will become the MELDANIXDailySyncTask something
              var dailySyncTaskName = Constants.Codegen_ScheduledTask_MELDANIXDailySyncTask;

              // Specify daily (initially) but we should only run after the random day
              var sdsDailySyncTrigger = new DailyTrigger(1);
              sdsDailySyncTrigger.DaysInterval = 1;  // Run every day
              // The first run; afterwards the trigger fires daily at the same time of day.
              sdsDailySyncTrigger.StartBoundary = outDateTime;
              if(!ScheduledTaskUtils.CreateOrUpdateTaskImp(installDirectory, dailySyncTaskName, enablescheduledscan, sdsDailySyncTrigger, execActions))
              {
                  Log.Info("ActionScheduledTask - setupDailySyncScheduledTask - Unable to create or update daily task: '{0}'", dailySyncTaskName);
                  return false;
              }
              Log.Info("ActionScheduledTask - setupDailySyncScheduledTask - Daily sync task created/updated called: '{0}'", dailySyncTaskName);
              return true;
          }
          catch (Exception ex)
          {
              Log.Error(ex, "Failed in setupDailySyncScheduledTask()");
              return false;

          }
        }

        [PostInstallAction(0)]
        public static bool ActionScheduledTask(String installDirectory)
        {
            Log.Trace("ActionScheduledTask");
            Log.Info("ActionScheduledTask install directory: " + installDirectory);

            try
            {
                // Needs the service to already exist; otherwise it returns false without creating
                // any task.
                var cmdLineOptions = new CommandLineOptions();
                // This should default to the current program's full CommandLine.
                string[] commandLineArgs = Environment.GetCommandLineArgs();

                // Environment.GetCommandLineArgs includes the executable path as its first
                // element, so the parser sees it too.
                if (!CommandLine.Parser.Default.ParseArguments(commandLineArgs, cmdLineOptions))
                {
                    Log.Info("ActionScheduledTask - Bad command line args, unable to create or update scheduled task");
                    return false;
                }

                // NOTE: We cannot get information about if a task is disabled or not given a name... so we have to get an existing ScheduledTask object instead
                // This means we should check (in a new level) if we are creating a new task or re-enabling/updating a task... and then mutate results accordingly
                bool enabledScheduledScan = false;
                enabledScheduledScan = CalculateValueWithArgs(cmdLineOptions.EnableScheduledScan, "enablescheduledscan", Constants.Codegen_EnableScheduledScan);
                Logging.Log.Info("ActionScheduledTask - Current enablescheduledscan will be enabled is: {0}", enabledScheduledScan);

                var sqlLiteDbFile = System.IO.Path.Combine(System.IO.Path.Combine(TelemetryHelper.appDataDirectory(), "datastore"), "appstate.db");
                // Appstate overrides the constant only when the option was not passed at all. An
                // option that was passed but is not a bool still falls back to the constant.
                var appstateValue = SQLiteUtils.GetAppstateValue(sqlLiteDbFile, "scheduled.scan.enabled");

                // Added for V8 Toolbox so that the default value in appstate.db takes place over constants if no command line args are passed in
                // this will typically be during auto updates
                if (cmdLineOptions.EnableScheduledScan == null && !String.IsNullOrWhiteSpace(appstateValue))
                {
                    // Anything other than "true", in any case, disables the scan.
                    enabledScheduledScan = appstateValue.ToLowerInvariant() == "true";
                    Logging.Log.Info("ActionScheduledTask - Using existing key 'scheduled.scan.enabled' with value " + appstateValue + " since nothing passed in on command line");
                }

                Logging.Log.Info("ActionScheduledTask - Final enablescheduledscan will be enabled is: {0}", enabledScheduledScan);

                // Here is where we check for settings.allow.background.run
                // If this setting is true, then we need to disable the SystemTray and send force = false
                // If this setting is false, then we disable the SystemTray but LEAVE scheduledscan to reflect auto.scan.enabled (regardless if background run setting is true/false)
                //                           and we should set force = true when scheduledscan runs

                // Setup LocalUser SystemTray for current user
                bool shouldRunInBackground = true; // default
                string settingsAllowBackgroundRun = "settings.allow.background.run";
                string useBackgroundRunningFromCmdLine = cmdLineOptions.RunInBackground;
                // When parsing fails, TryParse writes false. So an appstate value that is present
                // but not a bool leaves background run false instead of taking the constant.
                if(bool.TryParse(useBackgroundRunningFromCmdLine, out shouldRunInBackground))
                {
                  Logging.Log.Info("ActionScheduledTask - runinbackground from command line has value: " + shouldRunInBackground.ToString().ToLower());
                }
                else
                {
                  string useBackgroundRunningFromAppstate = SQLiteUtils.GetAppstateValue(sqlLiteDbFile, settingsAllowBackgroundRun);
                  if(String.IsNullOrWhiteSpace(useBackgroundRunningFromAppstate))
                  {
                    Logging.Log.Info("ActionScheduledTask - Missing in appstate, " + settingsAllowBackgroundRun + " using constant for runinbackground value: " + Constants.Codegen_RunInBackground.ToString().ToLower());
                    shouldRunInBackground = Constants.Codegen_RunInBackground;
                  }
                  else if (bool.TryParse(useBackgroundRunningFromAppstate, out shouldRunInBackground))
                  {
                      Logging.Log.Info("ActionScheduledTask - Using existing '" + settingsAllowBackgroundRun + "' value found in appstate: " + shouldRunInBackground.ToString().ToLower());
                  }
                }

                // The tray task is only ever disabled here; a true setting does not re-enable it.
                if(!shouldRunInBackground)
                {
                  // If we can only run scheduled scans, then we cannot update the toolbox then
                  // Respect this setting and disable the SystemTray
                  ScheduledTaskUtils.TaskEnableDisable(Constants.Codegen_ScheduledTask_MELDANIXSystemTrayTask, false);
                  Logging.Log.Info("ActionScheduledTask - Finished disabling SystemTray scheduled task");
                }

                // We should derive here if we actually setup the Scheduled Task
                // If settings.background.allow.run is true (we can run in the background), then disable scheduled scans
                // If settings.background.allow.run is false (we cannot run in the background): then setup scheduled scans as is
                bool enabledScheduledScanFinal = !shouldRunInBackground ? enabledScheduledScan && !shouldRunInBackground : false;
                Logging.Log.Info("ActionScheduledTask - Enabling scheduled scan is derived from if scan should be enabled: {0} and if not running in background: {1}", enabledScheduledScan, !shouldRunInBackground);

                // The frequency must equal freqEnum.monthly or freqEnum.weekly as text. For any
                // other value, setupScheduledScanScheduledTask creates no task and returns true.
                var scheduledscanfrequency = getValidValueFromStringArg(cmdLineOptions.ScheduledScanFrequency, "scheduledscanfrequency", Constants.Codegen_ScheduledScanFrequency);

                /**
                  V5 - use CodegenEnableScheduledScan                           -> enabled scan toggle
                  V8 - use scheduled.scan.enabled                               -> enabled scan toggle
                  V5 - use CodegenConstantScheduledScanTime ex: 4:00 AM         -> military time
                  V8 - use scheduled.scan.time from appstate in military 04:00  -> military time
                  V5 - use CodegenConstantScheduledScanFrequency:  Weekly       -> weekly vs. monthly
                  V8 - use scheduled.scan.frequency from appstate               -> weekly vs. monthly
                  V5 - use CodegenConstantScheduledScanDay: Tuesday             -> upto 28 days
                  V8 - use scheduled.scan.day:             Tuesday vs. 3        -> upto 28 days or tuesday
                **/
                var scheduledscanday = getValidValueFromStringArg(cmdLineOptions.ScheduledScanDay, "scheduledscanday", Constants.Codegen_ScheduledScanDay);
                var scheduledscantime = getValidValueFromStringArg(cmdLineOptions.ScheduledScanTime, "scheduledscantime", Constants.Codegen_ScheduledScanTime);

                /*****
                 *
                 *  HERE IS WHERE WE CREATE A NEW SCHEDULED TASK!
                 *
                 *****/

                var sdsWeeklyTaskName = Constants.Codegen_ScheduledTask_MELDANIXScheduledScanTask;

                var nameOfCmdLine = "applauncher.exe";
                var pathOfFile = System.IO.Path.Combine(installDirectory, nameOfCmdLine);
                var pathOfsc = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "sc.exe");

                // Compute hash here
                var serviceName = "Toolbox_" + ComputeHashOfDir(installDirectory).Substring(0, 8);
                // The tasks start the service indirectly: applauncher runs sc.exe start <service>.
                // The sc.exe path is quoted because it is passed as a single argument.
                var cmdArgs = @"-applauncher:CREATE_NO_WINDOW """ + pathOfsc + @""" start " + serviceName;

                // It appears the second half of the string is the name of the service + args passed into the service
                // Example: Toolbox_1234567
                Console.WriteLine("ActionScheduledTask - Service name should be: "+serviceName+" when it exists");

                if (serviceExists(serviceName))
                {
                    Console.WriteLine("ActionScheduledTask - Service: "+serviceName+" already exists");
                    var pathOfMainAppFile = System.IO.Path.Combine(installDirectory, "SystemTray.exe");

                    /* WILL BREAK STUFF BUT BASE TOOLBOX WILL RECALCULATE THIS
                     * - SystemTray Scans move if fresh AC.data is loaded via auto-update / V3 Sideloading etc...
                     */

                    // Check for SDS Scheduled Task
                    if (Constants.Codegen_ScheduledTask_MELDANIXScheduledScanTask != null)
                    {
                        // Do not attach systemTray trigger here if building SweetFist/Codename: Pacman
                        var execActionForSds = new ExecAction(pathOfFile, cmdArgs, installDirectory);

                        if (!setupScheduledScanScheduledTask(installDirectory, sdsWeeklyTaskName, enabledScheduledScanFinal, scheduledscanfrequency, scheduledscanday, scheduledscantime, new ExecAction[] { execActionForSds }))
                        {
                            Log.Info("ActionScheduledTask - Unable to create or update scheduled task: '{0}'", sdsWeeklyTaskName);
                            return false;
                        }
                    }
                    else
                    {
                        Log.Info("ActionScheduledTask - Codegen_ScheduledTask_MELDANIXScheduledScanTask is not set");
                        return false;
                    }

                    // Check for Daily Sync Scheduled Task
                    if (Constants.Codegen_ScheduledTask_MELDANIXDailySyncTask != null)
                    {
                        var execActionSdsForDailySync = new ExecAction(pathOfFile, cmdArgs, installDirectory);
                        var execActionMainAppForSystemTray = new ExecAction(pathOfMainAppFile, "", installDirectory);

                        ExecAction[] twoExecActionsForDailySync;
                        // The SystemTray action is added as a second action of the same daily
                        // task, not as a separate task.
                        if (FactoryHelper.shouldCreateSystemTrayTask())
                        {
                            Log.Info("ActionScheduledTask - Adding SystemTray trigger to DailySync scheduled task");
                            twoExecActionsForDailySync = new ExecAction[] { execActionSdsForDailySync, execActionMainAppForSystemTray };
                        }
                        else
                        {
                            Log.Info("ActionScheduledTask - Not adding SystemTray trigger to DailySync scheduled task");
                            twoExecActionsForDailySync = new ExecAction[] { execActionSdsForDailySync };
                        }

                        // The daily sync task is enabled whenever background run is off, whatever
                        // the scan toggle says.
                        if (!setupDailySyncScheduledTask(installDirectory, sqlLiteDbFile, !shouldRunInBackground, twoExecActionsForDailySync))
                        {
                            Log.Info("ActionScheduledTask - Unable to create or update scheduled task: '{0}'", Constants.Codegen_ScheduledTask_MELDANIXDailySyncTask);
                            return false;
                        }
                    }
                    else
                    {
                        Log.Info("ActionScheduledTask - Codegen_ScheduledTask_MELDANIXDailySyncTask is not set");
                        return false;
                    }
                }
                else
                {
                    Console.WriteLine("ActionScheduledTask - Service: "+serviceName+" missing");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "ActionScheduledTask - Failed to setup Windows scheduled task");
                return false;
            }

            return true;
        }
    }
}
