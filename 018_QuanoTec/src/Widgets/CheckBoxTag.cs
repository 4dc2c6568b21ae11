/*
 * Models a checkbox tag with a checked flag that chooses its target tag in native HTML output.
 * Parsed type attributes are dropped, because WriteBindAttributes always writes its own type
 * attribute. After writing, the enabled flag is derived from the target tag.
 */
using System;
using System.Collections.Generic;
using HtmlAgilityPack;
using QuanoTec.Design;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.GenCode;
using Models;
using Core;
using Core2;

namespace Widgets
{
    /// <summary>
    /// 复选框标签。
    /// </summary>
    [Serializable]
    internal partial class CheckBoxTag : ComponentModel2
    {
        /// <summary>
        /// Set through SetChecked and read by GetTargetTag only in native HTML output.
        /// </summary>
        private bool isChecked;
        internal CheckBoxTag()
        {
            SetTagStyle(ModelTagStyle.CheckBox);
            SetValueText(ResourceKeys.CheckBoxTag_ValueText);
        }

        internal override string GetEmptyValue()
        {
            return ResourceKeys.CheckBoxTag_EmptyValue;
        }

        public override TagType GetTagType()
        {
            return TagType.checkbox;
        }

        public bool IsChecked()
        {
            return isChecked;
        }

        internal void SetChecked(bool value)
        {
            isChecked = value;
        }

        internal override string GetTargetTag()
        {
            if (GetTransContext().IsNativeHtml)
            {
                // A checked native checkbox maps to the app target tag, and an unchecked one maps
                // to the checkbox tag.
                if (IsChecked())
                {
                    return ResourceKeys.TargetTag_App;
                }
                return ResourceKeys.CheckBoxTag_TargetTag;
            }
            if (GetTransContext().IsWeiXinHtml)
            {
                // WeiXin output also registers the checkbox tag as used before returning it.
                AddUseOutput(ResourceKeys.CheckBoxTag_TargetTag);
            }
            return ResourceKeys.CheckBoxTag_TargetTag;
        }

        internal override void WriteAttribute(string name, string value, UiTransWriter writer, Dictionary<string, object> data, AttributeValueQuote quote)
        {
            base.WriteAttribute(name, value, writer, data, quote);
        }

        internal override void ApplyAttribute(string name, string value, AttributeValueQuote quote, HtmlNode node, HtmlNodeProcessor processor)
        {
            // The type attribute is ignored here; WriteBindAttributes writes a fixed type value
            // instead.
            if (name != ResourceKeys.AttributeName_Type)
            {
                base.ApplyAttribute(name, value, quote, node, processor);
            }
        }

        internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string, object> data)
        {
            base.WriteBindAttributes(writer, data);
            WriteSpace(writer);
            WriteAttribute(ResourceKeys.AttributeName_Type, ResourceKeys.CheckBoxTag_TargetTag, writer, data, AttributeValueQuote.DoubleQuote);
            // Enabled unless the target is the app tag: native and checked gives false, and every
            // other case gives true. This call runs GetTargetTag again, including its WeiXin
            // registration.
            isEnabled = GetTargetTag() != ResourceKeys.TargetTag_App;
        }
    }
}
