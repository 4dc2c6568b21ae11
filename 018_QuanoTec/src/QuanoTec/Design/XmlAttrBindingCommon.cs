/*
 * Defines design-time attribute objects that persist themselves to JSON. Each one overrides
 * SaveBindingsJson and LoadBindingsJson, calls the base first, and reads and writes its fields
 * through JsonHelper2 under fixed keys. BoolBindingAttr keeps a raw script string next to a
 * JSON-serialized StatementGroup, which its setters build from comparison or boolean invocations;
 * it can also write itself into page markup as a bound attribute. SpacingAttr turns a size and
 * four side flags into border style entries, and ExpressionAttr folds its BoolBindingAttr
 * condition into a ternary expression string. ComponentAttr aggregates the other attributes with a
 * three-level scope/group/name value map and reports whether any of them differs from its
 * defaults.
 */
using App.Codegen;
using Attributes;
using Core;
using Models;
using Nodes;
using System;
using System.Collections.Generic;
using Widgets;
using QuanoTec.Design;
using QuanoTec.Sys.Model;

namespace QuanoTec.Design
{
    /// <summary>
    /// Holds a binding as two parallel forms: the raw ScriptText and the serialized StatementGroup
    /// in DesignConfig. Each Set* method overwrites both together, while ApplyScript leaves
    /// DesignConfig alone for empty or reserved text.
    /// </summary>
    [Serializable]
    public class BoolBindingAttr : BaseAttr
    {
        /// <summary>
        /// Raw binding text, saved under key "Value". It may carry a leading ":" marker, which
        /// ApplyScript, WriteScript and ExpressionAttr.BuildExpression strip after trimming.
        /// </summary>
        internal string ScriptText = string.Empty;

        /// <summary>
        /// JSON produced by FormatScript, saved under "DesignConfig". FormatScript yields an empty
        /// string rather than null for a null group.
        /// </summary>
        internal string DesignConfig = string.Empty;

        /// <summary>
        /// Saved under the key "Scope". Apart from persistence, nothing in this class reads or
        /// writes it.
        /// </summary>
        internal string ExtraConfig = string.Empty;

        /// <summary>
        /// Writes the three string fields after the base fields. LoadBindingsJson must keep using
        /// the same three keys for a save and reload to round-trip.
        /// </summary>
        internal override void SaveBindingsJson(global::Newtonsoft.Json.Linq.JObject jobject, PreCompileWrapper lexicon_r)
        {
            base.SaveBindingsJson(jobject, lexicon_r);
            JsonHelper2.AddString(lexicon_r, ScriptText, jobject, "Value");
            JsonHelper2.AddString(lexicon_r, DesignConfig, jobject, "DesignConfig");
            JsonHelper2.AddString(lexicon_r, ExtraConfig, jobject, "Scope");
        }

        /// <summary>
        /// Mirrors SaveBindingsJson key for key. ReadFrom also routes object-valued tokens here.
        /// </summary>
        internal override void LoadBindingsJson(global::Newtonsoft.Json.Linq.JObject jobject, PreCompileWrapper lexicon_r)
        {
            base.LoadBindingsJson(jobject, lexicon_r);
            ScriptText = JsonHelper2.GetString(lexicon_r, jobject, "Value");
            DesignConfig = JsonHelper2.GetString(lexicon_r, jobject, "DesignConfig");
            ExtraConfig = JsonHelper2.GetString(lexicon_r, jobject, "Scope");
        }

        /// <summary>
        /// Inverse of FormatScript. It returns null both for null input and for text that lacks the
        /// substring "Type". The test is a plain substring check, so "Type" appearing anywhere in
        /// the text is enough to attempt parsing into a new StatementGroup.
        /// </summary>
        internal static StatementGroup ParseScript(string json)
        {
            if (json == null)
            {
                return null;
            }

            if (json.Contains("Type"))
            {
                var hash = global::com.jalvanix.ixritec.appcom.common.util.JsonHelper.JsonToHash(json);
                var result = new StatementGroup();
                result.ReadFields(hash);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Serializes the group's fields into a hash and then to JSON text. A null group gives an
        /// empty string, so DesignConfig never becomes null through this path.
        /// </summary>
        internal static string FormatScript(StatementGroup statementGroup)
        {
            if (statementGroup == null)
            {
                return string.Empty;
            }

            var hash = new global::com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            statementGroup.WriteFields(hash);
            return global::com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashToJson(hash);
        }

        /// <summary>
        /// Always returns a new instance, never null, even when the key is missing or holds another
        /// token type. A string value goes through ApplyScript. An object value is passed to
        /// LoadBindingsJson, which restores ScriptText, DesignConfig and ExtraConfig.
        /// </summary>
        internal static BoolBindingAttr ReadFrom(PreCompileWrapper wrapper, global::Newtonsoft.Json.Linq.JObject jobject, string key)
        {
            var boolBindingAttr = new BoolBindingAttr();
            var value = jobject.GetValue(key);
            if (value != null)
            {
                // Any other token type, such as a number, boolean or null, leaves the new instance
                // at its empty defaults.
                if (value.Type == global::Newtonsoft.Json.Linq.JTokenType.Object || value.Type == global::Newtonsoft.Json.Linq.JTokenType.String)
                {
                    if (value.Type == global::Newtonsoft.Json.Linq.JTokenType.String)
                    {
                        //是文本
                        var text = (string)value;
                        boolBindingAttr.ApplyScript(text);
                    }
                    else
                    {
                        // The cast cannot yield null here, because the token type was checked to
                        // be Object.
                        var jobj = value as global::Newtonsoft.Json.Linq.JObject;
                        boolBindingAttr.LoadBindingsJson(jobj, wrapper);
                    }
                }
            }
            return boolBindingAttr;
        }

        /// <summary>
        /// Stores the script verbatim in ScriptText first, even when it is one of the two reserved
        /// values. DesignConfig is rebuilt only for other non-empty text. For null, empty or
        /// reserved input, DesignConfig keeps whatever it held before.
        /// </summary>
        void ApplyScript(string script)
        {
            ScriptText = script;
            if (!string.IsNullOrEmpty(script))
            {
                // Trimming happens before the colon test, so leading spaces before ":" are
                // tolerated. The text after the colon is not trimmed again, so ": x" becomes " x".
                var ss = script.Trim();
                if (ss.StartsWith(":"))
                {
                    ss = ss.Substring(1);
                }

                // The check runs after the colon is stripped, so ":" followed by a reserved value
                // also returns early without touching DesignConfig.
                if (ss == bhb.bhc.azfz || ss == bhb.bhc.azcg)
                {
                    return;
                }

                // Input that was only ":" is empty at this point and produces no group.
                if (!string.IsNullOrEmpty(ss))
                {
                    var result = new StatementGroup();
                    // Mode 1 with a Text value stores the script as plain text. The Set* methods
                    // below instead build Mode 0 groups that carry an invocation list and an empty
                    // text.
                    result.Mode(1);
                    result.Text(ss);
                    DesignConfig = FormatScript(result);
                }
            }
        }

        /// <summary>
        /// Writes ` :propertyName="value"` into the current writer, with whitespace on both sides.
        /// Example: ScriptText "true" with defaultValue "true" writes nothing, while ":true" writes
        /// :prop="true", because the default comparison is skipped for colon-prefixed text.
        /// </summary>
        internal virtual void WriteScript(HtmlPageWriter bindinginfo_statement, string propertyName, string defaultValue)
        {
            // Empty text and a lone ":" produce no output at all.
            if (!string.IsNullOrEmpty(ScriptText) && ScriptText.Trim() != ":")
            {
                var tempValue = ScriptText.Trim();
                if (tempValue.StartsWith(":"))
                {
                    //剔除作用域
                    tempValue = tempValue.Substring(1);
                }
                else if (tempValue == defaultValue)
                {
                    // A value equal to the default is dropped, so it is not emitted as a binding.
                    tempValue = string.Empty;
                }

                // Text that was only whitespace after ":" is still non-empty here and gets
                // written.
                if (!string.IsNullOrEmpty(tempValue))
                {
                    bindinginfo_statement.CurrentWriter().WriteWhiteSpace();
                    bindinginfo_statement.CurrentWriter().WriteQuotedAttribute(":" + propertyName, tempValue, true);
                    bindinginfo_statement.CurrentWriter().WriteWhiteSpace();
                }
            }
        }
        /// <summary>
        /// False for empty text, for the reserved value azcg, and for the literals "1" and "0";
        /// true for anything else, including the other reserved value azfz. The comparisons use the
        /// untrimmed ScriptText, so " 1" counts as true.
        /// </summary>
        public bool HasTrueOrBinding
        {
            get
            {

                if (string.IsNullOrEmpty(ScriptText))
                {
                    return false;
                }

                return ScriptText != bhb.bhc.azcg && ScriptText != "1" && ScriptText != "0";
            }

        }

        /// <summary>
        /// Entry point for callers outside the class to run ApplyScript.
        /// </summary>
        internal void LoadScript(string v)
        {
            ApplyScript(v);
        }

        /// <summary>
        /// ScriptText becomes the name for true and "false" followed directly by the name for
        /// false. For example, "isOn" with false gives "falseisOn". DesignConfig holds a Mode 0,
        /// Kind 0 group with one boolean invocation for that name.
        /// </summary>
        internal void SetBoolValue(string name, bool value)
        {
            ScriptText = (value ? string.Empty : "false") + name;
            var hashData = new StatementGroup();
            hashData.Mode(0);
            hashData.Text(string.Empty);
            hashData.Caption(string.Empty);
            hashData.Kind(0);
            var item = CreateBoolInvocation(name, value);
            hashData.Invocations.Add(item);
            DesignConfig = FormatScript(hashData);
        }

        /// <summary>
        /// Builds the same single-invocation group as SetBoolValue, but takes ScriptText from the
        /// caller. The two forms are therefore not checked against each other.
        /// </summary>
        internal void SetBindingValue(string script, string name, bool value)
        {
            ScriptText = script;
            var hashData = new StatementGroup();
            hashData.Mode(0);
            hashData.Text(string.Empty);
            hashData.Caption(string.Empty);
            hashData.Kind(0);
            var item = CreateBoolInvocation(name, value);
            hashData.Invocations.Add(item);
            DesignConfig = FormatScript(hashData);
        }

        /// <summary>
        /// Builds a group with two boolean invocations, kept in the order first then second. The
        /// separated flag chooses Kind 1 over Kind 0.
        /// </summary>
        internal void SetTwoBindings(string script, bool separated, string firstName, bool firstValue, string secondName, bool secondValue)
        {
            ScriptText = script;
            var hashData = new StatementGroup();
            hashData.Mode(0);
            hashData.Text(string.Empty);
            hashData.Caption(string.Empty);
            hashData.Kind(separated ? 1 : 0);
            var firstItem = CreateBoolInvocation(firstName, firstValue);
            hashData.Invocations.Add(firstItem);
            var secondItem = CreateBoolInvocation(secondName, secondValue);
            hashData.Invocations.Add(secondItem);
            DesignConfig = FormatScript(hashData);
        }

        /// <summary>
        /// Example: name "a" and scope "b" give ScriptText "a==b", plus one comparison with
        /// operator "==", operand kind "false" and operand text "b".
        /// </summary>
        internal void SetBinding(string name, string scope)
        {
            SetFullBinding(name + "==" + scope, name, "==", "false", scope);
        }

        /// <summary>
        /// ScriptText becomes, for example, "a != b true", while the stored comparison uses
        /// operator "==" with operand kind aziz and operand text equal to scope.
        /// </summary>
        internal void SetNegatedBinding(string name, string scope)
        {
            SetFullBinding(name + " != " + scope + " true", name, "==", bhb.bhc.aziz, scope);
        }

        /// <summary>
        /// Builds a single-comparison Mode 0 group. op feeds the invocation operator, while kind
        /// and text become the Operand.
        /// </summary>
        internal void SetFullBinding(string script, string name, string op, string kind, string text)
        {
            ScriptText = script;
            var hashData = new StatementGroup();
            hashData.Mode(0);
            hashData.Text(string.Empty);
            hashData.Caption(string.Empty);
            hashData.Kind(0);
            var item = CreateComparison(name, op, kind, text);
            hashData.Invocations.Add(item);
            DesignConfig = FormatScript(hashData);
        }

        /// <summary>
        /// This helper and the next three differ only in the fixed operator ("==" or "!=") and
        /// operand kind ("true" or "false") that they pass to CreateComparison.
        /// </summary>
        Invocation CreateEqualsTrue(string name, string text)
        {
            var part = "==";
            return CreateComparison(name, part, "true", text);
        }

        Invocation CreateNotEqualsTrue(string name, string text)
        {
            var part = "!=";
            return CreateComparison(name, part, "true", text);
        }

        Invocation CreateEqualsFalse(string name, string text)
        {
            var part = "==";
            return CreateComparison(name, part, "false", text);
        }

        Invocation CreateNotEqualsFalse(string name, string text)
        {
            var part = "!=";
            return CreateComparison(name, part, "false", text);
        }

        /// <summary>
        /// The left side is a ContainerReader of kind "Input" whose path is the given name. Its
        /// column, table, schema and parameter are set explicitly to empty strings, and the right
        /// side is an Operand built from kind and text.
        /// </summary>
        Invocation CreateComparison(string name, string op, string kind, string text)
        {
            var ruleItem = new Invocation();
            ruleItem.Operator(op);
            var reader = new ContainerReader();
            reader.SetKind("Input");
            reader.SetPath(name);
            reader.SetColumn(string.Empty);
            reader.SetTable(string.Empty);
            reader.SetSchema(string.Empty);
            reader.SetParameter(string.Empty);
            ruleItem.Source = reader;

            var operand = new Operand();
            operand.Kind = kind;
            operand.Text = text;
            ruleItem.ArgumentSegments = operand;
            return ruleItem;
        }

        /// <summary>
        /// Uses the same "Input" reader as CreateComparison. The operator is one of two fixed
        /// strings chosen by value, and the argument is an Operand with no fields set.
        /// </summary>
        Invocation CreateBoolInvocation(string name, bool value)
        {
            var ruleItem = new Invocation();
            ruleItem.Operator(value ? "正真" : "虚假");

            var reader = new ContainerReader();
            reader.SetKind("Input");
            reader.SetPath(name);
            reader.SetColumn(string.Empty);
            reader.SetTable(string.Empty);
            reader.SetSchema(string.Empty);
            reader.SetParameter(string.Empty);
            ruleItem.Source = reader;

            ruleItem.ArgumentSegments = new Operand();
            return ruleItem;
        }

        /// <summary>
        /// Passes the reserved value azfz to ApplyScript. That sets ScriptText and returns early,
        /// leaving DesignConfig unchanged.
        /// </summary>
        internal void SetNoneValue()
        {
            ApplyScript(bhb.bhc.azfz);
        }

        /// <summary>
        /// Same as SetNoneValue but with azcg, the value that HasTrueOrBinding treats as false.
        /// </summary>
        internal void SetAlwaysValue()
        {
            ApplyScript(bhb.bhc.azcg);
        }

        /// <summary>
        /// Copies both forms verbatim without parsing them and leaves ExtraConfig untouched. A null
        /// argument throws NullReferenceException.
        /// </summary>
        internal void LoadFromConditions(BoolConditionsInfo conditions)
        {
            ScriptText = conditions.ScriptString;
            DesignConfig = conditions.DesignConfig;
        }
    }

    /// <summary>
    /// Plain pair of a name and a model reference with no behaviour.
    /// </summary>
    public class ScopeVariableInfo
    {
        string name;

        BaseModel target = null;

        public string Name { get => name; set => name = value; }

        public BaseModel Target { get => target; set => target = value; }
    }
}

namespace Attributes
{
    /// <summary>
    /// Persists a border size and four side flags. Left is stored under "FrameAllEnable" and Right
    /// under "FrameLeftEnable". AppendSizeParams reads those same keys into the same sides, so all
    /// three places must change together.
    /// </summary>
    class SpacingAttr : BaseAttr
    {
        internal int Size;
        internal bool Left, Top, Bottom, Right;

        internal override void SaveBindingsJson(global::Newtonsoft.Json.Linq.JObject jObject_r, PreCompileWrapper lexicon_r)
        {
            base.SaveBindingsJson(jObject_r, lexicon_r);

            JsonHelper2.AddInt(lexicon_r, Size, jObject_r, "FrameWidth");
            JsonHelper2.AddBool(lexicon_r, Left, jObject_r, "FrameAllEnable");
            JsonHelper2.AddBool(lexicon_r, Top, jObject_r, "FrameTopEnable");
            JsonHelper2.AddBool(lexicon_r, Bottom, jObject_r, "FrameBottomEnable");
            JsonHelper2.AddBool(lexicon_r, Right, jObject_r, "FrameLeftEnable");
        }
        internal override void LoadBindingsJson(global::Newtonsoft.Json.Linq.JObject jObject_r, PreCompileWrapper lexicon_r)
        {
            base.LoadBindingsJson(jObject_r, lexicon_r);
            Size = JsonHelper2.GetInt(lexicon_r, jObject_r, "FrameWidth");
            Left = JsonHelper2.GetBool(lexicon_r, jObject_r, "FrameAllEnable");
            Top = JsonHelper2.GetBool(lexicon_r, jObject_r, "FrameTopEnable");
            Bottom = JsonHelper2.GetBool(lexicon_r, jObject_r, "FrameBottomEnable");
            Right = JsonHelper2.GetBool(lexicon_r, jObject_r, "FrameLeftEnable");
        }

        /// <summary>
        /// Adds nothing unless HasAnySide is true. When all four sides are set, it adds one
        /// BorderStyle entry and stops; otherwise it adds one entry per enabled side in the order
        /// Left, Right, Top, Bottom. Dictionary.Add throws if the caller's map already holds one of
        /// these keys.
        /// </summary>
        internal void WriteSizeStyles(Dictionary<string, string> styles)
        {
            if (HasAnySide())
            {
                var size = BaseAttr.GetSizePxOrQpx(Size);
                if (Left || Top || Bottom || Right)
                {
                    if (Left && Top && Bottom && Right)
                    {
                        styles.Add("BorderStyle", size);

                        return;
                    }

                    if (Left)
                    {
                        styles.Add("BorderLeftStyle", size);
                    }

                    if (Right)
                    {
                        styles.Add("BorderRightStyle", size);
                    }

                    if (Top)
                    {
                        styles.Add("BorderTopStyle", size);
                    }

                    if (Bottom)
                    {
                        styles.Add("BorderBottomStyle", size);
                    }
                }
            }
        }

        /// <summary>
        /// Static counterpart of WriteSizeStyles that works on a raw value map and appends flat
        /// name/value pairs to items. A side whose flag is present and false gets an explicit
        /// zero-size entry, while a missing key gets none. Example: FrameAllEnable true,
        /// FrameTopEnable false and the others absent yields BorderLeftStyle=size and
        /// BorderTopStyle=GetSizePxOrQpx(0).
        /// </summary>
        internal static void AppendSizeParams(int sizeValue, List<string> items, Dictionary<string, object> values)
        {
            var size = BaseAttr.GetSizePxOrQpx(sizeValue);
            bool leftOff = false, topOff = false, bottomOff = false, rightOff = false;
            bool left = ReadFlag(values, "FrameAllEnable", ref leftOff);
            bool top = ReadFlag(values, "FrameTopEnable", ref topOff);
            bool bottom = ReadFlag(values, "FrameBottomEnable", ref bottomOff);
            bool right = ReadFlag(values, "FrameLeftEnable", ref rightOff);
            // When no flag is true, nothing is appended, even for sides that were explicitly
            // turned off. Unlike WriteSizeStyles, a zero sizeValue is not skipped.
            if (left || top || bottom || right)
            {
                if (left && top && bottom && right)
                {

                    // All four sides on collapses into a single BorderStyle pair, and the
                    // zero-size branches are never reached.
                    AddPair(items, "BorderStyle", size);

                    return;
                }

                if (left)
                {
                    AddPair(items, "BorderLeftStyle", size);
                }
                else
                {
                    if (leftOff)
                    {
                        AddPair(items, "BorderLeftStyle", BaseAttr.GetSizePxOrQpx(0));
                    }
                }

                if (right)
                {
                    AddPair(items, "BorderRightStyle", size);
                }
                else
                {
                    if (rightOff)
                    {
                        AddPair(items, "BorderRightStyle", BaseAttr.GetSizePxOrQpx(0));
                    }
                }

                if (top)
                {
                    AddPair(items, "BorderTopStyle", size);
                }
                else
                {
                    if (topOff)
                    {
                        AddPair(items, "BorderTopStyle", BaseAttr.GetSizePxOrQpx(0));
                    }
                }

                if (bottom)
                {
                    AddPair(items, "BorderBottomStyle", size);

                    return;
                }

                if (bottomOff)
                {
                    AddPair(items, "BorderBottomStyle", BaseAttr.GetSizePxOrQpx(0));
                }
            }
        }

        /// <summary>
        /// Appends the name and then the value, which keeps items in alternating name/value order.
        /// </summary>
        static void AddPair(List<string> items, string name, string value)
        {
            items.Add(name);
            items.Add(value);
        }

        /// <summary>
        /// A missing key returns false and leaves disabled as it was. A present key goes through
        /// Convert.ToBoolean, which turns a null value into false and throws FormatException for
        /// strings other than "true" or "false". Any false result sets disabled.
        /// </summary>
        static bool ReadFlag(Dictionary<string, object> values, string key, ref bool disabled)
        {
            if (values.ContainsKey(key))
            {
                var result = Convert.ToBoolean(values[key]);
                if (!result)
                {
                    disabled = true;
                }

                return result;
            }

            return false;
        }

        /// <summary>
        /// Requires a non-zero Size, so negative sizes from SetNegativeSize count, and at least one
        /// enabled side.
        /// </summary>
        internal virtual bool HasAnySide()
        {
            if (Size != 0)
            {
                if (Left || Top || Bottom || Right)
                {

                    return true;
                }
            }

            return false;
        }

        internal void SetAllSides(bool enabled)
        {
            Left = Bottom = Right = Top = enabled;
        }

        /// <summary>
        /// Setting a size also enables all four sides, so HasAnySide becomes true for any non-zero
        /// size.
        /// </summary>
        internal void SetSize(int size)
        {
            Size = size;
            SetAllSides(true);
        }

        /// <summary>
        /// Stores the negated size with all sides on; for example, 3 becomes -3.
        /// </summary>
        internal void SetNegativeSize(int size)
        {
            Size = size * -1;
            SetAllSides(true);
        }
    }

    /// <summary>
    /// Combines an operator, a BoolBindingAttr condition and two strings into an expression through
    /// BuildExpression. Value is saved under "PonitFactor" and Suffix under "PonitOffset".
    /// </summary>
    class ExpressionAttr : BaseAttr
    {
        internal string Operator = string.Empty;
        internal BoolBindingAttr Condition = new BoolBindingAttr();

        internal string Value = string.Empty;

        internal string Suffix = string.Empty;

        internal override void SaveBindingsJson(global::Newtonsoft.Json.Linq.JObject jObject_r, PreCompileWrapper lexicon_r)
        {
            base.SaveBindingsJson(jObject_r, lexicon_r);

            JsonHelper2.AddString(lexicon_r, Operator, jObject_r, "PointShape");
            // The condition is always written as a nested object. ReadFrom can load either that
            // object or a plain string.
            JsonHelper2.AddAttrAlways(lexicon_r, Condition, jObject_r, "Value");
            JsonHelper2.AddString(lexicon_r, Value, jObject_r, "PonitFactor");
            JsonHelper2.AddString(lexicon_r, Suffix, jObject_r, "PonitOffset");
        }
        internal override void LoadBindingsJson(global::Newtonsoft.Json.Linq.JObject jObject_r, PreCompileWrapper lexicon_r)
        {
            base.LoadBindingsJson(jObject_r, lexicon_r);
            Operator = JsonHelper2.GetString(lexicon_r, jObject_r, "PointShape");
            // ReadFrom never returns null, so BuildExpression can read Condition.ScriptText
            // without a null check.
            Condition = BoolBindingAttr.ReadFrom(lexicon_r, jObject_r, "Value");
            Value = JsonHelper2.GetString(lexicon_r, jObject_r, "PonitFactor");
            Suffix = JsonHelper2.GetString(lexicon_r, jObject_r, "PonitOffset");
        }

        /// <summary>
        /// Returns the trimmed Value unless Operator equals axrg; in that case it builds a ternary
        /// from the condition. Example: condition ":flag", Value "1", Suffix "2" gives
        /// "(flag?1:2)". An empty condition is treated as azcg and returns the trimmed Suffix,
        /// while azfz returns the trimmed Value.
        /// </summary>
        internal string BuildExpression()
        {
            var factor = string.IsNullOrEmpty(Value) ? string.Empty : Value.Trim();
            if (Operator == bhb.bhc.axrg)
            {
                var offset = string.IsNullOrEmpty(Suffix) ? string.Empty : Suffix.Trim();
                var value = string.IsNullOrEmpty(Condition.ScriptText) ? bhb.bhc.azcg : Condition.ScriptText.Trim();
                if (value.StartsWith(":"))
                {
                    value = value.Substring(1);
                }

                if (value == bhb.bhc.azcg)
                {
                    return offset;
                }

                if (value == bhb.bhc.azfz)
                {
                    return factor;
                }

                return "(" + value + "?" + factor + ":" + offset + ")";
            }

            return factor;
        }

        /// <summary>
        /// Sets only Operator (to bdke) and Value. Condition stays a fresh empty binding and Suffix
        /// stays empty.
        /// </summary>
        internal static ExpressionAttr CreateWithValue(string value)
        {
            return new ExpressionAttr
            {
                Operator = bhb.bhc.bdke,
                Value = value
            };
        }
    }

    /// <summary>
    /// Aggregates nested attributes plus two maps. Each nested field is saved under its own key and
    /// replaced with a default instance on load when missing.
    /// </summary>
    class ComponentAttr : BaseAttr
    {
        /// <summary>
        /// Flat string map, saved under "Response" and reloaded through GetStringMap.
        /// </summary>
        internal Dictionary<string, string> StringValues = new Dictionary<string, string>();

        /// <summary>
        /// Three-level map of scope to group to name to value. The helpers below use two scope
        /// keys, axti and aypk.
        /// </summary>
        internal Dictionary<string, Dictionary<string, Dictionary<string, object>>> ScriptValues = new Dictionary<string, Dictionary<string, Dictionary<string, object>>>();


        internal Models.AmountAttr TextField = new Models.AmountAttr();
        internal App.Codegen.StyleAttr FlowField = new App.Codegen.StyleAttr();
        internal Models.RatioAttr FlagField = new Models.RatioAttr();
        internal Models.StartSidesAttr StartField = new Models.StartSidesAttr();
        internal Models.EndSidesAttr EndField = new Models.EndSidesAttr();
        internal ContentAttr ContentField = new ContentAttr();
        internal Widgets.ModeSetting StateField = new Widgets.ModeSetting();
        internal ShareConfig OffsetField = new ShareConfig();
        internal SpacingAttr SpacingField = new SpacingAttr();

        /// <summary>
        /// Every nested attribute is written even when it holds only defaults.
        /// </summary>
        internal override void SaveBindingsJson(global::Newtonsoft.Json.Linq.JObject jobj_r, PreCompileWrapper host_r)
        {
            base.SaveBindingsJson(jobj_r, host_r);
            JsonHelper2.AddAttrAlways(host_r, TextField, jobj_r, "VerticalBar");
            JsonHelper2.AddAttrAlways(host_r, FlowField, jobj_r, "RollBar");
            JsonHelper2.AddAttrAlways(host_r, FlagField, jobj_r, "HorizontalBar");
            JsonHelper2.AddAttrAlways(host_r, StartField, jobj_r, "CornerRadius");
            JsonHelper2.AddAttrAlways(host_r, EndField, jobj_r, "Padding");
            JsonHelper2.AddDeepObjectMap(host_r, StringValues, jobj_r, "Response");
            JsonHelper2.AddDeepObjectMap(host_r, ScriptValues, jobj_r, "Variables");
            JsonHelper2.AddAttrAlways(host_r, ContentField, jobj_r, "Shadow");
            JsonHelper2.AddAttrAlways(host_r, StateField, jobj_r, "Touch");
            JsonHelper2.AddAttrAlways(host_r, OffsetField, jobj_r, "GradientAngle");
            JsonHelper2.AddAttrAlways(host_r, SpacingField, jobj_r, "ShowFrame");
        }

        /// <summary>
        /// GetAttr can yield null for a missing key. The attribute fields below are replaced with
        /// defaults in that case, because HasAnyChange dereferences them. JObject reads by key, so
        /// the read order need not match the write order.
        /// </summary>
        internal override void LoadBindingsJson(global::Newtonsoft.Json.Linq.JObject jobj_r, PreCompileWrapper host_r)
        {
            base.LoadBindingsJson(jobj_r, host_r);
            TextField = JsonHelper2.GetAttr<AmountAttr>(host_r, jobj_r, "VerticalBar") ?? new AmountAttr();
            FlagField = JsonHelper2.GetAttr<RatioAttr>(host_r, jobj_r, "HorizontalBar") ?? new RatioAttr();
            StartField = JsonHelper2.GetAttr<StartSidesAttr>(host_r, jobj_r, "CornerRadius") ?? new StartSidesAttr();
            EndField = JsonHelper2.GetAttr<EndSidesAttr>(host_r, jobj_r, "Padding") ?? new EndSidesAttr();
            FlowField = JsonHelper2.GetAttr<StyleAttr>(host_r, jobj_r, "RollBar");
            if (FlowField == null)
            {
                FlowField = new StyleAttr();
            }

            // HasAnyChange reads Count on both maps, so these loads must yield non-null
            // dictionaries.
            StringValues = JsonHelper2.GetStringMap(host_r, jobj_r, "Response");
            ScriptValues = JsonHelper2.GetDeepObjectMap(host_r, jobj_r, "Variables");
            ContentField = JsonHelper2.GetAttr<ContentAttr>(host_r, jobj_r, "Shadow");
            if (ContentField == null)
            {
                ContentField = new ContentAttr();
            }

            StateField = JsonHelper2.GetAttr<Widgets.ModeSetting>(host_r, jobj_r, "Touch");
            if (StateField == null)
            {
                StateField = new Widgets.ModeSetting();
            }


            OffsetField = JsonHelper2.GetAttr<ShareConfig>(host_r, jobj_r, "GradientAngle");
            if (OffsetField == null)
            {
                OffsetField = new ShareConfig();
            }

            SpacingField = JsonHelper2.GetAttr<SpacingAttr>(host_r, jobj_r, "ShowFrame");
            if (SpacingField == null)
            {
                SpacingField = new SpacingAttr();
            }
        }

        /// <summary>
        /// Returns true at the first check that finds a non-default value, in the order listed. A
        /// value of 2 in TextField.Index, StateField.ModeValue, FlowField.Index or FlagField.Kind
        /// counts as a change; AmountAttr.SetAmountText sets that value for TextField. Any
        /// non-empty map also counts as a change.
        /// </summary>
        internal bool HasAnyChange()
        {
            if (TextField.Index == 2)
            {
                return true;
            }

            if (StateField.ModeValue == 2)
            {
                return true;
            }

            if (FlowField.Index == 2)
            {
                return true;
            }

            if (FlagField.Kind == 2)
            {
                return true;
            }

            if (EndField.HasAnyValue())
            {
                return true;
            }

            if (StartField.HasAnyValue())
            {
                return true;
            }

            if (StateField.HasItems())
            {
                return true;
            }

            if (OffsetField.HasShareType())
            {
                return true;
            }

            if (SpacingField.HasAnySide())
            {
                return true;
            }

            if (ContentField.HasContent())
            {
                return true;
            }

            if (StringValues.Count > 0)
            {
                return true;
            }

            if (ScriptValues.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Walks scope, group and then name. A miss at any level returns false, and nothing is
        /// inserted.
        /// </summary>
        internal bool ContainsScript(string scope, string group, string name)
        {
            if (ScriptValues.ContainsKey(scope))
            {
                var rootScopeVariables = ScriptValues[scope];
                if (rootScopeVariables.ContainsKey(group))
                {
                    if (rootScopeVariables[group].ContainsKey(name))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Assigns value only on success, so the caller's initial value survives a false return.
        /// </summary>
        internal bool TryGetScript(string scope, string group, string name, ref object value)
        {
            if (ScriptValues.ContainsKey(scope))
            {
                var rootScopeVariables = ScriptValues[scope];
                if (rootScopeVariables.ContainsKey(group))
                {
                    var scopeVariables = rootScopeVariables[group];
                    if (scopeVariables.ContainsKey(name))
                    {
                        value = scopeVariables[name];
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Looks up the value in the axti scope.
        /// </summary>
        internal bool TryGetDefaultScript(string group, string name, ref object value)
        {
            return TryGetScript(bhb.bhc.axti, group, name, ref value);
        }

        /// <summary>
        /// Looks up the value in the aypk scope.
        /// </summary>
        internal bool TryGetGlobalScript(string group, string name, ref object value)
        {
            return TryGetScript(bhb.bhc.aypk, group, name, ref value);
        }

        internal double GetStartWidth()
        {
            object value = null;
            if (TryGetGlobalScript("CornerRadius", "Left", ref value))
            {
                return Convert.ToDouble(value);
            }

            return StartField.Right;
        }

        /// <summary>
        /// An aypk-scope value at CornerRadius/Top overrides StartField.Top.
        /// </summary>
        internal double GetEndWidth()
        {
            object value = null;
            if (TryGetGlobalScript("CornerRadius", "Top", ref value))
            {
                return Convert.ToDouble(value);
            }

            return StartField.Top;
        }

        /// <summary>
        /// Same lookup as GetStartWidth, but in the axti scope.
        /// </summary>
        internal double GetStartSize()
        {
            object value = null;
            if (TryGetDefaultScript("CornerRadius", "Left", ref value))
            {
                return Convert.ToDouble(value);
            }

            return StartField.Right;
        }

        /// <summary>
        /// Same lookup as GetEndWidth, but in the axti scope.
        /// </summary>
        internal double GetEndSize()
        {
            object value = null;
            if (TryGetDefaultScript("CornerRadius", "Top", ref value))
            {
                return Convert.ToDouble(value);
            }

            return StartField.Top;
        }

        /// <summary>
        /// Creates missing scope and group levels on the way down and overwrites any existing value
        /// for the name. A null key at any level throws ArgumentNullException from the dictionary.
        /// </summary>
        internal void SetScriptValue(string scope, string group, string name, object value)
        {
            var scopeVariables = new Dictionary<string, Dictionary<string, object>>();
            if (ScriptValues.ContainsKey(scope))
            {
                scopeVariables = ScriptValues[scope];
            }
            else
            {
                ScriptValues.Add(scope, scopeVariables);
            }

            var variables = new Dictionary<string, object>();
            if (scopeVariables.ContainsKey(group))
            {
                variables = scopeVariables[group];
            }
            else
            {
                scopeVariables.Add(group, variables);
            }

            if (variables.ContainsKey(name))
            {
                variables[name] = value;
            }
            else
            {
                variables.Add(name, value);
            }
        }

        internal void SetDefaultValue(string group, string name, object value)
        {
            SetScriptValue(bhb.bhc.axti, group, name, value);
        }

        internal void SetGlobalValue(string group, string name, object value)
        {
            SetScriptValue(bhb.bhc.aypk, group, name, value);
        }

        /// <summary>
        /// Stores the value under group "Touch" in the axti scope.
        /// </summary>
        internal void SetScriptAttr(string name, object value)
        {
            SetScriptValue(bhb.bhc.axti, "Touch", name, value);
        }

        /// <summary>
        /// Stores the value under group "Touch" in the aypk scope.
        /// </summary>
        internal void SetGlobalScriptAttr(string name, object value)
        {
            SetScriptValue(bhb.bhc.aypk, "Touch", name, value);
        }
    }
}

namespace Models
{
    /// <summary>
    /// Adds one double on top of TextOptions, saved under "Gap".
    /// </summary>
    class RatioAttr : TextOptions
    {
        internal double Ratio;

        internal override void SaveBindingsJson(global::Newtonsoft.Json.Linq.JObject jobj_r, PreCompileWrapper host_r)
        {
            base.SaveBindingsJson(jobj_r, host_r);
            JsonHelper2.AddDouble(host_r, Ratio, jobj_r, "Gap");
        }
        internal override void LoadBindingsJson(global::Newtonsoft.Json.Linq.JObject jobj_r, PreCompileWrapper host_r)
        {
            base.LoadBindingsJson(jobj_r, host_r);
            Ratio = JsonHelper2.GetDouble(host_r, jobj_r, "Gap");
        }
    }

    /// <summary>
    /// Adds one double on top of ItemOptions, also saved under "Gap".
    /// </summary>
    class AmountAttr : ItemOptions
    {
        internal double Amount;

        internal override void SaveBindingsJson(global::Newtonsoft.Json.Linq.JObject jobj_r, PreCompileWrapper host_r)
        {
            base.SaveBindingsJson(jobj_r, host_r);
            JsonHelper2.AddDouble(host_r, Amount, jobj_r, "Gap");
        }
        internal override void LoadBindingsJson(global::Newtonsoft.Json.Linq.JObject jobj_r, PreCompileWrapper host_r)
        {
            base.LoadBindingsJson(jobj_r, host_r);
            Amount = JsonHelper2.GetDouble(host_r, jobj_r, "Gap");
        }

        /// <summary>
        /// Setting Index to 2 is the value that ComponentAttr.HasAnyChange treats as a change for
        /// TextField.
        /// </summary>
        internal void SetAmountText(string label)
        {
            Index = 2;
            Label = label;
        }
    }

    /// <summary>
    /// Adds no members; ComponentAttr holds one as StartField, which the width and size getters
    /// read.
    /// </summary>
    class StartSidesAttr : SideValuesAttr
    {

    }

    /// <summary>
    /// Adds no members; ComponentAttr holds one as EndField, saved under "Padding".
    /// </summary>
    class EndSidesAttr : SideValuesAttr
    {

    }
}

namespace Attributes
{
    /// <summary>
    /// Two strings, saved as Title under "Width" and Subtitle under "AspectRatio".
    /// </summary>
    class ContentAttr : BaseAttr
    {
        internal string Title = string.Empty;
        internal string Subtitle = string.Empty;

        internal override void SaveBindingsJson(global::Newtonsoft.Json.Linq.JObject jobj_r, PreCompileWrapper host_r)
        {
            base.SaveBindingsJson(jobj_r, host_r);

            JsonHelper2.AddString(host_r, Title, jobj_r, "Width");
            JsonHelper2.AddString(host_r, Subtitle, jobj_r, "AspectRatio");
        }

        internal override void LoadBindingsJson(global::Newtonsoft.Json.Linq.JObject jobj_r, PreCompileWrapper host_r)
        {
            base.LoadBindingsJson(jobj_r, host_r);
            Title = JsonHelper2.GetString(host_r, jobj_r, "Width");
            Subtitle = JsonHelper2.GetString(host_r, jobj_r, "AspectRatio");
        }

        /// <summary>
        /// Either string being non-empty counts, including text that is only whitespace.
        /// </summary>
        internal virtual bool HasContent()
        {
            if (!string.IsNullOrEmpty(Title))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(Subtitle))
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Four doubles, saved with Left under "All" and Right under "Left". Load uses the same
    /// mapping.
    /// </summary>
    class SideValuesAttr : BaseAttr
    {
        internal double Left;

        internal double Top;

        internal double Bottom;

        internal double Right;

        internal override void SaveBindingsJson(global::Newtonsoft.Json.Linq.JObject jobj_r, PreCompileWrapper host_r)
        {
            base.SaveBindingsJson(jobj_r, host_r);

            JsonHelper2.AddDouble(host_r, Left, jobj_r, "All");

            JsonHelper2.AddDouble(host_r, Top, jobj_r, "Top");

            JsonHelper2.AddDouble(host_r, Bottom, jobj_r, "Bottom");

            JsonHelper2.AddDouble(host_r, Right, jobj_r, "Left");
        }
        internal override void LoadBindingsJson(global::Newtonsoft.Json.Linq.JObject jobj_r, PreCompileWrapper host_r)
        {
            base.LoadBindingsJson(jobj_r, host_r);
            Left = JsonHelper2.GetDouble(host_r, jobj_r, "All");
            Top = JsonHelper2.GetDouble(host_r, jobj_r, "Top");
            Bottom = JsonHelper2.GetDouble(host_r, jobj_r, "Bottom");
            Right = JsonHelper2.GetDouble(host_r, jobj_r, "Left");
        }
        public void SetAllValues(double value)
        {
            Left = value;
            Top = value;
            Bottom = value;
            Right = value;
        }

        /// <summary>
        /// Any non-zero side counts. NaN also counts, because NaN != 0 is true.
        /// </summary>
        internal virtual bool HasAnyValue()
        {
            if (Left != 0)
            {
                return true;
            }

            if (Right != 0)
            {
                return true;
            }

            if (Bottom != 0)
            {
                return true;
            }

            if (Top != 0)
            {
                return true;
            }

            return false;
        }
    }
}
