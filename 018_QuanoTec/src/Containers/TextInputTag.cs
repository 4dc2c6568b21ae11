/*
 * Defines the plain text input plus two widgets on ComponentModel2, a time tag and a text button.
 * The text input returns ajvv unregistered and writes a default ahqd attribute only when no
 * binding of that name exists. The time tag always registers arre. For WeiXin HTML it renames the
 * same six binding names as DateTag before the base writes them. The text button registers arrp,
 * the same string it uses as value text. Its attribute overrides only defer to the base.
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

namespace Containers
{
    [Serializable]
    class TextInputTag: Widgets.TextContentTag
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue()
        {
            return ResourceKeys.awbj();
        }

        internal TextInputTag()
        {

            SetTagStyle(ModelTagStyle.inputtext);
            SetValueText(ResourceKeys.bvip());


        }

        [System.Runtime.CompilerServices.SpecialName]
        public override TagType GetTagType()
        {
            return TagType.inputtext;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag()
        {

            return ResourceKeys.ajvv();
        }

        internal override void WriteBindAttributes(UiTransWriter output, Dictionary<string, object> configData)
        {
            base.WriteBindAttributes(output, configData);
            WriteSpace(output);
            // Skips the default when a binding supplies this attribute. With a binding named ahqd,
            // nothing is written here; without one, ajtx is written.
            if (!((BaseAttr)this).HasBinding(ResourceKeys.ahqd()))
            {
                WriteAttribute(ResourceKeys.ahqd(), ResourceKeys.ajtx(), output, configData, AttributeValueQuote.DoubleQuote);
            }

        }
    }
}
namespace Widgets
{
    [Serializable]
    class TimeTag : ComponentModel2
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue()
        {
            return ResourceKeys.arrf();
        }

        internal TimeTag()
        {
                SetTagStyle(ModelTagStyle.ctrtime);
            SetValueText(ResourceKeys.bsnp());

        }
        [System.Runtime.CompilerServices.SpecialName]
        public override TagType GetTagType()
        {
            return TagType.ctrtime;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag()
        {
            // Registered on every call, with no check of the translation context.
            RegisterComponent(ResourceKeys.arre());
            return ResourceKeys.arre();
        }
        internal override void WriteBinding(BindingEntry attr, UiTransWriter outhtml, Dictionary<string, object> configData)
        {
            if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
            {
                // Same rename as DateTag.WriteBinding: for WeiXin HTML, any of the six names
                // becomes avxp on the entry passed in, before the base writes it.
                if (attr.GetBindingName() == ResourceKeys.avxn() ||
                   attr.GetBindingName() == ResourceKeys.bjph() ||
                   attr.GetBindingName() == ResourceKeys.bjig() ||
                   attr.GetBindingName() == ResourceKeys.avxo() ||
                   attr.GetBindingName() == ResourceKeys.brai() ||
                   attr.GetBindingName() == ResourceKeys.bsnq())
                {
                    attr.SetBindingName(ResourceKeys.avxp());
                }
            }
            // Runs for every language, after any rename above.
            base.WriteBinding(attr, outhtml, configData);
        }

        internal override void WriteBindAttributes(UiTransWriter output, Dictionary<string, object> configData)
        {
             

            base.WriteBindAttributes(output, configData);
        }
        internal override void WriteEmptyHook(UiTransWriter output, Dictionary<string, object> configData)
        {
            base.WriteEmptyHook(output, configData);

        }
    }
}
namespace Widgets
{
    [Serializable]
    class TextButtonTag : ComponentModel2
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue()
        {
            return ResourceKeys.avyx();
        }

        internal TextButtonTag()
        {
                SetTagStyle(ModelTagStyle.txtbtn);
            // The value text and the name returned by GetTargetTag are the same resource string,
            // arrp.
            SetValueText(ResourceKeys.arrp());

        }
        [System.Runtime.CompilerServices.SpecialName]
        public override TagType GetTagType()
        {
            return TagType.txtbtn;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag()
        {
            // Registers arrp as a component each time the target tag is requested.
            RegisterComponent(ResourceKeys.arrp());
            return ResourceKeys.arrp();
        }
        internal override void WriteAttribute(string attrname, string attrvalue, UiTransWriter outhtml, Dictionary<string, object> configData, AttributeValueQuote quote)
        {
            base.WriteAttribute(attrname, attrvalue, outhtml, configData, quote);
        }
        internal override void ApplyAttribute(string name, string value, AttributeValueQuote quote, HtmlNode node, HtmlNodeProcessor processor)
        {
            base.ApplyAttribute(name, value, quote, node, processor);
        }
        internal override void WriteBindAttributes(UiTransWriter output, Dictionary<string, object> configData)
        {
            base.WriteBindAttributes(output, configData);
        }
    }
}
