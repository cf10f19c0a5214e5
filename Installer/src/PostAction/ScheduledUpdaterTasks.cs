/*
 * Registers a daily scheduled task that starts UpdaterUI.exe from the newest valid Updater version
 * folder. The post-install action asks getNewestUpdaterUIExePath for the executable path. That
 * method looks in the "Updater" folder two levels above the install directory and checks each
 * subfolder with checkDirIntegrity. It then parses the folder name as a System.Version and keeps
 * the highest one. If there is no Updater folder, no folder that passes the check, or no
 * executable, the result is null. In that case the action returns true without creating a task.
 * After the task is created or updated, an older task name is deleted.
 */
using Microsoft.Win32.TaskScheduler;
using System;
using System.Collections.Generic;
using System.IO;
using Common.IntegrityCheck.CSharp;
using NLog;
using Common;

namespace Installer.PostAction
{
    static class ScheduledUpdaterTasks
    {
        private static NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Checks the folder against the INTEGRITY file inside it. On a failed check it sends an
        /// install-failure telemetry record. On an exception it logs the error, sends exception
        /// telemetry and returns false, so the caller skips the folder in both cases.
        /// </summary>
        private static bool checkDirIntegrity(string bdidNamedDirPath)
        {
            try
            {
                string integrityFileLocation = Path.Combine(bdidNamedDirPath, "INTEGRITY");
                Log.Info("ActionIntegrityCheck file location: {0}", integrityFileLocation);
                bool isIntegrityCheckPassed = FileIntegrity.checkDirectoryIntegrity(Log, integrityFileLocation, bdidNamedDirPath);

                if(!isIntegrityCheckPassed)
                {
                    TelemetryHelper.pushTelemetryInstallRecord(Telemetry.InstallEvent.failure_post_install_action_integrity_check.ToString(), "1 or more files failed integrity check");
                    Log.Error("File integrity check failed for 1 or more files");
                }
                return isIntegrityCheckPassed;
            }
            catch (Exception ex)
            {
                string message = "Exception occurred during ActionScheduledUpdaterTasks integrity check";

                Log.Error(ex, message);
                TelemetryHelper.pushTelemetryExceptionRecord(ex, optionalString.makeOptional(message));

                return false;
            }
        }

      private static string getNewestUpdaterUIExePath(string installDirectory)
      {
        string newestUpdaterUIExePath = null;

        try
        {
          // Determine if we can find the Updater directory
          string parentDirPath = Directory.GetParent(installDirectory).FullName;
          string toolboxDirPath = Directory.GetParent(parentDirPath).FullName;
          string updaterDirPath = Path.Combine(toolboxDirPath, "Updater");

          if (!Directory.Exists(updaterDirPath))
          {
              Log.Info("Could not find Updater directory at: " + updaterDirPath);
              return null;
          }

          Log.Info("Toolbox dir is: " + toolboxDirPath);
          Log.Info("Updater dir is: " + updaterDirPath);
          System.Version highestUpdaterVersionDir = null;
          string highestUpdaterVersionFolder = null;

          // We should iterate over all found directories in the Updater dir and run integrity checks, and also run version check
          List<string> updaterDirs = new List<string>(Directory.EnumerateDirectories(updaterDirPath, "*.*", SearchOption.TopDirectoryOnly));
          // A folder that fails integrity is dropped before its name is parsed, so even the
          // highest version cannot be chosen if its files do not match.
          foreach (string folder in updaterDirs)
          {
              if (!checkDirIntegrity(folder))
              {
                Log.Info("Skipping directory that failed integrity at: " + folder);
                continue;
              }

              try
              {
                var justFolderName = Path.GetFileName(folder);
                Log.Info("Looing at Updater dir: " + justFolderName);

                // This attempts to convert the directory name as a version number
                // It will throw an exception if this errors out
                System.Version versionDir = System.Version.Parse(justFolderName);
                if (highestUpdaterVersionDir == null)
                {
                    Log.Info("Saving first found version: " + versionDir);
                    highestUpdaterVersionDir = versionDir;
                    highestUpdaterVersionFolder = folder;
                }
                else if (versionDir > highestUpdaterVersionDir)
                {
                    Log.Info("Saving newer version: {0} > {1}", versionDir, highestUpdaterVersionDir);
                    highestUpdaterVersionDir = versionDir;
                    highestUpdaterVersionFolder = folder;
                }
              }
              catch (Exception ex)
              {
                  Log.Warn("Problem occured: " + ex.Message);
              }
          }

          if (highestUpdaterVersionDir == null)
          {
              Log.Warn("Did not find Updater version");
              return null;
          }

          Log.Info("Highest found Updater version: {0}", highestUpdaterVersionDir);
          // The path uses the folder that was checked and parsed, so a folder named "01.2" stays
          // "Updater\01.2".
          string pathToHighestVersionExe = System.IO.Path.Combine(highestUpdaterVersionFolder, "UpdaterUI.exe");
          // If the highest version folder has no UpdaterUI.exe, the result stays null; the method
          // does not fall back to a lower version.
          if (File.Exists(pathToHighestVersionExe))
          {
            newestUpdaterUIExePath = pathToHighestVersionExe;
            Log.Info("Highest found UpdaterUI.exe: " + pathToHighestVersionExe);
          }
        }
        catch (Exception ex)
        {
          string message = "Exception occurred during getNewestUpdaterUIExePath";
          Log.Error(ex, message);
        }

        return newestUpdaterUIExePath;
      }

      [PostInstallAction(24)]
      public static bool ActionScheduledUpdaterTasks(string installDirectory)
      {
        Log.Trace("ActionScheduledUpdaterTasks");
        Log.Info("InstallDirectory directory: {0}", installDirectory);

        try
        {
          var pathToTaskCmdLine = getNewestUpdaterUIExePath(installDirectory);
          // A missing updater is not an install failure, so the action reports success and creates
          // no task.
          if(string.IsNullOrEmpty(pathToTaskCmdLine))
          {
            Log.Info("Skipping task creation since unable to find path to newest UpdaterUI.exe");
            return true;
          }

          // Do not hardcode - come from constant
          var sdsUpdaterTaskName = Constants.Codegen_ScheduledTask_MELDANIXUpdaterTask;
          // If no task name is configured, no task is created or deleted, and the action still
          // returns true.
          if (sdsUpdaterTaskName != null)
          {
            var dailyTrigger = new DailyTrigger(1);
            var execAction = new ExecAction(pathToTaskCmdLine, "", installDirectory);
            var argsForExec = new ExecAction[] { execAction };

            // The task is always created enabled, which differs from the scan tasks, whose enabled
            // state is computed.
            if (!ScheduledTaskUtils.CreateOrUpdateTaskImp(installDirectory, sdsUpdaterTaskName, true, dailyTrigger, argsForExec))
            {
              Log.Info("Unable to create or update scheduled task: '{0}'", sdsUpdaterTaskName);
              return false;
            }

            // Try deleting old task not in use anymore
            ScheduledTaskUtils.tryAndDeleteTask("MELDANIXUpdater_bundleots");
          }
        }
        catch (Exception ex)
        {
          Log.Error(ex, "ActionScheduledUpdaterTasks - Failed to setup scheduled task");
          return false;
        }

        return true;
      }
   }
}
