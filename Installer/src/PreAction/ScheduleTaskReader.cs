/*
 * Reads the settings of an existing scheduled-scan Windows task and copies them into the appstate
 * database as a pre-install action. PopulateScanScheduleFromTaskName runs schtasks to export the
 * task as XML and loads it. PopulateScanScheduleFromXML then reads the enabled flag, the start
 * hour, and a daily, weekly or monthly schedule into a ScanSchedule of strings.
 * CarryScheduledScanIntoAppstate writes the fields that were set into appstate. The XPath
 * namespace manager is cached in static state on first use and shared by all later calls.
 */
using System;
using System.IO;
using System.Xml;
using System.Globalization;

namespace Installer.PreAction
{
    class ScheduleTaskReader
    {
        /// <summary>
        /// Holds every field as a string: enabled is "true" or "false"; frequency is "daily",
        /// "weekly" or "monthly"; time of day looks like "PM03"; day of week is a lowercase element
        /// name; day of month is a number capped at 28. Fields the parser does not reach stay null.
        /// </summary>
        public struct ScanSchedule
        {
            public string scheduled_scan_enabled { get; set; }
            public string scheduled_scan_frequency { get; set; }
            public string scheduled_scan_timeofday { get; set; }
            public string scheduled_scan_dayofmonth { get; set; }
            public string scheduled_scan_dayofweek { get; set; }
        }

        /// <summary>
        /// Built from the first document passed in and returned unchanged for every later document.
        /// Its x prefix therefore stays bound to the first document's root namespace.
        /// </summary>
        private static XmlNamespaceManager _namespaceManager;
        public static XmlNamespaceManager GetNamespaceManager(XmlDocument doc)
        {
            if (_namespaceManager != null)
                return _namespaceManager;

            _namespaceManager = new XmlNamespaceManager(doc.NameTable);

            // A document without a root element leaves the manager without an x prefix, and that
            // manager is still the one cached and returned on later calls.
            if (doc.DocumentElement == null)
                return _namespaceManager;

            // Task Scheduler XML places its elements in a default namespace. XPath can only match
            // them through a prefix, so x is bound to the root's namespace URI.
            _namespaceManager.AddNamespace("x", doc.DocumentElement.NamespaceURI);

            return _namespaceManager;
        }

        public static bool GetBoolValueOrDefault(XmlNode node, bool returnDefault)
        {
            // Boolean.TryParse accepts "true" or "false" in any letter case, with surrounding
            // whitespace. Any other text, or a missing node, yields returnDefault.
            if (node != null && Boolean.TryParse(node.InnerText, out bool value))
                return value;

            return returnDefault;
        }

        /// <summary>
        /// Parses with en-US rules and then marks the result as UTC without shifting the clock
        /// value. On failure, result is set to this time tomorrow in local time and false is
        /// returned.
        /// </summary>
        public static Boolean TryParseDateWithUSCulture(String value, out DateTime result)
        {
            if (DateTime.TryParse(value, new CultureInfo("en-US", false), DateTimeStyles.None, out result))
            {
                result = DateTime.SpecifyKind(result, DateTimeKind.Utc);
                return true;
            }

            result = DateTime.Now.AddDays(1);
            return false;
        }

        /// <summary>
        /// A missing or unparsable StartBoundary falls back to this time tomorrow, so the stored
        /// hour becomes the current local hour.
        /// </summary>
        public static DateTime GetDateValue(XmlNode node)
        {
            if (node != null && TryParseDateWithUSCulture(node.InnerText, out DateTime result))
                return result;

            return DateTime.Now.AddDays(1);
        }

        /// <summary>
        /// Fills sSchedule in steps and returns false as soon as a required part is missing. The
        /// enabled flag and time of day are written before the trigger checks, so they stay set
        /// even when the document is rejected.
        /// </summary>
        public static bool PopulateScanScheduleFromXML(XmlDocument doc, ref ScanSchedule sSchedule)
        {
            //load XML doc
            if (doc == null)
            {
                Logging.Log.Error("PopulateScanScheduleFromXML received null doc");
                return false;
            }

            //get all Triggers
            XmlNode node = doc.SelectSingleNode("x:Task/x:Triggers", GetNamespaceManager(doc));
            if (node == null)
            {
                Logging.Log.Error("PopulateScanScheduleFromXML - <Triggers> element is null");
                return false;
            }

            // Settings/Enabled counts as true when the element is absent or unparsable.
            bool enabled = GetBoolValueOrDefault(doc.SelectSingleNode("x:Task/x:Settings/x:Enabled", GetNamespaceManager(doc)), true);
            sSchedule.scheduled_scan_enabled = enabled ? "true" : "false";

            // Exactly one trigger element is accepted; zero or several triggers fail.
            if (node.ChildNodes.Count != 1)
            {
                Logging.Log.Error("PopulateScanScheduleFromXML Triggers CalendarTrigger may be missing or has no children");
                return false;
            }

            // The string indexer used below matches child elements by qualified name. Unprefixed
            // names such as "StartBoundary" therefore find elements even though they sit in the
            // task's default namespace.
            XmlNode calendarNode = node.ChildNodes[0];

            // Calculate and store scan start time
            DateTime scanDate = GetDateValue(calendarNode["StartBoundary"]);
            // Stored as the en-US AM/PM designator followed by the two-digit 12-hour hour. A start
            // of 15:30 gives "PM03"; a start of 09:00 gives "AM09".
            sSchedule.scheduled_scan_timeofday = scanDate.ToString("tt", new CultureInfo("en-US", false)) + scanDate.ToString("hh");

            //check for CalendarTrigger
            if (calendarNode.Name == "CalendarTrigger" && calendarNode.ChildNodes.Count > 0)
            {
                // Determine schedule type: day, week or month
                XmlNode calTriggerNode = calendarNode["ScheduleByDay"] ?? calendarNode["ScheduleByWeek"] ?? calendarNode["ScheduleByMonth"];
                // calTriggerNode is the first of ScheduleByDay, ScheduleByWeek and ScheduleByMonth
                // found, checked in that order. If none is present, the parse fails.
                if (calTriggerNode == null)
                {
                    Logging.Log.Error("PopulateScanScheduleFromXML - <Triggers><CalendarTrigger> returns null for children <ScheduleByDay> and <ScheduleByWeek> and <ScheduleByMonth>");
                    return false;
                }

                if (calTriggerNode.Name == "ScheduleByDay")
                {
                    //check for Daily node
                    sSchedule.scheduled_scan_frequency = "daily";
                    Logging.Log.Info("Found daily scan");
                }
                else if (calTriggerNode.Name == "ScheduleByWeek")
                {
                    //check for weekly node
                    sSchedule.scheduled_scan_frequency = "weekly";
                    Logging.Log.Info("Found weekly scan");

                    //get day of week
                    XmlNode dayNode = calTriggerNode["DaysOfWeek"];
                    // Only the first listed day is kept: <Monday/><Thursday/> gives "monday".
                    if (dayNode != null && dayNode.ChildNodes.Count >= 1 && dayNode.ChildNodes[0].Name != "")
                        sSchedule.scheduled_scan_dayofweek = dayNode.ChildNodes[0].Name.ToLower();
                    else
                    {
                        Logging.Log.Error("PopulateScanScheduleFromXML - <Triggers><CalendarTrigger><ScheduleByWeek><DaysOfWeek> has no children");
                        return false;
                    }
                }
                else if (calTriggerNode.Name == "ScheduleByMonth")
                {
                    //check for monthly node
                    XmlNode monthsInYearNode = calTriggerNode["Months"];
                    // Months must be present, but its contents are not read.
                    if (monthsInYearNode == null)
                    {
                        Logging.Log.Error("PopulateScanScheduleFromXML - <Triggers><CalendarTrigger><ScheduleByMonth> returned null for <Months>");
                        return false;
                    }

                    //get day of month
                    XmlNode dayNode = calTriggerNode["DaysOfMonth"];
                    // Only the first DaysOfMonth child is read, and it must be a Day element.
                    if (dayNode != null && dayNode.ChildNodes.Count >= 1 && dayNode.ChildNodes[0].Name == "Day")
                    {
                        // Values above 28 are clamped, so 31 is stored as "28". Non-numeric text
                        // makes int.Parse throw; when called through
                        // PopulateScanScheduleFromTaskName, that exception lands in its catch and
                        // the result is false.
                        sSchedule.scheduled_scan_dayofmonth = dayNode.ChildNodes[0].InnerText;

                        //check boundary for day (max 28)
                        if (int.Parse(sSchedule.scheduled_scan_dayofmonth) > 28)
                            sSchedule.scheduled_scan_dayofmonth = "28";
                    }
                    else
                    {
                        Logging.Log.Error("PopulateScanScheduleFromXML - <Triggers><CalendarTrigger><ScheduleByMonth><DaysOfMonth> has no <Day> children");
                        return false;
                    }

                    sSchedule.scheduled_scan_frequency = "monthly";
                }

                return true;
            }

            // Reached when the single trigger is not a CalendarTrigger or has no children. By this
            // point the enabled flag and time of day have already been set.
            Logging.Log.Error("PopulateScanScheduleFromXML - <Triggers><CalendarTrigger> not found");
            return false;
        }


        /// <summary>
        /// Carries the schedule of an existing scheduled-scan task into appstate, after CopyDataBases
        /// (priority 12) has brought the previous build's appstate over. Stored values are kept, and a
        /// missing task leaves appstate as it is; the install goes on either way.
        /// </summary>
        [PreInstallAction(priority: 10)]
        public static bool CarryScheduledScanIntoAppstate(string installDirectory)
        {
            var schedule = new ScanSchedule();
            if (!PopulateScanScheduleFromTaskName(Constants.Codegen_ScheduledTask_MELDANIXScheduledScanTask, ref schedule))
            {
                Logging.Log.Info("No existing scheduled scan task to carry into appstate");
                return true;
            }

            // The appstate folder is created and CreateNewAppstateDb is called before any reads,
            // so the lookups and writes below have a database to work on.
            var appstateDb = SQLiteUtils.AppstateDbPath();
            Directory.CreateDirectory(Path.GetDirectoryName(appstateDb));
            SQLiteUtils.CreateNewAppstateDb(appstateDb);
            var values = new[]
            {
                ("scheduled.scan.enabled", schedule.scheduled_scan_enabled),
                ("scheduled.scan.frequency", schedule.scheduled_scan_frequency),
                ("scheduled.scan.timeofday", schedule.scheduled_scan_timeofday),
                ("scheduled.scan.dayofmonth", schedule.scheduled_scan_dayofmonth),
                ("scheduled.scan.dayofweek", schedule.scheduled_scan_dayofweek)
            };
            foreach (var (key, value) in values)
            {
                // Fields the parser left null are skipped, such as dayofweek for a monthly
                // schedule. A stored value that is empty or only whitespace counts as missing and
                // is replaced.
                if (value != null && string.IsNullOrWhiteSpace(SQLiteUtils.GetAppstateValue(appstateDb, key)))
                {
                    Logging.Log.Info("Carrying scheduled scan setting into appstate: {0}={1}", key, value);
                    SQLiteUtils.WriteAppstateValue(appstateDb, key, value);
                }
            }
            return true;
        }

        public static bool PopulateScanScheduleFromTaskName(string name, ref ScanSchedule scanSchedule)
        {
            string output;

            // The name is placed inside double quotes in the schtasks command line, so a null name
            // or one containing a quote is refused before launching.
            if (name == null || name.IndexOf('"') >= 0)
            {
                Logging.Log.Error("Invalid task name");
                return false;
            }

            //attempt to query the scheduled task for the name we expect
            if (ScheduledTaskUtils.LaunchSchTasks(string.Format("/Query /TN \"{0}\" /XML", name), out output) != 0 || string.IsNullOrEmpty(output))
            {
                // A nonzero exit code or empty output from schtasks both land here.
                Logging.Log.Error("Failed retrieving task xml");
                return false;
            }

            //parse the schtasks output
            //load into xml
            XmlDocument doc = new XmlDocument();
            try
            {
                // Malformed XML from LoadXml, and any exception thrown while reading the schedule,
                // are both caught below and turned into false.
                doc.LoadXml(output);
                return PopulateScanScheduleFromXML(doc, ref scanSchedule);
            }
            catch (Exception e)
            {
                Logging.Log.Error(e + " : Failed to load xml document.");
                return false;
            }
        }
    }
}
