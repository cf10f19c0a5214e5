using System;
using System.IO;
using System.Linq;
using Common;
using Telemetry;

namespace Installer
{
    /// <summary>
    /// The installer's telemetry: install and exception records kept in datastore/telemetry.db of
    /// the data folder. Records pushed before initializeTelemetry or after shutdownTelemetry are
    /// dropped, and no call here throws.
    /// </summary>
    internal static class TelemetryHelper
    {
        /// <summary>
        /// Every member takes this lock, so initialize, push and shutdown never interleave.
        /// </summary>
        private static readonly object telemetryLock = new object();
        private static SQLiteDatabaseAndRecordBufferProvider store;
        private static DefaultGlobalDataProvider globalDataProvider;
        private static ITelemetry telemetry;

        public static string appDataDirectory()
        {
            return Directories.ProgramDataFolder;
        }

        public static void initializeTelemetry()
        {
            lock (telemetryLock)
            {
                try
                {
                    // A repeated call is a no-op while telemetry exists.
                    if (telemetry != null)
                    {
                        return;
                    }

                    var dataStore = Path.Combine(appDataDirectory(), "datastore");
                    // CreateDirectory does nothing when the folder already exists.
                    Directory.CreateDirectory(dataStore);
                    store = SQLiteDatabaseAndRecordBufferProvider.create(Path.Combine(dataStore, "telemetry.db"), optionalString.none(), Constants.Codegen_Telemetry_Default_Optin);
                    globalDataProvider = DefaultGlobalDataProvider.create(store);
                    // The same store is passed twice, serving both as database and as record
                    // buffer.
                    telemetry = TelemetryDotNetStatic.createTelemetry(null, null, globalDataProvider, null, store, store);
                    // When createTelemetry returns null this logs false and every push is dropped.
                    Logging.Log.Info("Telemetry initialized: {0}", telemetry != null);
                }
                catch (Exception ex)
                {
                    Logging.Log.Error(ex, "Failed to initialize telemetry");
                }
            }
        }

        public static void setDataUploadEnabled(bool enabled)
        {
            lock (telemetryLock)
            {
                try
                {
                    // Before initialization or after shutdown store is null, so the setting only
                    // produces a warning.
                    if (store == null || !store.setDataUploadEnabled(enabled))
                    {
                        Logging.Log.Warn("Could not store the data upload setting: {0}", enabled);
                    }
                }
                catch (Exception ex)
                {
                    Logging.Log.Error(ex, "Failed to store the data upload setting");
                }
            }
        }

        public static void pushTelemetryInstallRecord(string evt, string description)
        {
            lock (telemetryLock)
            {
                try
                {
                    if (telemetry == null)
                    {
                        return;
                    }

                    // The record is disposed as soon as pushRecord returns.
                    using (var record = new InstallUninstall("install", evt, optionalString.makeOptional(description)))
                    {
                        telemetry.pushRecord(record);
                    }
                }
                catch (Exception ex)
                {
                    Logging.Log.Error(ex, "Failed to push the install record: " + evt);
                }
            }
        }

        /// <summary>
        /// Records the exception's message, source, stack trace lines and data, with details.
        /// </summary>
        public static void pushTelemetryExceptionRecord(Exception exception, optionalString details)
        {
            lock (telemetryLock)
            {
                try
                {
                    if (telemetry == null)
                    {
                        return;
                    }

                    var stackTrace = new String_Vector();
                    // StackTrace is null for an exception never thrown. Splitting on both CR and
                    // LF with empty entries removed, "  at A()\r\n  at B()" gives "at A()" and "at
                    // B()".
                    foreach (var line in (exception.StackTrace ?? "").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        stackTrace.Add(line.Trim());
                    }
                    // Data {file: x.dll, code: 5} becomes "file=x.dll; code=5"; empty Data is sent
                    // as none.
                    var data = string.Join("; ", exception.Data.Keys.Cast<object>().Select(key => $"{key}={exception.Data[key]}"));

                    using (var record = new ExceptionRecord(exception.Message, exception.Source != null ? optionalString.makeOptional(exception.Source) : optionalString.none(),
                        stackTrace, data.Length > 0 ? optionalString.makeOptional(data) : optionalString.none(), details ?? optionalString.none()))
                    {
                        telemetry.pushRecord(record);
                    }
                }
                catch (Exception ex)
                {
                    Logging.Log.Error(ex, "Failed to push the exception record");
                }
            }
        }

        public static void shutdownTelemetry()
        {
            lock (telemetryLock)
            {
                try
                {
                    if (telemetry == null)
                    {
                        return;
                    }

                    // Telemetry is shut down and disposed before the providers it was created
                    // with, and the static full shutdown comes last.
                    telemetry.shutdown();
                    telemetry.Dispose();
                    globalDataProvider?.Dispose();
                    store?.Dispose();
                    TelemetryDotNetStatic.fullShutdownTelemetry();
                }
                catch (Exception ex)
                {
                    Logging.Log.Error(ex, "Failed to shut down telemetry");
                }
                finally
                {
                    // The finally block clears the fields even when shutdown throws, so later
                    // pushes are dropped and a new initializeTelemetry starts from nothing.
                    telemetry = null;
                    globalDataProvider = null;
                    store = null;
                }
            }
        }
    }
}

namespace Common
{
    public static class StringExtensions
    {
        public static optionalString makeOptional(this string value)
        {
            return optionalString.makeOptional(value);
        }
    }
}
