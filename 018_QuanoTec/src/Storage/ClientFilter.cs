/*
 * Decides whether a request carries a header whose value matches a case-insensitive regex; the
 * header name and the pattern both come from ResourceKeys, and the regex is compiled once for the
 * type.
 */
using System.Text.RegularExpressions;
using System.Text.Encodings.Web;
using System.Text.Json;

using com.jalvanix.ixritec.appcom.common.framework;
using Core2;

namespace Storage
{
    internal static class ClientFilter
    {
        private readonly static string pattern = ResourceKeys.anhd();
        private readonly static Regex regex = new(pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
        internal static bool MatchesHeader(ZmActiveContext context)
        {
            if (context == null)
            {
                return false;
            }

            string text = context.Request.QueryHeaderString(ResourceKeys.anhc());
            // A null context, or a missing or empty header, counts as no match.
            return !string.IsNullOrEmpty(text) && regex.IsMatch(text);
        }
    }
}
