/*
 * Wraps one DataRow whose columns give a matching mode (Order), fixed tokens (leading token, tag,
 * keyword) and a Body pattern, and matches an already tokenised line against it. Body is cut on
 * top-level '/' into ScriptSegment objects by ParseSegments, and the Segments property reparses it
 * on every access. Matches first checks the fixed tokens that Order calls for, then MatchTokens
 * pairs each remaining token with one segment and copies the segment captures into Variables.
 * Tokens and Variables must both be assigned before Matches runs, because nothing here creates
 * them. The static helpers build a pattern string or fill a template from ZmHashList name/value
 * entries.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using QuanoTec.Util.Com;
using DallaRen;

namespace Core
{
    internal class ScriptPattern
    {
        /// <summary>
        /// Every column-backed property below reads this row on each access, so nothing is cached
        /// and changes to the row show up at once.
        /// </summary>
        internal DataRow Row;
        private string[] tokens;
        private ZmHash variables;
        /// <summary>
        /// Language and IsTemplate are passed to ParseSegments by Segments, and IsTemplate becomes
        /// the IsTopLevel flag of each segment.
        /// </summary>
        internal LanguageType Language = LanguageType.WinCSharp;
        internal bool IsTemplate = true;
        internal ScriptPattern()
        {
        }
        internal ScriptPattern(DataRow dataRow)
        {
            Row = dataRow;
        }
        internal int Order
        {
            get { return DbUtil.GetRowIntValue(Row, Core2.ResourceKeys.asiq()); }
        }
        internal int Category
        {
            get { return DbUtil.GetRowIntValue(Row, Core2.ResourceKeys.asit()); }
        }
        internal int Status
        {
            get { return DbUtil.GetRowIntValue(Row, Core2.ResourceKeys.asiu()); }
        }
        internal string Keyword
        {
            get { return DbUtil.GetRowStringValue(Row, Core2.ResourceKeys.apvr()); }
        }
        internal string Label
        {
            get { return DbUtil.GetRowStringValue(Row, Core2.ResourceKeys.asii()); }
        }
        internal string Name
        {
            get { return DbUtil.GetRowStringValue(Row, Core2.ResourceKeys.asiv()); }
        }
        internal string Tag
        {
            get { return DbUtil.GetRowStringValue(Row, Core2.ResourceKeys.apvq()); }
        }
        internal bool IsOptional
        {
            // True only when the column text equals Core2.ResourceKeys.akfx() exactly, with case
            // counted; IsLeadingOptional below uses the same test.
            get { return DbUtil.GetRowStringValue(Row, Core2.ResourceKeys.asix()) == Core2.ResourceKeys.akfx(); }
        }
        internal bool IsLeadingOptional
        {
            get { return DbUtil.GetRowStringValue(Row, Core2.ResourceKeys.asiw()) == Core2.ResourceKeys.akfx(); }
        }
        internal string LeadingToken
        {
            get { return DbUtil.GetRowStringValue(Row, Core2.ResourceKeys.apvp()); }
        }
        internal string Description
        {
            get { return DbUtil.GetRowStringValue(Row, Core2.ResourceKeys.apwi()); }
        }
        internal string ValueName
        {
            get { return DbUtil.GetRowStringValue(Row, Core2.ResourceKeys.ajsv()); }
        }
        internal string Template
        {
            get { return DbUtil.GetRowStringValue(Row, Core2.ResourceKeys.ajwu()); }
        }
        internal string Body
        {
            get { return DbUtil.GetRowStringValue(Row, Core2.ResourceKeys.asir()); }
        }
        /// <summary>
        /// Reads the pattern once, left to right. '{' flushes literal text and remembers where a
        /// parameter starts, '}' declares the text between the braces, and '/' outside braces
        /// closes the current segment. Example "a{x}b/c": "a" becomes the prefix, "x" is declared
        /// and "b" is appended to the body, giving a segment named "a{x}b"; "c" then ends up as the
        /// suffix of a second segment. Braces must balance, because an unmatched '}' makes
        /// Stack.Pop throw InvalidOperationException.
        /// </summary>
        internal static List<ScriptSegment> ParseSegments(string pattern, LanguageType languageType, bool bClassMemberName)
        {
            List<ScriptSegment> list = new List<ScriptSegment>();
            ScriptSegment wrapper = new ScriptSegment();
            wrapper.IsTopLevel = bClassMemberName;
            wrapper.Language = languageType;
            Stack<int> samples = new Stack<int>();
            int curIdx = 0;
            int firstAppIdx = 0;
            int textIdx = 0;
            for (; curIdx < pattern.Length; curIdx++)
            {
                char ch = pattern[curIdx];
                if (ch == '{')
                {
                    string str1 = pattern.Substring(textIdx, curIdx - textIdx);
                    wrapper.AppendLiteral(str1);
                    samples.Push(curIdx + 1);
                }
                else if (ch == '}')
                {
                    int index = samples.Pop();
                    string patternFormat = pattern.Substring(index, curIdx - index);
                    wrapper.DeclareParameter(patternFormat);
                    textIdx = curIdx + 1;
                }
                else if (ch == '/' && samples.Count == 0)
                {
                    string str3 = pattern.Substring(textIdx, curIdx - textIdx);
                    wrapper.AppendLiteral(str3);
                    // A segment's Name is its raw source text, braces included. MatchSegment
                    // compares against this name when the segment has no parameters.
                    string pattern1 = pattern.Substring(firstAppIdx, curIdx - firstAppIdx);
                    wrapper.Name = pattern1;
                    list.Add(wrapper);
                    wrapper = new ScriptSegment();
                    wrapper.Language = languageType;
                    wrapper.IsTopLevel = bClassMemberName;
                    firstAppIdx = curIdx + 1;
                    textIdx = firstAppIdx;
                }
            }
            // Trailing text goes to Suffix only for the last segment; earlier segments got their
            // trailing text through AppendLiteral. A pattern with no top-level '/' yields a single
            // segment named after the whole pattern.
            wrapper.SetSuffix(pattern.Substring(textIdx, pattern.Length - textIdx));
            List<ScriptSegment> segmentList = list;
            string pattern2 = pattern.Substring(firstAppIdx, pattern.Length - firstAppIdx);
            wrapper.Name = pattern2;
            segmentList.Add(wrapper);
            return list;
        }
        /// <summary>
        /// Each access returns new segment objects, so captures recorded on one list are not
        /// visible through a later call.
        /// </summary>
        internal List<ScriptSegment> Segments
        {
            get { return ParseSegments(Body, Language, IsTemplate); }
        }
        /// <summary>
        /// Order sets how many fixed tokens come before the pattern tokens. Under Order 0, a
        /// required leading token and tag sit at indexes 0 and 1, and the keyword follows; with
        /// ["L","T","K","v"] the keyword is at index 2 and MatchTokens starts at 3. Orders 1, 2 and
        /// 3 place tag and keyword, the keyword alone, or nothing at the front, and any other Order
        /// returns false.
        /// </summary>
        internal bool Matches()
        {
            int num = Order;
            if (num == 0)
            {
                int expStart = 0;
                if (!IsLeadingOptional)
                {
                    if (Tokens.Length < 1)
                        return false;
                    if (!EqualsIgnoreCase(LeadingToken, Tokens[expStart]))
                        return false;
                    ++expStart;
                }
                if (!IsOptional)
                {
                    if (Tokens.Length < expStart + 1)
                        return false;
                    if (!EqualsIgnoreCase(Tag, Tokens[expStart]))
                        return false;
                    ++expStart;
                }
                // At least one token must follow the keyword, so a line holding only the fixed
                // tokens never matches.
                if (Tokens.Length < expStart + 2)
                    return false;
                if (!EqualsIgnoreCase(Keyword, Tokens[expStart]))
                    return false;
                ++expStart;
                return MatchTokens(Tokens, expStart);
            }
            else if (num == 1)
            {
                if (3 > Tokens.Length)
                    return false;
                if (EqualsIgnoreCase(Tag, Tokens[0]) && EqualsIgnoreCase(Keyword, Tokens[1]))
                    return MatchTokens(Tokens, 2);
            }
            else if (num == 2)
            {
                if (2 > Tokens.Length)
                    return false;
                if (EqualsIgnoreCase(Keyword, Tokens[0]))
                    return MatchTokens(Tokens, 1);
            }
            else if (num == 3)
            {
                if (1 > Tokens.Length)
                    return false;
                return MatchTokens(Tokens, 0);
            }
            return false;
        }
        /// <summary>
        /// Type 0 joins version, first and second with spliteChar, type 1 joins first and second,
        /// and type 2 returns second alone. Any other type gives Core2.ResourceKeys.ahpr().
        /// Example: type 1, "-", "a", "b" gives "a-b".
        /// </summary>
        internal static string BuildPattern(int type, string spliteChar, string version, string first, string second)
        {
            string str = Core2.ResourceKeys.ahpr();
            if (type == 2)
                str = second;
            else if (type == 1)
                str = first + spliteChar + second;
            else if (type == 0)
                str = version + spliteChar + first + spliteChar + second;
            return str;
        }
        /// <summary>
        /// The number of segments must equal the number of remaining tokens exactly. Captures are
        /// copied only after every segment has matched, so a failed match leaves Variables as it
        /// was.
        /// </summary>
        private bool MatchTokens(string[] matchLines, int start)
        {
            // Read once so that matching and capture copying work on the same segment objects.
            List<ScriptSegment> source = Segments;
            if (source.Count != matchLines.Length - start)
                return false;
            int index = start;
            foreach (ScriptSegment segment in source)
            {
                if (!MatchSegment(matchLines[index], segment))
                    return false;
                ++index;
            }
            foreach (ScriptSegment segment in source)
            {
                if (segment.HasParameters)
                {
                    foreach (string key in segment.Captures.Keys)
                        Variables.Add(key, segment.Captures[key]);
                }
            }
            return true;
        }
        /// <summary>
        /// Segments without parameters compare the token to their Name, trimmed and
        /// case-insensitive. Parameter segments use TryMatch instead, whose prefix, suffix and
        /// regex checks count case.
        /// </summary>
        private bool MatchSegment(string sourceStr, ScriptSegment pattern)
        {
            if (pattern.HasParameters)
                return pattern.TryMatch(sourceStr);
            return EqualsIgnoreCase(sourceStr, pattern.Name);
        }
        /// <summary>
        /// Both strings must be non-null, because ToLower on null throws NullReferenceException.
        /// </summary>
        private bool EqualsIgnoreCase(string charA, string charB)
        {
            return charA.ToLower().Trim() == charB.ToLower().Trim();
        }
        internal string[] Tokens
        {
            get { return tokens; }
            set { tokens = value; }
        }
        internal ZmHash Variables
        {
            get { return variables; }
            set { variables = value; }
        }
        /// <summary>
        /// Maps each declared parameter name to its type text taken after ':'. Dictionary.Add
        /// throws ArgumentException if two segments declare the same name.
        /// </summary>
        internal Dictionary<string, string> CollectValues()
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            foreach (ScriptSegment segment in Segments)
            {
                if (segment.HasParameters)
                {
                    foreach (string key in segment.Parameters.Keys)
                        dictionary.Add(key, segment.Parameters[key]);
                }
            }
            return dictionary;
        }
        /// <summary>
        /// Emits a JSON array with one object per parameter, holding its name under aknj() and its
        /// type text under ahqd().
        /// </summary>
        internal string ToJson()
        {
            Dictionary<string, string> param = CollectValues();
            JArray array = new JArray();
            foreach (string key in param.Keys)
            {
                JObject item = new JObject();
                item.Add(Core2.ResourceKeys.aknj(), key);
                item.Add(Core2.ResourceKeys.ahqd(), param[key]);
                array.Add(item);
            }
            return JsonConvert.SerializeObject(array);
        }
        /// <summary>
        /// Joins the FullText of each segment with Core2.ResourceKeys.ajsh(). The segments are
        /// built with the Language field.
        /// </summary>
        internal string Render(LanguageType languageType)
        {
            return JoinSegments(Segments);
        }
        internal static string JoinSegments(List<ScriptSegment> contents)
        {
            List<string> stringList = new List<string>();
            foreach (ScriptSegment content in contents)
                stringList.Add(content.FullText);
            return string.Join(Core2.ResourceKeys.ajsh(), stringList);
        }
        /// <summary>
        /// Fills the awbl() template from two ZmHash entries whose ajsv() fields hold awbm() and
        /// ajwg() and whose akni() fields hold the integers 1 and 5.
        /// </summary>
        internal static string BuildDefaultReplacement()
        {
            string str = Core2.ResourceKeys.awbl();
            ZmHashList list = new ZmHashList();
            ZmHash zmHash1 = new ZmHash();
            zmHash1.Add(Core2.ResourceKeys.ajsv(), Core2.ResourceKeys.awbm());
            zmHash1.Add(Core2.ResourceKeys.akni(), 1);
            list.Add(zmHash1);
            ZmHash zmHash2 = new ZmHash();
            zmHash2.Add(Core2.ResourceKeys.ajsv(), Core2.ResourceKeys.ajwg());
            zmHash2.Add(Core2.ResourceKeys.akni(), 5);
            list.Add(zmHash2);
            return ReplaceWithValues(str, list, Core2.ResourceKeys.ajsv(), Core2.ResourceKeys.akni());
        }
        /// <summary>
        /// Every match of the awbn() regex in mesg is replaced by ValueReplacer.Evaluate. tranName
        /// and tranVal name the fields that hold each entry's key and value.
        /// </summary>
        internal static string ReplaceWithValues(string mesg, ZmHashList tranList, string tranName = "name", string tranVal = "val")
        {
            ValueReplacer replacer = new ValueReplacer();
            replacer.Values = tranList;
            replacer.KeyField = tranName;
            replacer.ValueField = tranVal;
            return new Regex(Core2.ResourceKeys.awbn(), RegexOptions.None).Replace(mesg, new MatchEvaluator(replacer.Evaluate));
        }
        /// <summary>
        /// Each hash becomes its name, then ahyg(), then its value, and the pieces are joined with
        /// aklh(). Missing fields are read through ZmHash.GetStringValue.
        /// </summary>
        internal static string JoinHashes(ZmHashList hashList, string nameKey = "name", string valKey = "val")
        {
            List<string> stringList = new List<string>();
            foreach (ZmHash zmHash in hashList)
            {
                string stringValue1 = zmHash.GetStringValue(nameKey);
                string stringValue2 = zmHash.GetStringValue(valKey);
                stringList.Add(stringValue1 + Core2.ResourceKeys.ahyg() + stringValue2);
            }
            return string.Join(Core2.ResourceKeys.aklh(), stringList.ToArray());
        }
        /// <summary>
        /// Holds the lookup table and field names so that Evaluate can serve as a MatchEvaluator.
        /// </summary>
        private sealed class ValueReplacer
        {
            public ZmHashList Values;
            public string KeyField;
            public string ValueField;
            internal string Evaluate(Match match)
            {
                // Only the part of the named group before the first ':' is the key; for example
                // "x:int" looks up "x".
                string key = match.Groups[Core2.ResourceKeys.bbon()].Value.Split(':')[0];
                foreach (ZmHash hash in Values)
                {
                    string name = hash.GetStringValue(KeyField);
                    string value = hash.GetStringValue(ValueField);
                    // The first entry whose key equals the lookup key, with case counted, wins.
                    // With no match the text is replaced by ahpr().
                    if (name == key)
                        return value;
                }
                return Core2.ResourceKeys.ahpr();
            }
        }
    }
}
