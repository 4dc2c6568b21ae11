/*
 * Holds a mode string and a value and saves both to JSON. The mode starts as the first of two
 * ResourceKeys values, and SetCustomValue switches it to the second while storing the value.
 */
namespace App.Codegen
{
    using Core2;
    using QuanoTec.Design;
    using Core;
    using QuanoTec.Sys.GenCode;
    using System;
    using Newtonsoft.Json.Linq;

    internal class ModeAttr : BaseAttr
    {
        /// <summary>
        /// 类型
        /// </summary>
        public string Mode = ResourceKeys.avxz();

        /// <summary>
        /// 属性
        /// </summary>
        public string Value = String.Empty;

        /// <summary>
        /// True for a new instance, since Mode is initialized with the same key this compares
        /// against.
        /// </summary>
        public bool IsFirstMode()
        {
            return this.Mode == ResourceKeys.avxz();
        }

        /// <summary>
        /// After LoadBindingsJson, Mode can hold any stored string; if it is neither key, both this
        /// check and IsFirstMode return false.
        /// </summary>
        public bool IsSecondMode()
        {
            return this.Mode == ResourceKeys.awzc();
        }

        /// <summary>
        /// 以Json格式返回对象属性值
        /// </summary>
        internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            JsonHelper2.AddString(wrapper, this.Mode, json, ResourceKeys.bjvd());
            JsonHelper2.AddString(wrapper, this.Value, json, ResourceKeys.ajsv());
        }

        /// <summary>
        /// 通过Json格式的属性值初始化对象
        /// </summary>
        internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            this.Mode = JsonHelper2.GetString(wrapper, json, ResourceKeys.bjvd());
            this.Value = JsonHelper2.GetString(wrapper, json, ResourceKeys.ajsv());
        }

        /// <summary>
        /// Sets Mode and Value together, so IsSecondMode turns true at the same time the new value
        /// arrives.
        /// </summary>
        internal void SetCustomValue(string value)
        {
            this.Mode = ResourceKeys.awzc();
            this.Value = value;
        }
    }
}
