/*
 * Abstract base for generated view components that turns parsed HTML attributes into output
 * bindings. ApplyAttribute runs during parsing and fills bodyValue, dataBinding,
 * hasTemplateBinding and templateExpression. WriteBindAttributes later reads those fields to emit
 * a two-way binding and, for block components that are not already wrapped, a generated binding
 * built from templateExpression. Subclasses such as NamedTag and ContainerTag set isWrapped and
 * override IsBlock, and these two values decide whether that generated binding appears.
 */
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using Core2;

namespace Models
{
    /// <summary>
    /// 组件模型（包含主动和被动两类）
    /// 输出divWebview的组件基类
    /// </summary>
    [System.Serializable]
    abstract class ComponentModel2 : QuanoTec.Design.BaseModel, DataAccess2.FieldSource
    {
        /// <summary>
        /// 支持直接返回视图HTML的内容。
        /// </summary>
        private string styleClass;
        /// <summary>
        /// 是否有icon组件
        /// </summary>
        public bool isWrapped;
        /// <summary>
        /// 组件的js逻辑写的div-webview样式名
        /// </summary>
        private string textContent;

        /// <summary>
        /// 输出主块方向webview
        /// 
        /// 是否输出webview代码，如果是后台方向的元素中的文案带webview特殊化的文案符号的时候，
        /// 最好将这个组件改为span组件。
        /// </summary>
        internal bool hasTemplateBinding;

        /// <summary>
        /// Holds the raw value of the ResourceKeys.bowm() attribute; ApplyAttribute copies it into
        /// the text content.
        /// </summary>
        protected string bodyValue = string.Empty;
        /// <summary>
        /// id-异步关联视图ID
        /// </summary>
        protected string dataBinding = string.Empty;
        /// <summary>
        /// 输出view的vid标识，用于局部刷新视图的标识
        /// </summary>
        internal string templateExpression = ResourceKeys.ahpr();

        internal ComponentModel2()
        {
        }

        public abstract TagType GetTagType();

        public string GetStyleClass()
        {
            return styleClass;
        }
        public void SetStyleClass(string value)
        {
            styleClass = value;
        }
        /// <summary>
        /// 是否支持webview输出。
        /// </summary>
        /// <returns></returns>
        public virtual bool IsBlock()
        {
            // Base components are not blocks, so WriteBindAttributes generates the template
            // binding only in subclasses that return true here.
            return false;
        }

        internal virtual string GetTextContent()
        {
            return textContent;
        }
        internal virtual void SetTextContent(string value)
        {
            textContent = value;
        }
        internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string, object> context)
        {
            // A separating space is written before any attribute this method emits.
            WriteSpace(writer);
            if (!string.IsNullOrEmpty(dataBinding))
            {
                AddTwoWayBinding(ResourceKeys.bjmo(), dataBinding);
            }
            if (hasTemplateBinding)
            {
                //识别webview的DSL语法，并自动转换为icon子控件
                if (IsBlock() && !isWrapped)
                {
                    ComponentModel2 self = this;
                    Core.BindingEntry entry = new Core.BindingEntry();
                    entry.SetBindingName(ResourceKeys.bowl());
                    // The path is ResourceKeys.aqcf() + templateExpression +
                    // SheetCodeGenerator.LeadingText + ResourceKeys.aqcg(). When
                    // templateExpression came from the ResourceKeys.aizf() attribute, its
                    // surrounding braces and whitespace have already been stripped.
                    entry.SetPath(ResourceKeys.aqcf() + templateExpression + DataAccess2.SheetCodeGenerator.LeadingText + ResourceKeys.aqcg());
                    self.WriteBinding(entry, writer, context);
                }
            }
            // Base attributes are written after the bindings added here.
            base.WriteBindAttributes(writer, context);
        }

        internal override void ApplyAttribute(string name, string value, AttributeValueQuote quote, HtmlNode node, Core.HtmlNodeProcessor processor)
        {
            // Matched body and data-binding attributes are consumed here and not forwarded to the
            // base handler; every other attribute reaches base.ApplyAttribute.
            if (TryMatchAttributeValue(name, value, ref bodyValue, new string[] { ResourceKeys.bowm() }))
            {
                SetTextContent(bodyValue);
            }
            else if (TryMatchAttributeValue(name, value, ref dataBinding, new string[] { ResourceKeys.bown() }))
            {

            }
            else
            {
                if (name == ResourceKeys.aizf() || name == ResourceKeys.aqfi() || name == ResourceKeys.bowo())
                {
                    string expression = value;
                    // The two dedicated template attributes always enable template binding. The
                    // ResourceKeys.aizf() attribute does so only when ResourceKeys.aqcg() occurs
                    // after its first character, because IndexOf > 0 rejects both position 0 and
                    // -1.
                    if (name == ResourceKeys.aqfi() || name == ResourceKeys.bowo() || value.IndexOf(ResourceKeys.aqcg()) > 0)
                    {
                        //是支持动态数据的webview语法
                        hasTemplateBinding = true;
                        if (name == ResourceKeys.aqfi() || name == ResourceKeys.bowo())
                        {
                            templateExpression = expression;
                        }
                        else
                        {
                            // Example: " {{user}} " becomes "{{user}}", then "{{user", then
                            // "user", and stays "user" after the final Trim.
                            templateExpression = expression.Trim().Trim('}').Trim('{').Trim();
                        }
                    }
                }
                base.ApplyAttribute(name, value, quote, node, processor);
            }
        }

    }

}
