/*
 * Keeps seven display settings for a label, six strings and one flag, and copies them to and from
 * JSON after the base class's fields. ItemAttr nests one as its Option, and ContentDesignModel
 * reads only its Tooltip when building an item entry.
 */
namespace App.Codegen
{
    using Core2;
    using QuanoTec.Design;
    using Core;
    using QuanoTec.Sys.GenCode;
    using System;
    using Newtonsoft.Json.Linq;

    internal class LabelAttr : BaseAttr
    {
        /// <summary>
        /// The string fields start as String.Empty, so a label that is never loaded yields empty
        /// text rather than null.
        /// </summary>
        internal string Prefix = String.Empty;
        internal string Suffix = String.Empty;
        internal string Format = String.Empty;
        internal bool IsActive;
        internal string Unit = String.Empty;
        internal string Symbol = String.Empty;
        internal string Tooltip = String.Empty;

        /// <summary>
        /// 以Json格式返回对象属性值
        /// </summary>
        internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            // Keys here must line up one for one with LoadBindingsJson. Tooltip's key, ajxu, is
            // also the key ContentDesignModel uses for the tooltip in each item hash.
            base.SaveBindingsJson(json, wrapper);
            JsonHelper2.AddString(wrapper, this.Prefix, json, ResourceKeys.bjuu());
            JsonHelper2.AddString(wrapper, this.Suffix, json, ResourceKeys.bjuv());
            JsonHelper2.AddString(wrapper, this.Format, json, ResourceKeys.bjuw());
            JsonHelper2.AddBool(wrapper, this.IsActive, json, ResourceKeys.bjux());
            JsonHelper2.AddString(wrapper, this.Unit, json, ResourceKeys.bjuy());
            JsonHelper2.AddString(wrapper, this.Symbol, json, ResourceKeys.bjuz());
            JsonHelper2.AddString(wrapper, this.Tooltip, json, ResourceKeys.ajxu());
        }

        /// <summary>
        /// 通过Json格式的属性值初始化对象
        /// </summary>
        internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            // All seven fields are replaced by what the JSON holds.
            base.LoadBindingsJson(json, wrapper);
            this.Prefix = JsonHelper2.GetString(wrapper, json, ResourceKeys.bjuu());
            this.Suffix = JsonHelper2.GetString(wrapper, json, ResourceKeys.bjuv());
            this.Format = JsonHelper2.GetString(wrapper, json, ResourceKeys.bjuw());
            this.IsActive = JsonHelper2.GetBool(wrapper, json, ResourceKeys.bjux());
            this.Unit = JsonHelper2.GetString(wrapper, json, ResourceKeys.bjuy());
            this.Symbol = JsonHelper2.GetString(wrapper, json, ResourceKeys.bjuz());
            this.Tooltip = JsonHelper2.GetString(wrapper, json, ResourceKeys.ajxu());
        }
    }
}
