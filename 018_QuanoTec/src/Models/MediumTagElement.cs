/*
 * Tag element whose name key matches the one HtmlNodeConverter maps to it.
 */
using HtmlAgilityPack;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;


namespace Models
{
    internal class MediumTagElement : App.Localization.TagElementBase
    {
        internal override string GetTagName() => Core2.ResourceKeys.ajuo();
    }
}
