/*
 * Computes per-build data folders under the machine-wide application data directory, keyed by
 * BuildIds values.
 */
using System;
using System.IO;
using System.Linq;

namespace Installer
{
    public class Directories
    {
        /// <summary>
        /// One data folder per build, under CommonApplicationData\MelvaTo\&lt;build id&gt;.
        /// </summary>
        public static string ProgramDataFolder => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "MelvaTo", BuildIds.Current.ToString());
        
        public static string PreviousProgramDataFolder
        {
            get
            {
                string programData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                // Tries previous build ids from highest to lowest and keeps the first whose folder
                // exists; with none, FirstOrDefault gives 0 and null is returned. For example, ids
                // 3, 5 and 7 with folders for 3 and 5 give 5.
                int latestBuildId = BuildIds.Previous.OrderByDescending(bdid => bdid)
                    .FirstOrDefault(bdid => Directory.Exists(Path.Combine(programData, "MelvaTo", bdid.ToString())));

                if (latestBuildId > 0)
                {
                    return Path.Combine(programData, "MelvaTo", latestBuildId.ToString());
                }

                return null;
            }
        }
    }
}
