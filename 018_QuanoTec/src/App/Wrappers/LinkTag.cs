/*
 * Models a hyperlink element: ApplyAttribute captures Url, LinkType and Target from parsed HTML,
 * and WriteBindAttributes writes them back with names and defaults that depend on the output
 * language. LinkType drives IsUrlMode, which both GetTargetTag and the value text prefix consult,
 * so the tag name and prefix follow whatever LinkType holds when they are produced. React output
 * also gets extra entries through ReactVargOutCheck and a default binding that uses the same key
 * as LinkType.
 */
using System.Collections.Generic;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using com.jalvanix.ixritec.appcom.common.framework;

namespace App.Wrappers
{
    internal class LinkTag : DataAccess.ChildContainerModel
    {
        internal const string HyperlinkLabel = "超链接";
		/// <summary>
		/// These fields are filled by ApplyAttribute. An empty Url or LinkType is not written, and
		/// an empty Target falls back to a default outside WeiXin output.
		/// </summary>
		internal string Url;
		internal string Target;
		internal string LinkType;
        internal override string GetEmptyValue()
        {
            return Core2.ResourceKeys.avdx();
        }

        internal LinkTag()
        {
            SetTagStyle(ModelTagStyle.ALink);
        }

        internal override string GetTargetTag()
        {
            // React output takes this branch whatever LinkType holds. Otherwise URL mode picks a
            // tag that differs for WeiXin and UniApp, and non-URL mode uses another tag.
            if (GetTransContext().IsReactHtml)
            {
                return Core2.ResourceKeys.ajxt();
            }
            if (IsUrlMode())
            {
                if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml || GetTransContext().Language == DallaRen.LanguageType.UniAppHtml)
                {
                    return Core2.ResourceKeys.ausv();
                }
                return Core2.ResourceKeys.ajxi();
            }
            return Core2.ResourceKeys.ajtx();
        }

        internal override void ReactVargOutCheck(ZmHash c)
        {
            // The base entries are set first, then the three link-specific pairs; bshm is also the
            // name used for the default binding below.
            base.ReactVargOutCheck(c);
            c.Set(Core2.ResourceKeys.ajsv(), Core2.ResourceKeys.bshm());
            c.Set(Core2.ResourceKeys.badi(), Core2.ResourceKeys.bafs());
            c.Set(Core2.ResourceKeys.akso(), Core2.ResourceKeys.bshn());
        }

        internal override void AddDefaultBindings(ZmHashList c, ZmHash e)
        {
            base.AddDefaultBindings(c, e);
            string i = Core2.ResourceKeys.bshm();
            // The added binding item uses the bshm name and passes the boui key, the same key
            // LinkType is read from and written under.
            AddBindingItem(c, i, Core2.ResourceKeys.boui(), Core2.ResourceKeys.bsho(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.bshp(), Core2.ResourceKeys.ajdw());
        }

        internal bool IsUrlMode()
        {
            // Returns true only when LinkType equals one of three resource keys; for example, a
            // LinkType matching akfx gives URL mode, so WeiXin output then uses the ausv tag.
            return LinkType == Core2.ResourceKeys.akfx() || LinkType == Core2.ResourceKeys.ahxn() || LinkType == Core2.ResourceKeys.anhe();
        }

        internal override void ApplyAttribute(string c, string e, HtmlAgilityPack.AttributeValueQuote i, HtmlAgilityPack.HtmlNode l, Core.HtmlNodeProcessor n)
        {
            // Url is accepted under two names, ajww and bshq, matching the two names
            // WriteBindAttributes chooses between. The first matcher to claim the name wins, and
            // unclaimed names go to the base.
            if (!TryMatchAttributeValue(c, e, ref Url, new string[] { Core2.ResourceKeys.ajww(), Core2.ResourceKeys.bshq() }) && !TryMatchAttributeValue(c, e, ref LinkType, new string[] { Core2.ResourceKeys.boui() }) && !TryMatchAttribute(c, e, ref Target, new string[] { Core2.ResourceKeys.bjnp() }))
            {
                base.ApplyAttribute(c, e, i, l, n);
            }
        }

        internal override void WriteBindAttributes(UiTransWriter c, Dictionary<string, object> e)
        {
            if (!string.IsNullOrEmpty(Url))
            {
                // WeiXin output writes Url under ajww, and every other output writes it under
                // bshq.
                if (GetTransContext().IsWeiXinHtml)
                {
                    WriteBoundValue(c, Core2.ResourceKeys.ajww(), Url, e);
                }
                else
                {
                    WriteBoundValue(c, Core2.ResourceKeys.bshq(), Url, e);
                }
            }
            if (!string.IsNullOrEmpty(LinkType))
            {
                WriteBoundValue(c, Core2.ResourceKeys.boui(), LinkType, e);
            }
            if (!string.IsNullOrEmpty(Target))
            {
                WriteAttribute(Core2.ResourceKeys.bjnp(), Target, c, e, HtmlAgilityPack.AttributeValueQuote.SingleQuote);
            }
            else if (!GetTransContext().IsWeiXinHtml)
            {
                WriteAttribute(Core2.ResourceKeys.bjnp(), Core2.ResourceKeys.bshr(), c, e, HtmlAgilityPack.AttributeValueQuote.SingleQuote);
            }
            // Rewrites the value text as a mode-dependent prefix, the aiym separator and the
            // existing text, using ahpr when that text is empty. Because it builds on the current
            // text, a second call on the same instance would add the prefix again.
            SetValueText((IsUrlMode() ? Core2.ResourceKeys.bshs() : Core2.ResourceKeys.avdw()) + Core2.ResourceKeys.aiym() + (string.IsNullOrEmpty(GetValueText()) ? Core2.ResourceKeys.ahpr() : GetValueText()));
            base.WriteBindAttributes(c, e);
        }

        /// <summary>
        /// Adds nothing beyond the base element output.
        /// </summary>
        internal override void WriteElement(UiTransWriter c, Dictionary<string, object> e)
        {
            base.WriteElement(c, e);
        }

        internal override void WriteClose(UiTransWriter c, Dictionary<string, object> e)
        {
            base.WriteClose(c, e);
        }
    }
}
