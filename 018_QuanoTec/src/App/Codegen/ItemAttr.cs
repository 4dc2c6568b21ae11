/*
 * Describes one item of a content list: code, title, a nested LabelAttr, a required flag,
 * priority, rank, key and tag. These are saved to and loaded from JSON after the base class's
 * fields. ContentDesignModel keeps these in Items3. When no data source binding path is set, it
 * renders one entry per item from Code, Key, Title, Tag and the option's Tooltip.
 */
namespace App.Codegen
{
    using System;
    using Core2;
    using QuanoTec.Design;
    using Core;
    using QuanoTec.Sys.GenCode;
    using Newtonsoft.Json.Linq;

    internal class ItemAttr : BaseAttr
    {
        public string Code = String.Empty;

        public string Title = String.Empty;

        /// <summary>
        /// Starts as an empty LabelAttr; LoadBindingsJson swaps in whatever GetAttr returns.
        /// ContentDesignModel checks Option for null before reading its Tooltip.
        /// </summary>
        public LabelAttr Option = new LabelAttr();

        public bool IsRequired;

        public int Priority;

        public int Rank;

        public string Key = String.Empty;

        public string Tag = String.Empty;

        /// <summary>
        /// 以Json格式返回对象属性值
        /// </summary>
        internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            JsonHelper2.AddString(wrapper, this.Code, json, ResourceKeys.bbxq());
            JsonHelper2.AddString(wrapper, this.Title, json, ResourceKeys.aihp());
            // The nested option is stored as its own value under one key and read back with
            // GetAttr<LabelAttr> under that same key.
            JsonHelper2.AddAttrAlways(wrapper, this.Option, json, ResourceKeys.ajvh());
            JsonHelper2.AddBool(wrapper, this.IsRequired, json, ResourceKeys.bjva());
            // Priority uses the awcx key that FooterAttr and FooterItemAttr use for Weight.
            JsonHelper2.AddInt(wrapper, this.Priority, json, ResourceKeys.awcx());
            JsonHelper2.AddInt(wrapper, this.Rank, json, ResourceKeys.awhx());
            JsonHelper2.AddString(wrapper, this.Key, json, ResourceKeys.bjvb());
            JsonHelper2.AddString(wrapper, this.Tag, json, ResourceKeys.bjvc());
        }

        /// <summary>
        /// 通过Json格式的属性值初始化对象
        /// </summary>
        internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            this.Code = JsonHelper2.GetString(wrapper, json, ResourceKeys.bbxq());
            this.Title = JsonHelper2.GetString(wrapper, json, ResourceKeys.aihp());
            this.Option = JsonHelper2.GetAttr<LabelAttr>(wrapper, json, ResourceKeys.ajvh());
            this.IsRequired = JsonHelper2.GetBool(wrapper, json, ResourceKeys.bjva());
            this.Priority = JsonHelper2.GetInt(wrapper, json, ResourceKeys.awcx());
            this.Rank = JsonHelper2.GetInt(wrapper, json, ResourceKeys.awhx());
            this.Key = JsonHelper2.GetString(wrapper, json, ResourceKeys.bjvb());
            this.Tag = JsonHelper2.GetString(wrapper, json, ResourceKeys.bjvc());
        }
    }
}
