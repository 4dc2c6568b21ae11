/*
 * Models an HTML button whose label comes from the element's inner HTML and whose optional click
 * handler is emitted differently by target. Outside React the handler is written as an action
 * attribute. For React, WriteNode instead rewrites the value text with a prefix and an effect
 * label resolved from the handler. For WeiXin, UniApp or component HTML the button uses a
 * registered button element with a label attribute; otherwise it uses the normal button view and
 * writes the label as text content.
 */
namespace Containers
{
    /// <summary>
    /// html按钮
    /// </summary>
    internal class HtmlButtonModel : App.Wrappers.InputModelBase
    {
        internal const string HtmlButtonLabel = "html按钮";
        internal override string GetEmptyValue() => Core2.ResourceKeys.HtmlButtonCaption();
        /// <summary>
        /// Set from the action attribute. When it is null or empty, neither WriteNode nor
        /// WriteBindAttributes adds any handler output.
        /// </summary>
        public string ClickHandler = Core2.ResourceKeys.DefaultText();
        internal HtmlButtonModel()
        {
            // 初始
            SetValueText(Core2.ResourceKeys.HtmlButtonSpec());
        }

        #region 转换事件
        // 类型描述
        internal override string GetTargetTag()
        {
            // Registers the button element only in this branch; the normal button view is returned
            // without registering anything.
            if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml || GetTransContext().Language == DallaRen.LanguageType.UniAppHtml || GetTransContext().IsComponentHtml == true)
            {
                RegisterComponent(Core2.ResourceKeys.ButtonElementTag());
                return Core2.ResourceKeys.ButtonElementTag();
            }

            return Core2.ResourceKeys.NormalButtonView();
        }

        internal override void WriteMeta(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            WriteStringAttribute(Core2.ResourceKeys.StyleAttr(), Style, writer, data);
            WriteStringAttribute(Core2.ResourceKeys.IconAttr(), Icon, writer, data);
        }

        internal override void WriteExtra(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            WriteStringAttribute(Core2.ResourceKeys.HintAttr(), Hint, writer, data);
        }

        internal override void WriteEmptyHook(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            if (this.GetTargetTag() == Core2.ResourceKeys.NormalButtonView())
            {
                writer.WriteString(Label);
            }
        }
        #endregion

        #region 通用方式
        internal override void ApplyNodeAttributes(HtmlAgilityPack.HtmlNode node, Core.HtmlNodeProcessor processor)
        {
            // Inner HTML is assigned to Label after the base call, even when empty, so it takes
            // precedence over a Label set during that call.
            base.ApplyNodeAttributes(node, processor); // 解析属性
                                            // 解析描述值
            Label = node.InnerHtml;
        }

        internal override void WriteLabel(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            if (GetTargetTag() != Core2.ResourceKeys.NormalButtonView())
            {
                // The normal button view gets its label from WriteEmptyHook as content instead of
                // as an attribute.
                WriteStringAttribute(Core2.ResourceKeys.LabelAttr(), Label, writer, data);
            }
        }

        internal override void WriteNode(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            if (string.IsNullOrEmpty(ClickHandler) == false)
            {
                if (GetTransContext().IsReactHtml)
                {
                    // Example: value text T and handler H produce the React prefix followed by T,
                    // with the effect label resolved for H appended.
                    SetValueText(Core2.ResourceKeys.ThisIdGroupPrefix() + GetValueText());
                    string effectLabel = App.Scripting.OperateButtonModel.ResolveEffectLabel(ClickHandler);
                    AppendValueText(effectLabel);
                }
            }

            base.WriteNode(writer, data);
        }

        internal override void WriteBindAttributes(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            if (string.IsNullOrEmpty(ClickHandler) == false)
            {
                if (GetTransContext().IsReactHtml == false)
                {
                    // For React the handler is applied in WriteNode instead, so it is not also
                    // written as an attribute.
                    WriteNonEmptyAttribute(Core2.ResourceKeys.ActionAttr(), ClickHandler, writer, data);
                }
            }

            base.WriteBindAttributes(writer, data);
        }

        internal override void ApplyAttribute(string name, string value, HtmlAgilityPack.AttributeValueQuote quote, HtmlAgilityPack.HtmlNode node, Core.HtmlNodeProcessor processor)
        {
            string handler = Core2.ResourceKeys.DefaultText();
            // Only the action attribute sets the handler; other names go on to InputModelBase.
            if (TryMatchAttributeValue(name, value, ref handler, new string[] { Core2.ResourceKeys.ActionAttr() }))
            {
                ClickHandler = handler;
                return;
            }

            base.ApplyAttribute(name, value, quote, node, processor);
        }
        #endregion
    }
}
