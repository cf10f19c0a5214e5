using System;
using System.Reflection;
using System.Runtime.CompilerServices;

// ActionRunner <assembly> <type> <method> <argument> [switches the action reads ...]
// Exits with 0 when the action returns true, 1 when it returns false.
static class Program
{
    static int Main(string[] args)
    {
        var assembly = Assembly.LoadFrom(args[0]);
        // Mono runs a module initializer only when the module's code first runs, after the action
        // is compiled; the runtime of .NET Framework runs it first, as is done here.
        RuntimeHelpers.RunModuleConstructor(assembly.ManifestModule.ModuleHandle);
        var method = assembly.GetType(args[1], true)
            .GetMethod(args[2], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
        return (bool)method.Invoke(null, new object[] { args[3] }) ? 0 : 1;
    }
}
