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
        /// <summary>
        /// Returns the first column of the first row, or null when the query finds no row.
        /// </summary>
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
        public void StoresAPushedRecordInItsDatabase()
        {
            // A unique folder per run, so an earlier database cannot supply the row.
            var folder = Path.Combine(Path.GetTempPath(), "telemetry-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            var databasePath = Path.Combine(folder, "telemetry.db");

            // The same store serves as both the record buffer and the database argument.
            using (var store = SQLiteDatabaseAndRecordBufferProvider.create(databasePath, optionalString.none(), false))
            using (var global = DefaultGlobalDataProvider.create(store))
            using (var telemetry = TelemetryDotNetStatic.createTelemetry(null, null, global, null, store, store))
            {
                telemetry.pushRecord(new InstallUninstall("install", "run_install", optionalString.makeOptional("done")));
                telemetry.shutdown();
            }
            // The database is queried only after both the instance and the static shutdown.
            TelemetryDotNetStatic.fullShutdownTelemetry();

            Assert.Equal("done", QueryOne(databasePath, "SELECT description FROM records WHERE type = 'install' AND event = 'run_install'"));
            Directory.Delete(folder, true);
        }
    }
}
