/*
 * Stores a level, heading, caption and summary and writes them to or reads them from JSON after
 * the base class's fields. GroupSettings keeps one as its Header. It shares all four keys with
 * HeaderAttr, which GroupLayoutSettings holds in the same slot, so both headers have one JSON
 * shape.
 */
namespace App.Codegen
{
    using Core2;
    using QuanoTec.Design;
    using QuanoTec.Sys.GenCode;
    using Core;
    using System;
    using Newtonsoft.Json.Linq;

    internal class TitleAttr : BaseAttr
    {
        public int Level;

        public string Heading = String.Empty;

        public string Caption = String.Empty;

        public string Summary = String.Empty;

        /// <summary>
        /// 以Json格式返回对象属性值
        /// </summary>
        internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            JsonHelper2.AddInt(wrapper, this.Level, json, ResourceKeys.aqbm());
            JsonHelper2.AddString(wrapper, this.Heading, json, ResourceKeys.akfu());
            JsonHelper2.AddString(wrapper, this.Caption, json, ResourceKeys.aqbx());
            JsonHelper2.AddString(wrapper, this.Summary, json, ResourceKeys.bjth());
        }

        /// <summary>
        /// 通过Json格式的属性值初始化对象
        /// </summary>
        internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            // Reads each field back under the key SaveBindingsJson used, replacing its value.
            base.LoadBindingsJson(json, wrapper);
            this.Level = JsonHelper2.GetInt(wrapper, json, ResourceKeys.aqbm());
            this.Heading = JsonHelper2.GetString(wrapper, json, ResourceKeys.akfu());
            this.Caption = JsonHelper2.GetString(wrapper, json, ResourceKeys.aqbx());
            this.Summary = JsonHelper2.GetString(wrapper, json, ResourceKeys.bjth());
        }
    }
}
