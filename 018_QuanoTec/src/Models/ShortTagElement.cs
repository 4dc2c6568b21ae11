/*
 * Tag element using the auha key, which HtmlNodeConverter maps here.
 */
using HtmlAgilityPack;


namespace Models
{
    internal class ShortTagElement : App.Localization.TagElementBase
    {
        internal override string GetTagName() => Core2.ResourceKeys.auha();
    }
}
