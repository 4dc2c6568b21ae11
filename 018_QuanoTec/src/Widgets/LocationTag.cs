/*
 * Models a location picker on ComponentModel2 that records arqk through AddUseOutput and returns
 * it, in every context. Its attribute-writing, attribute-applying and binding-attribute overrides
 * only pass their arguments to the base. It therefore differs from the base only in style, value
 * texts and tag name. GetTagType reports ctrlocation, while the style set in the constructor is
 * Location.
 */
using HtmlAgilityPack;
using QuanoTec;
using QuanoTec.Design;
using QuanoTec.Sys;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using Core;
using Core2;
using Models;
using System;
using System.Collections.Generic;
using DallaRen;

namespace Widgets
{
    [Serializable]
    class LocationTag : ComponentModel2
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue()
        {
            return ResourceKeys.avyw();
        }

        internal LocationTag()
        {
            SetTagStyle(ModelTagStyle.Location);
            SetValueText(ResourceKeys.avrn());

             
        }
        [System.Runtime.CompilerServices.SpecialName]
        public override TagType GetTagType()
        {
            return TagType.ctrlocation;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag()
        {
            // Recorded on every call through AddUseOutput, as PickListTag does when bound, rather
            // than RegisterComponent.
            AddUseOutput(ResourceKeys.arqk());
            return ResourceKeys.arqk();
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
