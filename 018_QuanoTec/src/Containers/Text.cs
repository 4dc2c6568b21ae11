/*
 * Defines number and password inputs on TextContentTag. Both return ajvv without registering
 * anything and differ only in style, value texts and added attributes. Each writes a separator and
 * then its attributes after the base binding attributes. The number input writes ahqd as aiic. The
 * password input writes ahqd as akju, then a second attribute named akju.
 */
using HtmlAgilityPack;
using QuanoTec;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using Core2;
using Widgets;
using System;
using System.Collections.Generic;

namespace Containers
{
    [Serializable]
    class NumberInputTag : TextContentTag
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue()
        {
            return ResourceKeys.awbh();
        }

        internal NumberInputTag()
        {
                SetTagStyle(ModelTagStyle.inputnumber);
            SetValueText(ResourceKeys.bvil());

        }
        [System.Runtime.CompilerServices.SpecialName]
        public override TagType GetTagType()
        {
            return TagType.inputnumber;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag()
        {

            // Nothing is recorded, unlike the component-based tags, so no module, use or component
            // output comes from this tag.
            return ResourceKeys.ajvv();
        }

        internal override void WriteBindAttributes(UiTransWriter output, Dictionary<string, object> configData)
        {
            base.WriteBindAttributes(output, configData);
            WriteSpace(output);
            // Written unconditionally, even when a binding named ahqd exists; TextInputTag checks
            // for such a binding first.
            WriteAttribute(ResourceKeys.ahqd(), ResourceKeys.aiic(), output, configData, AttributeValueQuote.DoubleQuote);

        }
    }
}
namespace Containers
{
    [Serializable]
    class PasswordInputTag : TextContentTag
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue()
        {
            return ResourceKeys.awbk();
        }

        internal PasswordInputTag()
        {
                SetTagStyle(ModelTagStyle.inputpassword);
            SetValueText(ResourceKeys.bvim());

        }
        [System.Runtime.CompilerServices.SpecialName]
        public override TagType GetTagType()
        {
            return TagType.inputpassword;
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
            // akju is both the value of the first attribute and the name of the second, which gets
            // ahxn.
            WriteAttribute(ResourceKeys.ahqd(), ResourceKeys.akju(), output, configData, AttributeValueQuote.DoubleQuote);
            WriteAttribute(ResourceKeys.akju(), ResourceKeys.ahxn(), output, configData, AttributeValueQuote.DoubleQuote);

        }
    }
}
