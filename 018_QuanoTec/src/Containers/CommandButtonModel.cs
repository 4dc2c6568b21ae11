/*
 * Models a command button built on FormElementBase. The command-type attribute is parsed into
 * caption, which becomes the button's click binding during output unless WriteBinding has already
 * written a binding loaded from JSON text. That JSON binding's path gets the caption appended, and
 * it sets hasValueBinding. hasValueBinding is only read in WriteBindAttributes, so it suppresses
 * the click binding only if WriteBinding ran first on the same instance. Bindings whose names
 * start with the loading prefix get extra handling for UniApp, and attributes bound to the frame
 * update-loading key are renamed per target language.
 */
namespace Containers
{
    /// <summary>
    /// 命令按钮
    /// </summary>
    internal class CommandButtonModel : App.Wrappers.FormElementBase
    {
        internal const string CommandLabel = "命令按钮";
        /// <summary>
        /// Command-type value from markup, read through GetCaption.
        /// </summary>
        private string caption; // 同名函数调用
        /// <summary>
        /// Set by WriteBinding when a binding loads from JSON text. It is never cleared in this
        /// class, so it stays set for later writes.
        /// </summary>
        private bool hasValueBinding; // 有子节点
        internal override string GetEmptyValue() => Core2.ResourceKeys.CmdButtonCaption();
        internal CommandButtonModel()
        {
            // 初始函数
            SetValueText(Core2.ResourceKeys.DefaultText());

            SetTagStyle(QuanoTec.Design.ModelTagStyle.CmdButton);
        }
        /// <summary>
        /// Registers and returns the command-button tag on every call. The tag comparisons in
        /// WriteElement2, WriteEmptyHook and WriteAttribute all compare against this value.
        /// </summary>
        internal override string GetTargetTag()
        {
            RegisterComponent(Core2.ResourceKeys.CmdButtonTag());
            return Core2.ResourceKeys.CmdButtonTag();
        }

        #region 转换事件
        internal override void WriteBindAttributes(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            base.WriteBindAttributes(writer, data);

            // 生命周期事件 
            // 子节点事件优先，覆盖生命周期事件
            if (hasValueBinding == false && string.IsNullOrEmpty(GetCaption()) == false)
            {
                // Example: with a caption set and no JSON binding written, a click binding whose
                // value is the caption is emitted. If WriteBinding already set the flag, nothing
                // is added here.
                WriteValueBinding(Core2.ResourceKeys.ButtonClickEvent(), GetCaption(), HtmlAgilityPack.AttributeValueQuote.DoubleQuote, writer, data);
            }
        }
        #endregion

        #region 类型描述
        /// <summary>
        /// Skips the label attribute when the target tag equals the normal button view;
        /// WriteEmptyHook then writes InnerText as element content instead.
        /// </summary>
        internal override void WriteElement2(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            if (this.GetTargetTag() != Core2.ResourceKeys.NormalButtonView())
            {
                base.WriteElement2(writer, data);
            }
        }
        /// <summary>
        /// There are three cases. The normal button view writes InnerText as text. The
        /// command-button and button-element tags write nothing. Any other tag falls back to the
        /// base, which writes the children.
        /// </summary>
        internal override void WriteEmptyHook(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            if (this.GetTargetTag() == Core2.ResourceKeys.NormalButtonView())
            {
                writer.WriteString(InnerText);
            }
            else if (!(this.GetTargetTag() == Core2.ResourceKeys.CmdButtonTag() || this.GetTargetTag() == Core2.ResourceKeys.ButtonElementTag()))
            {
                base.WriteEmptyHook(writer, data);
            }
        }
        #endregion

        #region 通用方式
        internal override void WriteBinding(Core.BindingEntry binding, QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            // LoadFromJsonText decides the branch. A name it accepts is written once as a value
            // binding and never reaches the base WriteBinding.
            if (LoadFromJsonText(binding.GetBindingName()))
            {
                // 父节点处理
                hasValueBinding = true;

                // 保持原本的描述
                string path = binding.GetPath();
                if (string.IsNullOrEmpty(GetCaption()) == false)
                {
                    // Example: binding path P and caption C give P, then the dot separator, then
                    // C. With no caption, P is written as is.
                    path = path + Core2.ResourceKeys.DotSeparator() + GetCaption();
                }
                WriteValueBinding(binding.GetBindingName(), path, HtmlAgilityPack.AttributeValueQuote.DoubleQuote, writer, data);

            }
            else if (IsLoadingBinding(binding.GetBindingName()) == true)
            {
                if (GetTransContext().Language == DallaRen.LanguageType.UniAppHtml)
                {
                    // 替换属性
                    Core.BindingEntry copy = binding.Clone();
                    // For UniApp, a clone with every occurrence of the loading prefix replaced by
                    // the default text is written first. Cloning leaves the caller's binding
                    // unchanged.
                    copy.SetBindingName(copy.GetBindingName().Replace(Core2.ResourceKeys.LoadingPrefix(), Core2.ResourceKeys.DefaultText()));

                    base.WriteBinding(copy, writer, data);
                }

                // Runs for every language, so UniApp output gets both the rewritten copy and the
                // original binding.
                base.WriteBinding(binding, writer, data);
            }
            else
            {
                base.WriteBinding(binding, writer, data);
            }
        }
        /// <summary>
        /// Returns false for a null name; otherwise returns true only when the name starts with the
        /// loading prefix.
        /// </summary>
        private bool IsLoadingBinding(string bindingName)
        {
            if (bindingName != null && bindingName.StartsWith(Core2.ResourceKeys.LoadingPrefix()) == true)
            {
                return true;
            }

            return false;
        }
        internal override void WriteAttribute(string name, string value, QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data, HtmlAgilityPack.AttributeValueQuote quote = HtmlAgilityPack.AttributeValueQuote.DoubleQuote)
        {
            if (this.GetTargetTag() != Core2.ResourceKeys.NormalButtonView())
            {
                // Only an attribute bound to the frame update-loading key is renamed. WeiXin gets
                // a fixed loading attribute name, and every other language gets the root element
                // name plus the update-handle method name. The value passes through unchanged.
                if (IsBindKey(name, Core2.ResourceKeys.FrameUpdateLoading()))
                {
                    if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
                    {
                        name = Core2.ResourceKeys.WeiXinLoadingAttr();
                    }
                    else
                    {
                        name = GetTransContext().GetRootElement() + Core2.ResourceKeys.UpdateHandleMethod();
                    }
                }
            }

            base.WriteAttribute(name, value, writer, data, quote);
        }
        #endregion

        #region 解析xmui
        internal override void ApplyNodeAttributes(HtmlAgilityPack.HtmlNode node, Core.HtmlNodeProcessor processor)
        {
            base.ApplyNodeAttributes(node, processor);

            // 解析描述值
            string innerHtml = node.InnerHtml;
            // Only inner HTML with non-whitespace content replaces InnerText. Because this runs
            // after the base call, it takes precedence over a label set during that call.
            if (string.IsNullOrEmpty(innerHtml) == false && string.IsNullOrWhiteSpace(innerHtml) == false)
            {
                InnerText = innerHtml;
            }
        }
        internal override void ApplyAttribute(string name, string value, HtmlAgilityPack.AttributeValueQuote quote, HtmlAgilityPack.HtmlNode node, Core.HtmlNodeProcessor processor)
        {
            string matched = Core2.ResourceKeys.DefaultText();
            // Either the long or the short command-type name sets the caption. Other names go on
            // to FormElementBase.
            if (TryMatchAttributeValue(name, value, ref matched, new string[] { Core2.ResourceKeys.CmdTypeAttr(), Core2.ResourceKeys.CmdTypeAttrShort() }))
            {
                SetCaption(matched);
                return;
            }

            base.ApplyAttribute(name, value, quote, node, processor);
        }
        #endregion

        internal string GetCaption()
        {
            return caption;
        }
        internal void SetCaption(string value)
        {
            caption = value;
        }
    }
}
