/*
 * Defines a rich text editor whose tag name hinges on a boolean attribute from markup, and a
 * select tag that only reports its type. ApplyAttribute tries to match bsnm into isEditorSet and
 * passes every other attribute to the base. GetTargetTag then records asby as used output if the
 * flag is set, or amiy as module output if not. The flag only affects the tag name if attributes
 * are applied before the target tag is requested. Non-empty text content is also written out as
 * the aqfc attribute.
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
    partial class RichEditorTag : ComponentModel2
    {
        /// <summary>
        /// Changed only by ApplyAttribute through the bsnm attribute; false until then.
        /// </summary>
        private bool isEditorSet;
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue()
        {
            return ResourceKeys.avyr();
        }

        internal RichEditorTag()
        {
                SetTagStyle(ModelTagStyle.richeditor);
            SetValueText(ResourceKeys.bsnl());

        }
        [System.Runtime.CompilerServices.SpecialName]
        public override TagType GetTagType()
        {
            return TagType.richeditor;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag()
        {
            if (isEditorSet)
            {
                AddUseOutput(ResourceKeys.asby());
                return ResourceKeys.asby();
            }
            else
            {
                AddModuleOutput(ResourceKeys.amiy());
                return ResourceKeys.amiy();
            }
        }
        internal override void ApplyAttribute(string c, string e, AttributeValueQuote i, HtmlNode l, HtmlNodeProcessor n)
        {
            // The helper may update isEditorSet by reference. A true result means the attribute
            // was consumed, and the base never sees it; otherwise it is applied normally.
            if (!TryMatchBooleanAttribute(c, e, ref isEditorSet, new string[] { ResourceKeys.bsnm() }))
            {
                base.ApplyAttribute(c, e, i, l, n);
            }
        }

        internal override void WriteBindAttributes(UiTransWriter c, Dictionary<string, object> e)
        {

             

            base.WriteBindAttributes(c, e);

            // Null or empty text writes nothing; otherwise the text becomes the aqfc value, so
            // text Hello gives aqfc with value Hello.
            if (!string.IsNullOrEmpty(GetTextContent()))
            {

                WriteAttribute(ResourceKeys.aqfc(), GetTextContent(), c, e, AttributeValueQuote.DoubleQuote);
            }
        }
    }
}
namespace Widgets
{
    [Serializable]
    class SelectTag : ComponentModel2
    {
        [System.Runtime.CompilerServices.SpecialName]
        public override TagType GetTagType()
        {
            return TagType.Select;
        }

        /// <summary>
        /// Sets no style or value text, unlike every other tag constructor here.
        /// </summary>
        public SelectTag()
        {
        }
    }
}
