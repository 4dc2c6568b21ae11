/*
 * Label component that chooses its output tag by target language and builds its children at write
 * time. ApplyAttribute fills six text fields. ParseNode applies the attributes first and, when a
 * source URL is set, puts the label inside a new tooltip component that is added to the model list
 * in its place. WriteNode turns the value binding, content text and source URL into icon, text and
 * link spans, or into plain text when neither binding nor URL is set, before the base writes the
 * node. HasContent reads those fields and the children, and decides between tag variants.
 */
using System;
using System.Collections.Generic;
using QuanoTec.Util.Com;
using HtmlAgilityPack;
using QuanoTec.Design;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Service;
using Newtonsoft.Json.Linq;
using QuanoTec.Sys.Model;
using Newtonsoft.Json;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;



namespace Widgets
{
    /// <summary>
    /// Label标签模型实现
    /// </summary>
    [Serializable]
    class LabelControl : DataAccess.ChildContainerModel
    {
        /// <summary>
        /// span组件显示的静态说明文案（python场景称为label组件）
        /// </summary>
        public string contentText = ResourceKeys.ahpr();
        /// <summary>
        /// Treated as set only when non-empty and not one of the three ResourceKeys values checked
        /// in HasValueBinding; when set, WriteNode adds an icon span.
        /// </summary>
        public string valueBinding = ResourceKeys.ahpr();
        /// <summary>
        /// A non-empty value makes ParseNode wrap the label in a tooltip and makes WriteNode add a
        /// link span.
        /// </summary>
        public string sourceUrl = ResourceKeys.ahpr();
        /// <summary>
        /// trailingText, leadingText and innerSuffix are appended to the value text of the link,
        /// icon and text spans respectively.
        /// </summary>
        internal string trailingText = ResourceKeys.ahpr();
        internal string leadingText = ResourceKeys.ahpr();
        internal string innerSuffix = ResourceKeys.ahpr();

        internal const string DefaultTitle = "label组件";

        internal LabelControl()
        {
            // Starts with the label tag style and ResourceKeys.bsng() as its value text.
            SetTagStyle(QuanoTec.Design.ModelTagStyle.Label);
            SetValueText(ResourceKeys.bsng());
        }

        internal override string GetEmptyValue()
        {
            return ResourceKeys.avze();
        }
        internal override string GetTargetTag()
        {
            // The language checks come first, so the component-HTML branch applies only to
            // languages other than FitHtml, WeiXinHtml and UniAppHtml. FitHtml always gets
            // ResourceKeys.ajuo(), and the two mini-program languages get ResourceKeys.alls() only
            // when HasContent is true.
            if (GetTransContext().Language == DallaRen.LanguageType.FitHtml)
            {
                return ResourceKeys.ajuo();
            }
            else if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml || GetTransContext().Language == DallaRen.LanguageType.UniAppHtml)
            {
                if (HasContent())
                {
                    return ResourceKeys.alls();
                }
                return ResourceKeys.ajuo();
            }
            else if (GetTransContext().IsComponentHtml)
            {
                // Component HTML uses ResourceKeys.ajxi() with content and ResourceKeys.ajtx()
                // without; every other case falls back to ResourceKeys.alls().
                if (HasContent())
                {
                    return ResourceKeys.ajxi();
                }
                return ResourceKeys.ajtx();
            }
            else
            {
                return ResourceKeys.alls();
            }
        }
        /// <summary>
        /// 是否为有意义的logo组件
        /// 1.如果说明文案有内容，则表示意义
        /// 2.如果帮助提示图标类型不是默认图标，则表示
        /// 3.如果设置了子项，则表示需要快显
        /// </summary>
        /// <returns></returns>
        public bool HasContent()
        {
            // A value binding or a source URL on its own counts as content.
            if (HasValueBinding() || HasSourceUrl())
            {
                return true;
            }
            else
            {
                if (Children.Count > 0)
                {
                    if (Children.Count > 1)
                    {
                        //如果组件还包含了其他组件则需要快显
                        return true;
                    }
                    else
                    {
                        // A single RawText child is plain text and does not count. A label holding
                        // only text gives false, while one holding one non-text child, or two
                        // children of any kind, gives true.
                        if (Children[0] is Models.RawText)
                        {
                            return false;
                        }
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 是否有配置帮助提示图标
        /// </summary>
        /// <returns></returns>
        public bool HasValueBinding()
        {
            // Each of the three compared ResourceKeys values counts as no binding, the same as
            // empty or null.
            return !string.IsNullOrEmpty(valueBinding) && valueBinding != ResourceKeys.ahvp() && valueBinding != ResourceKeys.bjim() && valueBinding != ResourceKeys.bjsl();
        }
        /// <summary>
        /// 是否配置了意义图标，通知类型，链接类型图标的messageType在H5代码里边指定
        /// </summary>
        /// <returns></returns>
        public bool HasSourceUrl()
        {
            return !string.IsNullOrEmpty(sourceUrl);
        }

        /// <summary>
        /// 解析
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="quote"></param>
        /// <param name="node"></param>
        /// <param name="processor"></param>
        internal override void ApplyAttribute(string name, string value, AttributeValueQuote quote, HtmlNode node, Core.HtmlNodeProcessor processor)
        {
            // Each TryMatchAttributeValue call tries one attribute key and its target field in
            // turn. The first match stops the chain, and only an attribute matching none of the
            // six keys goes to the base handler.
            if (!TryMatchAttributeValue(name, value, ref contentText, new string[] { ResourceKeys.bepl() }))
            {
                if (!TryMatchAttributeValue(name, value, ref valueBinding, new string[] { ResourceKeys.bnrh() }))
                {
                    if (!TryMatchAttributeValue(name, value, ref sourceUrl, new string[] { ResourceKeys.bnri() }))
                    {
                        if (!TryMatchAttributeValue(name, value, ref innerSuffix, new string[] { ResourceKeys.bnrj() }))
                        {
                            if (!TryMatchAttributeValue(name, value, ref trailingText, new string[] { ResourceKeys.braq() }))
                            {
                                if (!TryMatchAttributeValue(name, value, ref leadingText, new string[] { ResourceKeys.brar() }))
                                {
                                    base.ApplyAttribute(name, value, quote, node, processor);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 扫描输出子组件
        /// </summary>
        /// <param name="node"></param>
        /// <param name="processor"></param>
        /// <param name="models"></param>
        internal override void ParseNode(HtmlNode node, Core.HtmlNodeProcessor processor, List<BaseModel> models)
        {
            // Attributes must be applied before the check, because only ApplyAttribute fills
            // sourceUrl.
            ApplyNodeAttributes(node, processor);
            if (HasSourceUrl())
            {
                Containers.TooltipComponent tooltip = new Containers.TooltipComponent();
                // The tooltip gets the URL as its ResourceKeys.ajer() binding and holds this label
                // as its only child, so the tooltip, not the label, is added to models.
                tooltip.AddBinding(ResourceKeys.ajer(), sourceUrl, AttributeValueQuote.DoubleQuote);
                tooltip.Children.Add(this);
                models.Add(tooltip);
            }
            else
            {
                models.Add(this);
            }
        }

        /// <summary>
        /// 输出
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="context"></param>
        internal override void WriteNode(UiTransWriter writer, Dictionary<string, object> context)
        {
            // Children is changed in place before base.WriteNode renders it, so the spans added
            // here stay in the list after the call.
            if (HasValueBinding() || HasSourceUrl())
            {
                //HasValueBinding为true时一定有帮助提示图标。
                if (HasValueBinding())
                {
                    SpanContainer icon = new SpanContainer();
                    // The values ResourceKeys.ahxn(), which ResetValueBinding sets, and
                    // ResourceKeys.avyb() still produce the icon, but without a display binding.
                    if (valueBinding != ResourceKeys.ahxn() && valueBinding != ResourceKeys.avyb())
                    {
                        icon.AddDisplayBinding(valueBinding);
                    }
                    icon.SetValueText(ResourceKeys.bsnh());
                    icon.AppendValueText(leadingText);
                    icon.Children.Add(new Models.RawText(ResourceKeys.ajsi()));
                    // Inserted at index 0 so the icon comes before the existing children. The text
                    // and link spans are appended after them, giving the order icon, existing
                    // children, text, link.
                    Children.Insert(0, icon);
                }
                if (!string.IsNullOrEmpty(contentText))
                {
                    SpanContainer text = new SpanContainer();
                    text.SetValueText(ResourceKeys.bsni());
                    text.AppendValueText(innerSuffix);
                    text.Children.Add(new Models.RawText(contentText));
                    Children.Add(text);
                }
                if (HasSourceUrl())
                {
                    SpanContainer link = new SpanContainer();
                    link.SetValueText(ResourceKeys.bsnj());
                    link.AppendValueText(trailingText);
                    link.Children.Add(new Models.RawText(ResourceKeys.ajuf()));
                    Children.Add(link);
                }
            }
            else
            {
                // With no binding or URL, the content text is appended as bare text with no span;
                // an empty contentText adds nothing.
                if (!string.IsNullOrEmpty(contentText))
                {
                    Children.Add(new Models.RawText(contentText));
                }
            }
            base.WriteNode(writer, context);
        }

        /// <summary>
        /// 渲染之前
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="context"></param>
        internal override void WriteEmptyHook(UiTransWriter writer, Dictionary<string, object> context)
        {
            // Adds nothing beyond the base hook.
            base.WriteEmptyHook(writer, context);
        }
        /// <summary>
        /// 设置为自主输出样式
        /// </summary>
        internal void ResetValueBinding()
        {
            // ResourceKeys.ahxn() is not one of the keys HasValueBinding compares against; in
            // WriteNode it yields an icon span without a display binding.
            valueBinding = ResourceKeys.ahxn();
        }
    }
}
