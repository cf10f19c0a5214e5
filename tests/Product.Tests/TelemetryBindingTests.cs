using System;
using System.IO;
using Common;
using Microsoft.Data.Sqlite;
using Telemetry;
using Xunit;

namespace Product.Tests
{
    public class TelemetryBindingTests
    {
        internal static string QueryOne(string databasePath, string sql)
        {
            using (var connection = new SqliteConnection("Data Source=" + databasePath))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    return command.ExecuteScalar()?.ToString();
                }
            }
        }

        [Fact]
        public void RecordsInstallAndExceptionEventsAndKeepsTheOptIn()
        {
            var folder = Path.Combine(Path.GetTempPath(), "telemetry-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            var databasePath = Path.Combine(folder, "telemetry.db");
            Exception thrown;
            try { throw new InvalidOperationException("broken step"); } catch (Exception e) { thrown = e; }

            using (var store = SQLiteDatabaseAndRecordBufferProvider.create(databasePath, optionalString.none(), false))
            using (var global = DefaultGlobalDataProvider.create(store))
            {
                Assert.True(store.setDataUploadEnabled(true));
                using (var telemetry = TelemetryDotNetStatic.createTelemetry(null, null, global, null, store, store))
                {
                    telemetry.pushRecord(new InstallUninstall("install", "launched_with_args", optionalString.makeOptional("--silent")));
                    telemetry.pushRecord(new InstallUninstall("install", "run_install", optionalString.none()));
                    var stackTrace = new String_Vector();
                    foreach (var line in thrown.StackTrace.Split('\n')) { stackTrace.Add(line.Trim()); }
                    telemetry.pushRecord(new ExceptionRecord(thrown.Message, optionalString.makeOptional(thrown.Source), stackTrace,
                        optionalString.none(), optionalString.makeOptional("while testing")));
                    telemetry.shutdown();
                    telemetry.pushRecord(new InstallUninstall("install", "after_shutdown", optionalString.none()));
                }
                TelemetryDotNetStatic.fullShutdownTelemetry();
            }

            Assert.Equal("3", QueryOne(databasePath, "SELECT count(*) FROM records"));
            Assert.Equal("--silent", QueryOne(databasePath, "SELECT description FROM records WHERE event = 'launched_with_args' AND type = 'install'"));
            Assert.Equal("", QueryOne(databasePath, "SELECT description FROM records WHERE event = 'run_install'"));
            Assert.Equal("broken step|while testing", QueryOne(databasePath, "SELECT message || '|' || details FROM records WHERE record_type = 'exception'"));
            Assert.Contains(nameof(RecordsInstallAndExceptionEventsAndKeepsTheOptIn), QueryOne(databasePath, "SELECT stack_trace FROM records WHERE record_type = 'exception'"));
            Assert.NotNull(QueryOne(databasePath, "SELECT utc_time FROM records WHERE record_type = 'exception'"));
            Assert.Equal("1", QueryOne(databasePath, "SELECT value FROM settings WHERE key = 'data_upload_enabled'"));

            using (var reopened = SQLiteDatabaseAndRecordBufferProvider.create(databasePath, optionalString.none(), false))
            using (var optIn = reopened.dataUploadEnabled())
            {
                Assert.True(optIn.isPresent());
                Assert.True(optIn.get());
            }
            Directory.Delete(folder, true);
        }
    }
}
