/*
 * Holds the five text parts of a boolean condition script and converts them to and from one string
 * joined by AppEnvironment.SplitMethodScript, always in the order script, other, edit type, design
 * config, script config. InitializeScript builds a StatementGroup holding a single Invocation,
 * which reads the given path through a ContainerReader. It stores that group as JSON in
 * DesignConfig. LoadDesignConfig and CreateFromString produce DesignConfig from text parsed by
 * StatementGroup.CreateFromText instead. GetLeadingPart is a static helper that returns the first
 * separated part of a joined string.
 */
using System;
using Core2;
using Nodes;
using QuanoTec.Util.Com;
using QuanoTec.Sys.Global;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;

namespace QuanoTec.Sys.Model
{
    public class BoolConditionsInfo
    {
        /// <summary>
        /// Every part starts as ResourceKeys.EmptyText() except EditType, so an unset part never
        /// adds null to the joined string.
        /// </summary>
        string scriptString = ResourceKeys.EmptyText();
        public string ScriptString
        {
            get
            {
                return scriptString;
            }
            set
            {
                scriptString = value;
            }
        }

        string otherString = ResourceKeys.EmptyText();
        public string OtherString
        {
            get
            {
                return otherString;
            }
            set
            {
                otherString = value;
            }
        }        

        /// <summary>
        /// EditType alone starts at ResourceKeys.DefaultEditType. A ParseFromString input with
        /// fewer than three parts therefore leaves this default in place.
        /// </summary>
        string editType = ResourceKeys.DefaultEditType;
        public string EditType
        {
            get
            {
                return editType;
            }
            set
            {
                editType = value;
            }
        }

        string designConfig =  ResourceKeys.EmptyText();
        public string DesignConfig
        {
            get
            {
                return designConfig;
            }
            set
            {
                designConfig = value;
            }
        }

        string scriptConfig = ResourceKeys.EmptyText();
        public string ScriptConfig
        {
            get
            {
                return scriptConfig;
            }
            set
            {
                scriptConfig = value;
            }
        }


        /// <summary>
        /// Produces exactly four separators between the five parts, in the same order
        /// ParseFromString reads them. A part that itself contains the separator would shift every
        /// later part when the string is read back.
        /// </summary>
        public string JoinMethodString()
        {
            return ScriptString + AppEnvironment.SplitMethodScript + OtherString + AppEnvironment.SplitMethodScript + EditType + AppEnvironment.SplitMethodScript + DesignConfig + AppEnvironment.SplitMethodScript + ScriptConfig;
        }

        /// <summary>
        /// Null or empty input leaves all five parts unchanged. Otherwise parts are assigned only
        /// as far as the split reaches, so "a&lt;sep&gt;b" sets ScriptString to "a" and OtherString
        /// to "b" and keeps the current EditType, DesignConfig and ScriptConfig. Any pieces after
        /// the fifth are ignored.
        /// </summary>
        public void ParseFromString(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return;
            }
            var split = str.Split(AppEnvironment.SplitMethodScript);
            ScriptString = split[0];
            if (split.Length>1)
            {
                OtherString = split[1];
                if (split.Length > 2)
                {
                    EditType = split[2];
                    if (split.Length > 3)
                    {
                        DesignConfig = split[3];
                        if (split.Length > 4)
                        {
                            ScriptConfig = split[4];
                        }
                    }

                }
            }
        }

        internal void InitializeScript(string json, bool hide)
        {
            // When hide is true, ScriptString is the bare json. Otherwise
            // ResourceKeys.ConditionPrefix is put in front of it.
            ScriptString = (hide ? ResourceKeys.EmptyText() : ResourceKeys.ConditionPrefix) + json;
            // The group is configured through its setter-style calls before the single condition
            // invocation is added and the whole group is serialized.
            var section = new StatementGroup();
            section.Separator(SNO.NEW);
            section.Kind(0);
            section.Caption(ResourceKeys.EmptyText());
            section.Text(ResourceKeys.BoolConditionText);
            section.Mode(0);

            var bt = GetConditionInfo(json, hide);
            section.Invocations.Add(bt);
            DesignConfig = SerializeRequest(section);
        }

        /// <summary>
        /// Builds the one invocation used by InitializeScript. Its target is the hidden or shown
        /// condition target, chosen by hide. Its source is a ContainerReader whose path is the json
        /// text, with column, table, schema and parameter left as empty text. It also gets an empty
        /// Operand as its argument segments.
        /// </summary>
        Invocation GetConditionInfo(string json, bool hide)
        {
            var bt = new Invocation();
            bt.Target(hide ? ResourceKeys.HiddenConditionTarget : ResourceKeys.ShownConditionTarget);
            var tester = new ContainerReader();
            tester.SetKind(ResourceKeys.ConditionReaderKind);
            tester.SetPath(json);
            tester.SetColumn(ResourceKeys.EmptyText());
            tester.SetTable(ResourceKeys.EmptyText());
            tester.SetSchema(ResourceKeys.EmptyText());
            tester.SetParameter(ResourceKeys.EmptyText());
            bt.Source = tester;

            bt.ArgumentSegments = new Operand();

            return bt;
        }

        /// <summary>
        /// Returns empty text for a null group. Otherwise the group writes its fields into a
        /// ZmHash, and JsonHelper turns that hash into the JSON string stored in DesignConfig.
        /// </summary>
        internal static string SerializeRequest(StatementGroup section)
        {
            if (section == null)
            {
                return ResourceKeys.EmptyText();
            }
            ZmHash hash = new ZmHash();
            section.WriteFields(hash);
            return JsonHelper.HashToJson(hash);
        }

        /// <summary>
        /// For null, empty or whitespace input this returns hide as lowercase text, "true" or
        /// "false", taken from bool.ToString(). Otherwise it returns the text before the first
        /// separator, or the whole string when no separator is present.
        /// </summary>
        internal static string GetLeadingPart(string otherString, bool hide)
        {
            if (string.IsNullOrEmpty(otherString) || string.IsNullOrWhiteSpace(otherString))
            {
                return hide.ToString().ToLower();
            }
            if (otherString.Contains(AppEnvironment.SplitMethodScript))
            {
                return otherString.Split(AppEnvironment.SplitMethodScript)[0];
            }
            return otherString;
        }

        internal void LoadDesignConfig(string str)
        {
            // Should CreateFromText return null, SerializeRequest turns that into empty text for
            // DesignConfig.
            var section = StatementGroup.CreateFromText(str);
            DesignConfig = SerializeRequest(section);
            // ScriptString keeps the raw input text, while DesignConfig holds its re-serialized
            // JSON form.
            ScriptString = str;
        }

        /// <summary>
        /// The new instance gets ScriptString and DesignConfig from the text. OtherString, EditType
        /// and ScriptConfig stay at their field defaults.
        /// </summary>
        internal static BoolConditionsInfo CreateFromString(string str)
        {
            BoolConditionsInfo result = new BoolConditionsInfo();
            result.LoadDesignConfig(str);
            return result;
        }
    }
}
