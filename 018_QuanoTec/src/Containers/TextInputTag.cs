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
    /// <summary>
    /// Text input. It shares its target tag with the number and password inputs.
    /// </summary>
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

        internal override void WriteBindAttributes(UiTransWriter c, Dictionary<string, object> e)
        {
            base.WriteBindAttributes(c, e);
            WriteSpace(c);
            // The default is written only when no binding for this key exists, so a bound value is
            // not emitted twice. The number and password inputs write theirs unconditionally.
            if (!((BaseAttr)this).HasBinding(ResourceKeys.ahqd()))
            {
                WriteAttribute(ResourceKeys.ahqd(), ResourceKeys.ajtx(), c, e, AttributeValueQuote.DoubleQuote);
            }

        }
    }
}
namespace Widgets
{
    /// <summary>
    /// Time control. It is always one registered component.
    /// </summary>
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
            RegisterComponent(ResourceKeys.arre());
            return ResourceKeys.arre();
        }
        internal override void WriteBinding(BindingEntry n, UiTransWriter e, Dictionary<string, object> i)
        {
            // Same WeiXinHtml renaming as DateTag: the six binding names collapse to one before
            // the base class applies them, and the passed entry itself is changed.
            if (GetTransContext().Language == DallaRen.LanguageType.WeiXinHtml)
            {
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
        }
        internal override void WriteEmptyHook(UiTransWriter c, Dictionary<string, object> e)
        {
            base.WriteEmptyHook(c, e);

        }
    }
}
namespace Widgets
{
    /// <summary>
    /// Text button. The same key serves as its value text and its component name.
    /// </summary>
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
            // Registered as a component on every target.
            RegisterComponent(ResourceKeys.arrp());
            return ResourceKeys.arrp();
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
