/*
 * Carries extended options for a bound element and maps each one to a distinct resource key in a
 * JSON object. LoadBindingsJson and SaveBindingsJson walk the same keys in the same order, after
 * the base class has handled its fields, so the two methods stay symmetric. Model is a nested
 * ToolTipAttr, handled through the helper's attribute calls. The tags field is a plain string
 * list, handled through the helper's list calls.
 */
using System.Collections.Generic;
using Core;
using QuanoTec.Design;

namespace Attributes;

internal class ExtendedOptions : BaseAttr
{
    public string Code { get; set; }

    public int? Width { get; set; }

    public int? Height { get; set; }

    public string Unit { get; set; }

    public bool? Enabled { get; set; }

    public string Mode { get; set; }

    public bool? Required { get; set; }

    public ToolTipAttr Model { get; set; }

    public bool? Hidden { get; set; }

    internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.LoadBindingsJson(c, e);
        Code = JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.aiio());
        Width = JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.aiis());
        Height = JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.aiir());
        Unit = JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.ahqd());
        // The list built at construction is replaced by whatever the helper returns for this key.
        tags = JsonHelper2.GetStringList(e, c, Core2.ResourceKeys.ajtx());
        Enabled = JsonHelper2.GetOptionalBool(e, c, Core2.ResourceKeys.bjnd());
        Mode = JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.amhl());
        Required = JsonHelper2.GetOptionalBool(e, c, Core2.ResourceKeys.bjne());
        Model = JsonHelper2.GetOptionalAttr<ToolTipAttr>(e, c, Core2.ResourceKeys.bjlx());
        Hidden = JsonHelper2.GetOptionalBool(e, c, Core2.ResourceKeys.awsu());
    }

    internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.SaveBindingsJson(c, e);
        JsonHelper2.AddOptionalString(e, Code, c, Core2.ResourceKeys.aiio());
        JsonHelper2.AddOptionalBool(e, Width, c, Core2.ResourceKeys.aiis());
        JsonHelper2.AddOptionalBool(e, Height, c, Core2.ResourceKeys.aiir());
        JsonHelper2.AddOptionalString(e, Unit, c, Core2.ResourceKeys.ahqd());
        JsonHelper2.AddNonEmptyList(e, tags, c, Core2.ResourceKeys.ajtx());
        JsonHelper2.AddOptionalBool(e, Enabled, c, Core2.ResourceKeys.bjnd());
        JsonHelper2.AddOptionalString(e, Mode, c, Core2.ResourceKeys.amhl());
        JsonHelper2.AddOptionalBool(e, Required, c, Core2.ResourceKeys.bjne());
        JsonHelper2.AddAttr(e, Model, c, Core2.ResourceKeys.bjlx());
        JsonHelper2.AddOptionalBool(e, Hidden, c, Core2.ResourceKeys.awsu());
    }

    /// <summary>
    /// Starts as an empty list rather than null, so saving an instance that was never loaded still
    /// passes a list to the helper.
    /// </summary>
    internal List<string> tags = new List<string>();
}
