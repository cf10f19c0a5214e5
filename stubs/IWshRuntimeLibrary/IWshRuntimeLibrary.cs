// Stand-in for the Windows Script Host COM import that the installer's shortcut actions use.
// Windows' shell is the host and is not rebuilt: a shortcut here is a small text file at its path
// that holds its target, arguments and description.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }

        string Arguments { get; set; }

        string Description { get; set; }

        void Save();
    }

    public class WshShell
    {
        /// <summary>
        /// Opens the shortcut at pathLink: what an existing file holds is loaded, else it starts empty.
        /// </summary>
        public object CreateShortcut(string pathLink)
        {
            var shortcut = new Shortcut(pathLink);
            if (File.Exists(pathLink))
            {
                var values = File.ReadAllLines(pathLink)
                    .Select(line => line.Split(new[] { '=' }, 2))
                    .Where(parts => parts.Length == 2)
                    .ToDictionary(parts => parts[0], parts => parts[1]);
                shortcut.TargetPath = values.TryGetValue("TargetPath", out var target) ? target : "";
                shortcut.Arguments = values.TryGetValue("Arguments", out var arguments) ? arguments : "";
                shortcut.Description = values.TryGetValue("Description", out var description) ? description : "";
            }
            return shortcut;
        }

        private class Shortcut : IWshShortcut
        {
            private readonly string path;

            public Shortcut(string path)
            {
                this.path = path;
            }

            public string TargetPath { get; set; } = "";

            public string Arguments { get; set; } = "";

            public string Description { get; set; } = "";

            public void Save()
            {
                File.WriteAllLines(path, new List<string>
                {
                    "[Shortcut]",
                    "TargetPath=" + TargetPath,
                    "Arguments=" + Arguments,
                    "Description=" + Description
                });
            }
        }
    }
}
