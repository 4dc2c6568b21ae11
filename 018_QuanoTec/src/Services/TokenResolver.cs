/*
 * Maps a token to a replacement string. The token is compared in turn against eight ResourceKeys
 * values, and the value paired with the first match is returned, or string.Empty when none match.
 */
using Core2;

namespace Services {
    internal static class TokenResolver {
        internal static string ResolveToken(string token) {
            // The checks run in order and the first equal key wins. String == compares ordinally
            // and is case-sensitive, so a token that differs only in case falls through.
            if (token == ResourceKeys.aslb()) {
                return ResourceKeys.aslj();
            }
            if (token == ResourceKeys.aslc()) {
                return ResourceKeys.aslk();
            }
            if (token == ResourceKeys.asld()) {
                return ResourceKeys.akms();
            }
            if (token == ResourceKeys.asle()) {
                return ResourceKeys.asll();
            }
            if (token == ResourceKeys.aslf()) {
                return ResourceKeys.aslm();
            }
            if (token == ResourceKeys.aslg()) {
                return ResourceKeys.ampa();
            }
            if (token == ResourceKeys.aslh()) {
                return ResourceKeys.asln();
            }
            if (token == ResourceKeys.asli()) {
                return ResourceKeys.aslo();
            }
            // Returned for any token that matches none of the eight keys.
            return string.Empty;
        }
    }
}
