/*
 * Models a markdown editor on ComponentModel2 that records arwu through AddUseOutput and returns
 * it, without consulting the translation context. Its three attribute overrides only hand their
 * arguments to the base. The only behaviour added here is the fixed style, value texts and tag
 * name.
 */
using HtmlAgilityPack;
using QuanoTec;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using Core;
using Core2;
using Models;
using System;
using System.Collections.Generic;

namespace Widgets
{
    [Serializable]
    class MarkdownEditorTag : ComponentModel2
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue()
        {
            return ResourceKeys.arwv();
        }

        internal MarkdownEditorTag()
        {
                SetTagStyle(ModelTagStyle.mdeditor);
            SetValueText(ResourceKeys.avro());

        }
        [System.Runtime.CompilerServices.SpecialName]
        public override TagType GetTagType()
        {
            return TagType.mdeditor;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag()
        {
            // Each call records arwu as used output before returning that same string.
            AddUseOutput(ResourceKeys.arwu());
            return ResourceKeys.arwu();
        }
        internal override void WriteAttribute(string c, string e, UiTransWriter l, Dictionary<string, object> n, AttributeValueQuote i)
        {
            base.WriteAttribute(c, e, l, n, i);
        }
        internal override void ApplyAttribute(string c, string e, AttributeValueQuote i, HtmlNode l, HtmlNodeProcessor n)
        {
            base.ApplyAttribute(c, e, i, l, n);
        }
        internal override void WriteBindAttributes(UiTransWriter c, Dictionary<string, object> e)
        {
            base.WriteBindAttributes(c, e);
        }

    }

}
