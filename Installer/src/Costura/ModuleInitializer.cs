namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Marks the method the compiler calls from the module's initializer (declared here, since
    /// .NET Framework 4.8 does not hold it).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Costura
{
    internal static class ModuleInitializer
    {
        /// <summary>
        /// Hooks the bundled-assembly resolver as the installer's module loads, before any of its
        /// types needs a bundled assembly.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Initialize()
        {
            AssemblyLoader.Attach();
        }
    }
}
