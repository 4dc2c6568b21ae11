/*
 * Holds one '/'-separated piece of a script pattern: a literal Prefix, a Body of literal text plus
 * code generated for each declared parameter, and a Suffix. ScriptPattern.ParseSegments fills it
 * in text order through AppendLiteral, DeclareParameter and SetSuffix, after setting Language and
 * IsTopLevel, which AppendCode reads. TryMatch strips Prefix and Suffix, runs Body as a regex and
 * stores the value of each named group in Captures, while FullText joins the three parts for
 * rendering.
 */
using System.Collections.Generic;
using DallaRen;

namespace Core
{
    internal class ScriptSegment
    {
        private string name;
        private string prefix;
        private string suffix;
        /// <summary>
        /// Null until TryMatch first succeeds, then replaced on each later success. A failed match
        /// leaves the old value in place.
        /// </summary>
        private Dictionary<string, string> captures;
        private LanguageType language;
        internal string Name
        {
            get { return name; }
            set { name = value; }
        }
        internal string Prefix
        {
            get { return prefix; }
            set { prefix = value; }
        }
        internal string Suffix
        {
            get { return suffix; }
            set { suffix = value; }
        }
        /// <summary>
        /// Empty or null Prefix and Suffix are skipped, while Body is always included.
        /// </summary>
        internal string FullText
        {
            get
            {
                string str = Core2.ResourceKeys.ahpr();
                if (!string.IsNullOrEmpty(Prefix))
                    str += Prefix;
                string str2 = str + Body;
                if (!string.IsNullOrEmpty(Suffix))
                    str2 += Suffix;
                return str2;
            }
        }
        internal Dictionary<string, string> Captures
        {
            get { return captures; }
            set { captures = value; }
        }
        /// <summary>
        /// Example "count:Int" gives key "count" and type "int"; only the type is trimmed and
        /// lowercased. Without ':' the type is aizl(), and declaring the same name twice in one
        /// segment throws ArgumentException.
        /// </summary>
        internal void DeclareParameter(string pattern)
        {
            string[] strArray = pattern.Trim().Split(':');
            string key = strArray[0];
            string text = strArray.Length > 1 ? strArray[1].Trim().ToLower() : Core2.ResourceKeys.aizl();
            Parameters.Add(key, text);
            AppendCode(key, text);
        }
        /// <summary>
        /// First picks a type fragment, with four type values selecting a different one. It then
        /// wraps that fragment by language: the eight script languages drop the key, non-top-level
        /// WinCSharp and WinJava use the aiyn/aiyi form (Java also swapping ajsg() for akaw()),
        /// WinPHP drops the fragment, and all others use the awbs/aihj form. TryMatch uses Body as
        /// its regex, so the branch taken here decides what a token must look like.
        /// </summary>
        internal void AppendCode(string key, string type)
        {
            string str = Core2.ResourceKeys.awbo();
            if (!IsTopLevel && Language == LanguageType.WinCSharp)
                str = Core2.ResourceKeys.awbp();
            if (type == Core2.ResourceKeys.ahwb() || type == Core2.ResourceKeys.ahwg() || type == Core2.ResourceKeys.aizk() || type == Core2.ResourceKeys.awbq())
            {
                if (!IsTopLevel && Language == LanguageType.WinCSharp)
                    str = Core2.ResourceKeys.ahwb();
                else
                    str = Core2.ResourceKeys.awbr();
            }
            string str2 = Core2.ResourceKeys.awbs() + key + Core2.ResourceKeys.aihj() + str + Core2.ResourceKeys.aixb();
            if (Language == LanguageType.WeiXinScript || Language == LanguageType.WeexScript || Language == LanguageType.ReactNativeScript || Language == LanguageType.WebVueScript || Language == LanguageType.WebReactScript || Language == LanguageType.UniAppScript || Language == LanguageType.MobiVueScript || Language == LanguageType.WinVueScript)
                str2 = Core2.ResourceKeys.aiwz() + str + Core2.ResourceKeys.aixb();
            else if (!IsTopLevel && Language == LanguageType.WinCSharp)
                str2 = Core2.ResourceKeys.aiyn() + key + Core2.ResourceKeys.aiyi() + str + Core2.ResourceKeys.ahoy();
            else if (Language == LanguageType.WinJava)
                str2 = Core2.ResourceKeys.aiyn() + key + Core2.ResourceKeys.aiyi() + str.Replace(Core2.ResourceKeys.ajsg(), Core2.ResourceKeys.akaw()) + Core2.ResourceKeys.ahoy();
            else if (Language == LanguageType.WinPHP)
                str2 = Core2.ResourceKeys.aihh() + key + Core2.ResourceKeys.aihj();
            Body = Body + str2;
        }
        /// <summary>
        /// Before any parameter is declared, the text replaces Prefix rather than adding to it.
        /// After that it goes into Body as raw regex text, so any regex metacharacters in it act as
        /// syntax.
        /// </summary>
        internal void AppendLiteral(string value)
        {
            if (Parameters.Count > 0)
                Body += value;
            else
                Prefix = value;
        }
        internal void SetSuffix(string value)
        {
            Suffix = value;
        }
        internal bool HasParameters
        {
            get { return Parameters.Count > 0; }
        }
        /// <summary>
        /// Example: with Prefix "a" and Suffix "c", the input "a5c" is reduced to "5" before the
        /// regex runs. Regex.Match may match anywhere in the value unless Body anchors itself. A
        /// parameter with no group of its name captures an empty string.
        /// </summary>
        internal bool TryMatch(string value)
        {
            if (!string.IsNullOrEmpty(Prefix))
            {
                if (value.StartsWith(Prefix))
                    value = value.Substring(Prefix.Length, value.Length - Prefix.Length);
                else
                    return false;
            }
            if (!string.IsNullOrEmpty(Suffix))
            {
                if (value.EndsWith(Suffix))
                    value = value.Substring(0, value.Length - Suffix.Length);
                else
                    return false;
            }
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(value, Body);
            if (match.Success)
            {
                Captures = new Dictionary<string, string>();
                foreach (string key in Parameters.Keys)
                    Captures.Add(key, match.Groups[key].Value);
                return true;
            }
            return false;
        }
        internal LanguageType Language
        {
            get { return language; }
            set { language = value; }
        }
        /// <summary>
        /// Parameters maps each declared name to its lowercased type text, and HasParameters counts
        /// it. IsTopLevel starts true until ParseSegments sets it.
        /// </summary>
        internal string Body = Core2.ResourceKeys.ahpr();
        internal Dictionary<string, string> Parameters = new Dictionary<string, string>();
        internal bool IsTopLevel = true;
    }
}
