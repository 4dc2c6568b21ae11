/*
 * Models a pick-list tag on NamedTag whose output depends on whether it is bound. A bound list
 * records avde through AddUseOutput; an unbound list registers arxp as a component.
 * WriteBindAttributes adds its extra attribute only for bound lists. Both methods read GetIsBound
 * separately, so the chosen tag and the extra attribute match only if the bound state is the same
 * at both calls. The ApplyAttribute and WriteEmptyHook overrides only call the base.
 */
using HtmlAgilityPack;
using QuanoTec;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using Core;
using Core2;
using Widgets;
using System;
using System.Collections.Generic;

namespace Containers
{
    [Serializable]
    class PickListTag : NamedTag
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue()
        {
            return ResourceKeys.amjb();
        }

        internal PickListTag()
        {
                SetTagStyle(ModelTagStyle.picklist);
            SetValueText(ResourceKeys.bvin());

        }
        [System.Runtime.CompilerServices.SpecialName]
        public override TagType GetTagType()
        {
            return TagType.picklist;
        }

        internal override void ApplyAttribute(string name, string value, AttributeValueQuote quote, HtmlNode node, HtmlNodeProcessor processor)
        {
            base.ApplyAttribute(name, value, quote, node, processor);

        }
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag()
        {
            // GetIsBound true gives avde, recorded via AddUseOutput; false gives arxp, registered
            // via RegisterComponent.
            if (GetIsBound())
            { AddUseOutput(ResourceKeys.avde()); return ResourceKeys.avde(); }
            else { RegisterComponent(ResourceKeys.arxp()); return ResourceKeys.arxp(); }
        }

        internal override void WriteBindAttributes(UiTransWriter output, Dictionary<string, object> configData)
        {
            base.WriteBindAttributes(output, configData);
            if (GetIsBound())
            {
                
                // Written only for bound lists, matching the avde tag. Unlike most tags here, no
                // separator is written before this attribute.
                WriteAttribute(ResourceKeys.bkij(), ResourceKeys.blvt(), output, configData, AttributeValueQuote.DoubleQuote);
            }
            // The flag is set whether or not the list is bound, on each call.
            isEnabled = true;
        }
        internal override void WriteEmptyHook(UiTransWriter output, Dictionary<string, object> configData)
        {
            base.WriteEmptyHook(output, configData);
        }    }
}
