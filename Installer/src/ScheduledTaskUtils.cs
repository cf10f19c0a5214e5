/*
 * Creates, updates, copies, enables and deletes Windows scheduled tasks through the TaskScheduler
 * library's TaskService, and can also run schtasks.exe to return its exit code and output.
 * CreateOrUpdateTaskImp is the main path: it finds tasks by exact name in any folder and rewrites
 * their trigger, actions and enabled flag. When no task has that name, it either builds a new task
 * or, in session 0 only, hands off to CreateTaskFromExistingTask. That method clones an existing
 * source task's definition, checks that the source executable lies under the install tree,
 * registers the clone and then deletes the source. Each method catches every exception and reports
 * failure through a false or -1 return, or for tryAndDeleteTask only through the log.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Win32.TaskScheduler;
using NLog;
using File = System.IO.File;

namespace Installer
{
    public class ScheduledTaskUtils
    {
        static NLog.Logger Log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Runs schtasks.exe from the system directory with the given argument string and blocks
        /// until it exits. Returns the process exit code, or -1 when arguments is null or empty or
        /// when starting or waiting throws; in both -1 cases stdOut is the empty string.
        /// </summary>
        public static int LaunchSchTasks(string arguments, out string stdOut)
        {
            if (String.IsNullOrEmpty(arguments))
            {
                Logging.Log.Info($@"Arguments were empty for schtasks.exe");
                stdOut = "";
                return -1;
            }
            try
            {
                // Launch schtasks.exe with the parameters and return the exit code
                StringBuilder outputBuilder = new StringBuilder();
                StringBuilder errorBuilder = new StringBuilder();

                ProcessStartInfo pi = new ProcessStartInfo();
                pi.CreateNoWindow = true;
                // The full path is built from Environment.SystemDirectory, so the executable is
                // not looked up through the current directory or PATH.
                pi.FileName = Path.Combine(Environment.SystemDirectory, "schtasks.exe");
                pi.Arguments = arguments;
                pi.RedirectStandardOutput = true;
                pi.RedirectStandardError = true;
                pi.UseShellExecute = false;
                pi.WorkingDirectory = Environment.SystemDirectory;

                using Process process = new Process { StartInfo = pi };
                // Each line arrives without its line terminator and is appended as is, so output
                // lines A and B come back as AB; the final null Data at end of stream appends
                // nothing.
                process.OutputDataReceived += (sender, args) => outputBuilder.Append(args.Data);
                process.ErrorDataReceived += (sender, args) => errorBuilder.Append(args.Data);

                process.Start();
                // Asynchronous reading can only begin after Start, and draining both streams keeps
                // the child from blocking on a full pipe.
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                // The parameterless WaitForExit also waits for the asynchronous handlers to
                // finish, so outputBuilder is complete when read below; there is no timeout, so a
                // hung schtasks.exe blocks this call.
                process.WaitForExit();

                stdOut = outputBuilder.ToString();
                return process.ExitCode;
            }
            catch (Exception ex)
            {
                Logging.Log.Error(ex, $@"Failed when schtasks.exe launched with arguments: {arguments}");
                stdOut = "";
                return -1;
            }
        }

        /// <summary>
        /// Fixed names of the two tasks CreateTaskFromExistingTask can copy from; a requested name
        /// that starts with one of them selects it as the source, and a successful copy deletes it.
        /// </summary>
        private const string TB8DotZeroSystemTrayTaskName = "MELDANIXSystemTray_bundleots";
        private const string TB8DotZeroUpdaterTaskName = "MELDANIXUpdater_bundleots";
        /// <summary>
        /// Sets the enabled flag of the first task, in any folder, whose Name equals taskName
        /// exactly, then registers the changed definition in the root folder under taskName.
        /// Returns false when no task has that name or when a Task Scheduler call throws.
        /// </summary>
        public static bool TaskEnableDisable(string taskName, bool enable)
        {
            try
            {
                using (TaskService ts = new TaskService())
                {
                    var tasks = ts.AllTasks.Where((t) => t.Name == taskName);

                    if (tasks.Count() == 0)
                    {
                        Log.Info($@"TaskEnableDisable - Did not find the following task to enable/disable: {taskName}");
                        return false;
                    }
                    var foundTask = tasks.First();

                    // Update task enabled state with new setting
                    foundTask.Definition.Settings.Enabled = enable;

                    // Changing Settings only alters the in-memory definition; registering it is
                    // what writes the new state to the Task Scheduler.
                    ts.RootFolder.RegisterTaskDefinition(taskName, foundTask.Definition);
                    Log.Info(@"TaskEnableDisable - Success with set enable of task: " + taskName + @", to: " + enable.ToString());
                    return true;
                }
            }
            catch (Exception e)
            {
                Log.Error(e, @"TaskEnableDisable - Failed to set enable of task: '{0}', to: {1}", taskName, enable);
                return false;
            }
        }

        /// <summary>
        /// Builds task taskName by cloning the definition of a source task chosen from taskName,
        /// swapping in the given trigger and actions and setting the enabled flag. The new task
        /// therefore keeps the source's other settings. Returns false if the process is not in
        /// session 0, if no source name matches or the source task is missing, if the source does
        /// not have exactly one ExecAction, or if its executable lies outside the expected
        /// directory.
        /// </summary>
        public static bool CreateTaskFromExistingTask(string installDirectory, string taskName, bool enablescheduledscan, Trigger trigger, ExecAction[] execActions)
        {
            try
            {
                // We can not create a task when in session 0
                if (Process.GetCurrentProcess().SessionId != 0)
                {
                    Log.Error(@"CreateTaskFromExistingTask - Method is to not be called when not running in sesison 0.");
                    return false;
                }

                // Figure out what task we are going to copy
                string nameOfTaskToCopy = "";
                // The checks run in order and a later match overwrites an earlier one, so an exact
                // match with either Constants name overrides any prefix match and selects the
                // Constants system tray task as source.
                if (taskName.StartsWith(TB8DotZeroSystemTrayTaskName))
                {
                    nameOfTaskToCopy = TB8DotZeroSystemTrayTaskName;
                }
                if (taskName.StartsWith(TB8DotZeroUpdaterTaskName))
                {
                    nameOfTaskToCopy = TB8DotZeroUpdaterTaskName;
                }

                // In case programmer error, we check for our new task names we are creating
                if (taskName == Constants.Codegen_ScheduledTask_MELDANIXScheduledScanTask)
                {
                    nameOfTaskToCopy = Constants.Codegen_ScheduledTask_MELDANIXSystemTrayTask;
                }
                if (taskName == Constants.Codegen_ScheduledTask_MELDANIXDailySyncTask)
                {
                    nameOfTaskToCopy = Constants.Codegen_ScheduledTask_MELDANIXSystemTrayTask;
                }

                if (string.IsNullOrEmpty(nameOfTaskToCopy))
                {
                    Log.Error(@"CreateTaskFromExistingTask - Failed to match task name with TB8.0 task: " + taskName);
                    return false;
                }

                using (TaskService ts = new TaskService())
                {
                    var tasks = ts.AllTasks.Where((t) => t.Name == nameOfTaskToCopy);

                    if (tasks.Count() == 0)
                    {
                        Log.Info(@"CreateTaskFromExistingTask - Did not find the following task to copy: " + nameOfTaskToCopy);
                        return false;
                    }
                    Log.Info(@"CreateTaskFromExistingTask - Found task to copy: " + nameOfTaskToCopy);
                    var foundTask = tasks.First();

                    // Sanity check the actions on the found task
                    if (foundTask.Definition.Actions.Count != 1)
                    {
                        Log.Info(@"CreateTaskFromExistingTask - Task to copy has more than 1 action and will not be copied");
                        return false;
                    }
                    var actions = foundTask.Definition.Actions;

                    if (!(actions[0] is ExecAction))
                    {
                        Log.Info(@"CreateTaskFromExistingTask - Found task to copy is not an ExecAction");
                        return false;
                    }
                    var foundTaskExecAction = (ExecAction)actions[0];

                    // Get details of task we are copying
                    string exePath = foundTaskExecAction.Path;
                    string exeArgs = foundTaskExecAction.Arguments;
                    string exeWorkingDir = foundTaskExecAction.WorkingDirectory;
                    // For an install directory C:\P\Prod\App this gives C:\P\Prod. GetParent
                    // yields null for a root path, and the resulting exception makes the catch
                    // return false.
                    string installDirParentDirPath = Directory.GetParent(installDirectory).FullName;

                    Log.Info(@"CreateTaskFromExistingTask - Task to copy exePath: " + exePath);
                    Log.Info(@"CreateTaskFromExistingTask - Task to copy exeArgs: " + exeArgs);
                    Log.Info(@"CreateTaskFromExistingTask - Task to copy exeWorkingDir: " + exeWorkingDir);
                    Log.Info(@"CreateTaskFromExistingTask - Install dir parent dir path: " + installDirParentDirPath);

                    // Updater sources must sit under an Updater folder one level above that
                    // parent: for C:\P\Prod\App, that is C:\P\Updater. All other sources must sit
                    // under C:\P\Prod. Both checks are case-insensitive string prefix tests on the
                    // action path.
                    if (taskName.StartsWith(TB8DotZeroUpdaterTaskName))
                    {
                        var updaterDir = Path.Combine(Directory.GetParent(Directory.GetParent(installDirectory).FullName).FullName, "Updater");
                        if (!exePath.StartsWith(updaterDir, StringComparison.OrdinalIgnoreCase))
                        {
                            Log.Error(@"CreateTaskFromExistingTask - Found Updater task does not start with Updater directory");
                            return false;
                        }
                    }
                    else
                    {
                        if (!exePath.StartsWith(installDirParentDirPath, StringComparison.OrdinalIgnoreCase))
                        {
                            Log.Error(@"CreateTaskFromExistingTask - Found task does not start with install directory");
                            return false;
                        }
                    }
                    // Ok we are copying a task within the product root path, so write new version for copy
                    // td is the source definition itself, so the new task keeps the source's
                    // principal, settings and registration info.
                    TaskDefinition td = foundTask.Definition;
                    // Clearing first ensures none of the source's own triggers or actions survive
                    // in the new task.
                    td.Triggers.Clear();
                    td.Triggers.Add(trigger);
                    td.Actions.Clear();
                    foreach (var action in execActions)
                    {
                        td.Actions.Add(action);
                    }
                    td.Settings.Enabled = enablescheduledscan;
                    ts.RootFolder.RegisterTaskDefinition(taskName, td);
                    Log.Info(@"CreateTaskFromExistingTask - Success creating: " + taskName + @", from TB8 task: " + nameOfTaskToCopy);

                    // If we got here we were successful in creating the task we were asked to create from a TB8.0 task, so we can delete the TB8.0 task
                    if ((nameOfTaskToCopy == TB8DotZeroSystemTrayTaskName) || (nameOfTaskToCopy == TB8DotZeroUpdaterTaskName))
                    {
                        Log.Info(@"CreateTaskFromExistingTask - Removing TB8.0 task: " + nameOfTaskToCopy);
                        ts.RootFolder.DeleteTask(nameOfTaskToCopy, true);
                    }
                    
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, @"CreateTaskFromExistingTask - Failed to copy scheduled task for creation of: '{0}'", taskName);
                return false;
            }
        }

        /// <summary>
        /// Makes taskName match the given trigger, actions and enabled flag. If no task of that
        /// name exists, one is created: by copying through CreateTaskFromExistingTask in session 0,
        /// or as a fresh highest-run-level definition elsewhere. If tasks of that name exist, their
        /// actions, trigger and enabled flag are overwritten. Returns false on any exception or
        /// failed copy.
        /// </summary>
        public static bool CreateOrUpdateTaskImp(string installDirectory, string taskName, bool enablescheduledscan, Trigger trigger, ExecAction[] execActions)
        {
            try
            {
                using (var ts = new TaskService())
                {
                    var tasks = ts.AllTasks.Where((t) => t.Name == taskName);

                    // Check for existing task
                    if (tasks.Count() == 0)
                    {
                        // Task does not yet exist
                        Log.Info(@"CreateOrUpdateTaskImp - Scheduled task does not already exist called: " + taskName);
                        // Check if we are in session 0
                        if (Process.GetCurrentProcess().SessionId == 0)
                        {
                            // We could not find the task, and we are in session 0 and we could not copy the task, so return failure
                            if (!CreateTaskFromExistingTask(installDirectory, taskName, enablescheduledscan, trigger, execActions))
                            {
                                Log.Error(@"CreateOrUpdateTaskImp - Failed to create copy of scheduled task when running in session 0");
                                return false;
                            }
                            Log.Info(@"CreateOrUpdateTaskImp - Successfully copied scheduled task since we could not update a missing task");
                            return true;
                        }
                        else
                        {
                            // We are not in session 0 and the task doesn't exist, go ahead and create the scheduled tasks
                            // Create a new task definition and assign properties
                            TaskDefinition td = ts.NewTask();
                            td.Principal.RunLevel = TaskRunLevel.Highest;
                            td.RegistrationInfo.Author = @"Sample Vendor Corp.";

                            // Add our trigger
                            td.Triggers.Add(trigger);

                            // Add our actions
                            foreach (ExecAction action in execActions)
                            {
                                Log.Info($"CreateOrUpdateTaskImp - Adding action to task: {taskName}" +
                                         $", has path: {action.Path}" +
                                         $", has args: {action.Arguments}");
                                td.Actions.Add(action);
                            }

                            td.Settings.Enabled = enablescheduledscan;
                            ts.RootFolder.RegisterTaskDefinition(taskName, td);

                            Log.Info("CreateOrUpdateTaskImp - Successfully setup the scheduled task: {0}", taskName);
                        }
                    }
                    else
                    {
                        // The task already exists
                        Log.Info("CreateOrUpdateTaskImp - Task '{0}' already exists, updating the executable path", taskName);

                        // Every task in any folder whose Name equals taskName is rewritten, but
                        // each pass registers in the root folder under taskName. With matches in
                        // several folders, the root task therefore ends with the last match's
                        // definition.
                        foreach (Task t in tasks)
                        {
                            Log.Info("CreateOrUpdateTaskImp - Updating Task '{0}' execute action", t.Name);
                            TaskDefinition td = t.Definition;

                            // Clear out old Action's, and add new actions
                            td.Actions.Clear();
                            foreach (ExecAction action in execActions)
                            {
                                td.Actions.Add(action);
                            }

                            // Clear out old Trigger's and add new trigger
                            td.Triggers.Clear();
                            td.Triggers.Add(trigger);

                            // Update task enabled state with new setting
                            td.Settings.Enabled = enablescheduledscan;

                            ts.RootFolder.RegisterTaskDefinition(taskName, td);
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Log.Error(e, @"CreateOrUpdateTaskImp - Failed to create scheduled task: '{0}'", taskName);
                return false;
            }
        }

        /// <summary>
        /// Best-effort delete of a root-folder task. The true argument makes a missing task throw,
        /// and that or any other failure is only logged at info level and never reaches the caller.
        /// </summary>
        public static void tryAndDeleteTask(string taskName)
        {
            try
            {                
                Log.Info("Trying to deleting old task: " + taskName);
                using (var ts = new TaskService())
                {                    
                    ts.RootFolder.DeleteTask(taskName, true);
                    Log.Info("Deleted old task: " + taskName);
                }
            }
            catch
            {
                Log.Info("Attempt to delete older task did not work: " + taskName);
            }
        }
    }
}
