/*
 * Moves event.db, appstate.db and rac.db from the previous program-data folder into the current
 * app-data directory as a pre-install action, and never overwrites files already there.
 * CopyDataBases calls copyExistingDBs, which calls copyFileIfNotInDest once per database. Each
 * copy returns a bool, and a single false fails the whole action. A missing old folder or a
 * missing source file still counts as success. Failures are logged, and exceptions and failed
 * results are also pushed as telemetry records.
 */
using System;
using System.IO;
using Common;
using static Installer.Logging;

namespace Installer.PreAction
{
    class CopyDBs
    {
        public static bool copyFileIfNotInDest(string filename, string sourceDir, string destDir)
        {
            try
            {
                var sourceFile = Path.Combine(sourceDir, filename);
                var destFile = Path.Combine(destDir, filename);
                // A missing source is not an error, so an old install without this database does
                // not fail the action.
                if (!File.Exists(sourceFile))
                {
                    Log.Info("CopyDBs - File not found to copy at: " + sourceFile);
                    return true;
                }
                // A file already at the destination is kept. It is never replaced, even though
                // File.Copy below is told it may overwrite.
                if (File.Exists(destFile))
                {
                    Log.Info("CopyDBs - Not overwriting existing file at: " + destFile);
                    return true;
                }
                if (!Directory.Exists(destDir))
                {
                    Directory.CreateDirectory(destDir);
                }
                File.Copy(sourceFile, destFile, true);
                // Checks again that the destination exists after the copy, and reports false if it
                // does not.
                if (File.Exists(destFile))
                {
                    Log.Info("CopyDBs - Success copying file to: " + destFile);
                    return true;
                }
                
                Log.Info("CopyDBs - Failed copying file to: " + destFile);
                return false;
            }
            catch (Exception ex)
            {
                // The paths are combined again here because sourceFile and destFile are declared
                // inside the try block.
                var msg = "CopyDBs - Failed to copy file from:" + Path.Combine(sourceDir, filename) + " to: " +Path.Combine(destDir, filename);
                Log.Error(ex, msg);
                TelemetryHelper.pushTelemetryExceptionRecord(ex, optionalString.makeOptional(msg));
                return false;
            }
        }
        public static (bool, string) copyExistingDBs()
        {
            // This retrieves the relevant files from the old install paths.
            // Read databases from older install paths if present.
            try
            {
                var oldDir = Directories.PreviousProgramDataFolder;
                // If there is no previous folder, there is nothing to migrate, and that counts as
                // success.
                if (oldDir == null)
                {
                    return (true, "CopyDBs - Did not find old bdid directory to migrate databases.");
                }
                // input files
                var newDir = TelemetryHelper.appDataDirectory();
                // get files
                var eventDbCopied = copyFileIfNotInDest("event.db", Path.Combine(oldDir, "datastore"), Path.Combine(newDir, "datastore"));
                var appstateDbCopied = copyFileIfNotInDest("appstate.db", Path.Combine(oldDir, "datastore"), Path.Combine(newDir, "datastore"));
                // rac.db sits at the root of each folder, while the other two databases are under
                // a datastore subfolder.
                var racDbCopied = copyFileIfNotInDest("rac.db",  oldDir, newDir);
                // All three copies are tried before this check, so one failure does not stop the
                // others from being attempted.
                if (!eventDbCopied || !racDbCopied || !appstateDbCopied )
                {
                    return (false, "CopyDBs - Failure occured copying a database(s)");
                }
                return (true, "CopyDBs - Success copying database(s)");
            }
            catch (Exception ex) { return (false, "CopyDBs - Exception copying databases: " + ex.ToString()); }
        }
        /// <summary>
        /// Priority 12 is higher than CheckDiskSpace's 11, so this action is ordered before the
        /// disk check.
        /// </summary>
        [PreInstallAction(priority: 12)]
        public static bool CopyDataBases(string installDirectory)
        {
            Log.Info("Inside CopyDBs CopyDataBases");
            var (success, msg) = copyExistingDBs();
            // Returning false makes RunPreInstallActions stop without calling any later action.
            if (!success)
            {
                Log.Error("CopyDBs - Error copying database(s): " + msg);
                TelemetryHelper.pushTelemetryInstallRecord("failure_pre_install_action_uninstall_previous", msg);
                return false;
            }
            Log.Info(msg);
            return true;
        }
    }
}
