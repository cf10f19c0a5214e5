using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Native.Assembly.Loader
{
    public class NativeAssemblyLoader
    {
        #region Public Methods

        /// <summary>
        /// Returns the module handle, or zero on failure, in which case errorCode receives the
        /// Win32 error; the LoadLibrary import sets SetLastError, so the code is kept for
        /// GetLastWin32Error, and errorCode is left untouched on success.
        /// </summary>
        public IntPtr LoadNativeAssemblyFromDisk(string filePath, ref int errorCode)
        {
            IntPtr hModule = LoadLibrary(filePath);

            if (hModule == IntPtr.Zero)
            {
                errorCode = Marshal.GetLastWin32Error();
            }

            return hModule;
        }

        public bool FreeNativeLibrary(IntPtr handle)
        {
            // The short-circuit returns false for a zero handle without calling FreeLibrary.
            return handle != IntPtr.Zero && FreeLibrary(handle);
        }

        public string GetManifestResourceName(System.Reflection.Assembly assembly, string subString)
        {
            // Matching is a case-sensitive substring test, and the first name in manifest order
            // wins; First throws InvalidOperationException when nothing matches.
            return (from resource in assembly.GetManifestResourceNames()
                    where resource.Contains(subString)
                    select resource).First();
        }

        public void WriteEmbeddedResourceToDisk(System.Reflection.Assembly assembly, string resourceName, string destPath)
        {
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                // FileMode.Create overwrites any existing file at destPath.
                using (FileStream writer = new FileStream(destPath, FileMode.Create))
                {
                    using (BinaryWriter binaryWriter = new BinaryWriter(writer))
                    {
                        // The buffer is sized from the stream's Length, so the whole resource is
                        // written in a single call.
                        byte[] streamBytes = new byte[stream.Length];

                        stream.Read(streamBytes, 0, (int)stream.Length);

                        binaryWriter.Write(streamBytes);

                        binaryWriter.Close();
                        writer.Close();
                        stream.Close();
                    }
                }
            }
        }

        #endregion

        #region Private Methods

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern IntPtr LoadLibrary(string libPath);

        /// <summary>
        /// Unlike LoadLibrary, this import does not set SetLastError.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern bool FreeLibrary(IntPtr hModule);

        #endregion
    }
}
