/*
 * Models a slider on ComponentModel2 whose tag name depends on the translation context. Native
 * HTML records and returns arzb through AddUseOutput, the same name StepperTag uses. Any other
 * context returns avrr with nothing recorded. Its three attribute overrides only call the base.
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
    class SliderTag : ComponentModel2
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue()
        {
            return ResourceKeys.avyy();
        }

        internal SliderTag()
        {
                SetTagStyle(ModelTagStyle.Slider);
            SetValueText(ResourceKeys.avrs());

        }
        [System.Runtime.CompilerServices.SpecialName]
        public override TagType GetTagType()
        {
            return TagType.slider;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag()
        {
            // Only native HTML is checked, so web-framework and WeiXin contexts both fall through
            // to avrr.
            if (

                GetTransContext().IsNativeHtml)
            {
                AddUseOutput(ResourceKeys.arzb());
                return ResourceKeys.arzb();
            }
            return ResourceKeys.avrr();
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
