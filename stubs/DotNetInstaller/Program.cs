// Stand-in for Microsoft's .NET Framework 4.7.2 web installer (ndp472-kb4054531-web.exe), a part of
// the Windows host that can't be had here. It installs nothing: it appends one line, holding the
// arguments it was given, to the file named after /log, and exits with 0.
using System;
using System.IO;

static class Program
{
    static int Main(string[] args)
    {
        var log = Array.IndexOf(args, "/log");
        if (log >= 0 && log + 1 < args.Length)
        {
            File.AppendAllText(args[log + 1], string.Join(" ", args) + Environment.NewLine);
        }
        return 0;
    }
}
