using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using static Installer.Logging;
using NLog;

namespace Installer.PreAction
{
    class checkDiskSpace
        {
            private static long AvailableSpace(string path)
            {
                // The available free space is the amount of space
                // Windows is willing to let the user take.  There's even
                // potentially a user quota which can cause the available
                // free space to be less than the amount of free space on
                // disk.  We could ignore user quotas and use the entire
                // unallocated space, but on systems with more than one user
                // that can lead to non-deterministic behaviors.
                try
                {
                    // Only the first character of the root is passed, taken as the drive letter. A
                    // root that isn't a drive letter, such as a UNC share, makes DriveInfo throw
                    // and falls back to the default below. Relative paths never get here, because
                    // IsDirPathValid rejects an empty root first.
                    return new System.IO.DriveInfo(Path.GetPathRoot(path).Substring(0,1)).AvailableFreeSpace;
                }
                catch (Exception)
                {
                    // Something wrong with the drive, toss back a hard coded number and let continue.
                    return 524288000; // default, about 500 MB.
                }
            }

            private static bool IsDirPathValid(string path)
            {
                // Return false if the path is not valid. Note that this method does not ensure that the path
                // exists. That is for another check.
                try
                {
                    // Check if the path is invalid
                    var badPathChars = Path.GetInvalidPathChars(); // just a portion of the currently invalid chars.
                    // A null path throws here and is caught below, so it is reported as invalid
                    // rather than crashing.
                    if (path.IndexOfAny(badPathChars) >= 0)
                    {
                        return false;
                    }

                    // Double check that we have a root, and a trunk here.
                    var rootPath = Path.GetPathRoot(path);
                    var dirPath = Path.GetDirectoryName(path);
                    // GetDirectoryName returns null for a bare root, so "C:\" is rejected while
                    // "C:\Apps" passes with dirPath "C:\".
                    return !string.IsNullOrEmpty(rootPath) && !string.IsNullOrEmpty(dirPath);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Returns (valid, free bytes). Free space is -1 when the path was rejected or an
            /// exception occurred, so -1 never means an empty drive.
            /// </summary>
            private static (bool, long) isValidInstallDirectory(string path)
            {
                // Return if the install directory is valid and don't check for files existing.
                try
                {
                    // Check that we have a valid path AND availible space in the number of bytes
                    // given to the user. This is computed via the use of 'FreeBytesAvailable'
                    // WHICH, per MS docs IS NOT stable (like really? in this day and age?)
                    // https://docs.microsoft.com/en-us/dotnet/api/system.io.driveinfo.availablefreespace?view=netcore-3.1#remarks
                    if (!IsDirPathValid(path))
                    {
                        Log.Error("Failed valid dir path check: " + path);
                        return (false, -1);
                    }

                    // Check if we have enough free disk space.
                    var requiredFreeSpace = (long)500 * 1024 * 1024; // 500 MB should be enough for all versions and architectures.
                    var freeSpace = AvailableSpace(path);
                    // The fallback 524288000 equals 500 * 1024 * 1024 exactly, so an unreadable
                    // drive passes this check.
                    if (freeSpace < requiredFreeSpace)
                    {
                        Log.Error(
                            "Failed disk space check, freeSpace of " +
                            freeSpace.ToString() +
                            " < " +
                            requiredFreeSpace.ToString());
                        return (false, freeSpace);
                    }

                    return (true, freeSpace);
                }
                catch
                {
                    return (false, -1);
                }
            }

            /// <summary>
            /// Runs after CopyDataBases (priority 12), because actions run highest priority first.
            /// </summary>
            [PreInstallAction(priority: 11)]
            public static bool CheckDiskSpace(string installDirectory)
            {
                Logging.Log.Trace("CheckDiskSpace");
                Logging.Log.Info("CheckDiskSpace is looking at path: " + installDirectory);
                try
                {
                    var (isValidDirectory, freeSpace) = isValidInstallDirectory(installDirectory);

                    if (isValidDirectory == false)
                    {
                        // A free space of -1 here means the path itself failed, not the space
                        // check.
                        Logging.Log.Error("Failed disk space check of path: " + installDirectory + ". Free space is: " + freeSpace.ToString());
                        return false;
                    }

                    Logging.Log.Info("Success ensuring disk space is availible. Detected disk space is: " + freeSpace.ToString());
                    return true;
                }
                catch (Exception ex)
                {
                    var logMessage = "Exception occurred during disk space check.";
                    Logging.Log.Error(ex, logMessage);
                    return false;
                }
            }
        }
}
