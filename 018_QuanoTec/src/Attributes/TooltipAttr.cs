/*
 * Holds a tooltip's width, format, position and delay and moves them between JSON and this object,
 * base fields first, using matching keys on load and save.
 */
using QuanoTec.Design;
using Newtonsoft.Json.Linq;
using Core;

namespace Attributes
{
internal class TooltipAttr: BaseAttr
{
public int? Width() { return width; } public void Width(int? c) { width = c; } private int? width;

public string Format() { return format; } public void Format(string c) { format = c; } private string format;

public string Position() { return position; } public void Position(string c) { position = c; } private string position;

public int? Delay() { return delay; } public void Delay(int? c) { delay = c; } private int? delay;


internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
{
base.LoadBindingsJson(json, wrapper);
// Format is read under FormatterKey, Position under UnitKey and Delay under OffsetKey.
// SaveBindingsJson uses the same three keys, so any change must be made in both methods together.
Width(JsonHelper2.GetOptionalInt(wrapper, json, Core2.ResourceKeys.TooltipWidthKey()));
Format(JsonHelper2.GetNullableString(wrapper, json, Core2.ResourceKeys.FormatterKey()));
Position(JsonHelper2.GetNullableString(wrapper, json, Core2.ResourceKeys.UnitKey()));
Delay(JsonHelper2.GetOptionalInt(wrapper, json, Core2.ResourceKeys.OffsetKey()));
}


/// <summary>
/// Writes the width under TooltipWidthKey, the key it was read from at load, and keeps the load
/// order for the rest.
/// </summary>
internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
{
base.SaveBindingsJson(json, wrapper);
JsonHelper2.AddOptionalInt(wrapper, this.Width(), json, Core2.ResourceKeys.TooltipWidthKey());
JsonHelper2.AddOptionalString(wrapper, this.Format(), json, Core2.ResourceKeys.FormatterKey());
JsonHelper2.AddOptionalString(wrapper, this.Position(), json, Core2.ResourceKeys.UnitKey());
JsonHelper2.AddOptionalInt(wrapper, this.Delay(), json, Core2.ResourceKeys.OffsetKey());
}

}
}
