/*
 * Holds six integer and four string settings for a chart-like attribute and writes them to or
 * reads them from a JSON object. Each field has its own resource key, and the base class fields
 * are handled first. The ten keys and their order are the same as in GridAttr and ReportAttr.
 * Those three classes therefore produce the same JSON shape under different field names. Loading
 * is symmetric with saving, so a round trip keeps every value.
 */
using Core;
using Newtonsoft.Json.Linq;

using QuanoTec.Design;
using Core2;

namespace App.Codegen;

internal class ChartAttr : BaseAttr
{
    public int Weight, Size, Offset, Spacing, Padding, Gap;
    public string Name = string.Empty, Category = string.Empty, Description = string.Empty, Comment = string.Empty;

    /// <summary>
    /// 写入属性
    /// </summary>
    internal override void  SaveBindingsJson(JObject owner, PreCompileWrapper options)
    {
        base.SaveBindingsJson(owner, options);
        // The integers go through AddInt and the strings through AddString. A field moved from one
        // group to the other must change its Get call in the load method as well.
        JsonHelper2.AddInt(options, this.Weight, owner, ResourceKeys.aqbm());
        JsonHelper2.AddInt(options, this.Size, owner, ResourceKeys.axhj());
        JsonHelper2.AddInt(options, this.Offset, owner, ResourceKeys.ajxt());
        JsonHelper2.AddInt(options, this.Spacing, owner, ResourceKeys.ajvg());
        JsonHelper2.AddInt(options, this.Padding, owner, ResourceKeys.awcz());
        JsonHelper2.AddInt(options, this.Gap, owner, ResourceKeys.aqby());
        JsonHelper2.AddString(options, this.Name, owner, ResourceKeys.aqbx());
        JsonHelper2.AddString(options, this.Category, owner, ResourceKeys.bjtf());
        JsonHelper2.AddString(options, this.Description, owner, ResourceKeys.akfu());
        JsonHelper2.AddString(options, this.Comment, owner, ResourceKeys.akei());


    }

    /// <summary>
    /// 加载属性
    /// </summary>
    internal override void LoadBindingsJson(JObject owner, PreCompileWrapper options)
    {
        // Reads use the same keys as the writes above. Each value depends only on its key, not on
        // where the call sits in this method.
        base.LoadBindingsJson(owner, options);
        this.Weight = JsonHelper2.GetInt(options, owner, ResourceKeys.aqbm());
        this.Size = JsonHelper2.GetInt(options, owner, ResourceKeys.axhj());
        this.Offset = JsonHelper2.GetInt(options, owner, ResourceKeys.ajxt());
        this.Spacing = JsonHelper2.GetInt(options, owner, ResourceKeys.ajvg());
        this.Padding = JsonHelper2.GetInt(options, owner, ResourceKeys.awcz());
        this.Gap = JsonHelper2.GetInt(options, owner, ResourceKeys.aqby());

        this.Name = JsonHelper2.GetString(options, owner, ResourceKeys.aqbx());
        this.Category = JsonHelper2.GetString(options, owner, ResourceKeys.bjtf());
        this.Description = JsonHelper2.GetString(options, owner, ResourceKeys.akfu());
        this.Comment = JsonHelper2.GetString(options, owner, ResourceKeys.akei());

    }
}
