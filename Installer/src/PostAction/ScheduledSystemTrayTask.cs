/*
 * Registers a Task Scheduler task that starts SystemTray.exe from the install directory with
 * "/logon" at user logon, as one post-install action. FactoryHelper decides whether to create it,
 * and ScheduledTaskUtils creates or updates it under a configured name before removing an older
 * task by a fixed name. A failed create or update, or any exception, makes the action return
 * false. Skipping the task still returns true.
 */
using System;
using Installer.PreAction;
using Microsoft.Win32.TaskScheduler;

namespace Installer.PostAction
{
    static class ScheduledSystemTrayTask
    {
        private static NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        [PostInstallAction(ActionOrder.SystemTrayTask)]
        public static bool ActionScheduledSystemTrayTask(string installDirectory)
        {
            Log.Trace("ActionScheduledSystemTrayTask");

            Log.Info($"ActionScheduledSystemTrayTask SystemTray.exe directory: {installDirectory}");

            try
            {
                // The task is only created when the factory allows it and a task name is
                // configured.
                if (FactoryHelper.shouldCreateSystemTrayTask())
                {
                    string notifyStatusExePath = System.IO.Path.Combine(installDirectory, "SystemTray.exe");
                    string taskNotifyParam = "/logon";

                    // A blank or whitespace task name skips the task with no log entry, and the
                    // action still returns true.
                    if (!String.IsNullOrWhiteSpace(Constants.Codegen_ScheduledTask_MELDANIXSystemTrayTask))
                    {
                        // The working directory is the install directory, and "/logon" is passed
                        // to SystemTray.exe.
                        var execActionSystemTray = new ExecAction(notifyStatusExePath, taskNotifyParam, installDirectory);
                        // No user is set on the trigger, so it is not tied to one account's logon.
                        var logonTrigger = new LogonTrigger();

                        ExecAction[] systemTrayExecActions = {execActionSystemTray};
                        // On a false result the method returns before the older task is deleted,
                        // so that task stays in place.
                        if (!ScheduledTaskUtils.CreateOrUpdateTaskImp(installDirectory, Constants.Codegen_ScheduledTask_MELDANIXSystemTrayTask, true, logonTrigger, systemTrayExecActions))
                        {
                            Log.Info("Unable to create or update scheduled task: '{0}'", Constants.Codegen_ScheduledTask_MELDANIXSystemTrayTask);
                            return false;
                        }

                        // The older task is removed only after the new one has been created or
                        // updated.
                        ScheduledTaskUtils.tryAndDeleteTask("MELDANIXSystemTray_bundleots");
                    }

                }
                else
                {
                    Logging.Log.Info("Not creating logon scheduled task for SystemTray");
                }
            }
            catch (Exception ex)
            {
                // Exceptions from building the action or from the helper calls end here and are
                // logged.
                Log.Error(ex, "Failed to setup scheduled task");
                return false;
            }
            return true;
        }
    }
}
