/*
 * Stores six integer and four string values for a grid attribute and round-trips them through a
 * JSON object, after the base class fields. The keys, in the same order, are those used by
 * ChartAttr and ReportAttr. JSON saved by one of these classes therefore has the same keys as the
 * others. Each field's save line and load line use one key. Renaming a field changes nothing in
 * the JSON, but changing its key does.
 */
using Core;
using Newtonsoft.Json.Linq;

using QuanoTec.Design;
using Core2;

namespace App.Codegen;

internal class GridAttr : BaseAttr
{
    public int Alpha, Beta, Gamma, Delta, Epsilon, Zeta;
    public string Tag = string.Empty, Kind = string.Empty, Mark = string.Empty, Stamp = string.Empty;

    /// <summary>
    /// 写入属性
    /// </summary>
    internal override void  SaveBindingsJson(JObject owner, PreCompileWrapper options)
    {
        base.SaveBindingsJson(owner, options);
        // The six integers come first, under keys aqbm, axhj, ajxt, ajvg, awcz and aqby in that
        // order.
        JsonHelper2.AddInt(options, this.Alpha, owner, ResourceKeys.aqbm());
        JsonHelper2.AddInt(options, this.Beta, owner, ResourceKeys.axhj());
        JsonHelper2.AddInt(options, this.Gamma, owner, ResourceKeys.ajxt());
        JsonHelper2.AddInt(options, this.Delta, owner, ResourceKeys.ajvg());
        JsonHelper2.AddInt(options, this.Epsilon, owner, ResourceKeys.awcz());
        JsonHelper2.AddInt(options, this.Zeta, owner, ResourceKeys.aqby());
        JsonHelper2.AddString(options, this.Tag, owner, ResourceKeys.aqbx());
        JsonHelper2.AddString(options, this.Kind, owner, ResourceKeys.bjtf());
        JsonHelper2.AddString(options, this.Mark, owner, ResourceKeys.akfu());
        JsonHelper2.AddString(options, this.Stamp, owner, ResourceKeys.akei());


    }

    /// <summary>
    /// 加载属性
    /// </summary>
    internal override void LoadBindingsJson(JObject owner, PreCompileWrapper options)
    {
        base.LoadBindingsJson(owner, options);
        // The loads mirror the saves key for key. A key changed in only one method would leave
        // that field at whatever GetInt or GetString returns for the other key.
        this.Alpha = JsonHelper2.GetInt(options, owner, ResourceKeys.aqbm());
        this.Beta = JsonHelper2.GetInt(options, owner, ResourceKeys.axhj());
        this.Gamma = JsonHelper2.GetInt(options,owner, ResourceKeys.ajxt());
        this.Delta = JsonHelper2.GetInt(options,owner, ResourceKeys.ajvg());
        this.Epsilon = JsonHelper2.GetInt(options, owner, ResourceKeys.awcz());
        this.Zeta = JsonHelper2.GetInt(options, owner, ResourceKeys.aqby());

        this.Tag = JsonHelper2.GetString(options, owner, ResourceKeys.aqbx());
        this.Kind = JsonHelper2.GetString(options, owner, ResourceKeys.bjtf());
        this.Mark = JsonHelper2.GetString(options, owner, ResourceKeys.akfu());
        this.Stamp = JsonHelper2.GetString(options, owner, ResourceKeys.akei());


    }
}
