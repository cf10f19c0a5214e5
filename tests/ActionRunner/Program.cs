using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

// ActionRunner <assembly> <type> <method> <argument> [switches the action reads ...]
// The method's other parameters take their defaults. Exits with 0 when the action returns true,
// 1 when it returns false; any other result is written to standard output, with exit code 0.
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
        var arguments = method.GetParameters().Select((parameter, i) => i == 0 ? args[3]
            : parameter.HasDefaultValue ? parameter.DefaultValue
            : parameter.ParameterType.IsValueType ? Activator.CreateInstance(parameter.ParameterType) : null).ToArray();
        var result = method.Invoke(null, arguments);
        if (result is bool success)
        {
            return success ? 0 : 1;
        }
        Console.WriteLine(result);
        return 0;
    }
}
