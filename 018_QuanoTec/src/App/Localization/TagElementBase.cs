/*
 * Base for tag elements whose written tag name depends on the target platform, and whose
 * attributes get the subclass's tag name as a prefix before a raw write.
 */
using HtmlAgilityPack;
using System.Collections.Generic;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;


namespace App.Localization
{
    internal class TagElementBase : global::Core.ElementTransform
    {
        /// <summary>
        /// Subclasses return the same key HtmlNodeConverter matched to create them, so the prefix
        /// added in WriteAttribute follows the concrete element.
        /// </summary>
        internal virtual string GetTagName() => Core2.ResourceKeys.ahpr();

        internal TagElementBase()
        {
        }

        internal override void WriteTagNameText(UiTransWriter c)
        {
            if (Target.TransType() == QuanoTec.Sys.Core.TransType.WeiXinApp)
            {
                c.WriteText(Core2.ResourceKeys.ausv());
            }
            else
            {
                c.WriteText(Core2.ResourceKeys.ajxi());
            }
        }

        internal override void WriteAttribute(HtmlAttribute c, string e, string i, UiTransWriter l, Dictionary<string, object> n)
        {
            i = GetTagName() + Core2.ResourceKeys.aiym() + i;
            base.WriteAttributeRaw(c, e, i, l, n);
        }
    }
}
