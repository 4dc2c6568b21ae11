using QuanoTec.Design;
using Newtonsoft.Json.Linq;
using Core;

namespace Attributes
{
/// <summary>
/// Grid settings. Every option is nullable, so an unset value stays null and can be told apart from
/// zero, false or an empty string.
/// </summary>
internal class GridLayoutAttr: BaseAttr
{
public int? MinValue() { return minValue; } public void MinValue(int? c) { minValue = c; } private int? minValue;

public int? MaxValue() { return maxValue; } public void MaxValue(int? c) { maxValue = c; } private int? maxValue;

public int? StepSize() { return stepSize; } public void StepSize(int? c) { stepSize = c; } private int? stepSize;

public int? Precision() { return precision; } public void Precision(int? c) { precision = c; } private int? precision;

public bool? Enabled() { return enabled; } public void Enabled(bool? c) { enabled = c; } private bool? enabled;

public string Title() { return title; } public void Title(string c) { title = c; } private string title;

public string Caption() { return caption; } public void Caption(string c) { caption = c; } private string caption;

public string Format() { return format; } public void Format(string c) { format = c; } private string format;


/// <summary>
/// Base bindings load first, then each option under its own key. Load and Save must use the same
/// key for each option, or the value is lost on a round trip.
/// </summary>
internal override void LoadBindingsJson(JObject tw, PreCompileWrapper tu)
{
base.LoadBindingsJson(tw, tu);
MinValue(JsonHelper2.GetOptionalInt(tu, tw, Core2.ResourceKeys.MinValueKey()));
MaxValue(JsonHelper2.GetOptionalInt(tu, tw, Core2.ResourceKeys.MaxValueKey()));
StepSize(JsonHelper2.GetOptionalInt(tu, tw, Core2.ResourceKeys.StepSizeKey()));
Precision(JsonHelper2.GetOptionalInt(tu, tw, Core2.ResourceKeys.PrecisionKey()));
Enabled(JsonHelper2.GetOptionalBool(tu, tw, Core2.ResourceKeys.EnabledKey()));
Title(JsonHelper2.GetNullableString(tu, tw, Core2.ResourceKeys.TitleKey()));
Caption(JsonHelper2.GetNullableString(tu, tw, Core2.ResourceKeys.CaptionKey()));
Format(JsonHelper2.GetNullableString(tu, tw, Core2.ResourceKeys.FormatKey()));
}


/// <summary>
/// Writes in the same order that LoadBindingsJson reads. JObject keeps insertion order, so this
/// order becomes the key order in the saved JSON.
/// </summary>
internal override void SaveBindingsJson(JObject tw, PreCompileWrapper tu)
{
base.SaveBindingsJson(tw, tu);
JsonHelper2.AddOptionalInt(tu, this.MinValue(), tw, Core2.ResourceKeys.MinValueKey());
JsonHelper2.AddOptionalInt(tu, this.MaxValue(), tw, Core2.ResourceKeys.MaxValueKey());
JsonHelper2.AddOptionalInt(tu, this.StepSize(), tw, Core2.ResourceKeys.StepSizeKey());
JsonHelper2.AddOptionalInt(tu, this.Precision(), tw, Core2.ResourceKeys.PrecisionKey());
JsonHelper2.AddOptionalBool(tu, this.Enabled(), tw, Core2.ResourceKeys.EnabledKey());
JsonHelper2.AddOptionalString(tu, this.Title(), tw, Core2.ResourceKeys.TitleKey());
JsonHelper2.AddOptionalString(tu, this.Caption(), tw, Core2.ResourceKeys.CaptionKey());
JsonHelper2.AddOptionalString(tu, this.Format(), tw, Core2.ResourceKeys.FormatKey());
}

}
}
