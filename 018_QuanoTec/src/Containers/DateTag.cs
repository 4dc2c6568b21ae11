/*
 * Models a date input whose output depends on the translation context's target. WeiXin HTML gets
 * one fixed tag. Web-framework and native HTML targets get a registered component. Any other
 * target falls back to ajvv, the same name the text, number and password inputs return. For WeiXin
 * HTML it also renames several binding names to one name before the base writes them, and appends
 * a header block after the base empty hook. Binding attributes add three fixed attributes after
 * the base ones.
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
using System.Linq;

namespace Containers
{
    [Serializable]
    class DateTag : TagBase
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue()
        {
            return ResourceKeys.alkc();
        }

        internal DateTag()
        {
                SetTagStyle(ModelTagStyle.ctrdate);
            SetValueText(ResourceKeys.bvih());

        }
        [System.Runtime.CompilerServices.SpecialName]
        public override TagType GetTagType()
        {
            return TagType.ctrdate;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag()
        {
            // The branches are checked in order, so a WeiXin HTML context takes the first branch
            // even if it also reports web framework or native HTML.
            if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
            {
                return ResourceKeys.bvii();
            }
            else if (GetTransContext().IsWebFramework || GetTransContext().IsNativeHtml)
            {
                // Only this branch registers anything; the WeiXin and fallback branches return a
                // name without recording it.
                RegisterComponent(ResourceKeys.amir());
                return ResourceKeys.amir();
            }
            else
            {
                return ResourceKeys.ajvv();
            }
        }
        internal override void WriteBinding(BindingEntry attr, UiTransWriter outhtml, Dictionary<string, object> configData)
        {
            if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
            {
                // For WeiXin HTML, any of six binding names is renamed to avxp; for example, a
                // binding named avxn is written as avxp. Other names pass through unchanged. The
                // rename is made on the entry passed in, before the base writes it.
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
            // Runs for every language, and the base writes the entry under whatever name it has
            // after the check above.
            base.WriteBinding(attr, outhtml, configData);
        }

        internal override void WriteBindAttributes(UiTransWriter output, Dictionary<string, object> configData)
        {

            base.WriteBindAttributes(output, configData);

            WriteSpace(output);
            // The ahqd and bkij attributes both receive aiib, and aiqz receives ajzx; DateTimeTag
            // writes the same three names with different values.
            WriteAttribute(ResourceKeys.ahqd(), ResourceKeys.aiib(), output, configData, AttributeValueQuote.DoubleQuote);
            WriteAttribute(ResourceKeys.bkij(), ResourceKeys.aiib(), output, configData, AttributeValueQuote.DoubleQuote);
            WriteAttribute(ResourceKeys.aiqz(), ResourceKeys.ajzx(), output, configData, AttributeValueQuote.DoubleQuote);
            // This class sets the flag here, while writing, rather than in its constructor as
            // DateTimeTag does.
            isEnabled = true;
        }
        internal override void WriteEmptyHook(UiTransWriter output, Dictionary<string, object> configData)
        {
            base.WriteEmptyHook(output, configData);

            if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
            {
                // For WeiXin HTML, after the base hook, writes a header block. It then writes the
                // fixed bvij text once the header closes.
                output.WriteHeaderOpen();

                output.WriteIndent();
                // With a template binding, the header holds templateExpression wrapped between
                // aqcf and aqcg. Without one, the header still opens and closes with only the
                // indent inside.
                if (hasTemplateBinding)
                {
                    output.WriteString(string.Concat(ResourceKeys.aqcf(), templateExpression, ResourceKeys.aqcg()));
                }
                output.WriteHeaderClose();
                output.WriteString(ResourceKeys.bvij());
            }
        }

    }
}
