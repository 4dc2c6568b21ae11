/*
 * Keeps optional grid settings: four integer limits and counts, an enabled flag and three texts.
 * Loading lets the base class read its own fields first, then reads each setting from the JSON
 * object under its own key. Saving mirrors that, calling the base first and then writing the same
 * eight keys in the same order. Nullable ints and bools let a setting stay unset, which is
 * distinct from 0 or false.
 */
using QuanoTec.Design;
using Newtonsoft.Json.Linq;
using Core;

namespace Attributes
{
internal class GridLayoutAttr: BaseAttr
{
/// <summary>
/// No rule in this class ties MinValue, MaxValue and StepSize together; a MinValue above MaxValue
/// or a StepSize of 0 is stored and saved as given.
/// </summary>
public int? MinValue() { return minValue; } public void MinValue(int? c) { minValue = c; } private int? minValue;

public int? MaxValue() { return maxValue; } public void MaxValue(int? c) { maxValue = c; } private int? maxValue;

public int? StepSize() { return stepSize; } public void StepSize(int? c) { stepSize = c; } private int? stepSize;

public int? Precision() { return precision; } public void Precision(int? c) { precision = c; } private int? precision;

public bool? Enabled() { return enabled; } public void Enabled(bool? c) { enabled = c; } private bool? enabled;

public string Title() { return title; } public void Title(string c) { title = c; } private string title;

public string Caption() { return caption; } public void Caption(string c) { caption = c; } private string caption;

public string Format() { return format; } public void Format(string c) { format = c; } private string format;


/// <summary>
/// The base call comes first so the inherited fields are filled before this class's own; the
/// setters then overwrite every field with whatever the helper returns for its key.
/// </summary>
internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
{
base.LoadBindingsJson(json, wrapper);
MinValue(JsonHelper2.GetOptionalInt(wrapper, json, Core2.ResourceKeys.MinValueKey()));
MaxValue(JsonHelper2.GetOptionalInt(wrapper, json, Core2.ResourceKeys.MaxValueKey()));
StepSize(JsonHelper2.GetOptionalInt(wrapper, json, Core2.ResourceKeys.StepSizeKey()));
Precision(JsonHelper2.GetOptionalInt(wrapper, json, Core2.ResourceKeys.PrecisionKey()));
Enabled(JsonHelper2.GetOptionalBool(wrapper, json, Core2.ResourceKeys.EnabledKey()));
Title(JsonHelper2.GetNullableString(wrapper, json, Core2.ResourceKeys.TitleKey()));
Caption(JsonHelper2.GetNullableString(wrapper, json, Core2.ResourceKeys.CaptionKey()));
Format(JsonHelper2.GetNullableString(wrapper, json, Core2.ResourceKeys.FormatKey()));
}


/// <summary>
/// Writes the eight keys that LoadBindingsJson reads, so a save followed by a load gives back the
/// same settings.
/// </summary>
internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
{
base.SaveBindingsJson(json, wrapper);
JsonHelper2.AddOptionalInt(wrapper, this.MinValue(), json, Core2.ResourceKeys.MinValueKey());
JsonHelper2.AddOptionalInt(wrapper, this.MaxValue(), json, Core2.ResourceKeys.MaxValueKey());
JsonHelper2.AddOptionalInt(wrapper, this.StepSize(), json, Core2.ResourceKeys.StepSizeKey());
JsonHelper2.AddOptionalInt(wrapper, this.Precision(), json, Core2.ResourceKeys.PrecisionKey());
JsonHelper2.AddOptionalBool(wrapper, this.Enabled(), json, Core2.ResourceKeys.EnabledKey());
JsonHelper2.AddOptionalString(wrapper, this.Title(), json, Core2.ResourceKeys.TitleKey());
JsonHelper2.AddOptionalString(wrapper, this.Caption(), json, Core2.ResourceKeys.CaptionKey());
JsonHelper2.AddOptionalString(wrapper, this.Format(), json, Core2.ResourceKeys.FormatKey());
}

}
}
