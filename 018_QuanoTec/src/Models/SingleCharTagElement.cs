/*
 * Tag element using the ajvg key, which HtmlNodeConverter maps here.
 */
namespace Models
{
    internal class SingleCharTagElement : App.Localization.TagElementBase
    {
        internal override string GetTagName() => Core2.ResourceKeys.ajvg();
    }
}
