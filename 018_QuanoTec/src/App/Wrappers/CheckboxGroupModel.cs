/*
 * Models a checkbox group that emits a fixed group tag and fills the settings hash with its tag
 * name, the default attribute name and its cell path. The two write overrides only forward to the
 * base class.
 */
namespace App.Wrappers
{
    /// <summary>
    /// 多选按钮组
    /// </summary>
    internal class CheckboxGroupModel : DataAccess.ChildContainerModel
    {
        internal const string GroupLabel = "多选框组";
        internal override string GetEmptyValue() => Core2.ResourceKeys.CheckboxGroupCaption();
        internal CheckboxGroupModel()
        {
            SetTagStyle(QuanoTec.Design.ModelTagStyle.CheckboxGroup);
        }
        internal override string GetTargetTag()
        {
            // The tag is registered as a used component only when the context is producing
            // component HTML, but the same tag is returned either way.
            if (GetTransContext().IsComponentHtml == true)
            {
                RegisterComponent(Core2.ResourceKeys.CheckboxGroupTag());
            }

            return Core2.ResourceKeys.CheckboxGroupTag();
        }

        internal override void WriteBindAttributes(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            base.WriteBindAttributes(writer, data);
        }

        internal override void WriteAttribute(string name, string value, QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data, HtmlAgilityPack.AttributeValueQuote quote = HtmlAgilityPack.AttributeValueQuote.DoubleQuote)
        {
            base.WriteAttribute(name, value, writer, data, quote);
        }

        internal override void ReactVargOutCheck(com.jalvanix.ixritec.appcom.common.framework.ZmHash settings)
        {
            // Base settings are applied first, and then this component's three keys are set.
            base.ReactVargOutCheck(settings);
            settings.Set(Core2.ResourceKeys.TagNameKey(), Core2.ResourceKeys.CheckboxGroupTag());
            settings.Set(Core2.ResourceKeys.AppAttrNameKey(), Core2.ResourceKeys.DefaultAppAttrName());
            settings.Set(Core2.ResourceKeys.CellPathKey(), Core2.ResourceKeys.CheckboxGroupCellPath());
        }
    }
}
