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
    /// <summary>
    /// Date field control. The tag it emits depends on the output language in the translation
    /// context. Unlike DateTimeTag, it renames some bindings for WeiXinHtml.
    /// </summary>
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
            // WeiXinHtml is checked first, so it wins even if that context also counts as a web or
            // app target.
            if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
            {
                return ResourceKeys.bvii();
            }
            else if (GetTransContext().IsWebFramework || GetTransContext().IsNativeHtml)
            {
                // Web and app targets register the component before returning its name. Any other
                // target gets a plain tag with nothing registered.
                RegisterComponent(ResourceKeys.amir());
                return ResourceKeys.amir();
            }
            else
            {
                return ResourceKeys.ajvv();
            }
        }
        internal override void WriteBinding(BindingEntry n, UiTransWriter e, Dictionary<string, object> i)
        {
            if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
            {
                // On WeiXinHtml, any of these six binding names becomes one shared name before the
                // base class applies it. This changes the passed entry itself, so later readers
                // see the new name.
                if (n.GetBindingName() == ResourceKeys.avxn() ||
                   n.GetBindingName() == ResourceKeys.bjph() ||
                   n.GetBindingName() == ResourceKeys.bjig() ||
                   n.GetBindingName() == ResourceKeys.avxo() ||
                   n.GetBindingName() == ResourceKeys.brai() ||
                   n.GetBindingName() == ResourceKeys.bsnq())
                {
                    n.SetBindingName(ResourceKeys.avxp());
                }
            }
            base.WriteBinding(n, e, i);
        }

        internal override void WriteBindAttributes(UiTransWriter c, Dictionary<string, object> e)
        {

            base.WriteBindAttributes(c, e);

            WriteSpace(c);
            WriteAttribute(ResourceKeys.ahqd(), ResourceKeys.aiib(), c, e, AttributeValueQuote.DoubleQuote);
            WriteAttribute(ResourceKeys.bkij(), ResourceKeys.aiib(), c, e, AttributeValueQuote.DoubleQuote);
            WriteAttribute(ResourceKeys.aiqz(), ResourceKeys.ajzx(), c, e, AttributeValueQuote.DoubleQuote);
            // isEnabled is set only once bind attributes are written. The constructor leaves it at
            // its default.
            isEnabled = true;
        }
        internal override void WriteEmptyHook(UiTransWriter c, Dictionary<string, object> e)
        {
            base.WriteEmptyHook(c, e);

            if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
            {
                c.WriteHeaderOpen();

                c.WriteIndent();
                // Without a template binding, the header is still opened and closed, with only an
                // indent inside.
                if (hasTemplateBinding)
                {
                    c.WriteString(string.Concat(ResourceKeys.aqcf(), templateExpression, ResourceKeys.aqcg()));
                }
                c.WriteHeaderClose();
                c.WriteString(ResourceKeys.bvij());
            }
        }

    }
}
