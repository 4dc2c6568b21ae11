/*
 * Describes the checkbox list tag. It registers its target tag as an import output whenever that
 * tag is requested. When writing bound attributes, it adds a bound-state attribute only for
 * required lists. Its attribute write and apply overrides pass everything to the base unchanged.
 */
using System;
using System.Collections.Generic;
using HtmlAgilityPack;
using QuanoTec.Design;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.GenCode;
using Widgets;
using Core;
using Core2;

namespace Containers
{
    /// <summary>
    /// 复选框列表标签。
    /// </summary>
    [Serializable]
    internal class CheckBoxListTag : NamedTag
    {
        internal CheckBoxListTag()
        {
            SetTagStyle(ModelTagStyle.CheckBoxList);
            SetValueText(ResourceKeys.CheckBoxListTag_ValueText);
        }

        /// <summary>
        /// The empty value comes from this tag's own resource key.
        /// </summary>
        internal override string GetEmptyValue()
        {
            return ResourceKeys.CheckBoxListTag_EmptyValue;
        }

        public override TagType GetTagType()
        {
            return TagType.checkboxlist;
        }

        internal override string GetTargetTag()
        {
            // The import is added as a side effect of requesting the target tag, before the tag
            // name is returned.
            AddImportOutput(ResourceKeys.CheckBoxListTag_TargetTag);
            return ResourceKeys.CheckBoxListTag_TargetTag;
        }

        internal override void WriteAttribute(string name, string value, UiTransWriter writer, Dictionary<string, object> data, AttributeValueQuote quote)
        {
            base.WriteAttribute(name, value, writer, data, quote);
        }

        internal override void ApplyAttribute(string name, string value, AttributeValueQuote quote, HtmlNode node, HtmlNodeProcessor processor)
        {
            base.ApplyAttribute(name, value, quote, node, processor);
        }

        internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string, object> data)
        {
            base.WriteBindAttributes(writer, data);
            // A required list gets the attribute with one of two values chosen by GetIsBound; e.g.
            // a required, unbound list writes the unbound value. A list that is not required
            // writes nothing extra here.
            if (IsRequired())
            {
                WriteAttribute(ResourceKeys.CheckBoxListTag_BoundAttribute, GetIsBound() ? ResourceKeys.CheckBoxListTag_BoundValue : ResourceKeys.CheckBoxListTag_UnboundValue, writer, data, AttributeValueQuote.DoubleQuote);
            }
        }
    }
}
