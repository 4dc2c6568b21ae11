/*
 * Builds the tag used for the ctrvideo tag type as a serializable container tag. The constructor
 * sets its style, value text and enabled flag and stores a factory value. When bind attributes are
 * written, that stored value is appended as one double-quoted attribute after the base class's
 * attributes.
 */
using System;
using System.Collections.Generic;
using Containers;
using Core2;
using HtmlAgilityPack;
using QuanoTec.Design;

namespace App.Scripting
{
    [Serializable]
    internal class VideoTagStyle : ContainerTag
    {
        /// <summary>
        /// Set once in the constructor and read only by WriteBindAttributes.
        /// </summary>
        internal string _elementFactory;

        internal VideoTagStyle()
        {
            _elementFactory = ResourceKeys.ModelEleFactory();
            SetTagStyle(ModelTagStyle.ctrvideo);
            SetValueText(ResourceKeys.ModelHtmlTagName());
            isEnabled = true;
        }
        public override QuanoTec.Sys.Model.TagType GetTagType()
        {
            return QuanoTec.Sys.Model.TagType.ctrvideo;
        }
        /// <summary>
        /// Asking for the target tag also registers it as a used component, so calling this method has a side
        /// effect.
        /// </summary>
        internal override string GetTargetTag()
        {
            RegisterComponent(ResourceKeys.ModelClassForStyleUse());
            return ResourceKeys.ModelClassForStyleUse();
        }
        internal override void WriteBindAttributes(QuanoTec.Sys.GenCode.UiTransWriter code, Dictionary<string, object>? param)
        {
            // Base attributes go first, so the appended attribute always follows them.
            base.WriteBindAttributes(code, param);
            WriteSpace(code);
            // The value written is whatever the constructor stored.
            this.WriteAttribute(ResourceKeys.ModelFirstSubTag(), _elementFactory, code, param, AttributeValueQuote.DoubleQuote);
        }
    }
}
