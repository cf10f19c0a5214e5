using NLog;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace Installer
{
    /// <summary>
    /// Deletes a tree from the bottom up. Folders that cannot be removed are renamed and scheduled
    /// for deletion at reboot.
    /// </summary>
    internal class DirectoryDeletor
    {

        // Enum for options when calling MoveFileEx
        // Taken from http://msdn.microsoft.com/en-us/library/windows/desktop/aa365240%28v=vs.85%29.aspx
        [Flags]
        internal enum MoveFileFlags
        {
            /// <summary>
            /// The values match the Win32 MOVEFILE_* flags and must not change.
            /// </summary>
            ReplaceExisting = 0x00000001,
            CopyAllowed = 0x00000002,
            DelayUntilReboot = 0x00000004,
            WriteThrough = 0x00000008
        }

        [DllImport("kernel32.dll")]
        internal static extern bool MoveFileEx(string lpExistingFileName, string lpNewFileName, MoveFileFlags dwFlags);

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public static void DeleteDirectoryTree(string path)
        {
            // Nested Directories
            var directories = Directory.GetDirectories(path);
            if (directories != null && directories.Length > 0)
            {
                foreach (var directory in directories)
                {
                    DeleteDirectoryTree(directory);
                }
            }

            try
            {
                // Any failure left after the retry ends in a rename and reboot deletion instead of
                // an exception.
                DeleteDirectoryWithRetry(path);
            }
            catch (Exception)
            {
                Log.Warn($"The directory '{path}' is locked by another process or there are pending I/O operations"
                        + " preventing its deletion.");
                MarkDirectoryForDeleteOnReboot(path);
            }
        }

        public static void DeleteDirectoryWithRetry(string path)
        {
            try
            {
                // Give Windows a little time to sort itself out.
                Thread.Sleep(0);
                Directory.Delete(path, true);
            }
            catch (IOException)
            {
                // One retry only. A second failure propagates to DeleteDirectoryTree.
                Directory.Delete(path, true);
            }
            catch (UnauthorizedAccessException)
            {
                Directory.Delete(path, true);
            }

        }

        private static void MarkDirectoryForDeleteOnReboot(string path)
        {
            // Attempt to move the specified directory name to the temporary directory.
            // It appears that the rename operation fails if the directory is in use, no
            // errors are returned. After this the directory will not be found when enumerating
            // directories.
            var tempPath = Path.Combine(Path.GetTempPath(), "MelvaTo", Path.GetRandomFileName());
            Directory.CreateDirectory(Path.GetDirectoryName(tempPath));
            Log.Info($"Directory '{path}' will be renamed to '{tempPath}' and marked for deletion on reboot.");

            // Rename folder
            if (!MoveFileEx(path, tempPath, MoveFileFlags.WriteThrough))
            {
                Log.Warn($"The directory rename operation failed.  The directory '{path}' is locked by Windows and cannot be moved.");
                return; // Rename failed, nothing else to do here.
            }

            // Mark folder for deletion on reboot
            MoveFileEx(tempPath, null, MoveFileFlags.DelayUntilReboot);
        }

    }
}
