/*
 * Resolves assembly load requests the runtime cannot satisfy by serving dependencies embedded as
 * manifest resources in the executing assembly. Attach subscribes ResolveAssembly to the current
 * AppDomain's AssemblyResolve event once. Each request is then checked in this order: a cache of
 * names that already failed, the assemblies already loaded (matched by name and culture), and a
 * static map from lowercase simple name to resource name. Resources ending in .compressed are
 * inflated with Deflate into memory before Assembly.Load, and a symbols map is consulted for
 * matching debug symbols. The static constructor fills the name maps once and later code only
 * reads them, while the failure cache is guarded by a lock.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Threading;

namespace Costura
{
    static class AssemblyLoader
    {
        /// <summary>
        /// Guards nullCache, because AssemblyResolve can be raised from several threads at once.
        /// </summary>
        private static readonly object nullCacheLock = new object();
        /// <summary>
        /// Keyed by the exact requested display name, so the same simple name with a different
        /// version string is a separate entry; only the keys matter, and each value is true.
        /// </summary>
        private static readonly Dictionary<string, bool> nullCache = new Dictionary<string, bool>();
        /// <summary>
        /// Keys are lowercase simple names, with a culture name and a dot in front for satellite
        /// assemblies; values are manifest resource names passed to LoadStream.
        /// </summary>
        private static readonly Dictionary<string, string> assemblyNames = new Dictionary<string, string>();
        private static readonly Dictionary<string, string> symbolNames = new Dictionary<string, string>();

        /// <summary>
        /// Zero until Attach first runs, then 1; it is an int so Interlocked.Exchange can set it.
        /// </summary>
        private static int isAttached;

        /// <summary>
        /// Keys must match the lowercased form built in ReadFromEmbeddedResources; Dictionary.Add
        /// throws on a repeated key, so each name can appear only once.
        /// </summary>
        static AssemblyLoader()
        {
            assemblyNames.Add("brotli.net", "costura.brotli.net.dll.compressed");
            assemblyNames.Add("bz2portable", "costura.bz2portable.dll.compressed");
            assemblyNames.Add("commandline", "costura.commandline.dll.compressed");
            assemblyNames.Add("common.integritycheck.csharp", "costura.common.integritycheck.csharp.dll.compressed");
            assemblyNames.Add("common.nativeassemblyloader", "costura.common.nativeassemblyloader.dll.compressed");
            assemblyNames.Add("common.sqlite", "costura.common.sqlite.dll.compressed");
            assemblyNames.Add("deltaq", "costura.deltaq.dll.compressed");
            assemblyNames.Add("icsharpcode.sharpziplib", "costura.icsharpcode.sharpziplib.dll.compressed");
            assemblyNames.Add("interop.iwshruntimelibrary", "costura.interop.iwshruntimelibrary.dll.compressed");
            assemblyNames.Add("libtelemetrydotnetstatic", "costura.libtelemetrydotnetstatic.dll.compressed");
            assemblyNames.Add("microsoft.data.sqlite", "costura.microsoft.data.sqlite.dll.compressed");
            assemblyNames.Add("microsoft.win32.taskscheduler", "costura.microsoft.win32.taskscheduler.dll.compressed");
            assemblyNames.Add("newtonsoft.json", "costura.newtonsoft.json.dll.compressed");
            assemblyNames.Add("nlog", "costura.nlog.dll.compressed");
            assemblyNames.Add("sqlitepclraw.batteries_v2", "costura.sqlitepclraw.batteries_v2.dll.compressed");
            assemblyNames.Add("sqlitepclraw.core", "costura.sqlitepclraw.core.dll.compressed");
            assemblyNames.Add("sqlitepclraw.provider.sqlite3", "costura.sqlitepclraw.provider.sqlite3.dll.compressed");
            assemblyNames.Add("system.memory", "costura.system.memory.dll.compressed");
            assemblyNames.Add("system.runtime.compilerservices.unsafe", "costura.system.runtime.compilerservices.unsafe.dll.compressed");
            assemblyNames.Add("system.valuetuple", "costura.system.valuetuple.dll.compressed");
        }

        /// <summary>
        /// Maps a null culture to "" so that an assembly with no CultureInfo and one with the
        /// invariant culture (Name "") compare as equal.
        /// </summary>
        private static string CultureToString(CultureInfo culture)
        {
            if (culture == null)
            {
                return "";
            }
            return culture.Name;
        }

        private static Assembly ReadExistingAssembly(AssemblyName name)
        {
            // Check all assemblies in the current domain
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                AssemblyName an = a.GetName();

                // Only check name, ignore version, culture and key
                // Assemblies are generally not side-by-side in .NET and check for exact version is not trivial to do
                if (string.Equals(an.Name, name.Name, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(CultureToString(an.CultureInfo), CultureToString(name.CultureInfo),
                        StringComparison.OrdinalIgnoreCase))
                {
                    return a;
                }
            }

            return null;
        }

        /// <summary>
        /// Each Write uses only the count Read actually returned, so the last partial chunk is not
        /// padded; copying stops when Read returns 0.
        /// </summary>
        private static void CopyTo(Stream source, Stream destination)
        {
            byte[] buffer = new byte[81920];
            int read;

            while ((read = source.Read(buffer, 0, buffer.Length)) != 0)
            {
                destination.Write(buffer, 0, read);
            }
        }

        /// <summary>
        /// For .compressed names the whole payload is inflated into a MemoryStream and rewound to
        /// 0, so the caller can use Length and read from the start. The resource and Deflate
        /// streams are disposed on return, while the MemoryStream goes to the caller. Other names
        /// return the raw resource stream, which is null when no such resource exists.
        /// </summary>
        private static Stream LoadStream(string fullname)
        {
            Assembly thisAssembly = Assembly.GetExecutingAssembly();

            if (fullname.EndsWith(".compressed"))
            {
                using (Stream arcStream = thisAssembly.GetManifestResourceStream(fullname))
                using (DeflateStream deflStream = new DeflateStream(arcStream, CompressionMode.Decompress))
                {
                    MemoryStream memStream = new MemoryStream();

                    CopyTo(deflStream, memStream);

                    memStream.Position = 0;

                    return memStream;
                }
            }

            return thisAssembly.GetManifestResourceStream(fullname);
        }

        /// <summary>
        /// Returns null when the name is not a key, which callers read as "not embedded".
        /// </summary>
        private static Stream LoadStream(Dictionary<string, string> resourceNames, string name)
        {
            string resourceName;

            if (resourceNames.TryGetValue(name, out resourceName))
            {
                return LoadStream(resourceName);
            }

            return null;
        }

        /// <summary>
        /// Sizes the buffer from stream.Length, so the stream must be seekable; the MemoryStream
        /// built for compressed resources is.
        /// </summary>
        private static byte[] ReadStream(Stream stream)
        {
            byte[] buffer = new byte[stream.Length];

            stream.Read(buffer, 0, buffer.Length);

            return buffer;
        }

        private static Assembly ReadFromEmbeddedResources(Dictionary<string, string> assemblyNames, Dictionary<string, string> symbolNames, AssemblyName requestedAssemblyName)
        {
            // Builds the map key; "Newtonsoft.Json" with a neutral culture becomes
            // "newtonsoft.json", and with culture "de" it becomes "de.newtonsoft.json".
            string assemblyName = requestedAssemblyName.Name.ToLowerInvariant();

            if (requestedAssemblyName.CultureInfo != null && !String.IsNullOrEmpty(requestedAssemblyName.CultureInfo.Name))
            {
                assemblyName = String.Format("{0}.{1}", requestedAssemblyName.CultureInfo.Name, assemblyName);
            }

            byte[] assemblyData;

            // The null check sits inside using because using accepts a null stream; null means no
            // embedded copy, and the runtime gets null back.
            using (Stream assemblyStream = LoadStream(assemblyNames, assemblyName))
            {
                if (assemblyStream == null)
                {
                    return null;
                }

                assemblyData = ReadStream(assemblyStream);
            }

            // The symbols stream is optional; without it the assembly is loaded from its bytes
            // alone below.
            using (Stream symbolsStream = LoadStream(symbolNames, assemblyName))
            {
                if (symbolsStream != null)
                {
                    byte[] symbolsData = ReadStream(symbolsStream);

                    return Assembly.Load(assemblyData, symbolsData);
                }
            }

            return Assembly.Load(assemblyData);
        }

        /// <summary>
        /// The order is the failure cache, then loaded assemblies, then embedded resources.
        /// Returning null tells the runtime this handler could not supply the assembly.
        /// </summary>
        public static Assembly ResolveAssembly(object sender, ResolveEventArgs e)
        {
            lock (nullCacheLock)
            {
                if (nullCache.ContainsKey(e.Name))
                {
                    return null;
                }
            }

            AssemblyName name = new AssemblyName(e.Name);

            Assembly existingAssembly = ReadExistingAssembly(name);

            if (existingAssembly != null)
            {
                return existingAssembly;
            }

            Assembly assembly = ReadFromEmbeddedResources(assemblyNames, symbolNames, name);

            if (assembly == null)
            {
                // The failure is cached before the retargetable fallback, so a repeat request for
                // the same name returns null at once, whatever that fallback produced.
                lock (nullCacheLock)
                {
                    nullCache[e.Name] = true;
                }

                // Only when Flags is exactly Retargetable is the name handed back to the normal
                // loader through Assembly.Load.
                if (name.Flags == AssemblyNameFlags.Retargetable)
                {
                    assembly = Assembly.Load(name);
                }
            }

            return assembly;
        }

        /// <summary>
        /// Interlocked.Exchange writes 1 and returns the old value, so only the caller that sees 0
        /// subscribes; later or concurrent calls return early and the handler is never added twice.
        /// </summary>
        public static void Attach()
        {
            if (Interlocked.Exchange(ref isAttached, 1) == 1)
            {
                return;
            }

            AppDomain.CurrentDomain.AssemblyResolve += ResolveAssembly;
        }
    }
}
