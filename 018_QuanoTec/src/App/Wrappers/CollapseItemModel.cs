/*
 * Models one item of a collapse panel. It registers and returns the collapse-item tag on every
 * call and fills the settings hash with that tag, the default attribute name and the item's cell
 * path, mirroring CollapsePanelModel, which does the same with the panel tag.
 */
namespace App.Wrappers
{
    /// <summary>
    /// 折叠手风琴项
    /// </summary>
    internal class CollapseItemModel : DataAccess.ChildContainerModel
    {
        internal const string ItemLabel = "手风琴折叠项";
        internal override string GetEmptyValue() => Core2.ResourceKeys.CollapseItemCaption();
        internal CollapseItemModel()
        {
            SetTagStyle(QuanoTec.Design.ModelTagStyle.collapseitem);
        }

        /// <summary>
        /// Records the collapse-item tag as a used component on every call and returns it.
        /// </summary>
        internal override string GetTargetTag()
        {
            RegisterComponent(Core2.ResourceKeys.CollapseItemTag());
            return Core2.ResourceKeys.CollapseItemTag();
        }

        internal override void WriteAttribute(string name, string value, QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data, HtmlAgilityPack.AttributeValueQuote quote = HtmlAgilityPack.AttributeValueQuote.DoubleQuote)
        {
            // Adds nothing to the base behaviour; attributes pass through unchanged.
            base.WriteAttribute(name, value, writer, data, quote);
        }

        internal override void ReactVargOutCheck(com.jalvanix.ixritec.appcom.common.framework.ZmHash settings)
        {
            // Base settings come first, followed by the tag name, the attribute name and the
            // collapse-item cell path.
            base.ReactVargOutCheck(settings);
            settings.Set(Core2.ResourceKeys.TagNameKey(), Core2.ResourceKeys.CollapseItemTag());
            settings.Set(Core2.ResourceKeys.AppAttrNameKey(), Core2.ResourceKeys.DefaultAppAttrName());
            settings.Set(Core2.ResourceKeys.CellPathKey(), Core2.ResourceKeys.CollapseItemCellPath());
        }
    }
}
