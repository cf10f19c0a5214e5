using System;
using System.IO;
using Microsoft.Data.Sqlite;

namespace Installer
{
    /// <summary>
    /// The appstate store, datastore/appstate.db of the data folder: one table of key and value.
    /// </summary>
    internal static class SQLiteUtils
    {
        public static string AppstateDbPath()
        {
            return Path.Combine(TelemetryHelper.appDataDirectory(), "datastore", "appstate.db");
        }

        private static SqliteConnection open(string path)
        {
            // The default open mode creates the file if it is absent, but its folder must already
            // exist.
            var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path }.ToString());
            connection.Open();
            return connection;
        }

        public static bool CreateNewAppstateDb(string path)
        {
            try
            {
                using (var connection = open(path))
                using (var command = connection.CreateCommand())
                {
                    // IF NOT EXISTS makes this repeatable: an existing table keeps its rows.
                    command.CommandText = "CREATE TABLE IF NOT EXISTS appstate (key TEXT PRIMARY KEY NOT NULL, value TEXT)";
                    command.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                Logging.Log.Error(ex, "Failed to create the appstate database at: " + path);
                return false;
            }
        }

        /// <summary>
        /// The stored value, or null when the key, the table or the file is absent.
        /// </summary>
        public static string GetAppstateValue(string path, string key)
        {
            try
            {
                // Opening creates a missing database file, so this check keeps a read from leaving
                // an empty file behind.
                if (!File.Exists(path))
                {
                    return null;
                }

                using (var connection = open(path))
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT value FROM appstate WHERE key = $key";
                    command.Parameters.AddWithValue("$key", key);
                    // ExecuteScalar gives null when no row matches and DBNull when the stored
                    // value is NULL; "as string" turns both into null.
                    return command.ExecuteScalar() as string;
                }
            }
            catch (Exception ex)
            {
                Logging.Log.Error(ex, "Failed to read appstate key: " + key);
                return null;
            }
        }

        /// <summary>
        /// Returns false when the appstate table is absent, since nothing here creates it.
        /// </summary>
        public static bool WriteAppstateValue(string path, string key, string value)
        {
            try
            {
                using (var connection = open(path))
                using (var command = connection.CreateCommand())
                {
                    // key is the primary key, so an existing row for the key is replaced rather
                    // than duplicated.
                    command.CommandText = "INSERT OR REPLACE INTO appstate (key, value) VALUES ($key, $value)";
                    command.Parameters.AddWithValue("$key", key);
                    // A null value is stored as SQL NULL and reads back as null.
                    command.Parameters.AddWithValue("$value", (object)value ?? DBNull.Value);
                    command.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                Logging.Log.Error(ex, "Failed to write appstate key: " + key);
                return false;
            }
        }

        /// <summary>
        /// Writes value under keyPrefix followed by key.
        /// </summary>
        public static bool writeAppStateSetting(string path, string key, string value, string keyPrefix)
        {
            // For example, keyPrefix "settings." and key "allow.background.run" give
            // "settings.allow.background.run", the key ShouldServiceAutoStart reads.
            return WriteAppstateValue(path, keyPrefix + key, value);
        }
    }
}
