/*
 * Models a stepper on ComponentModel2 that, in every translation context, records arzb through
 * AddUseOutput and returns it. A slider gets this same name only under native HTML. Its attribute
 * overrides hand everything to the base unchanged.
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
    class StepperTag : ComponentModel2
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue()
        {
            return ResourceKeys.avyz();
        }

        internal StepperTag()
        {
                SetTagStyle(ModelTagStyle.Stepper);
            SetValueText(ResourceKeys.avrt());

        }
        [System.Runtime.CompilerServices.SpecialName]
        public override TagType GetTagType()
        {
            return TagType.stepper;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag()
        {
            // No context check here, unlike SliderTag, so each call records arzb.
            AddUseOutput(ResourceKeys.arzb());
            return ResourceKeys.arzb();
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
