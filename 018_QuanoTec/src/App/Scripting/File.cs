/*
 * Defines three container tags on ContainerTag: file, signature and image. Each constructor sets a
 * fixed model style and value text. When asked for its output tag, each records the name with the
 * base class and returns the same resource string. The file and image tags record the name through
 * AddModuleOutput, while the signature tag uses RegisterComponent. Only the file tag writes an
 * extra attribute after the base binding attributes, using a field set in its constructor.
 */
using HtmlAgilityPack;
using QuanoTec;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using Core2;
using System;
using System.Collections.Generic;

namespace App.Scripting
{
    [Serializable]
    class FileTag : Containers.ContainerTag
    {
        /// <summary>
        /// Value written for the avpz attribute by WriteBindAttributes. It is set in the
        /// constructor and is not reassigned anywhere else in this file.
        /// </summary>
        internal string defaultAttributeValue;

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue()
        {
            return ResourceKeys.amjd();
        }

        internal FileTag()
        {
            defaultAttributeValue =ResourceKeys.akjf();
                SetTagStyle(ModelTagStyle.ctrfile);
            SetValueText(ResourceKeys.bzlt());
            isEnabled = true;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public override TagType GetTagType()
        {
            return TagType.ctrfile;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag()
        {
           
                // Getting the target tag has a side effect: every call records amiu as module
                // output before returning that same string.
                AddModuleOutput(ResourceKeys.amiu());
                return ResourceKeys.amiu();
            
        }

        internal override void WriteBindAttributes(UiTransWriter c, Dictionary<string, object> e)
        {
            base.WriteBindAttributes(c, e);

            // The separator comes after all base attributes are written, so the extra avpz
            // attribute follows them.
            WriteSpace(c);
            WriteAttribute(ResourceKeys.avpz(), defaultAttributeValue, c, e, AttributeValueQuote.DoubleQuote);
        }
    }
}
namespace App.Scripting
{
    [Serializable]
    class SignatureTag : Containers.ContainerTag
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue()
        {
            return ResourceKeys.arvk();
        }

        internal SignatureTag()
        {
            SetTagStyle(ModelTagStyle.ctrhwsignature);
            SetValueText(ResourceKeys.bzlu());
        }
        [System.Runtime.CompilerServices.SpecialName]
        public override TagType GetTagType()
        {
            return TagType.ctrhwsignature;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag()
        {
            // Unlike the file and image tags, the signature tag is recorded through
            // RegisterComponent rather than AddModuleOutput.
            RegisterComponent(ResourceKeys.arvj());
            return ResourceKeys.arvj();
        }
    }
}
namespace App.Scripting
{
    [Serializable]
    class ImageTag : Containers.ContainerTag
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue()
        {
            return ResourceKeys.awbi();
        }

        internal ImageTag()
        {
            SetTagStyle(ModelTagStyle.ctrimage);
            SetValueText(ResourceKeys.bzlu());
        }
        [System.Runtime.CompilerServices.SpecialName]
        public override TagType GetTagType()
        {
            return TagType.ctrimage;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag()
        {

            AddModuleOutput(ResourceKeys.amit());
            return ResourceKeys.amit();

        }
    }
}
