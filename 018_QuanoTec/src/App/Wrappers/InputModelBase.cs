/*
 * Base class for input-style buttons. It stores the label, header, hint, icon and style parsed
 * from markup attributes and writes them back through a fixed template. WriteBindAttributes writes
 * the header itself and then calls the empty virtual hooks WriteLabel, WriteMeta and WriteExtra in
 * that order. FormButtonModel, HtmlButtonModel and NativeButtonModel override these hooks to emit
 * the remaining fields.
 */
namespace App.Wrappers
{
    /// <summary>
    /// 组合按钮
    /// </summary>
    internal class InputModelBase : DataAccess.ChildContainerModel
    {
        /// <summary>
        /// Label value, set by the label constructors or by the short label, long label or value
        /// attribute.
        /// </summary>
        public string Label = Core2.ResourceKeys.DefaultText(); // 存值用
        public string Header = Core2.ResourceKeys.DefaultText();
        public string Hint = Core2.ResourceKeys.DefaultText();
        public string Icon = Core2.ResourceKeys.DefaultText();
        public string Style = Core2.ResourceKeys.DefaultText();

        internal InputModelBase()
        {
        }

        internal InputModelBase(string label) : this()
        {
            Label = label;
        }
        /// <summary>
        /// Constructor chain: the label is set first, and then an event binding named eventName is
        /// added.
        /// </summary>
        internal InputModelBase(string label, string eventName) : this(label)
        {
            this.AddEventBinding(eventName);
        }

        internal override void WriteBindAttributes(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            base.WriteBindAttributes(writer, data);

            // 头部区域
            WriteBoundAttribute(Core2.ResourceKeys.HeaderAttr(), Header, writer, data);

            // The hooks run after the header, in label, meta, extra order. Here they write
            // nothing, so a subclass that overrides none of them emits only the header and the
            // base attributes.
            WriteLabel(writer, data);

            WriteMeta(writer, data);

            WriteExtra(writer, data);
        }

        internal virtual void WriteMeta(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {

        }
        internal virtual void WriteExtra(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {

        }
        internal virtual void WriteLabel(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {

        }

        internal override void WriteAttribute(string name, string value, QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data, HtmlAgilityPack.AttributeValueQuote quote = HtmlAgilityPack.AttributeValueQuote.DoubleQuote)
        {
            base.WriteAttribute(name, value, writer, data, quote);
        }

        internal override void ApplyAttribute(string name, string value, HtmlAgilityPack.AttributeValueQuote quote, HtmlAgilityPack.HtmlNode node, Core.HtmlNodeProcessor processor)
        {
            string header = Core2.ResourceKeys.DefaultText();
            if (TryMatchAttributeValue(name, value, ref header, new string[] { Core2.ResourceKeys.HeaderAttr() }))
            {
                Header = header;
                return;
            }

            string label = Core2.ResourceKeys.DefaultText();
            // Three names map to Label, including the plain value attribute, which FormButtonModel
            // writes back out for the native button tag.
            if (TryMatchAttributeValue(name, value, ref label, new string[] { Core2.ResourceKeys.LabelAttrShort(), Core2.ResourceKeys.LabelAttr(), Core2.ResourceKeys.ValueAttr() }))
            {
                Label = label;
                return;
            }

            string hint = Core2.ResourceKeys.DefaultText();
            if (TryMatchAttributeValue(name, value, ref hint, new string[] { Core2.ResourceKeys.HintAttr() }))
            {
                Hint = hint;
                return;
            }

            string icon = Core2.ResourceKeys.DefaultText();
            if (TryMatchAttributeValue(name, value, ref icon, new string[] { Core2.ResourceKeys.IconAttr(), Core2.ResourceKeys.IconAttrShort() }))
            {
                Icon = icon;
                return;
            }

            string style = Core2.ResourceKeys.DefaultText();
            // Style accepts the long or the short name. Unmatched names fall through to the base
            // class.
            if (TryMatchAttributeValue(name, value, ref style, new string[] { Core2.ResourceKeys.StyleAttr(), Core2.ResourceKeys.StyleAttrShort() }))
            {
                Style = style;
                return;
            }

            base.ApplyAttribute(name, value, quote, node, processor);
        }
    }
}
