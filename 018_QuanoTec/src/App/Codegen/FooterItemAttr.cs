/*
 * Stores a footer item's position, text, weight and order and moves them between the object and
 * JSON, with the base class handling its own fields first. GroupLayoutSettings keeps one as its
 * Footer. It uses the same four keys, in the same order, as FooterAttr, so changing a key here
 * makes the two JSON shapes differ.
 */
namespace App.Codegen
{
    using Core2;
    using QuanoTec.Design;
    using Core;
    using QuanoTec.Sys.GenCode;
    using System;
    using Newtonsoft.Json.Linq;

    internal class FooterItemAttr : BaseAttr
    {
        public int Position;

        public string Text = String.Empty;

        public int Weight;

        public int Order;

        /// <summary>
        /// 以Json格式返回对象属性值
        /// </summary>
        internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            JsonHelper2.AddInt(wrapper, this.Position, json, ResourceKeys.apfj());
            JsonHelper2.AddString(wrapper, this.Text, json, ResourceKeys.aqbx());
            JsonHelper2.AddInt(wrapper, this.Weight, json, ResourceKeys.awcx());
            JsonHelper2.AddInt(wrapper, this.Order, json, ResourceKeys.aqby());
        }

        /// <summary>
        /// 通过Json格式的属性值初始化对象
        /// </summary>
        internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            // Reads the four fields back under the keys SaveBindingsJson wrote them with.
            base.LoadBindingsJson(json, wrapper);
            this.Position = JsonHelper2.GetInt(wrapper, json, ResourceKeys.apfj());
            this.Text = JsonHelper2.GetString(wrapper, json, ResourceKeys.aqbx());
            this.Weight = JsonHelper2.GetInt(wrapper, json, ResourceKeys.awcx());
            this.Order = JsonHelper2.GetInt(wrapper, json, ResourceKeys.aqby());
        }
    }
}
