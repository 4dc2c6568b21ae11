/*
 * Provides static string helpers for storage code: resource-driven replacement of line breaks and
 * quotes, removal of a trailing marker, truncation by display width, and assembly of SQL LIKE
 * condition text for one keyword across several columns. BuildLikeConditions drives the LIKE path.
 * It quote-escapes the keyword with EscapeQuoteForSql and, when needed, escapes wildcard
 * characters through EscapeLikeWildcards. For keywords with no character above U+00FF it also adds
 * a per-character range condition from BuildPinyinIndexCondition. The only shared state is the
 * static lookup arrays at the end of the class, and every pattern and format string comes from
 * ResourceKeys.
 */
using System.Text;
using Core2;

namespace Storage
{
    internal static class EscapeHelper
    {
        internal static string EscapeLineBreaks(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            // The ahyc replacement runs before the ahyd one, so reordering them changes the result
            // whenever the output of the first replacement contains the second pattern.
            return text.Replace(ResourceKeys.ahyc(), ResourceKeys.akaf())
                .Replace(ResourceKeys.ahyd(), ResourceKeys.akag());
        }
        /// <summary>
        /// Null or empty input yields string.Empty rather than null, so callers can concatenate the
        /// result without a null check.
        /// </summary>
        internal static string EscapeDoubleQuote(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            return text.Replace(ResourceKeys.aiww(), ResourceKeys.akah());
        }
        /// <summary>
        /// Differs from EscapeQuoteForSql in two ways: it guards against null or empty input, and
        /// it substitutes akai rather than akan.
        /// </summary>
        internal static string EscapeSingleQuote(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            return text.Replace(ResourceKeys.aiyr(), ResourceKeys.akai());
        }
        /// <summary>
        /// Finds the last start marker (akaj) and the last end marker (akak). It succeeds only when
        /// the end marker closes the text and the trimmed text between the two markers equals akal.
        /// It then returns the start marker's index, otherwise -1.
        /// </summary>
        private static int FindTrailingMarkerIndex(string text)
        {
            int startIndex = text.LastIndexOf(ResourceKeys.akaj());
            int endIndex = text.LastIndexOf(ResourceKeys.akak());
            // The offsets assume a three-character start marker and a four-character end marker.
            // For text of length 20 with the start marker at 5 and the end marker at 16, the
            // compared middle is Substring(8, 8).
            if (endIndex > startIndex && endIndex == text.Length - 4 && text.Substring(startIndex + 3, endIndex - startIndex - 3).Trim() == ResourceKeys.akal())
            {
                return startIndex;
            }
            return -1;
        }
        internal static string TrimTrailingMarker(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // Trimming first keeps trailing whitespace from hiding a marker that would
                // otherwise end exactly at Length - 4.
                text = text.Trim();
                int markerIndex = FindTrailingMarkerIndex(text);
                // An index of 0 means the whole text is the marker, so nothing remains. Null or
                // empty input skips all of this and comes back unchanged.
                if (markerIndex == 0)
                {
                    return string.Empty;
                }
                if (markerIndex > -1)
                {
                    text = text.Substring(0, markerIndex);
                }
            }
            return text;
        }
        internal static bool IsNotHash32(string text)
        {
            // Null gives false, so only a non-null string whose trimmed length differs from 32
            // counts.
            return text != null && text.Trim().Length != 32;
        }
        internal static bool IsNullOrBlank(string text)
        {
            return text == null || text.Trim().Length == 0;
        }
        /// <summary>
        /// Copies characters until the running width reaches maxWidth, then appends the akam suffix
        /// if anything was cut. Null text throws from ToCharArray. For non-empty text at least one
        /// character is always kept, even when maxWidth is 0 or negative.
        /// </summary>
        internal static string TruncateByWidth(string text, int maxWidth)
        {
            int width = 0;
            StringBuilder builder = new StringBuilder(string.Empty);
            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                builder.Append(chars[i].ToString());
                // Characters in the Unicode CJK unified ideograph block and the Hiragana block
                // count as two units; every other character counts as one.
                if (chars[i] >= '\u4E00' && chars[i] <= '\u9FA5' || chars[i] >= '\u3040' && chars[i] <= '\u309F')
                {
                    width += 2;
                }
                else
                {
                    width++;
                }
                // The check runs after the append, so the character that reaches or passes the
                // limit is kept. Example: "a", then U+4E00, then "b" with maxWidth 2 gives width
                // 1, then 3, and stops with two characters, one unit over the limit.
                if (width >= maxWidth)
                {
                    break;
                }
            }
            // Example: "abcd" with maxWidth 2 stops at "ab" (width 2). That differs from the
            // input, so akam is appended; an input that fits entirely gets no suffix.
            if (!text.Equals(builder.ToString()))
            {
                builder.Append(ResourceKeys.akam());
            }
            return builder.ToString();
        }
        internal static string TrimOrNull(string text)
        {
            if (text != null)
            {
                return text.Trim();
            }
            return text;
        }
        internal static string EscapeQuoteForSql(string text)
        {
            // There is no null guard here, so null input throws NullReferenceException from
            // Replace.
            return text.Replace(ResourceKeys.aiyr(), ResourceKeys.akan());
        }
        /// <summary>
        /// Escapes backslash, '%' and '_' using WildcardEscapes. The StringBuilder is created only
        /// when the first such character appears, so text without any of them is returned as the
        /// same instance with no allocation.
        /// </summary>
        private static string EscapeLikeWildcards(string text)
        {
            if (text == null)
            {
                return string.Empty;
            }
            StringBuilder builder = null;
            int copiedUpTo = 0;
            int escapeIndex = 0;
            int length = text.Length;
            for (int i = 0; i < length; i++)
            {
                switch (text[i])
                {
                    // The switch maps backslash, '%' and '_' to indexes 0, 1 and 2 of
                    // WildcardEscapes; any other character continues the loop without copying.
                    case '\\':
                        escapeIndex = 0;
                        break;
                    case '%':
                        escapeIndex = 1;
                        break;
                    case '_':
                        escapeIndex = 2;
                        break;
                    default:
                        continue;
                }
                if (builder == null)
                {
                    builder = new StringBuilder();
                }
                // Copies the plain run since the last escape, then the escape. Example "a%b": at i
                // = 1 it appends "a" and WildcardEscapes[1], and copiedUpTo becomes 2.
                builder.Append(text.Substring(copiedUpTo, i - copiedUpTo));
                builder.Append(WildcardEscapes[escapeIndex]);
                copiedUpTo = i + 1;
            }
            // copiedUpTo stays 0 only when no character was escaped, because any escape sets it to
            // at least 1.
            if (copiedUpTo == 0)
            {
                return text;
            }
            // Appends the plain tail after the last escape, "b" in the "a%b" example.
            if (copiedUpTo < length)
            {
                builder.Append(text.Substring(copiedUpTo, length - copiedUpTo));
            }
            string result = builder.ToString();
            builder.Length = 0;
            return result;
        }
        /// <summary>
        /// Builds one condition per comma-separated column and joins them with akao. Keywords
        /// containing a character above U+00FF use a single keyword format. Other keywords use a
        /// format taking the uppercase and lowercase keyword plus the BuildPinyinIndexCondition
        /// text.
        /// </summary>
        internal static string BuildLikeConditions(string columns, string keyword, char wildcard = '%')
        {
            bool hasWideChar = false;
            string conditions;
            string source = keyword;
            for (int i = 0; i < source.Length; i++)
            {
                // 'ÿ' is U+00FF, so any character beyond Latin-1 marks the keyword as wide; the
                // scan stops at the first one.
                if (source[i] > 'ÿ')
                {
                    hasWideChar = true;
                    break;
                }
            }
            // Column names are not trimmed, so "a, b" yields " b" with its leading space.
            string[] columnNames = columns.Split(',');
            conditions = string.Empty;
            // Quotes are escaped once, before the loop, so every column's condition uses the same
            // quote-escaped keyword.
            keyword = EscapeQuoteForSql(keyword);
            foreach (string column in columnNames)
            {
                if (conditions != string.Empty)
                {
                    conditions += ResourceKeys.akao();
                }
                // Wildcard escaping applies only with the default '%' wildcard when the keyword
                // contains '%' or '_'. A keyword whose only special character is a backslash takes
                // the unescaped branch.
                if (wildcard == '%' && keyword.IndexOfAny(WildcardChars) != -1)
                {
                    string escapedKeyword = EscapeLikeWildcards(keyword);
                    if (hasWideChar)
                    {
                        // The escaped-keyword formats akap and akaq take no wildcard argument,
                        // unlike akas and akar in the other branch.
                        conditions += string.Format(ResourceKeys.akap(), column, escapedKeyword);
                    }
                    else
                    {
                        conditions += string.Format(ResourceKeys.akaq(), column, escapedKeyword.ToUpper(), escapedKeyword.ToLower(), BuildPinyinIndexCondition(column, escapedKeyword));
                    }
                }
                else
                {
                    conditions += (hasWideChar ? string.Format(ResourceKeys.akas(), column, keyword, wildcard) : string.Format(ResourceKeys.akar(), column, keyword.ToUpper(), keyword.ToLower(), BuildPinyinIndexCondition(column, keyword), wildcard));
                }
            }
            return conditions;
        }
        /// <summary>
        /// For each character of letters it emits a condition on that character position of column,
        /// using a pair of range bounds chosen by the character's letter index. The conditions are
        /// separated by akat.
        /// </summary>
        internal static string BuildPinyinIndexCondition(string column, string letters)
        {
            StringBuilder builder = new StringBuilder(1024);
            int position = 1;
            string source = letters;
            for (int i = 0; i < source.Length; i++)
            {
                char letter = source[i];
                if (position > 1)
                {
                    builder.Append(ResourceKeys.akat());
                }
                // 65 is 'A', so letters map to 0 to 25. Example "b1": 'B' gives 1 and uses entry 1
                // at position 1; '1' gives -16, out of range, so it falls back to entry 0 at
                // position 2.
                int letterIndex = char.ToUpper(letter) - 65;
                string rangeFirst;
                string rangeLast;
                if (letterIndex >= 0 && letterIndex < 26)
                {
                    rangeFirst = LetterFirstChars[letterIndex];
                    rangeLast = LetterLastChars[letterIndex];
                }
                else
                {
                    rangeFirst = LetterFirstChars[0];
                    rangeLast = LetterLastChars[0];
                }
                // akau is filled with the column, the 1-based position and a length of 1 to
                // address a single character.
                string charExpression = string.Format(ResourceKeys.akau(), column, position, 1);
                builder.AppendFormat(ResourceKeys.akav(), charExpression, rangeFirst, rangeLast);
                position++;
            }
            return builder.ToString();
        }
        /// <summary>
        /// The characters whose presence makes BuildLikeConditions run EscapeLikeWildcards.
        /// </summary>
        internal static char[] WildcardChars = new char[2]
        {
            '%',
            '_'
        };

        /// <summary>
        /// Order must match the switch in EscapeLikeWildcards: backslash, '%', '_'.
        /// </summary>
        private static string[] WildcardEscapes = new string[3]
        {
            ResourceKeys.akaw(),
            ResourceKeys.akax(),
            ResourceKeys.akay()
        };

        /// <summary>
        /// Lower range bounds indexed by letter offset 0 to 25; each entry pairs with the
        /// LetterLastChars entry at the same index.
        /// </summary>
        private static string[] LetterFirstChars = new string[26]
        {
            ResourceKeys.akaz(),
            ResourceKeys.akba(),
            ResourceKeys.akbb(),
            ResourceKeys.akbc(),
            ResourceKeys.akbd(),
            ResourceKeys.akbe(),
            ResourceKeys.akbf(),
            ResourceKeys.akbg(),
            ResourceKeys.akbh(),
            ResourceKeys.akbh(),
            ResourceKeys.akbi(),
            ResourceKeys.akbj(),
            ResourceKeys.akbk(),
            ResourceKeys.akbl(),
            ResourceKeys.akbm(),
            ResourceKeys.akbn(),
            ResourceKeys.akbo(),
            ResourceKeys.akbp(),
            ResourceKeys.akbq(),
            ResourceKeys.akbr(),
            ResourceKeys.akbs(),
            ResourceKeys.akbs(),
            ResourceKeys.akbs(),
            ResourceKeys.akbt(),
            ResourceKeys.akbu(),
            ResourceKeys.akbv()
        };

        private static string[] LetterLastChars = new string[26]
        {
            ResourceKeys.akbw(),
            ResourceKeys.akbx(),
            ResourceKeys.akby(),
            ResourceKeys.akbz(),
            ResourceKeys.akca(),
            ResourceKeys.akcb(),
            ResourceKeys.akcc(),
            ResourceKeys.akcd(),
            ResourceKeys.akaz(),
            ResourceKeys.akce(),
            ResourceKeys.akcf(),
            ResourceKeys.akcg(),
            ResourceKeys.akch(),
            ResourceKeys.akci(),
            ResourceKeys.akcj(),
            ResourceKeys.akck(),
            ResourceKeys.akcl(),
            ResourceKeys.akcm(),
            ResourceKeys.akcn(),
            ResourceKeys.akco(),
            ResourceKeys.akaz(),
            ResourceKeys.akaz(),
            ResourceKeys.akcp(),
            ResourceKeys.akcq(),
            ResourceKeys.akcr(),
            ResourceKeys.akcs()
        };

        private static int[] CodeRangeStarts = new int[26]
        {
            45217,
            45253,
            45761,
            46318,
            46826,
            47010,
            47297,
            47614,
            48119,
            48119,
            49062,
            49324,
            49896,
            50371,
            50614,
            50622,
            50906,
            51387,
            51446,
            52218,
            52698,
            52698,
            52698,
            52980,
            53689,
            54481
        };

        private static int[] CodeRangeEnds = new int[26]
        {
            45252,
            45760,
            46317,
            46825,
            47009,
            47296,
            47613,
            48118,
            45217,
            49061,
            49323,
            49895,
            50370,
            50613,
            50621,
            50905,
            51386,
            51445,
            52217,
            52697,
            45217,
            45217,
            52979,
            53640,
            54480,
            55289
        };

    }
}
