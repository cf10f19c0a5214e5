/*
 * Finds the public methods in the executing assembly that are marked with PreInstallAction. It
 * runs them from highest to lowest Priority, passing each one the install directory. Each action
 * must be static, take one string and return bool.
 */
using System;
using System.Linq;
using System.Reflection;
using static Installer.Logging;
using NLog;

namespace Installer.PreAction
{
    class PreInstallAction : Attribute
    {
        public PreInstallAction(int priority)
            {
                Priority = priority;
            }

            public int Priority { get; private set; }
        }

    class PreAction
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        private static System.Collections.Generic.IEnumerable<MethodInfo> CollectPreInstallActions()
        {
            Log.Trace("CollectPreInstallActions");
            // GetMethods returns only public methods. OrderByDescending is stable, so actions with
            // equal priority keep the order in which reflection found them.
            var preActions = Assembly.GetExecutingAssembly().GetTypes()
                .SelectMany(t => t.GetMethods())
                .Where(m => m.GetCustomAttributes(typeof(PreInstallAction), false).Length > 0)
                .OrderByDescending(m => ((PreInstallAction)m.GetCustomAttribute(typeof(PreInstallAction))).Priority)
                .ToList();
            TelemetryHelper.pushTelemetryInstallRecord("pre_install_action_discovery", string.Format("Found {0} actions", preActions.Count()));
            Log.Info("Found {0} pre-install ordered actions to perform, ordered by priority:", preActions.Count());
            foreach (MethodInfo method in preActions)
            {
                Log.Info("  PreAction: '{0}'", method.Name);
            }
            return preActions;
        }

        public static bool RunPreInstallActions(string installDirectory)
        {
            Log.Trace("RunPreInstallActions");
            var preActions = CollectPreInstallActions();
            // A null target works only for static methods. All stops at the first false, so no
            // later action runs. An empty list returns true.
            return preActions.All(f => (bool)f.Invoke(null, new object[] { installDirectory }));
        }
    }
}
