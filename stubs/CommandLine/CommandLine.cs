// Stand-in for the 1.9-style CommandLineParser API that the installer calls; no registry serves that
// version here (only 2.x, another API). It holds only the members the installer uses, and parses for
// real by reflection over the options object: "--name" for bool options, "--name=value" for any
// option, defaults applied first; an unknown "--option" fails the parse, and arguments that are not
// options (the program path, "/noui") are left alone.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace CommandLine
{
    [AttributeUsage(AttributeTargets.Property)]
    public class OptionAttribute : Attribute
    {
        public OptionAttribute(string longName)
        {
            LongName = longName;
        }

        public string LongName { get; private set; }

        public object DefaultValue { get; set; }

        public string HelpText { get; set; }
    }

    /// <summary>
    /// Marks the method that builds the usage text; "--help" is then accepted.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class HelpOptionAttribute : Attribute
    {
    }

    public class Parser
    {
        public static readonly Parser Default = new Parser();

        /// <summary>
        /// The errors of the last parse of each options object, for the usage text.
        /// </summary>
        internal static readonly ConditionalWeakTable<object, List<string>> Errors = new ConditionalWeakTable<object, List<string>>();

        public bool ParseArguments(string[] args, object options)
        {
            var properties = options.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Select(p => new { Property = p, Option = p.GetCustomAttribute<OptionAttribute>() })
                .Where(p => p.Option != null)
                .ToList();
            var hasHelp = options.GetType().GetMethods().Any(m => m.GetCustomAttribute<HelpOptionAttribute>() != null);
            var errors = new List<string>();

            foreach (var p in properties.Where(p => p.Option.DefaultValue != null))
            {
                p.Property.SetValue(options, Convert(p.Option.DefaultValue.ToString(), p.Property.PropertyType));
            }

            foreach (var arg in args)
            {
                if (!arg.StartsWith("--"))
                {
                    continue;
                }

                var separator = arg.IndexOf('=');
                var name = separator < 0 ? arg.Substring(2) : arg.Substring(2, separator - 2);
                var value = separator < 0 ? null : arg.Substring(separator + 1);
                var match = properties.FirstOrDefault(p => p.Option.LongName == name);

                if (match == null)
                {
                    if (!(hasHelp && name == "help"))
                    {
                        errors.Add($"--{name} option is unknown.");
                    }
                    continue;
                }

                var type = match.Property.PropertyType;
                if (value == null && type != typeof(bool))
                {
                    errors.Add($"--{name} option needs a value.");
                    continue;
                }

                try
                {
                    match.Property.SetValue(options, value == null ? true : Convert(value, type));
                }
                catch (Exception)
                {
                    errors.Add($"--{name} option has the bad value '{value}'.");
                }
            }

            Errors.Remove(options);
            Errors.Add(options, errors);
            return errors.Count == 0;
        }

        private static object Convert(string value, Type type)
        {
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value);
        }
    }
}

namespace CommandLine.Text
{
    public class HelpText
    {
        private readonly StringBuilder text = new StringBuilder();

        /// <summary>
        /// Lists each option with its help text, after what onError adds.
        /// </summary>
        public static HelpText AutoBuild(object options, Action<HelpText> onError)
        {
            var help = new HelpText();
            onError?.Invoke(help);
            foreach (var property in options.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var option = property.GetCustomAttribute<OptionAttribute>();
                if (option != null)
                {
                    help.text.AppendLine($"  --{option.LongName}\t{option.HelpText}");
                }
            }
            return help;
        }

        /// <summary>
        /// Adds the errors of the last parse of options, if it failed.
        /// </summary>
        public static void DefaultParsingErrorsHandler(object options, HelpText current)
        {
            if (Parser.Errors.TryGetValue(options, out var errors) && errors.Count > 0)
            {
                current.text.AppendLine("ERROR(S):");
                foreach (var error in errors)
                {
                    current.text.AppendLine("  " + error);
                }
            }
        }

        public override string ToString()
        {
            return text.ToString();
        }

        public static implicit operator string(HelpText help)
        {
            return help.ToString();
        }
    }
}
