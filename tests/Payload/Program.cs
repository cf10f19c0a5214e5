using System;
using System.IO;

// Records its command line and working folder, then exits with the code that follows "--exit=".
static class Program
{
    static int Main(string[] args)
    {
        File.WriteAllText(Environment.GetEnvironmentVariable("PAYLOAD_RECORD"),
            Environment.CommandLine + "\n" + Environment.CurrentDirectory);
        foreach (var arg in args)
        {
            if (arg.StartsWith("--exit="))
            {
                return int.Parse(arg.Substring("--exit=".Length));
            }
        }
        return 0;
    }
}
