/*
 * Holds an axis layout's optional width, label, height, offset and unit, and moves them between a
 * JSON object and this object. LoadBindingsJson lets the base class read its own part first and
 * then reads each field under its key from Core2.ResourceKeys. SaveBindingsJson writes the same
 * keys in the same order, so a saved object reloads to the same values.
 */
using QuanoTec.Design;
using Newtonsoft.Json.Linq;
using Core;

namespace Attributes
{
internal class AxisLayoutAttr: BaseAttr
{
public int? Width() { return width; } public void Width(int? c) { width = c; } private int? width;

public string Label() { return label; } public void Label(string c) { label = c; } private string label;

public int? Height() { return height; } public void Height(int? c) { height = c; } private int? height;

public int? Offset() { return offset; } public void Offset(int? c) { offset = c; } private int? offset;

public string Unit() { return unit; } public void Unit(string c) { unit = c; } private string unit;


/// <summary>
/// Each field must use the same key here and in SaveBindingsJson; changing one side alone breaks
/// the reloading of saved data.
/// </summary>
internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
{
base.LoadBindingsJson(json, wrapper);
Width(JsonHelper2.GetOptionalInt(wrapper, json, Core2.ResourceKeys.WidthKey()));
Label(JsonHelper2.GetNullableString(wrapper, json, Core2.ResourceKeys.LabelKey()));
Height(JsonHelper2.GetOptionalInt(wrapper, json, Core2.ResourceKeys.HeightKey()));
Offset(JsonHelper2.GetOptionalInt(wrapper, json, Core2.ResourceKeys.OffsetKey()));
Unit(JsonHelper2.GetNullableString(wrapper, json, Core2.ResourceKeys.UnitKey()));
}


internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
{
base.SaveBindingsJson(json, wrapper);
JsonHelper2.AddOptionalInt(wrapper, this.Width(), json, Core2.ResourceKeys.WidthKey());
JsonHelper2.AddOptionalString(wrapper, this.Label(), json, Core2.ResourceKeys.LabelKey());
JsonHelper2.AddOptionalInt(wrapper, this.Height(), json, Core2.ResourceKeys.HeightKey());
JsonHelper2.AddOptionalInt(wrapper, this.Offset(), json, Core2.ResourceKeys.OffsetKey());
JsonHelper2.AddOptionalString(wrapper, this.Unit(), json, Core2.ResourceKeys.UnitKey());
}

}
}
