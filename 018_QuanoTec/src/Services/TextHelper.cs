/*
 * Character and string tests. IsKeywordIgnoreCase compares one resource key ordinally, ignoring
 * case. IsLetter accepts only characters that Unicode classes as upper or lower case, so caseless
 * letters such as CJK ideographs are rejected. IsIdentifierChar also admits any Unicode numeric
 * character and the underscore.
 */
using System;

namespace Services
{
    internal class TextHelper
    {
        internal static bool IsKeywordIgnoreCase(string value) {
            if (Core2.ResourceKeys.ahxn().Equals(value, System.StringComparison.OrdinalIgnoreCase)) {
                return true;
            }

            return false;
        }

        internal static bool IsLetter(char ch) {
            return char.IsLower(ch) || char.IsUpper(ch);
        }

        internal static bool IsIdentifierChar(char ch) {
            return char.IsLower(ch) || char.IsUpper(ch) || char.IsNumber(ch) || ch == '_';
        }

        /// <summary>
        /// Null equals only null; otherwise Storage.ComparisonOptions.TextComparison() decides.
        /// </summary>
        internal static bool AreEqual(string left, string right) {
            if (left == null || right == null) {
                return left == right;
            }

            return string.Equals(left, right, Storage.ComparisonOptions.TextComparison());
        }
    }
}
