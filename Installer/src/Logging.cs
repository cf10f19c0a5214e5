using System.IO;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace Installer
{
    /// <summary>
    /// The installer's log: a file in the installer's Logs folder, beside dotnetinstall.log.
    /// </summary>
    public static class Logging
    {
        public static Logger Log { get; } = LogManager.GetLogger("Installer");

        /// <summary>
        /// Replaces the whole NLog configuration. Log was created earlier and still writes here,
        /// because NLog loggers follow configuration changes.
        /// </summary>
        public static void configureLogging(LogLevel level)
        {
            var config = new LoggingConfiguration();
            var file = new FileTarget("file")
            {
                FileName = Path.Combine(Path.GetDirectoryName(DotNetUtils.getDotnetLogPath()), "installer.log"),
                Layout = "${longdate} | ${processid} | ${level:uppercase=true} | ${logger} | ${message} ${exception:format=tostring}"
            };
            // level is the minimum written; everything from it up to Fatal goes to installer.log.
            config.AddRule(level, LogLevel.Fatal, file);
            LogManager.Configuration = config;
        }
    }
}
