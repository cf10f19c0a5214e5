/*
 * Writes install-time settings into the app's appstate.db. PostAction runs actions by descending
 * priority, so this priority-26 action runs before lower-priority ones such as the shortcut action
 * at 3. It makes sure the app data and datastore folders exist and creates the database through
 * SQLiteUtils when the file is missing. It then parses the process command line into
 * CommandLineOptions. For most settings, a parsable switch value overwrites the stored key;
 * otherwise a configured constant is written only when the key is missing or blank, and an
 * existing value is left alone.
 */
using CommandLine;
using static Installer.Logging;
using System;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Management;
using System.Security.Cryptography.X509Certificates;

namespace Installer.PostAction
{
    internal static class SetUploadDownloadOptions
    {
        /// <summary>
        /// Unqualified Log in this class means this field, because it hides any Log brought in by
        /// the static import. The settings branches below call Logging.Log explicitly.
        /// </summary>
        private static NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Priority 26: PostAction orders by descending priority, so this runs before
        /// ActionShortcut at priority 3.
        /// </summary>
        [PostInstallAction(26)]
        public static bool ActionSetUploadDownloadOptions(string installDirectory)
        {
            Log.Info("ActionSetUploadDownloadOptions");
            try
            {
                TelemetryHelper.pushTelemetryInstallRecord("post_install_action_set_upload_download_options", "Started");

                // All paths hang off the telemetry helper's app data directory, and appstate.db
                // lives in its datastore subfolder.
                string appDataDirectory = TelemetryHelper.appDataDirectory();
                string datastoreDir     = Path.Combine(appDataDirectory, "datastore");
                string appstateDb       = Path.Combine(datastoreDir, "appstate.db");

                // The parent folder is created before the child. TryCreateDirectory returns false
                // both when the folder already exists and when creation fails, so the existence
                // check below decides instead of its result.
                TryCreateDirectory(appDataDirectory);
                TryCreateDirectory(datastoreDir);

                // Returning false here stops RunPostInstallActions, because All stops at the first
                // false, so no later action runs.
                if (!Directory.Exists(datastoreDir)) return false;

                // An existing database is reused as it is. Only a missing file triggers creation,
                // and a failed creation is the other case that returns false.
                if (!File.Exists(appstateDb))
                {
                    Log.Info("New appstate DB does not yet exist for upload download options.  Creating file at '" + appstateDb + "'");
                    var sqliteSuccess = SQLiteUtils.CreateNewAppstateDb(appstateDb);

                    if (!sqliteSuccess)
                    {
                        TelemetryHelper.pushTelemetryInstallRecord("failure_post_install_action_set_upload_download_options", "Failure creating appstate.db");
                        return false;
                    }
                }

                // Environment.GetCommandLineArgs includes the executable path as its first
                // element. The whole array is handed to the parser, and the options object is read
                // afterwards.
                CommandLineOptions commandLineOptions = new CommandLineOptions();
                var cmdLineArgs = System.Environment.GetCommandLineArgs();
                var parsedArgsSuccess = CommandLine.Parser.Default.ParseArguments(cmdLineArgs, commandLineOptions);

                // When parsing fails, no key is written at all, not even defaults, and the action
                // still returns true.
                if (parsedArgsSuccess)
                {
                    var downloadAllowed = true;
                    var updateKey = "settings.automatic.updates";
                    // Boolean.TryParse accepts true or false in any letter case, so --download
                    // False stores "false". Any other text, such as "1" or "no", or an absent
                    // switch, falls to the else branch.
                    if (Boolean.TryParse(commandLineOptions.DownloadsAllowed, out downloadAllowed))
                    {
                        Logging.Log.Info("Writing cmdline -–download value: " + downloadAllowed.ToString().ToLower());
                        SQLiteUtils.WriteAppstateValue(appstateDb, updateKey, downloadAllowed.ToString().ToLower());
                    } else
                    {
                        // TryParse sets the out value to false on failure, so downloadAllowed is
                        // reset to true before the default is written. A missing or blank key
                        // therefore becomes "true".
                        var currentValue = SQLiteUtils.GetAppstateValue(appstateDb, "settings.automatic.updates");
                        if (string.IsNullOrWhiteSpace(currentValue))
                        {
                            downloadAllowed = true;
                            Logging.Log.Info("Writing non-existant key: " + updateKey + " to default value: " + downloadAllowed.ToString().ToLower());
                            SQLiteUtils.WriteAppstateValue(appstateDb, updateKey, downloadAllowed.ToString().ToLower());
                        } else
                        {
                            Logging.Log.Info("Leaving existing key: " + updateKey + " which has value: "+ currentValue);
                        }
                    }


                    // Same pattern as downloads, but the default comes from
                    // Constants.Codegen_RunInBackground rather than a literal.
                    var runInBackground = false;
                    var runInBackgroundKey = "settings.allow.background.run";
                    if (Boolean.TryParse(commandLineOptions.RunInBackground, out runInBackground))
                    {
                        Logging.Log.Info("Writing cmdline -–runinbackground value: " + runInBackground.ToString().ToLower());
                        SQLiteUtils.WriteAppstateValue(appstateDb, runInBackgroundKey, runInBackground.ToString().ToLower());
                    } else
                    {
                        // if it doesn't exist then set it to constant
                        // otherwise, nothing
                        var currentValue = SQLiteUtils.GetAppstateValue(appstateDb, runInBackgroundKey);
                        if (currentValue == null || (currentValue != null && string.IsNullOrWhiteSpace(currentValue)))
                        {
                            Logging.Log.Info("Writing default constant for runinbackground since it doesn't exist already, value: " + Constants.Codegen_RunInBackground.ToString().ToLower());
                            SQLiteUtils.WriteAppstateValue(appstateDb, runInBackgroundKey, Constants.Codegen_RunInBackground.ToString().ToLower());
                        } else
                        {
                             Logging.Log.Info("Leaving existing appstate key 'settings.allow.background.run' which has value: " + currentValue);
                        }

                    }

                    // There is no default here. Without a parsable switch, the stored override is
                    // neither written nor cleared, so a value from a previous install survives.
                    var systemTrayCurrent = false;
                    var systemTrayParamName = "setting.systemtray.enable.override";
                    if (Boolean.TryParse(commandLineOptions.EnableSystemTray, out systemTrayCurrent))
                    {
                        Logging.Log.Info("Writing cmdline -–enablesystemtray value: " + systemTrayCurrent.ToString().ToLower());
                        SQLiteUtils.WriteAppstateValue(appstateDb, systemTrayParamName, systemTrayCurrent.ToString().ToLower());
                    } else
                    {
                        Logging.Log.Info("Not setting enablesystemtray override");
                    }

                    var scheduledScanCurrent = false;
                    var scheduledScanParamName = "scheduled.scan.enabled";
                    if (Boolean.TryParse(commandLineOptions.EnableScheduledScan, out scheduledScanCurrent))
                    {
                        Logging.Log.Info("Writing cmdline -–scheduledscanenabled value: " + scheduledScanCurrent.ToString().ToLower());
                        SQLiteUtils.WriteAppstateValue(appstateDb, scheduledScanParamName, scheduledScanCurrent.ToString().ToLower());
                    }
                    else
                    {
                        // An existing value is kept whatever it is.
                        var currentValue = SQLiteUtils.GetAppstateValue(appstateDb, "scheduled.scan.enabled");
                        if (string.IsNullOrWhiteSpace(currentValue))
                        {
                            // With the constant false, nothing is written and the key stays
                            // missing; the log ties this to an unchecked check-box in the UI.
                            // Running again with the constant still false leaves it missing again.
                            if(Constants.Codegen_EnableScheduledScan)
                            {
                                Logging.Log.Info("Writing default constant for scheduledscanenabled since it doesn't exist already, value: " + Constants.Codegen_EnableScheduledScan.ToString().ToLower());
                                SQLiteUtils.WriteAppstateValue(appstateDb, scheduledScanParamName, Constants.Codegen_EnableScheduledScan.ToString().ToLower());
                            }else
                            {
                                Logging.Log.Info("Not writting 'scheduled.scan.enabled' to appstate so that the UI shows the check-box unchecked. The Codegen_EnableScheduledScan is: " + Constants.Codegen_EnableScheduledScan.ToString().ToLower());
                            }


                        }
                        else
                        {
                            Logging.Log.Info("Leaving existing appstate key 'scheduled.scan.enabled' which has value: " + currentValue);
                        }
                    }

                    string scheduleFrequency = string.Empty;
                    string scheduledScanFrequencyParamName = "scheduled.scan.frequency";
                    // The frequency text is stored lowercase without checking its value.
                    // scheduleFrequency keeps the switch text, lowercased, and stays empty when the
                    // switch is absent, which controls the day step below.
                    if(!string.IsNullOrEmpty(commandLineOptions.ScheduledScanFrequency))
                    {
                        // Example: --scheduledscanfrequency Weekly stores "weekly" and sets
                        // scheduleFrequency to "weekly" for the day step.
                        scheduleFrequency = commandLineOptions.ScheduledScanFrequency.ToLower();
                        Logging.Log.Info("Writing -–scheduledscanfrequency value: " + scheduleFrequency.ToLower());
                        SQLiteUtils.writeAppStateSetting(appstateDb, scheduledScanFrequencyParamName, scheduleFrequency.ToLower(), "");
                    }
                    else
                    {
                        // Unlike the switch path, the stored or default value is not copied into
                        // scheduleFrequency, so it stays empty.
                        var currentValue = SQLiteUtils.GetAppstateValue(appstateDb, scheduledScanFrequencyParamName);
                        if (string.IsNullOrWhiteSpace(currentValue))
                        {
                            Logging.Log.Info("Writing default constant for scheduledscanfrequency since it doesn't exist already, value: " + Constants.Codegen_ScheduledScanFrequency.ToString().ToLower());
                            SQLiteUtils.writeAppStateSetting(appstateDb, scheduledScanFrequencyParamName, Constants.Codegen_ScheduledScanFrequency.ToString().ToLower(), "");
                        } else
                        {
                            Logging.Log.Info("Not setting scheduledscanfrequency");
                        }
                    }

                    // A day switch is written only when the frequency switch was also given as
                    // weekly or monthly; with any other frequency, or none, it is only logged.
                    // Example: --scheduledscanfrequency monthly --scheduledscanday 15 stores "15"
                    // under scheduled.scan.dayofmonth.
                    if(!string.IsNullOrEmpty(commandLineOptions.ScheduledScanDay))
                    {
                        Logging.Log.Info("Passed in -–scheduledscanday value: " + commandLineOptions.ScheduledScanDay.ToLower());

                        // if we're on a weekly setting, we must convert from int to string day

                        if (scheduleFrequency == "weekly")
                        {
                            // Weekly schedules keep a day name under scheduled.scan.dayofweek, so
                            // the number text goes through FactoryHelper first.
                            var convertedDay = FactoryHelper.convertStringNumberToWeekDay(commandLineOptions.ScheduledScanDay.ToLower());
                            Logging.Log.Info("Converted -–scheduledscanday as week day with value: " + convertedDay);
                            SQLiteUtils.writeAppStateSetting(appstateDb, "scheduled.scan.dayofweek", convertedDay, "");
                        }
                        if (scheduleFrequency == "monthly")
                        {
                            SQLiteUtils.writeAppStateSetting(appstateDb, "scheduled.scan.dayofmonth", commandLineOptions.ScheduledScanDay.ToLower(), "");
                        }  
                    }else
                    {
                        // Without a day switch, only dayofmonth is checked and defaulted from
                        // Constants.Codegen_ScheduledScanDay; dayofweek is not written on this
                        // path.
                        var currentValue = SQLiteUtils.GetAppstateValue(appstateDb, "scheduled.scan.dayofmonth");
                        if (string.IsNullOrWhiteSpace(currentValue))
                        {
                            Logging.Log.Info("Writing default constant for scheduledscanday since it doesn't exist already, value: " + Constants.Codegen_ScheduledScanDay.ToString().ToLower());
                            SQLiteUtils.writeAppStateSetting(appstateDb, "scheduled.scan.dayofmonth", Constants.Codegen_ScheduledScanDay.ToString().ToLower(), "");
                        }else
                        {
                            Logging.Log.Info("Not setting scheduledscanday");
                        }
                    }

                    var scheduledScanTimeParamName = "scheduled.scan.timeofday";
                    // Both the switch text and the default constant pass through
                    // FactoryHelper.convertMilitaryToOurTime before being stored, so both written
                    // forms match.
                    if(!string.IsNullOrEmpty(commandLineOptions.ScheduledScanTime))
                    {
                        Logging.Log.Info("Writing -–scheduledscantime value: " + commandLineOptions.ScheduledScanTime.ToLower());
                        var ampmTime = FactoryHelper.convertMilitaryToOurTime(commandLineOptions.ScheduledScanTime.ToLower());
                        SQLiteUtils.writeAppStateSetting(appstateDb, scheduledScanTimeParamName, ampmTime, "");
                    }else
                    {
                        var currentValue = SQLiteUtils.GetAppstateValue(appstateDb, scheduledScanTimeParamName);
                        if (string.IsNullOrWhiteSpace(currentValue))
                        {
                            var defaultTime = FactoryHelper.convertMilitaryToOurTime(Constants.Codegen_ScheduledScanTime.ToString().ToLower());
                            Logging.Log.Info("Writing default constant for scheduledscantime since it doesn't exist already, value: " + defaultTime);
                            SQLiteUtils.writeAppStateSetting(appstateDb, scheduledScanTimeParamName, defaultTime, "");
                        }else
                        {
                            Logging.Log.Info("Not setting scheduledscantime");
                        }
                    }

                    string factoryArg = string.Empty;
                    string factoryParamName = "factory.install";
                    // Only the exact text "1" marks a factory install, stored as "true". Any other
                    // value, such as "true" or "0", writes nothing, and an existing
                    // factory.install key is not cleared.
                    if (!string.IsNullOrEmpty(commandLineOptions.Factory) && commandLineOptions.Factory == "1")
                    {
                        factoryArg = commandLineOptions.Factory;
                        Logging.Log.Info("Writing -–factory value: " + factoryArg.ToLower());
                        SQLiteUtils.writeAppStateSetting(appstateDb, factoryParamName, "true", "");
                    }
                    else
                    {
                        var reason = string.IsNullOrEmpty(commandLineOptions.Factory) ? "Arg -–factory not used" : "Arg --factory is: " + (commandLineOptions.Factory == "1").ToString();
                        Logging.Log.Info("Not setting factoryInstall since: " + reason);
                    }

                } else
                {
                    Log.Warn("Cmdline arguments are not valid for some reason");
                }


                return true;
            }
            catch (Exception e)
            {
                // Unlike the early returns above, an exception still yields true.
                // RunPostInstallActions therefore goes on to later actions after the error is
                // logged and sent to telemetry.
                string message = "Failed to set the upload and download permissions in appstate.db";
                Log.Error(e, message);
                TelemetryHelper.pushTelemetryExceptionRecord(e, Common.optionalString.makeOptional(message));
                return true;
            }
        }

        /// <summary>
        /// We don't know if either path will exist - that's what this functions will check for us.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private static bool TryCreateDirectory(string path)
        {
            // Returns true only when it created the folder. False means the folder already existed
            // or creation threw; the exception is logged and reported, not rethrown.
            try
            {
                if (Directory.Exists(path)) return false;
                Directory.CreateDirectory(path);
                return true;
            }
            catch (Exception e)
            {
                string message = "Failed to create the directory '" + path + "'";
                Log.Error(e, message);
                TelemetryHelper.pushTelemetryExceptionRecord(e, Common.optionalString.makeOptional(message));
                return false;
            }
        }
    }
}
