/*
 * Extends ToolTipAttr with a visibility flag, tooltip text and a color, handled in JSON after
 * everything the base class loads or saves.
 */
using Newtonsoft.Json.Linq;
using Core;

namespace Models
{
internal class SeriesLabelOptions: Attributes.ToolTipAttr
{
public bool? IsVisible() { return isVisible; } public void IsVisible(bool? c) { isVisible = c; } private bool? isVisible;

public string Tooltip() { return tooltip; } public void Tooltip(string c) { tooltip = c; } private string tooltip;

public string Color() { return color; } public void Color(string c) { color = c; } private string color;


/// <summary>
/// Because base.LoadBindingsJson runs first, the inherited tooltip settings are read before these
/// three, and SaveBindingsJson keeps the same order.
/// </summary>
internal override void LoadBindingsJson(JObject tw, PreCompileWrapper tu)
{
base.LoadBindingsJson(tw, tu);
// Visibility uses ShowKey, the same key ChartLegendAttr and SeriesTemplateAttr use for their
// flags.
IsVisible(JsonHelper2.GetOptionalBool(tu, tw, Core2.ResourceKeys.ShowKey()));
Tooltip(JsonHelper2.GetNullableString(tu, tw, Core2.ResourceKeys.TooltipKey()));
Color(JsonHelper2.GetNullableString(tu, tw, Core2.ResourceKeys.ColorKey()));
}


internal override void SaveBindingsJson(JObject tw, PreCompileWrapper tu)
{
base.SaveBindingsJson(tw, tu);
JsonHelper2.AddOptionalBool(tu, this.IsVisible(), tw, Core2.ResourceKeys.ShowKey());
JsonHelper2.AddOptionalString(tu, this.Tooltip(), tw, Core2.ResourceKeys.TooltipKey());
JsonHelper2.AddOptionalString(tu, this.Color(), tw, Core2.ResourceKeys.ColorKey());
}

}
}
