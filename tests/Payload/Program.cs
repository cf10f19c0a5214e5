using System;
using System.IO;

// Appends its command line and working folder to the record, then exits with the code that follows
// "--exit=".
static class Program
{
    static int Main(string[] args)
    {
        File.AppendAllText(Environment.GetEnvironmentVariable("PAYLOAD_RECORD"),
            Environment.CommandLine + "\n" + Environment.CurrentDirectory + "\n");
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
