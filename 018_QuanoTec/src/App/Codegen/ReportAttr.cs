/*
 * Holds report geometry as six integers (size, position, depth and order) and four text parts, and
 * round-trips them through a JSON object after the base fields. The ten keys match those of
 * ChartAttr and GridAttr in the same order. Width and Caption, for example, share their keys with
 * ChartAttr's Weight and Name. Load reads each field back under the key it was saved with.
 */
using Core;
using Newtonsoft.Json.Linq;

using QuanoTec.Design;
using Core2;

namespace App.Codegen;

internal class ReportAttr : BaseAttr
{
    public int Width, Height, Top, Left, Depth, Order;
    public string Caption = string.Empty, Footer = string.Empty, Header = string.Empty, Note = string.Empty;

    /// <summary>
    /// 写入属性
    /// </summary>
    internal override void SaveBindingsJson(JObject owner, PreCompileWrapper options)
    {
        base.SaveBindingsJson(owner, options);
        // The integers are stored under aqbm, axhj, ajxt, ajvg, awcz and aqby, in field order.
        JsonHelper2.AddInt(options, this.Width, owner, ResourceKeys.aqbm());
        JsonHelper2.AddInt(options, this.Height, owner, ResourceKeys.axhj());
        JsonHelper2.AddInt(options, this.Top, owner, ResourceKeys.ajxt());
        JsonHelper2.AddInt(options, this.Left, owner, ResourceKeys.ajvg());
        JsonHelper2.AddInt(options, this.Depth, owner, ResourceKeys.awcz());
        JsonHelper2.AddInt(options, this.Order, owner, ResourceKeys.aqby());
        JsonHelper2.AddString(options, this.Caption, owner, ResourceKeys.aqbx());
        JsonHelper2.AddString(options, this.Footer, owner, ResourceKeys.bjtf());
        JsonHelper2.AddString(options, this.Header, owner, ResourceKeys.akfu());
        JsonHelper2.AddString(options, this.Note, owner, ResourceKeys.akei());
    }

    /// <summary>
    /// 加载属性
    /// </summary>
    internal override void LoadBindingsJson(JObject owner, PreCompileWrapper options)
    {
        base.LoadBindingsJson(owner, options);
        // Loads follow the save order exactly. A new field needs both an Add line and a Get line
        // with one shared key.
        this.Width = JsonHelper2.GetInt(options, owner, ResourceKeys.aqbm());
        this.Height = JsonHelper2.GetInt(options, owner, ResourceKeys.axhj());
        this.Top = JsonHelper2.GetInt(options, owner, ResourceKeys.ajxt());
        this.Left = JsonHelper2.GetInt(options, owner, ResourceKeys.ajvg());
        this.Depth = JsonHelper2.GetInt(options, owner, ResourceKeys.awcz());
        this.Order = JsonHelper2.GetInt(options, owner, ResourceKeys.aqby());

        this.Caption = JsonHelper2.GetString(options, owner, ResourceKeys.aqbx());
        this.Footer = JsonHelper2.GetString(options, owner, ResourceKeys.bjtf());
        this.Header = JsonHelper2.GetString(options, owner, ResourceKeys.akfu());
        this.Note = JsonHelper2.GetString(options, owner, ResourceKeys.akei());
    }
}
