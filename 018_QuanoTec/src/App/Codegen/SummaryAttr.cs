/*
 * Holds two integers and three strings for a summary attribute and moves them into and out of a
 * JSON object after the base class fields. Save and load pair each field with one key. Priority
 * and Label use the same keys as several other attribute classes, and Hint uses bjtg, which none
 * of the others shown use.
 */
using Core;
using Newtonsoft.Json.Linq;

using QuanoTec.Design;
using Core2;

namespace App.Codegen;

internal class SummaryAttr :BaseAttr
{
    public int Level, Priority;
    public string Label = string.Empty;
    public string Hint = string.Empty;
    public string Tooltip = string.Empty;

    /// <summary>
    /// 写入属性
    /// </summary>
    internal override void SaveBindingsJson(JObject owner,PreCompileWrapper options)
    {
        base.SaveBindingsJson(owner, options);
        // Level and Priority are written with AddInt, and the three text fields with AddString.
        JsonHelper2.AddInt(options, this.Level, owner, ResourceKeys.aqbm());
        JsonHelper2.AddInt(options, this.Priority, owner, ResourceKeys.aqby());
        JsonHelper2.AddString(options, this.Label, owner, ResourceKeys.aqbx());
        JsonHelper2.AddString(options, this.Hint, owner, ResourceKeys.bjtg());
        JsonHelper2.AddString(options, this.Tooltip, owner, ResourceKeys.akfu());


    }

    /// <summary>
    /// 加载属性
    /// </summary>
    internal override void LoadBindingsJson(JObject owner, PreCompileWrapper options)
    {
        base.LoadBindingsJson(owner, options);
        // Each read uses the key its field was written under, so Level, Priority, Label, Hint and
        // Tooltip come back unchanged.
        this.Level = JsonHelper2.GetInt(options,owner,ResourceKeys.aqbm());
        this.Priority = JsonHelper2.GetInt(options,owner, ResourceKeys.aqby());
        this.Label = JsonHelper2.GetString(options, owner,ResourceKeys.aqbx());
        this.Hint= JsonHelper2.GetString(options, owner,ResourceKeys.bjtg());
        this.Tooltip = JsonHelper2.GetString(options, owner,ResourceKeys.akfu());
  

    }

}
