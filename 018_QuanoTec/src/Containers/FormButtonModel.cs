/*
 * Models a form button on InputModelBase. The target language picks the tag: WeiXin, UniApp or
 * component HTML use a registered button element, and anything else uses a native button tag.
 * WriteLabel writes the label as a value attribute for the native tag and as a label attribute
 * otherwise.
 */
namespace Containers
{
    /// <summary>
    /// 表单按钮
    /// </summary>
    internal class FormButtonModel : App.Wrappers.InputModelBase
    {
        internal const string FormButtonLabel = "表单按钮";
        internal override string GetEmptyValue() => Core2.ResourceKeys.FormButtonCaption();
        internal FormButtonModel()
        {
            // 初始
            SetValueText(Core2.ResourceKeys.FormButtonSpec());

            // Clears a flag inherited from the base class.
            isEnabled = false;
        }

        #region 转换事件
        internal override string GetTargetTag()
        {
            // The component is registered only in this branch; the native tag is returned without
            // registering anything.
            if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml || GetTransContext().Language == DallaRen.LanguageType.UniAppHtml || GetTransContext().IsComponentHtml == true)
            {
                RegisterComponent(Core2.ResourceKeys.ButtonElementTag());
                return Core2.ResourceKeys.ButtonElementTag();
            }

            return Core2.ResourceKeys.NativeButtonTag();
        }
        internal override void WriteLabel(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            if (GetTargetTag() == Core2.ResourceKeys.NativeButtonTag())
            {
                WriteStringAttribute(Core2.ResourceKeys.ValueAttr(), Label, writer, data);
            }
            else
            {
                WriteStringAttribute(Core2.ResourceKeys.LabelAttr(), Label, writer, data);
            }
        }
        /// <summary>
        /// Meta writes style and then icon; extra writes the hint.
        /// </summary>
        internal override void WriteMeta(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            WriteStringAttribute(Core2.ResourceKeys.StyleAttr(), Style, writer, data);
            WriteStringAttribute(Core2.ResourceKeys.IconAttr(), Icon, writer, data);
        }
        internal override void WriteExtra(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            WriteStringAttribute(Core2.ResourceKeys.HintAttr(), Hint, writer, data);
        }
        /// <summary>
        /// Empty override, so no children or text are written inside the button.
        /// </summary>
        internal override void WriteEmptyHook(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {

        }
        #endregion

    }
}
