/*
 * Defines a single radio button and a radio list. The radio tag keeps a checked flag, set through
 * SetChecked, that decides its tag name for web-framework targets. It always writes the ahqd
 * attribute itself as avrm and drops any ahqd attribute applied from markup. The radio list
 * records aryk via AddUseOutput. When the list is required, it writes one attribute whose value
 * depends on whether the list is bound.
 */
using HtmlAgilityPack;
using QuanoTec;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using Core;
using Core2;
using Models;
using System;
using System.Collections.Generic;

namespace Widgets
{
    [Serializable]
    partial class RadioTag : ComponentModel2
    {
        /// <summary>
        /// False until SetChecked is called; within this file it decides only the web-framework tag
        /// name.
        /// </summary>
        private bool isChecked;
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue()
        {
            return ResourceKeys.avyu();
        }

        internal RadioTag()
        {
            SetTagStyle(QuanoTec.Design.ModelTagStyle.Radio);
            SetValueText(ResourceKeys.bsnk());

        }

        [System.Runtime.CompilerServices.SpecialName]
        public override QuanoTec.Sys.Model.TagType GetTagType()
        {
            return QuanoTec.Sys.Model.TagType.radio;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public bool IsChecked()
        {
            return isChecked;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal void SetChecked(bool c)
        {
            isChecked = c;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag()
        {
            // Web framework: checked gives ajvv and unchecked gives avrm, and neither is recorded.
            // Native HTML records avrm as module output. Any other context returns avrm with
            // nothing recorded.
            if (GetTransContext().IsWebFramework)
            {
                if (IsChecked())
                {
                    return ResourceKeys.ajvv();
                }
                return ResourceKeys.avrm();
            }
            else if (GetTransContext().IsNativeHtml)
            {
                // Only native HTML records anything; this case and the fall-through both end by
                // returning avrm.
                AddModuleOutput(ResourceKeys.avrm());
            }

            return ResourceKeys.avrm();
        }
        internal override void WriteAttribute(string c, string e, UiTransWriter l, Dictionary<string, object> n, AttributeValueQuote i)
        {
            base.WriteAttribute(c, e, l, n, i);
        }
        internal override void ApplyAttribute(string c, string e, AttributeValueQuote i, HtmlNode l, HtmlNodeProcessor n)
        {
            // A markup value for ahqd is not applied, because WriteBindAttributes always writes
            // ahqd itself as avrm.
            if (c != ResourceKeys.ahqd())
            {
                base.ApplyAttribute(c, e, i, l, n);
            }

        }
        internal override void WriteBindAttributes(UiTransWriter c, Dictionary<string, object> e)
        {
            base.WriteBindAttributes(c, e);

            WriteSpace(c);
            WriteAttribute(ResourceKeys.ahqd(), ResourceKeys.avrm(), c, e, AttributeValueQuote.DoubleQuote);

            // Unlike the other tags here, writing binding attributes clears the flag rather than
            // setting it.
            isEnabled = false;

        }
    }
}
namespace Containers
{
    [Serializable]
    class RadioListTag : Widgets.NamedTag
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue()
        {
            return ResourceKeys.avys();
        }

        internal RadioListTag()
        {
            SetTagStyle(QuanoTec.Design.ModelTagStyle.RadioList);
            SetValueText(ResourceKeys.bvio());

        }

        [System.Runtime.CompilerServices.SpecialName]
        public override QuanoTec.Sys.Model.TagType GetTagType()
        {
            return QuanoTec.Sys.Model.TagType.radiolist;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag()
        {
            
            // No context check: every call records aryk as used output.
            AddUseOutput(ResourceKeys.aryk());
            return ResourceKeys.aryk();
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

            // Only required lists get bvig: bound lists get ahvp, unbound lists get ahxn.
            if (IsRequired())
            {
                WriteAttribute(ResourceKeys.bvig(), GetIsBound() ? ResourceKeys.ahvp() : ResourceKeys.ahxn(), c, e, AttributeValueQuote.DoubleQuote);
            }
        }
    }
}
