/*
 * Models a button tag whose type, text, style and event handler are taken from parsed attributes
 * and rewritten for the current output context. Native HTML output gets type and text attributes,
 * and WeiXin output gets a title. Other outputs get a kind attribute only when the type differs
 * from the default. The event handler becomes an event binding, and the enabled flag is set before
 * the base writes the remaining bound attributes.
 */
using System;
using System.Collections.Generic;
using HtmlAgilityPack;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.GenCode;
using Models;
using Core;
using Core2;

namespace Widgets
{
    /// <summary>
    /// 按钮标签。
    /// </summary>
    [Serializable]
    internal partial class ButtonTag : ComponentModel2
    {
        private string buttonType;
        private string buttonText;
        private string eventHandler;
        public ButtonTag()
        {
            buttonType = ResourceKeys.ButtonTag_DefaultType;
            eventHandler = ResourceKeys.DefaultText();
            buttonText = ResourceKeys.DefaultText();
        }

        /// <summary>
        /// Four attribute names are consumed here and never reach the base: event, text, style
        /// (passed to SetStyleClass) and type. Every other attribute goes to the base.
        /// </summary>
        internal override void ApplyAttribute(string name, string value, AttributeValueQuote quote, HtmlNode node, HtmlNodeProcessor processor)
        {
            if (name == ResourceKeys.ButtonTag_EventAttribute)
            {
                eventHandler = value;
                return;
            }
            if (name == ResourceKeys.ButtonTag_TextAttribute)
            {
                buttonText = value;
                return;
            }
            if (name == ResourceKeys.ButtonTag_StyleAttribute)
            {
                SetStyleClass(value);
                return;
            }
            if (name == ResourceKeys.AttributeName_Type)
            {
                buttonType = value;
                return;
            }
            base.ApplyAttribute(name, value, quote, node, processor);
        }

        internal override BindingEntry AddBinding(string name, string value, AttributeValueQuote quote = AttributeValueQuote.DoubleQuote)
        {
            return base.AddBinding(name, value, quote);
        }

        internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string, object> data)
        {
            WriteSpace(writer);
            // The branches are exclusive, so at most one of the three attribute sets is written;
            // e.g. a WeiXin button writes only a title carrying the button text.
            if (GetTransContext().IsNativeHtml)
            {
                WriteAttribute(ResourceKeys.AttributeName_Type, buttonType, writer, data, AttributeValueQuote.DoubleQuote);
                WriteSpace(writer);
                WriteAttribute(ResourceKeys.ButtonTag_TextAttribute, buttonText, writer, data, AttributeValueQuote.DoubleQuote);
            }
            else if (GetTransContext().IsWeiXinHtml)
            {
                WriteAttribute(ResourceKeys.ButtonTag_TitleAttribute, buttonText, writer, data, AttributeValueQuote.DoubleQuote);
                WriteSpace(writer);
            }
            else if (buttonType != ResourceKeys.ButtonTag_DefaultType)
            {
                WriteAttribute(ResourceKeys.ButtonTag_KindAttribute, buttonType, writer, data, AttributeValueQuote.DoubleQuote);
            }
            // An empty handler, which is the default, adds no event binding.
            if (!string.IsNullOrEmpty(eventHandler))
            {
                base.AddEventBinding(eventHandler);
            }
            // Native HTML leaves the button disabled and other contexts enable it; the flag is
            // assigned before the base call, which runs last.
            isEnabled = !GetTransContext().IsNativeHtml;
            base.WriteBindAttributes(writer, data);
        }

        internal override void WriteEmptyHook(UiTransWriter writer, Dictionary<string, object> data)
        {
            // The text is written as element content only when the context is not native and also
            // reports IsNotNativeHtml; native output already carries the text as an attribute.
            if (!GetTransContext().IsNativeHtml && GetTransContext().IsNotNativeHtml)
            {
                writer.WriteString(buttonText);
            }
        }

        public override TagType GetTagType()
        {
            return TagType.Button;
        }

        internal override string GetTargetTag()
        {
            // Native HTML maps to the app target tag; in every other context the tag name is the
            // default button type key.
            if (GetTransContext().IsNativeHtml)
            {
                return ResourceKeys.TargetTag_App;
            }
            return ResourceKeys.ButtonTag_DefaultType;
        }
    }
}
