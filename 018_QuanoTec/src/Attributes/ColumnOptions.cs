/*
 * Holds column-level display options that are read from and written to a JSON object, each under
 * its own resource key. LoadBindingsJson and SaveBindingsJson visit the same keys in the same
 * order, after the base class has handled its own fields, so a saved object loads back into the
 * same properties. Source and Target are nested ToolTipAttr objects, handled through the helper's
 * attribute calls rather than as plain values.
 */
using Core;
using QuanoTec.Design;

namespace Attributes;

internal class ColumnOptions : BaseAttr
{
    public string Caption { get; set; }

    public string Tooltip { get; set; }

    public string Format { get; set; }

    public string Placeholder { get; set; }

    public ToolTipAttr Source { get; set; }

    public ToolTipAttr Target { get; set; }

    /// <summary>
    /// Nullable, so an unset value is kept apart from an explicit false.
    /// </summary>
    public bool? Required { get; set; }

    internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        // The base fields are loaded first, then each property below from its own key.
        base.LoadBindingsJson(c, e);
        Caption = JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.ajtx());
        Tooltip = JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.bjmr());
        Format = JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.aiio());
        Placeholder = JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.amhl());
        Source = JsonHelper2.GetOptionalAttr<ToolTipAttr>(e, c, Core2.ResourceKeys.bjlx());
        Target = JsonHelper2.GetOptionalAttr<ToolTipAttr>(e, c, Core2.ResourceKeys.bjms());
        Required = JsonHelper2.GetOptionalBool(e, c, Core2.ResourceKeys.awsu());
    }

    internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.SaveBindingsJson(c, e);
        JsonHelper2.AddOptionalString(e, Caption, c, Core2.ResourceKeys.ajtx());
        JsonHelper2.AddOptionalString(e, Tooltip, c, Core2.ResourceKeys.bjmr());
        JsonHelper2.AddOptionalString(e, Format, c, Core2.ResourceKeys.aiio());
        JsonHelper2.AddOptionalString(e, Placeholder, c, Core2.ResourceKeys.amhl());
        JsonHelper2.AddAttr(e, Source, c, Core2.ResourceKeys.bjlx());
        JsonHelper2.AddAttr(e, Target, c, Core2.ResourceKeys.bjms());
        JsonHelper2.AddOptionalBool(e, Required, c, Core2.ResourceKeys.awsu());
    }
}
