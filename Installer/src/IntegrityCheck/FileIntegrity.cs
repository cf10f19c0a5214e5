using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using NLog;

namespace Common.IntegrityCheck.CSharp
{
    /// <summary>
    /// Integrity manifests: one line a file, "&lt;SHA-256 in hex&gt;  &lt;path relative to the
    /// folder, with '/' separators&gt;", the form sha256sum writes.
    /// </summary>
    public static class FileIntegrity
    {
        private static IEnumerable<(string hash, string path)> readEntries(TextReader reader)
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                // A line yields an entry only when a double space appears after at least one
                // character; blank lines, lines without it and lines starting with it are skipped.
                // The split is at the first double space, so "ab12  dir/a b.txt" gives ("ab12",
                // "dir/a b.txt").
                var separator = line.IndexOf("  ", StringComparison.Ordinal);
                if (separator > 0)
                {
                    yield return (line.Substring(0, separator).Trim(), line.Substring(separator + 2).Trim());
                }
            }
        }

        public static int getIntegrityFileCount(Logger log, Stream manifest)
        {
            // Disposing the StreamReader also closes the caller's manifest stream.
            using (var reader = new StreamReader(manifest))
            {
                var count = readEntries(reader).Count();
                log.Info("Integrity manifest lists {0} files", count);
                return count;
            }
        }

        /// <summary>
        /// True when every file the manifest lists is in directory with the listed hash.
        /// </summary>
        public static bool checkDirectoryIntegrity(Logger log, string manifestPath, string directory)
        {
            // Every entry is checked even after a failure, so all problems get logged; an empty
            // manifest gives true.
            var result = true;
            using (var reader = new StreamReader(manifestPath))
            using (var sha256 = SHA256.Create())
            {
                foreach (var (hash, path) in readEntries(reader).ToList())
                {
                    // Manifest paths use '/', turned into the local separator before combining.
                    var file = Path.Combine(directory, path.Replace('/', Path.DirectorySeparatorChar));
                    if (!File.Exists(file))
                    {
                        log.Error("Integrity check: missing file '{0}'", file);
                        result = false;
                        continue;
                    }

                    using (var stream = File.OpenRead(file))
                    {
                        // BitConverter gives "AB-12-..." in upper case; the dashes are removed and
                        // the comparison ignores case, so lower-case manifest hashes match.
                        var actual = BitConverter.ToString(sha256.ComputeHash(stream)).Replace("-", "");
                        if (!string.Equals(actual, hash, StringComparison.OrdinalIgnoreCase))
                        {
                            log.Error("Integrity check: '{0}' does not match its hash", file);
                            result = false;
                        }
                    }
                }
            }
            return result;
        }
    }
}
