using System;
using System.IO;
using System.Reflection;
using Native.Assembly.Loader;
using Xunit;

namespace Product.Tests
{
    public class NativeAssemblyLoaderTests
    {
        private static readonly string OutputDir = Path.GetDirectoryName(typeof(NativeAssemblyLoaderTests).Assembly.Location);

        [Fact]
        public void LoadsAndFreesANativeLibraryFromDisk()
        {
            var loader = new NativeAssemblyLoader();
            var errorCode = 0;

            // The library is expected beside the test assembly in the build output.
            var handle = loader.LoadNativeAssemblyFromDisk(Path.Combine(OutputDir, "libkernel32.so"), ref errorCode);

            Assert.NotEqual(IntPtr.Zero, handle);
            Assert.Equal(0, errorCode);
            Assert.True(loader.FreeNativeLibrary(handle));
            // A zero handle gives false rather than an exception.
            Assert.False(loader.FreeNativeLibrary(IntPtr.Zero));
        }

        [Fact]
        public void MissingLibraryGivesZeroHandleAndAnErrorCode()
        {
            var errorCode = 0;

            var handle = new NativeAssemblyLoader().LoadNativeAssemblyFromDisk(Path.Combine(OutputDir, "absent.so"), ref errorCode);

            Assert.Equal(IntPtr.Zero, handle);
            Assert.NotEqual(0, errorCode);
        }

        [Fact]
        public void FindsAResourceNameBySubstringOrThrows()
        {
            var loader = new NativeAssemblyLoader();
            var assembly = typeof(NativeAssemblyLoaderTests).Assembly;

            // "sample" matches the full resource name as a substring; a name with no match throws
            // InvalidOperationException.
            Assert.Equal("Product.Tests.Data.sample.bin", loader.GetManifestResourceName(assembly, "sample"));
            Assert.Throws<InvalidOperationException>(() => loader.GetManifestResourceName(assembly, "no-such-resource"));
        }

        [Fact]
        public void WritesAnEmbeddedResourceToDiskByteForByte()
        {
            var assembly = typeof(NativeAssemblyLoaderTests).Assembly;
            var destination = Path.GetTempFileName();
            // The file already exists with content, so the write has to replace it and not just
            // partly overwrite it.
            File.WriteAllText(destination, new string('x', 10000));

            new NativeAssemblyLoader().WriteEmbeddedResourceToDisk(assembly, "Product.Tests.Data.sample.bin", destination);

            // OutputDir is bin/<configuration>/<framework>, so three levels up is the test
            // project, which holds the source Data folder.
            Assert.Equal(File.ReadAllBytes(Path.Combine(OutputDir, "..", "..", "..", "Data", "sample.bin")), File.ReadAllBytes(destination));
            File.Delete(destination);
        }
    }
}
