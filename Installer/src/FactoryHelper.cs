using System;
using Microsoft.Win32;

namespace Installer
{
    internal static class FactoryHelper
    {
        public enum freqEnum
        {
            weekly,
            monthly
        }

        /// <summary>
        /// Days in the order of the scheduled-scan day numbers: 1 is Sunday.
        /// </summary>
        public enum weekEnum
        {
            sunday = 1,
            monday,
            tuesday,
            wednesday,
            thursday,
            friday,
            saturday
        }

        /// <summary>
        /// True while Windows is in audit mode or the out-of-box experience: it then sets one of
        /// these values under HKLM\SYSTEM\Setup to 1.
        /// </summary>
        public static bool isInOobe()
        {
            try
            {
                using (var localMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                using (var setup = localMachine.OpenSubKey(@"SYSTEM\Setup"))
                {
                    foreach (var name in new[] { "SystemSetupInProgress", "AuditInProgress", "OOBEInProgress" })
                    {
                        if (Convert.ToInt32(setup?.GetValue(name) ?? 0) == 1)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Log.Warn(ex, "Could not read the Windows setup state");
            }
            return false;
        }

        public static bool isFactoryEnvironment(CommandLineOptions options)
        {
            return options.Factory == "1";
        }

        /// <summary>
        /// The appstate override written from --enablesystemtray, else the product default.
        /// </summary>
        public static bool shouldCreateSystemTrayTask()
        {
            var value = SQLiteUtils.GetAppstateValue(SQLiteUtils.AppstateDbPath(), "setting.systemtray.enable.override");
            return bool.TryParse(value, out var enabled) ? enabled : Constants.Codegen_EnableSystemTray;
        }

        /// <summary>
        /// "17:00" gives "PM05": the AM/PM marker and the two-digit 12-hour hour. Minutes are dropped.
        /// </summary>
        public static string convertMilitaryToOurTime(string militaryTime)
        {
            var hour = int.Parse(militaryTime.Split(':')[0]);
            return (hour < 12 ? "AM" : "PM") + ((hour + 11) % 12 + 1).ToString("00");
        }

        /// <summary>
        /// "1" to "7" give "sunday" to "saturday"; anything else gives an empty string.
        /// </summary>
        public static string convertStringNumberToWeekDay(string number)
        {
            return int.TryParse(number, out var day) && Enum.IsDefined(typeof(weekEnum), day) ? ((weekEnum)day).ToString() : "";
        }
    }
}
