using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Storage
{
    /// <summary>
    /// A template function: takes any number of arguments and returns a value.
    /// </summary>
    internal delegate object VariadicInvoker(params object[] args);

    /// <summary>
    /// Member access on template values.
    /// </summary>
    internal static class TemplateMembers
    {
        /// <summary>
        /// The items a foreach walks: a collection as it is, text as a single item, null as none.
        /// </summary>
        internal static IEnumerable Enumerate(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value is IEnumerable && !(value is string))
            {
                return (IEnumerable)value;
            }
            return new object[] { value };
        }

        /// <summary>
        /// The named member of value, or null when it has none.
        /// </summary>
        internal static object GetMember(object value, string name)
        {
            return ReflectionAccessor.GetMember(value, name);
        }

        /// <summary>
        /// Calls the named method of value with the arguments. Null when value has no method of
        /// that name taking that many arguments.
        /// </summary>
        internal static object CallMethod(object value, string name, object[] args)
        {
            foreach (MethodInfo method in value.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
            {
                if (string.Equals(method.Name, name, StringComparison.OrdinalIgnoreCase) && method.GetParameters().Length == args.Length)
                {
                    return method.Invoke(value, args);
                }
            }
            return null;
        }
    }

    /// <summary>
    /// How template text is compared.
    /// </summary>
    internal static class ComparisonOptions
    {
        private static readonly Dictionary<string, int> tokenTypes = new Dictionary<string, int>();

        internal static StringComparison TextComparison()
        {
            return StringComparison.Ordinal;
        }

        /// <summary>
        /// The patterns a partial name is looked up with: the name as it is, then with .html.
        /// </summary>
        internal static IEnumerable<string> PartialNameFormats()
        {
            return new[] { "{0}", "{0}.html" };
        }

        /// <summary>
        /// The token type registered under a kind name; a new name gets the next number.
        /// </summary>
        internal static int TokenTypeOf(string kind)
        {
            lock (tokenTypes)
            {
                if (!tokenTypes.TryGetValue(kind, out int type))
                {
                    type = tokenTypes.Count + 1;
                    tokenTypes.Add(kind, type);
                }
                return type;
            }
        }
    }

    /// <summary>
    /// Looks up partial templates by name.
    /// </summary>
    internal static class PartialFiles
    {
        /// <summary>
        /// The patterns narrowed to the given layout folder.
        /// </summary>
        internal static IEnumerable<string> InLayout(IEnumerable<string> formats, string layout)
        {
            List<string> result = new List<string>();
            foreach (string format in formats)
            {
                result.Add(Path.Combine(layout, format));
            }
            return result;
        }

        /// <summary>
        /// The text of the first file a pattern gives for the name, or null when none exists.
        /// </summary>
        internal static string ReadPartial(IEnumerable<string> formats, string name, CultureInfo culture)
        {
            foreach (string format in formats)
            {
                string path = string.Format(culture, format, name);
                if (File.Exists(path))
                {
                    return File.ReadAllText(path);
                }
            }
            return null;
        }
    }
}
