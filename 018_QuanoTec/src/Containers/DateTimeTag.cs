/*
 * Models a date-time input that always registers and returns amir, whatever the translation
 * context. DateTag uses the same name only for web-framework and native HTML targets. The binding
 * and empty-hook overrides only defer to the base. WriteBindAttributes adds three fixed attributes
 * after the base ones. Unlike DateTag, it sets isEnabled in its constructor and does no
 * WeiXin-specific binding renaming.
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
    class DateTimeTag : TagBase
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue()
        {
            return ResourceKeys.alkb();
        }

        internal DateTimeTag()
        {
                SetTagStyle(ModelTagStyle.ctrdatetime);
            SetValueText(ResourceKeys.bvik());
            isEnabled = true;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public override TagType GetTagType()
        {
            return TagType.ctrdatetime;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag()
        {
            
            // There is no language check, so WeiXin HTML also registers amir, which DateTag
            // handles with a separate branch.
            RegisterComponent(ResourceKeys.amir());
            return ResourceKeys.amir();
            
        }
        internal override void WriteBinding(BindingEntry n, UiTransWriter e, Dictionary<string, object> i)
        {
            base.WriteBinding(n, e, i);
        }

        internal override void WriteBindAttributes(UiTransWriter c, Dictionary<string, object> e)
        {

            base.WriteBindAttributes(c, e);

            WriteSpace(c);
            // These are the same attribute names DateTag writes, with aizm in place of aiib and
            // ajzq in place of ajzx.
            WriteAttribute(ResourceKeys.ahqd(), ResourceKeys.aizm(), c, e, AttributeValueQuote.DoubleQuote);
            WriteAttribute(ResourceKeys.bkij(), ResourceKeys.aizm(), c, e, AttributeValueQuote.DoubleQuote);
            WriteAttribute(ResourceKeys.aiqz(), ResourceKeys.ajzq(), c, e, AttributeValueQuote.DoubleQuote);
        
        }
        internal override void WriteEmptyHook(UiTransWriter c, Dictionary<string, object> e)
        {
            base.WriteEmptyHook(c, e);
        }
    }
}
