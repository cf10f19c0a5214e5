using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Installer
{
    /// <summary>
    /// The UI strings, from the embedded table Resources/Strings/&lt;language&gt;.strings ("key=value"
    /// lines). The language is the one asked for, else the UI culture's; one without a table falls
    /// back to English.
    /// </summary>
    public class Polyglotter
    {
        private const string ResourcePrefix = "Installer.Resources.Strings.";
        private readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public string Language { get; }

        public Polyglotter(string lang)
        {
            var assembly = Assembly.GetExecutingAssembly();
            var language = string.IsNullOrEmpty(lang) ? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName : lang;
            var stream = assembly.GetManifestResourceStream(ResourcePrefix + language + ".strings");
            if (stream == null)
            {
                language = "en";
                stream = assembly.GetManifestResourceStream(ResourcePrefix + language + ".strings");
            }
            Language = language;

            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var separator = line.IndexOf('=');
                    if (separator > 0)
                    {
                        strings[line.Substring(0, separator)] = line.Substring(separator + 1).Replace("\\n", "\n");
                    }
                }
            }
        }

        /// <summary>
        /// The text for key, or the key itself where the table has none.
        /// </summary>
        public string translate(string key)
        {
            return key != null && strings.TryGetValue(key, out var text) ? text : key;
        }
    }
}
