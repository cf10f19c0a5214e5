/*
 * Removes directories left behind by earlier builds after a patch. PostPatchCleanup makes two
 * independent passes. The first deletes every existing MelvaTo data folder of previous build IDs
 * except the first one listed. The second inspects each sibling of the install directory: it
 * deletes those whose derived Toolbox service is missing or not running, and deletes a stopped
 * service along with its directory. Each pass catches and logs its own errors, so a failure in the
 * first pass does not prevent the second.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Security.Cryptography;
using System.Text;

namespace Installer.PostAction
{
    static class RemoveOldDirs
    {
        private static NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Collects the CommonApplicationData\MelvaTo\&lt;build id&gt; folders that exist on disk,
        /// in BuildIds.Previous order, skipping the current build ID. For example, with previous
        /// IDs 5, 4, 3, current ID 5, and only folders 4 and 3 present, the list is ...\MelvaTo\4
        /// then ...\MelvaTo\3.
        /// </summary>
        private static List<string> GetOldExistingMelvaToDirs()
        {
            List<String> folderPaths = new List<String>();
            foreach (int bdid in BuildIds.Previous)
            {
                if (bdid != BuildIds.Current)
                {
                    var folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MelvaTo", bdid.ToString());
                    if (Directory.Exists(folderPath))
                    {
                        folderPaths.Add(folderPath);
                    }
                }
            }
            return folderPaths;
        }

        /// <summary>
        /// Derives a key from a directory path: the full path is lowercased and every backslash
        /// removed, so "C:\Prog\App\" and "c:\prog\app" both become "c:progapp". Its ASCII bytes
        /// are hashed with SHA-256, and the result is returned as 64 uppercase hex characters
        /// without dashes. In ASCII encoding, non-ASCII characters become '?' before hashing.
        /// </summary>
        public static String ComputeHashOfDir(String pathToDir)
        {
            var path = Path.GetFullPath(pathToDir);
            path = path.ToLowerInvariant();
            path = path.Replace("\\", "");
            var pathBytes = Encoding.ASCII.GetBytes(path);

            using var sha256 = SHA256.Create();
            var hash = BitConverter.ToString(sha256.ComputeHash(pathBytes));
            hash = hash.Replace("-", "");
            return hash;
        }

        /// <summary>
        /// Lists the other children of the install directory's parent that may be deleted. Each one
        /// maps to a service named "Toolbox_" plus the first 8 hex characters of ComputeHashOfDir
        /// of its path. A missing service adds the directory. A service in any state other than
        /// Running, StartPending or ContinuePending adds the directory and has the service deleted.
        /// An active service keeps the directory. An exception ends the scan and returns whatever
        /// was collected so far.
        /// </summary>
        private static List<String> GetBdidDirsAvailableForDeletion(String installDirectory)
        {
            List<String> folderPaths = new List<String>();

            try
            {
                // An empty or unreadable installer file version stops the scan before anything is
                // listed, so no siblings are removed in that case.
                if (getAssemblyVersion() == null || getAssemblyVersion() == "")
                {
                    Log.Info($"GetBdidDirsAvailableForDeletion - Could not get assembly version for removing old directories");
                    // cannot get file version
                    return folderPaths;
                }

                List<String> foundDirs = new List<String>(Directory.EnumerateDirectories(Directory.GetParent(installDirectory).FullName, "*.*", SearchOption.TopDirectoryOnly));
                foreach (var foundDir in foundDirs)
                {
                    // This is an exact, case-sensitive string comparison. installDirectory is
                    // skipped only if it has the same full form, with no trailing separator, as
                    // the paths EnumerateDirectories builds from the parent's full name.
                    if (foundDir == installDirectory)
                    {
                        Log.Info($"GetBdidDirsAvailableForDeletion - Skipping directory removal since directory is new install dir of: {installDirectory}, compared to: {foundDir}");
                        continue;
                    }

                    // The resulting name looks like Toolbox_1A2B3C4D, with the hex in uppercase as
                    // ComputeHashOfDir returns it.
                    var serviceNameFromFoundDir = "Toolbox_" + ComputeHashOfDir(foundDir).Substring(0, 8);

                    // The service list is fetched again for every directory, and ServiceName is
                    // matched with a case-sensitive equality check.
                    ServiceController foundService = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == serviceNameFromFoundDir);
                    if (foundService == null) {
                        // safe to add since service does not exist anymore
                        folderPaths.Add(foundDir);
                        Log.Info($"GetBdidDirsAvailableForDeletion - Adding, for removal, old install dir since service is missing: {foundDir}");
                    } else if (foundService.Status != ServiceControllerStatus.Running && foundService.Status != ServiceControllerStatus.StartPending && foundService.Status != ServiceControllerStatus.ContinuePending)
                    {
                        Log.Info($"GetBdidDirsAvailableForDeletion - Adding, for removal, old install dir that exists but service is not running and is called: {serviceNameFromFoundDir}, status is: {foundService.Status.ToString()}");
                        folderPaths.Add(foundDir);

                        Log.Info($"GetBdidDirsAvailableForDeletion - Removing old non-running service called: {serviceNameFromFoundDir}, status is: {foundService.Status.ToString()}");
                        // The service is deleted right away, with the new install directory passed
                        // as the first argument. Its directory is only queued here and is deleted
                        // later by PostPatchCleanup.
                        ServiceUtils.DeleteService(installDirectory, serviceNameFromFoundDir);
                    } else
                    {
                        // Should not remove anything that is tied to a running service
                        Log.Info($"GetBdidDirsAvailableForDeletion - Skipping directory removal of old dir associated with old service still running called: {serviceNameFromFoundDir}, status is: {foundService.Status.ToString()}");
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error(ex, "GetBdidDirsAvailableForDeletion - Error getting old bdid directories in install directory");
            }

            return folderPaths;
        }

        /// <summary>
        /// Returns the FileVersion of the running installer assembly, or an empty string if reading
        /// it throws. FileVersion itself can be null when the file carries no version resource.
        /// </summary>
        public static string getAssemblyVersion()
        {
            var fileVersion = "";
            try
            {
                fileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;
            }
            catch (Exception e)
            {
                Logging.Log.Error(e, "Could not extract FileVersion from the installer.");
            }
            return fileVersion;
        }

        private static void PostPatchCleanup(String installDirectory)
        {
            // look at bdids stored in MelvaTo folder for removal
            try
            {
                var oldMelvatoExistingDirs = GetOldExistingMelvaToDirs();
                // Keeps one previous folder: with [A, B, C], A at index 0 survives and B and C are
                // deleted. One folder or none is left alone.
                if (oldMelvatoExistingDirs.Count >= 2)
                {
                    // need to keep 1 previous directory, the rest we can remove
                    oldMelvatoExistingDirs.RemoveAt(0); // 0 is the most recent, just previous

                    foreach (var melvatoPath in oldMelvatoExistingDirs)
                    {
                        Log.Info($"PostPatchCleanup - Cleaning up prior product path '{melvatoPath}'");
                        DirectoryDeletor.DeleteDirectoryTree(melvatoPath);
                    }
                } 
                else
                {
                    Log.Info($"PostPatchCleanup - Not cleaning up older bdid directories with count of: {oldMelvatoExistingDirs.Count}");
                }
            }
            catch (Exception ex)
            {
                string errorMessage = $"PostPatchCleanup - Error encountered when performing post-patch cleanup of bdid paths in MelvaTo directories";
                Log.Error(ex, errorMessage);
            }

            // look at sibling directories of the install directory for removal
            try
            {
                // This pass runs even when the MelvaTo pass failed, because each pass has its own
                // try/catch.
                var oldExistingDirs = GetBdidDirsAvailableForDeletion(installDirectory);
                if (oldExistingDirs.Count >= 1)
                {
                    foreach (var pathToDel in oldExistingDirs)
                    {
                        Log.Info($"PostPatchCleanup - Cleaning up prior folder paths in parent install directory: '{pathToDel}'");
                        DirectoryDeletor.DeleteDirectoryTree(pathToDel);
                    }
                }
                else
                {
                    Log.Info($"PostPatchCleanup - No prior folder paths found in parent install directory that need removal");
                }
            }
            catch (Exception ex)
            {
                string errorMessage = $"PostPatchCleanup - Error encountered when performing post-patch cleanup of program files";
                Log.Error(ex, errorMessage);
            }
        }

        [PostInstallAction(ActionOrder.RemoveOldDirs)]
        public static bool ActionRemoveOldDirs(string installDirectory)
        {
            Log.Trace("ActionRemoveOldDirs");

            try
            {
                // PostPatchCleanup handles its own errors, so this catch sees only exceptions that
                // escape those handlers.
                PostPatchCleanup(installDirectory);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Failed to remove older build ID dirs.");
                return false;
            }

            return true;
        }
    }
}
