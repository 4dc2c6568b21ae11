/*
 * Models a text area whose tag name depends on the bsnm boolean attribute. ApplyAttribute captures
 * it into isAreaSet. GetTargetTag then records and returns asci through AddUseOutput if the flag
 * is set, or returns amix with nothing recorded if not. Like the rich editor, it writes non-empty
 * text content as the aqfc attribute.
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
    partial class TextAreaTag: ComponentModel2
    {
        /// <summary>
        /// False until a matching bsnm attribute is applied through ApplyAttribute.
        /// </summary>
        private bool isAreaSet;
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue()
        {
            return ResourceKeys.avyp();
        }

        internal TextAreaTag()
        {
                SetTagStyle(ModelTagStyle.textarea);
            SetValueText(ResourceKeys.bsno());

        }
        [System.Runtime.CompilerServices.SpecialName]
        public override TagType GetTagType()
        {
            return TagType.textarea;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag()
        {
            if (isAreaSet)
            {
                AddUseOutput(ResourceKeys.asci());
                return ResourceKeys.asci();
            }
            // The unset case records nothing, unlike RichEditorTag, which records its fallback as
            // module output.
            return ResourceKeys.amix();
        }
        internal override void ApplyAttribute(string c, string e, AttributeValueQuote i, HtmlNode l, HtmlNodeProcessor n)
        {
            // Same matching as RichEditorTag: an attribute the helper consumes is not passed to
            // the base.
            if (!TryMatchBooleanAttribute(c,e, ref isAreaSet, new string[] { ResourceKeys.bsnm() }))
            {
                base.ApplyAttribute(c, e, i, l, n);
            }
        }

        internal override void WriteBindAttributes(UiTransWriter c, Dictionary<string, object> e)
        {
            base.WriteBindAttributes(c, e);
            // Null or empty text content adds no aqfc attribute.
            if (!string.IsNullOrEmpty(GetTextContent()))
            {

                WriteAttribute(ResourceKeys.aqfc(), GetTextContent(), c, e, AttributeValueQuote.DoubleQuote);
            }

            
        }
    }
}
