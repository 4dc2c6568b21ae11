/*
 * Defines the audio container tag. It starts enabled with a default value, and when its bound
 * attributes are written it emits that value as a double-quoted attribute after the base
 * attributes.
 */
using System;
using System.Collections.Generic;
using HtmlAgilityPack;
using QuanoTec.Design;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.GenCode;
using Containers;
using Core2;

namespace App.Scripting
{
    /// <summary>
    /// 音频标签。
    /// </summary>
    [Serializable]
    internal partial class AudioTag : ContainerTag
    {
        /// <summary>
        /// Value written by WriteBindAttributes; set from a resource default in the constructor and
        /// internal, so other code can replace it.
        /// </summary>
        internal string attributeValue;

        internal AudioTag()
        {
            attributeValue = ResourceKeys.AudioTag_DefaultValue;
            SetTagStyle(ModelTagStyle.ctraudio);
            SetValueText(ResourceKeys.AudioTag_ValueText);
            isEnabled = true;
        }

        public override TagType GetTagType()
        {
            return TagType.ctraudio;
        }

        internal override string GetTargetTag()
        {
            // Registers the target component each time the target tag is requested.
            RegisterComponent(ResourceKeys.AudioTag_TargetTag);
            return ResourceKeys.AudioTag_TargetTag;
        }

        internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string, object> data)
        {
            base.WriteBindAttributes(writer, data);
            WriteSpace(writer);
            WriteAttribute(ResourceKeys.AudioTag_ValueAttribute, attributeValue, writer, data, AttributeValueQuote.DoubleQuote);
        }
    }
}
