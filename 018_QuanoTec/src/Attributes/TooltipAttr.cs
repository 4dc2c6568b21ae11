using QuanoTec.Design;
using Newtonsoft.Json.Linq;
using Core;

namespace Attributes
{
/// <summary>
/// Tooltip layout, used by ChartLegendAttr.TooltipStyle. It is a distinct type from ToolTipAttr
/// despite the similar name.
/// </summary>
internal class TooltipAttr: BaseAttr
{
public int? Width() { return width; } public void Width(int? c) { width = c; } private int? width;

public string Format() { return format; } public void Format(string c) { format = c; } private string format;

public string Position() { return position; } public void Position(string c) { position = c; } private string position;

public int? Delay() { return delay; } public void Delay(int? c) { delay = c; } private int? delay;


internal override void LoadBindingsJson(JObject tw, PreCompileWrapper tu)
{
base.LoadBindingsJson(tw, tu);
Width(JsonHelper2.GetOptionalInt(tu, tw, Core2.ResourceKeys.TooltipWidthKey()));
Format(JsonHelper2.GetNullableString(tu, tw, Core2.ResourceKeys.FormatterKey()));
// Position is kept under UnitKey and Delay under OffsetKey, the keys AxisLayoutAttr uses for Unit
// and Offset. SaveBindingsJson must keep the same pairing.
Position(JsonHelper2.GetNullableString(tu, tw, Core2.ResourceKeys.UnitKey()));
Delay(JsonHelper2.GetOptionalInt(tu, tw, Core2.ResourceKeys.OffsetKey()));
}


internal override void SaveBindingsJson(JObject tw, PreCompileWrapper tu)
{
base.SaveBindingsJson(tw, tu);
JsonHelper2.AddOptionalInt(tu, this.Width(), tw, Core2.ResourceKeys.TooltipWidthKey());
JsonHelper2.AddOptionalString(tu, this.Format(), tw, Core2.ResourceKeys.FormatterKey());
JsonHelper2.AddOptionalString(tu, this.Position(), tw, Core2.ResourceKeys.UnitKey());
JsonHelper2.AddOptionalInt(tu, this.Delay(), tw, Core2.ResourceKeys.OffsetKey());
}

}
}
