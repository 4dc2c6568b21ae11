using QuanoTec.Design;
using Newtonsoft.Json.Linq;
using Core;

namespace Attributes
{
/// <summary>
/// Axis sizing and labelling. Width, Height and Offset are nullable ints, so zero is a real setting
/// and differs from unset.
/// </summary>
internal class AxisLayoutAttr: BaseAttr
{
public int? Width() { return width; } public void Width(int? c) { width = c; } private int? width;

public string Label() { return label; } public void Label(string c) { label = c; } private string label;

public int? Height() { return height; } public void Height(int? c) { height = c; } private int? height;

public int? Offset() { return offset; } public void Offset(int? c) { offset = c; } private int? offset;

public string Unit() { return unit; } public void Unit(string c) { unit = c; } private string unit;


internal override void LoadBindingsJson(JObject tw, PreCompileWrapper tu)
{
base.LoadBindingsJson(tw, tu);
Width(JsonHelper2.GetOptionalInt(tu, tw, Core2.ResourceKeys.WidthKey()));
Label(JsonHelper2.GetNullableString(tu, tw, Core2.ResourceKeys.LabelKey()));
Height(JsonHelper2.GetOptionalInt(tu, tw, Core2.ResourceKeys.HeightKey()));
Offset(JsonHelper2.GetOptionalInt(tu, tw, Core2.ResourceKeys.OffsetKey()));
Unit(JsonHelper2.GetNullableString(tu, tw, Core2.ResourceKeys.UnitKey()));
}


/// <summary>
/// These keys mirror LoadBindingsJson one for one. A key added to one method must also be added to
/// the other.
/// </summary>
internal override void SaveBindingsJson(JObject tw, PreCompileWrapper tu)
{
base.SaveBindingsJson(tw, tu);
JsonHelper2.AddOptionalInt(tu, this.Width(), tw, Core2.ResourceKeys.WidthKey());
JsonHelper2.AddOptionalString(tu, this.Label(), tw, Core2.ResourceKeys.LabelKey());
JsonHelper2.AddOptionalInt(tu, this.Height(), tw, Core2.ResourceKeys.HeightKey());
JsonHelper2.AddOptionalInt(tu, this.Offset(), tw, Core2.ResourceKeys.OffsetKey());
JsonHelper2.AddOptionalString(tu, this.Unit(), tw, Core2.ResourceKeys.UnitKey());
}

}
}
