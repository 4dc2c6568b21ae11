/*
 * Builds and merges style rules. ScriptBuilder collects rule lines and a target device type. The
 * static JoinStyles turns two selector strings into one combined name. A StyleMerger instance
 * merges style dictionaries into a default set or into named groups.
 */
using System.Collections.Generic;
using Core2;
using Utilities;
using QuanoTec.Sys.Model;

namespace DataAccess2
{
    internal class ScriptBuilder
    {
        /// <summary>
        /// If RuleKey parses as a device type, that type is recorded and no line is added.
        /// Otherwise Dot plus the trimmed key is added as a new line.
        /// </summary>
        internal static void ParseDeviceLine(ScriptBuilder builder, string RuleKey)
        {
            DeviceType device = DeviceDetector.ParseDeviceType(RuleKey);
            if (device == DeviceType.None)
            {
                builder.lines.Add(ResourceKeys.Dot + RuleKey.Trim());
                return;
            }
            builder.deviceType = device;
        }
        internal void ParseLine(string RuleKey)
        {
            ParseDeviceLine(this, RuleKey);
        }
        internal void AddLine(string RuleKey)
        {
            this.lines.Add(RuleKey.Trim());
        }
        internal void AddPrefixedLine(string RuleKey)
        {
            this.lines.Add(ResourceKeys.OtherProp + RuleKey.Trim());
        }
        /// <summary>
        /// Appends StyleValueConn and exp to the newest line. It does nothing when no line exists
        /// yet.
        /// </summary>
        internal void AppendToLastLine(string exp)
        {
            if (this.lines.Count > 0)
            {
                this.lines[this.lines.Count - 1] = this.lines[this.lines.Count - 1] + ResourceKeys.StyleValueConn + exp;
            }
        }
        internal string JoinLines()
        {
            return string.Join(ResourceKeys.SelchildSpace, this.lines);
        }
        /// <summary>
        /// Ends the newest line with ScssRuleEnd. It has no effect on an empty builder.
        /// </summary>
        internal void AppendLineEnd()
        {
            if (this.lines.Count > 0)
            {
                this.lines[this.lines.Count - 1] = this.lines[this.lines.Count - 1] + ResourceKeys.ScssRuleEnd;
            }
        }
        /// <summary>
        /// Stays All until ParseDeviceLine recognises a device; a later recognised device replaces
        /// it.
        /// </summary>
        internal DeviceType deviceType = DeviceType.All;
        internal List<string> lines = new List<string>();
    }
    internal class StyleMerger
    {
        /// <summary>
        /// Removes Dot and SelchildSpace from both parts. The first part goes through
        /// ToCamelCaseWithHyphen, and the second is camel-cased with its first letter upper-cased
        /// before being appended. A null or empty CombineStyle leaves only the converted first
        /// part.
        /// </summary>
        internal static string JoinStyles(string NormalStyle, string CombineStyle)
        {
            string AllStyle = NormalStyle.Trim().Replace(ResourceKeys.Dot, ResourceKeys.Empty()).Replace(ResourceKeys.SelchildSpace, ResourceKeys.Empty());
            AllStyle = CaseConverter.ToCamelCaseWithHyphen(AllStyle);
            if (!string.IsNullOrEmpty(CombineStyle))
            {
                string Apend = CombineStyle.Trim().Replace(ResourceKeys.Dot, ResourceKeys.Empty()).Replace(ResourceKeys.SelchildSpace, ResourceKeys.Empty());
                Apend = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(Apend));
                AllStyle += Apend;
            }
            return AllStyle;
        }
        /// <summary>
        /// An empty key merges into DefaultStyles, and a known key merges into its group, with
        /// incoming values replacing existing ones. An unknown key stores the given dictionary
        /// itself, so later merges into that key change the caller's dictionary.
        /// </summary>
        internal void MergeStyleGroup(string StyleKey, Dictionary<string, object> StyleDefs)
        {
            if (string.IsNullOrEmpty(StyleKey))
            {
                this.MergeInto(this.DefaultStyles, StyleDefs);
                return;
            }
            if (this.StyleGroups.ContainsKey(StyleKey))
            {
                this.MergeInto(this.StyleGroups[StyleKey], StyleDefs);
                return;
            }
            this.StyleGroups.Add(StyleKey, StyleDefs);
        }
        private void MergeInto(Dictionary<string, object> oldStyle, Dictionary<string, object> newStyle)
        {
            // A null or empty newStyle leaves oldStyle unchanged.
            if (newStyle != null && newStyle.Count > 0)
            {
                foreach (string key in newStyle.Keys)
                {
                    if (oldStyle.ContainsKey(key))
                    {
                        oldStyle[key] = newStyle[key];
                    }
                    else
                    {
                        oldStyle.Add(key, newStyle[key]);
                    }
                }
            }
        }
        public Dictionary<string, object> DefaultStyles = new Dictionary<string, object>();
        public Dictionary<string, object> PageStyles = new Dictionary<string, object>();
        public Dictionary<string, object> GlobalStyles = new Dictionary<string, object>();
        public Dictionary<string, Dictionary<string, object>> StyleGroups = new Dictionary<string, Dictionary<string, object>>();
    }
}
