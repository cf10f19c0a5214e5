using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Installer.PostAction
{
    /// <summary>
    /// This attribute annotates static functions that can be used to perform
    /// post install actions.  Each action is decorated with a priority that
    /// can be used to dictate order of operations from a single place.  These
    /// functions will then be executed after critical installation operations
    /// are completed.  Return true for success and false for failure.
    /// 
    /// Example:
    /// 
    ///   [PostInstallAction(0)]
    ///   public static bool Action(string installDirectory)                
    /// 
    /// </summary>
    internal class PostInstallAction : Attribute
    {
        /// <summary>
        /// Higher numbers run first.
        /// </summary>
        public PostInstallAction(int priority) => Priority = priority;
        public int Priority { get; private set; }
    }

    /// <summary>
    /// This class is used to discover and execute the post install
    /// actions in a logical order based on the configured priority of each post
    /// install action function.
    /// </summary>
    internal class PostAction
    {
        private static Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Function to discover the reflected post install actions, decorated with
        /// priorities, in an assembly.  Returns an enumerable based on the post
        /// install actions, found in descending order of priority, that may be
        /// used to execute the post install actions.
        /// </summary>
        private static IEnumerable<MethodInfo> CollectPostInstallActions()
        {
            Log.Trace("CollectPostInstallActions");

            // GetMethods returns only public methods, so a non-public action is not found. Each
            // action must be static, take one string and return bool, or the Invoke or the cast
            // below throws.
            var result = Assembly.GetExecutingAssembly().GetTypes()
                .SelectMany(t => t.GetMethods())
                .Where(m =>  0 < m.GetCustomAttributes(typeof(PostInstallAction), false).Length)
                .OrderByDescending(m => ((PostInstallAction)m.GetCustomAttribute(typeof(PostInstallAction))).Priority)
                .ToList()
            ;

            TelemetryHelper.pushTelemetryInstallRecord("post_install_action_discovery", $"Found {result.Count()} actions");

            Log.Info("Found {0} post-install ordered actions to perform, ordered by priority:", result.Count());
            foreach (var r in result)
            {
                Log.Info("  Action: '{0}'", r.Name);
            }

            return result;
        }

        /// <summary>
        /// This function executes the post install actions in order of their designated priority.
        /// Enumerablizes the post install actions from the current assembly,
        /// ordered by priority.
        /// </summary>
        /// <returns></returns>
        public static bool RunPostInstallActions(string installDirectory)
        {
            Log.Trace("RunPostInstallActions");
            // All stops at the first action that returns false, so later actions do not run. With
            // no actions it returns true. An exception from an action propagates wrapped in
            // TargetInvocationException.
            return CollectPostInstallActions().All(f =>
            {
                var result = (bool)f.Invoke(null, new object[] { installDirectory });
                // Raised after every action, including one that returned false, with a null sender
                // and null arguments.
                var handler = PostActionCompleted;
                if (handler != null) handler(null, null);
                return result;
            });
        }
        public static event EventHandler PostActionCompleted;
    }
}
