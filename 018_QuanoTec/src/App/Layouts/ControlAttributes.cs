/*
 * Attribute set for a form-style control. It holds caption, size, flags, values with their source
 * fields, options, two conditional bindings and custom script and style, and round-trips all of
 * them through JSON after the base attributes. GetValueByKey and GetSourceByKey pick a value field
 * and its matching source field using the same three keys, falling back to the default pair.
 * GetBindingExpression turns the binding condition's script into an expression string, or empty.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Text;
using QuanoTec.Design;

namespace App.Layouts
{
    /// <summary>
    /// 1.0界面设计的控制基类
    /// </summary>
    internal class ControlAttributes : BaseAttr
    {
        /// <summary>
        /// Every string field starts as ahpr; LoadBindingsJson overwrites each one with the loaded
        /// value, with no fallback.
        /// </summary>
        internal string Category = Core2.ResourceKeys.ahpr();

        internal string Caption = Core2.ResourceKeys.ahpr();

        internal string Tooltip = Core2.ResourceKeys.ahpr();

        /// <summary>
        /// Width and Height start at 150, but LoadBindingsJson replaces them with whatever GetInt
        /// returns for their keys.
        /// </summary>
        internal int Width = 150;

        internal int Height = 150;

        /// <summary>
        /// The flags start false by language default and are read back as stored.
        /// </summary>
        internal bool IsEnabled;

        internal bool IsReadOnly;

        internal bool IsRequired;

        internal string Name = Core2.ResourceKeys.ahpr();

        internal string Label = Core2.ResourceKeys.ahpr();

        internal string Placeholder = Core2.ResourceKeys.ahpr();

        internal string HelpText = Core2.ResourceKeys.ahpr();

        internal string DefaultValue = Core2.ResourceKeys.ahpr();

        internal string AlternateValue = Core2.ResourceKeys.ahpr();

        internal string ExtraValue = Core2.ResourceKeys.ahpr();

        /// <summary>
        /// LoadBindingsJson replaces this with whatever ReadFrom returns; GetBindingExpression
        /// allows it to be null.
        /// </summary>
        internal BoolBindingAttr BindingCondition = new BoolBindingAttr();

        internal string AlternateSource = Core2.ResourceKeys.ahpr();

        internal string HelpTextSource = Core2.ResourceKeys.ahpr();

        internal string DefaultValueSource = Core2.ResourceKeys.ahpr();

        internal string OptionsText = Core2.ResourceKeys.ahpr();

        internal string OptionsSource = Core2.ResourceKeys.ahpr();

        internal string ExtraSource = Core2.ResourceKeys.ahpr();

        internal BoolBindingAttr EnabledCondition = new BoolBindingAttr();

        internal string CustomScript = Core2.ResourceKeys.ahpr();

        internal string CustomStyle = Core2.ResourceKeys.ahpr();

        /// <summary>
        /// amcn gives ExtraValue, ajwr gives HelpText and awzl gives AlternateValue. Any other key,
        /// including null, gives DefaultValue. GetSourceByKey uses the same keys, so each value
        /// stays paired with its source.
        /// </summary>
        internal string GetValueByKey(string key)
        {
            if (key == Core2.ResourceKeys.amcn())
            {
                return ExtraValue;
            }
            if (key == Core2.ResourceKeys.ajwr())
            {
                return HelpText;
            }
            if (key == Core2.ResourceKeys.awzl())
            {
                return AlternateValue;
            }
            return DefaultValue;
        }

        /// <summary>
        /// Returns empty when the condition is null, its script is empty, or the trimmed script is
        /// exactly aiyi. Derived classes may override this.
        /// </summary>
        internal virtual string GetBindingExpression()
        {
            if (BindingCondition != null && !string.IsNullOrEmpty(BindingCondition.ScriptText) && BindingCondition.ScriptText.Trim() != Core2.ResourceKeys.aiyi())
            {
                string expression = BindingCondition.ScriptText.Trim();
                // The prefix check comes first, so a script starting with aiyi loses its first
                // character and never reaches the ahxn check. Example: aiyi followed by "a.b"
                // yields "a.b".
                if (expression.StartsWith(Core2.ResourceKeys.aiyi()))
                {
                    return expression.Substring(1);
                }
                // A trimmed script equal to ahxn also means no expression.
                if (expression == Core2.ResourceKeys.ahxn())
                {
                    return string.Empty;
                }
                return expression;
            }
            return string.Empty;
        }

        /// <summary>
        /// Same key order and default as GetValueByKey, returning the matching source field instead
        /// of the value.
        /// </summary>
        internal string GetSourceByKey(string key)
        {
            if (key == Core2.ResourceKeys.amcn())
            {
                return ExtraSource;
            }
            if (key == Core2.ResourceKeys.ajwr())
            {
                return HelpTextSource;
            }
            if (key == Core2.ResourceKeys.awzl())
            {
                return AlternateSource;
            }
            return DefaultValueSource;
        }

        internal override void SaveBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            // Every key written here is read back by LoadBindingsJson. Write order differs from
            // read order, but only the keys have to match.
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddString(wrapper, Caption, json, Core2.ResourceKeys.ajwu());
            Core.JsonHelper2.AddString(wrapper, Tooltip, json, Core2.ResourceKeys.ajdw());
            Core.JsonHelper2.AddString(wrapper, Category, json, Core2.ResourceKeys.ahqd());
            Core.JsonHelper2.AddInt(wrapper, Width, json, Core2.ResourceKeys.akej());
            Core.JsonHelper2.AddInt(wrapper, Height, json, Core2.ResourceKeys.bnqq());
            Core.JsonHelper2.AddBool(wrapper, IsEnabled, json, Core2.ResourceKeys.bnqr());
            Core.JsonHelper2.AddBool(wrapper, IsReadOnly, json, Core2.ResourceKeys.bnqs());
            Core.JsonHelper2.AddBool(wrapper, IsRequired, json, Core2.ResourceKeys.bnqt());
            Core.JsonHelper2.AddString(wrapper, Name, json, Core2.ResourceKeys.bnqu());
            Core.JsonHelper2.AddString(wrapper, Label, json, Core2.ResourceKeys.bnqv());
            Core.JsonHelper2.AddString(wrapper, Placeholder, json, Core2.ResourceKeys.bnqw());
            Core.JsonHelper2.AddString(wrapper, DefaultValue, json, Core2.ResourceKeys.bnqx());
            Core.JsonHelper2.AddString(wrapper, AlternateValue, json, Core2.ResourceKeys.bnqy());
            Core.JsonHelper2.AddString(wrapper, HelpText, json, Core2.ResourceKeys.bnqz());
            Core.JsonHelper2.AddString(wrapper, AlternateSource, json, Core2.ResourceKeys.bnra());
            Core.JsonHelper2.AddString(wrapper, HelpTextSource, json, Core2.ResourceKeys.bnrb());
            Core.JsonHelper2.AddString(wrapper, DefaultValueSource, json, Core2.ResourceKeys.bnrc());
            Core.JsonHelper2.AddString(wrapper, OptionsText, json, Core2.ResourceKeys.bnrd());
            Core.JsonHelper2.AddString(wrapper, OptionsSource, json, Core2.ResourceKeys.bnre());
            Core.JsonHelper2.AddString(wrapper, ExtraSource, json, Core2.ResourceKeys.bnrf());
            Core.JsonHelper2.AddString(wrapper, ExtraValue, json, Core2.ResourceKeys.bnrg());
            // The two conditions go through AddAttrAlways rather than AddString and are read back
            // with BoolBindingAttr.ReadFrom under the same keys.
            Core.JsonHelper2.AddAttrAlways(wrapper, BindingCondition, json, Core2.ResourceKeys.bjni());
            Core.JsonHelper2.AddAttrAlways(wrapper, EnabledCondition, json, Core2.ResourceKeys.bnrh());
            Core.JsonHelper2.AddString(wrapper, CustomScript, json, Core2.ResourceKeys.bnri());
            Core.JsonHelper2.AddString(wrapper, CustomStyle, json, Core2.ResourceKeys.bnrj());
        }

        internal override void LoadBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            // Base attributes load first, then each field is overwritten in turn. No defaults are
            // restored, so the initial 150 sizes and ahpr strings remain only if the getters
            // return them.
            base.LoadBindingsJson(json, wrapper);
            Tooltip = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.ajdw());
            Caption = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.ajwu());
            Category = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.ahqd());
            Width = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.akej());
            Height = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.bnqq());
            IsEnabled = Core.JsonHelper2.GetBool(wrapper, json, Core2.ResourceKeys.bnqr());
            IsReadOnly = Core.JsonHelper2.GetBool(wrapper, json, Core2.ResourceKeys.bnqs());
            IsRequired = Core.JsonHelper2.GetBool(wrapper, json, Core2.ResourceKeys.bnqt());
            Name = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bnqu());
            Label = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bnqv());
            Placeholder = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bnqw());
            AlternateValue = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bnqy());
            DefaultValue = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bnqx());
            HelpText = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bnqz());
            AlternateSource = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bnra());
            HelpTextSource = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bnrb());
            DefaultValueSource = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bnrc());
            OptionsText = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bnrd());
            OptionsSource = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bnre());
            ExtraSource = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bnrf());
            ExtraValue = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bnrg());
            // Both conditions are replaced by the object ReadFrom returns, not updated in place.
            BindingCondition = BoolBindingAttr.ReadFrom(wrapper, json, Core2.ResourceKeys.bjni());
            CustomStyle = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bnrj());
            EnabledCondition = BoolBindingAttr.ReadFrom(wrapper, json, Core2.ResourceKeys.bnrh());
            CustomScript = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bnri());
        }
    }
}
