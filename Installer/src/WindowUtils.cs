using System;
using System.Diagnostics;
using System.Threading;

namespace Installer
{
    internal static class WindowUtils
    {
        /// <summary>
        /// Waits until the process shows a window (true), exits, or timeoutSeconds pass (false).
        /// </summary>
        public static bool waitForAChildWindowToAppear(int pid, int timeoutSeconds)
        {
            // The deadline is taken before the process lookup, so lookup time counts against the
            // timeout; UtcNow is not shifted by daylight-saving changes.
            var deadline = DateTime.UtcNow.AddSeconds(timeoutSeconds);
            try
            {
                using (var process = Process.GetProcessById(pid))
                {
                    while (!process.HasExited && DateTime.UtcNow < deadline)
                    {
                        // Process caches MainWindowHandle; without Refresh the first value read
                        // would never change.
                        process.Refresh();
                        if (process.MainWindowHandle != IntPtr.Zero)
                        {
                            return true;
                        }
                        // Polling every 500 ms means a window can be noticed, and the timeout
                        // overrun, by up to half a second.
                        Thread.Sleep(500);
                    }
                }
            }
            catch (Exception ex)
            {
                // An unknown pid or a process that cannot be queried ends the wait with false.
                Logging.Log.Warn(ex, "Stopped waiting for a window of process " + pid);
            }
            return false;
        }
    }
}
