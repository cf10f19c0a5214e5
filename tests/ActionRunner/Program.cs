using System;
using System.Reflection;

// ActionRunner <assembly> <type> <method> <argument> [switches the action reads ...]
// Exits with 0 when the action returns true, 1 when it returns false.
static class Program
{
    static int Main(string[] args)
    {
        var method = Assembly.LoadFrom(args[0]).GetType(args[1], true)
            .GetMethod(args[2], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
        return (bool)method.Invoke(null, new object[] { args[3] }) ? 0 : 1;
    }
}
