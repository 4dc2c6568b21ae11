/*
 * Describes a layout attribute with an on/off flag, four doubles, four integers and a nested
 * MarginAttr border, and writes them into a JSON object after the base fields. The border is
 * stored as a nested attribute under its own key. Load reads every value back under the same key
 * it was written with.
 */
using System;

using Core;
using Newtonsoft.Json.Linq;

using QuanoTec.Design;
using Core2;

namespace App.Codegen;

internal class LayoutAttr : BaseAttr
{
    public bool Enabled;
    public double Scale, ScaleX, ScaleY, Opacity;
    public int Count, Start, Step, Limit;

    /// <summary>
    /// The border starts as a new instance, so a freshly built LayoutAttr has a MarginAttr to save
    /// before any load has run.
    /// </summary>
    public MarginAttr Border = new();

    /// <summary>
    /// 写入属性
    /// </summary>
    internal override void  SaveBindingsJson(JObject owner,PreCompileWrapper options)
    {
        base.SaveBindingsJson(owner, options);
        JsonHelper2.AddBool(options, this.Enabled, owner, ResourceKeys.awhx());
        JsonHelper2.AddDouble(options, this.Scale, owner, ResourceKeys.bkcf());
        JsonHelper2.AddDouble(options, this.ScaleX, owner, ResourceKeys.bkcg());
        JsonHelper2.AddDouble(options, this.ScaleY, owner, ResourceKeys.bkch());
        JsonHelper2.AddDouble(options, this.Opacity, owner, ResourceKeys.bkci());
        JsonHelper2.AddInt(options, this.Count, owner, ResourceKeys.bkcj());
        // The nested border is written between Count and Start. On load it is read last, which is
        // harmless because every value is looked up by its key.
        JsonHelper2.AddAttrAlways(options, this.Border, owner, ResourceKeys.bkck());
        JsonHelper2.AddInt(options, this.Start, owner, ResourceKeys.bkcl());
        JsonHelper2.AddInt(options, this.Step, owner, ResourceKeys.bkcm());
        JsonHelper2.AddInt(options, this.Limit, owner, ResourceKeys.bkcn());
    }

    /// <summary>
    /// 加载属性
    /// </summary>
    internal override void LoadBindingsJson(JObject owner, PreCompileWrapper options)
    {
        base.LoadBindingsJson(owner, options);
        this.Enabled = JsonHelper2.GetBool(options, owner, ResourceKeys.awhx());
        this.Scale = JsonHelper2.GetDouble(options, owner, ResourceKeys.bkcf());
        this.ScaleX = JsonHelper2.GetDouble(options, owner, ResourceKeys.bkcg());
        this.ScaleY = JsonHelper2.GetDouble(options, owner, ResourceKeys.bkch());
        this.Opacity = JsonHelper2.GetDouble(options, owner, ResourceKeys.bkci());
        this.Count = JsonHelper2.GetInt(options, owner, ResourceKeys.bkcj());
        this.Start=  JsonHelper2.GetInt(options, owner, ResourceKeys.bkcl());
        this.Step = JsonHelper2.GetInt(options, owner, ResourceKeys.bkcm());
        this.Limit = JsonHelper2.GetInt(options, owner, ResourceKeys.bkcn());

        // The loaded nested MarginAttr replaces the instance created by the field initialiser.
        this.Border = JsonHelper2.GetAttr<MarginAttr>(options, owner, ResourceKeys.bkck());
    }
}
