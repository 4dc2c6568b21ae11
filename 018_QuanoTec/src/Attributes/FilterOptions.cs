/*
 * Holds filter settings: an enabled flag, a label and a hint. It also holds a GroupOptions object
 * that carries the toggle, list, lock and visibility sub-options. Each property is read and
 * written under one resource key, in the same order for load and save, after the base class
 * handles its own fields.
 */
using Core;
using QuanoTec.Design;

namespace Attributes;

internal class FilterOptions : BaseAttr
{
    /// <summary>
    /// Root of the nested group options tree for this filter.
    /// </summary>
    public GroupOptions Group { get; set; }

    public bool? Enabled { get; set; }

    public string Label { get; set; }

    public string Hint { get; set; }

    internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.LoadBindingsJson(c, e);
        Group = JsonHelper2.GetOptionalAttr<GroupOptions>(e, c, Core2.ResourceKeys.bjmt());
        Enabled = JsonHelper2.GetOptionalBool(e, c, Core2.ResourceKeys.awsu());
        Label = JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.aiio());
        Hint = JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.amhl());
    }

    internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.SaveBindingsJson(c, e);
        JsonHelper2.AddAttr(e, Group, c, Core2.ResourceKeys.bjmt());
        JsonHelper2.AddOptionalBool(e, Enabled, c, Core2.ResourceKeys.awsu());
        JsonHelper2.AddOptionalString(e, Label, c, Core2.ResourceKeys.aiio());
        JsonHelper2.AddOptionalString(e, Hint, c, Core2.ResourceKeys.amhl());
    }
}
