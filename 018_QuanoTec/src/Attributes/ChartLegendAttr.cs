/*
 * Carries legend options: an optional show flag, an optional radius and a nested TooltipAttr,
 * loaded from and saved to JSON after the base class handles its own part.
 */
using QuanoTec.Design;
using Newtonsoft.Json.Linq;
using Core;

namespace Attributes
{
internal class ChartLegendAttr: BaseAttr
{
public bool? ShowLabel() { return showLabel; } public void ShowLabel(bool? c) { showLabel = c; } private bool? showLabel;

public int? Radius() { return radius; } public void Radius(int? c) { radius = c; } private int? radius;

/// <summary>
/// A nested attribute object, read with GetOptionalAttr&lt;TooltipAttr&gt; and written with
/// AddAttr, unlike the plain values beside it.
/// </summary>
public TooltipAttr TooltipStyle() { return tooltipStyle; } public void TooltipStyle(TooltipAttr c) { tooltipStyle = c; } private TooltipAttr tooltipStyle;

internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
{
base.LoadBindingsJson(json, wrapper);
// ShowLabel is stored under ShowKey rather than a key named for labels; SaveBindingsJson uses the
// same key, so both must change together.
ShowLabel(JsonHelper2.GetOptionalBool(wrapper, json, Core2.ResourceKeys.ShowKey()));
Radius(JsonHelper2.GetOptionalInt(wrapper, json, Core2.ResourceKeys.RadiusKey()));
TooltipStyle(JsonHelper2.GetOptionalAttr<TooltipAttr>(wrapper, json, Core2.ResourceKeys.TooltipStyleKey()));
}


internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
{
base.SaveBindingsJson(json, wrapper);
JsonHelper2.AddOptionalBool(wrapper, this.ShowLabel(), json, Core2.ResourceKeys.ShowKey());
JsonHelper2.AddOptionalInt(wrapper, this.Radius(), json, Core2.ResourceKeys.RadiusKey());
JsonHelper2.AddAttr(wrapper, this.TooltipStyle(), json, Core2.ResourceKeys.TooltipStyleKey());
}

}
}
