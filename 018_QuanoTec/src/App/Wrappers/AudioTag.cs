/*
 * Models an audio element for the page translator. ApplyAttribute fills Mode, Source, Playback and
 * Poster from parsed HTML attributes, and WriteBindAttributes later writes them back. When the
 * context is component HTML they are written as bare flag attributes, otherwise as bound values.
 * These fields are the state shared between parsing and writing, and the constructor fixes the tag
 * style to audio. WriteAttribute rewrites a prefixed value for two attribute names in component
 * HTML output, and the empty hook builds a text component only when a Source is set.
 */
using System;
using System.Collections.Generic;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using com.jalvanix.ixritec.appcom.common.framework;

namespace App.Wrappers
{
    internal class AudioTag : DataAccess.ChildContainerModel
    {
        internal const string AudioComponentLabel = "音频组件";
		/// <summary>
		/// These four fields are set by ApplyAttribute and read by WriteBindAttributes; a null or
		/// empty field is skipped on output.
		/// </summary>
		internal string Mode;
		internal string Source;
		internal string Playback;
		internal string Poster;
        internal override string GetEmptyValue()
        {
            return Core2.ResourceKeys.avzy();
        }

        internal AudioTag()
        {
            SetTagStyle(ModelTagStyle.Audio);
        }

        internal override string GetTargetTag()
        {
            return Core2.ResourceKeys.avca();
        }

        internal override void WriteEmptyHook(UiTransWriter c, Dictionary<string, object> e)
        {
            // The base empty output is written first; the extra component below is only built in
            // component HTML mode with a non-empty Source.
            base.WriteEmptyHook(c, e);
            if (GetTransContext().IsComponentHtml && !string.IsNullOrEmpty(Source))
            {
                Widgets.TextComponent i = new Widgets.TextComponent();
                i.SetValueText(Core2.ResourceKeys.bsht());
                i.Children.Add(new Models.RawText(Source));
                i.ApplyContext(GetTransContext());
            }
        }

        internal override void WriteAttribute(string c, string e, UiTransWriter i, Dictionary<string, object> l, HtmlAgilityPack.AttributeValueQuote n = HtmlAgilityPack.AttributeValueQuote.SingleQuote)
        {
            if (GetTransContext().IsComponentHtml && c != null)
            {
                // Names are compared after trimming and lower-casing, so case and surrounding
                // spaces in the name do not matter, and only these two names get the special
                // handling.
                if (c.Trim().ToLower() == Core2.ResourceKeys.ajxa() || c.Trim().ToLower() == Core2.ResourceKeys.bozo())
                {
                    if (e != null && e.Trim().StartsWith(Core2.ResourceKeys.bovz()))
                    {
                        // Replace swaps every occurrence of the prefix key in the value, not just
                        // the leading one, and the result is always single-quoted whatever n
                        // holds; returning here skips the base writer.
                        e = e.Replace(Core2.ResourceKeys.bovz(), Core2.ResourceKeys.bowa());
                        WriteSpace(i);
                        WriteQuotedAttribute(i, c, e, HtmlAgilityPack.AttributeValueQuote.SingleQuote);
                        return;
                    }
                }
            }
            // Any other name or value, or any output that is not component HTML, goes through the
            // normal base writer with the caller's quote style.
            base.WriteAttribute(c, e, i, l, n);
        }

        internal override void WriteBindAttributes(UiTransWriter c, Dictionary<string, object> e)
        {
            if (!string.IsNullOrEmpty(Playback))
            {
                if (GetTransContext().IsComponentHtml)
                {
                    // Component HTML gets a bare flag: a Playback equal to the ahxn or anhe key
                    // yields the bshu flag, and any other non-empty value yields ahpr.
                    WriteFlagAttribute(c, Playback == Core2.ResourceKeys.ahxn() || Playback == Core2.ResourceKeys.anhe() ? Core2.ResourceKeys.bshu() : Core2.ResourceKeys.ahpr());
                }
                else
                {
                    // Other outputs bind the raw Playback text under bshu, one of the names
                    // ApplyAttribute reads Playback from.
                    WriteBoundValue(c, Core2.ResourceKeys.bshu(), Playback, e);
                }
            }
            if (!string.IsNullOrEmpty(Mode))
            {
                if (GetTransContext().IsComponentHtml)
                {
                    // The three accepted Mode keys map to the auuo flag; any other non-empty value
                    // maps to bshv.
                    WriteFlagAttribute(c, Mode == Core2.ResourceKeys.ahxn() || Mode == Core2.ResourceKeys.anhe() || Mode == Core2.ResourceKeys.auuo() ? Core2.ResourceKeys.auuo() : Core2.ResourceKeys.bshv());
                }
                else
                {
                    // Outside component HTML, Mode is normalized: for example, Mode equal to the
                    // auuo key is written as ahxn under auuo, and any unlisted value is written as
                    // ahvp.
                    WriteBoundValue(c, Core2.ResourceKeys.auuo(), Mode == Core2.ResourceKeys.ahxn() || Mode == Core2.ResourceKeys.anhe() || Mode == Core2.ResourceKeys.auuo() ? Core2.ResourceKeys.ahxn() : Core2.ResourceKeys.ahvp(), e);
                }
            }
            if (!string.IsNullOrEmpty(Source))
            {
                WriteBoundValue(c, Core2.ResourceKeys.ajwu(), Source, e);
            }
            if (!string.IsNullOrEmpty(Poster))
            {
                WriteNonEmptyBoundValue(c, Core2.ResourceKeys.bshw(), Poster, e);
            }
            // The base attributes are written after this tag's own attributes.
            base.WriteBindAttributes(c, e);
        }

        internal override void ApplyAttribute(string c, string e, HtmlAgilityPack.AttributeValueQuote i, HtmlAgilityPack.HtmlNode l, Core.HtmlNodeProcessor n)
        {
            // Matchers run in order and stop at the first one that claims the name, and Playback
            // accepts two names. Any name that no matcher claims falls through to the base. These
            // are the same names WriteBindAttributes emits.
            if (!TryMatchAttributeValue(c, e, ref Playback, new string[] { Core2.ResourceKeys.bshu(), Core2.ResourceKeys.bshx() }) && !TryMatchAttributeValue(c, e, ref Mode, new string[] { Core2.ResourceKeys.auuo() }) && !TryMatchAttributeValue(c, e, ref Source, new string[] { Core2.ResourceKeys.ajwu() }) && !TryMatchAttribute(c, e, ref Poster, new string[] { Core2.ResourceKeys.bshw() }))
            {
                base.ApplyAttribute(c, e, i, l, n);
            }
        }
    }
}
