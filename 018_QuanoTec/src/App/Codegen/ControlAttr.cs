/*
 * Holds fifteen settings for one control entry and copies them to and from a JSON object;
 * ContentDesignModel keeps a list of these in Metas. SaveBindingsJson lets the base class write
 * its part first and then adds each field under a key from ResourceKeys. LoadBindingsJson reads
 * the base part and then reads each field back under the same key. The two methods must stay
 * paired: a field added, renamed or given a new key in only one of them no longer survives a save
 * and load.
 */
namespace App.Codegen
{
    using Core2;
    using QuanoTec.Design;
    using Core;
    using QuanoTec.Sys.GenCode;
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json.Linq;

    internal class ControlAttr : BaseAttr
    {
        internal int Index;
        internal int Code;
        internal string Label = String.Empty;
        internal int Order;
        internal int Group;
        /// <summary>
        /// Starts empty so a new instance can be saved without a null list; LoadBindingsJson
        /// replaces this list object with the one GetStringList returns.
        /// </summary>
        internal List<string> Names = new List<string>();
        internal int Width;
        internal int Height;
        internal int Depth;
        internal int Level;
        internal List<string> Tags = new List<string>();
        internal string Footer = String.Empty;
        internal bool IsVisible;
        internal bool IsEnabled;
        internal bool IsLocked;

        /// <summary>
        /// 以Json格式返回对象属性值
        /// </summary>
        internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            // The base goes first, then the fields in the same order LoadBindingsJson reads them,
            // so the Add and Get lines can be checked against each other pair by pair.
            base.SaveBindingsJson(json, wrapper);
            JsonHelper2.AddInt(wrapper, this.Index, json, ResourceKeys.bbhi());
            JsonHelper2.AddInt(wrapper, this.Code, json, ResourceKeys.ajwg());
            JsonHelper2.AddString(wrapper, this.Label, json, ResourceKeys.bjul());
            JsonHelper2.AddInt(wrapper, this.Order, json, ResourceKeys.ahqd());
            JsonHelper2.AddInt(wrapper, this.Group, json, ResourceKeys.bjum());
            JsonHelper2.AddList(wrapper, this.Names, json, ResourceKeys.bjun());
            JsonHelper2.AddInt(wrapper, this.Width, json, ResourceKeys.bjuo());
            JsonHelper2.AddInt(wrapper, this.Height, json, ResourceKeys.bjup());
            JsonHelper2.AddInt(wrapper, this.Depth, json, ResourceKeys.bjuq());
            JsonHelper2.AddInt(wrapper, this.Level, json, ResourceKeys.bjua());
            JsonHelper2.AddList(wrapper, this.Tags, json, ResourceKeys.bjuf());
            // Footer is written under the same ResourceKeys.ajsv key that ModeAttr uses for its
            // Value.
            JsonHelper2.AddString(wrapper, this.Footer, json, ResourceKeys.ajsv());
            JsonHelper2.AddBool(wrapper, this.IsVisible, json, ResourceKeys.bjur());
            JsonHelper2.AddBool(wrapper, this.IsEnabled, json, ResourceKeys.bjus());
            JsonHelper2.AddBool(wrapper, this.IsLocked, json, ResourceKeys.bjut());
        }

        /// <summary>
        /// 通过Json格式的属性值初始化对象
        /// </summary>
        internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            // Every field is reassigned from the JSON, so values set before this call do not
            // survive it, and the Names and Tags lists become new list objects.
            base.LoadBindingsJson(json, wrapper);
            this.Index = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bbhi());
            this.Code = JsonHelper2.GetInt(wrapper, json, ResourceKeys.ajwg());
            this.Label = JsonHelper2.GetString(wrapper, json, ResourceKeys.bjul());
            this.Order = JsonHelper2.GetInt(wrapper, json, ResourceKeys.ahqd());
            this.Group = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bjum());
            this.Names = JsonHelper2.GetStringList(wrapper, json, ResourceKeys.bjun());
            this.Width = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bjuo());
            this.Height = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bjup());
            this.Depth = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bjuq());
            this.Level = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bjua());
            this.Tags = JsonHelper2.GetStringList(wrapper, json, ResourceKeys.bjuf());
            this.Footer = JsonHelper2.GetString(wrapper, json, ResourceKeys.ajsv());
            this.IsVisible = JsonHelper2.GetBool(wrapper, json, ResourceKeys.bjur());
            this.IsEnabled = JsonHelper2.GetBool(wrapper, json, ResourceKeys.bjus());
            this.IsLocked = JsonHelper2.GetBool(wrapper, json, ResourceKeys.bjut());
        }
    }
}
