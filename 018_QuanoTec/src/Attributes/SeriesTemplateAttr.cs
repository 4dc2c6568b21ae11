/*
 * Describes a series template: five texts, a flag, a nested ToolTipAttr and a list of tags, all
 * read from and written to JSON. Each load call pulls one value by key after the base class has
 * loaded its part, and each save call writes that value back under the identical key. Tags skip
 * the getter/setter pattern and are set straight on the field.
 */
using System.Collections.Generic;
using QuanoTec.Design;
using Newtonsoft.Json.Linq;
using Core;

namespace Attributes
{
internal class SeriesTemplateAttr: BaseAttr
{
public string Name() { return name; } public void Name(string c) { name = c; } private string name;

public string Description() { return description; } public void Description(string c) { description = c; } private string description;

public string Symbol() { return symbol; } public void Symbol(string c) { symbol = c; } private string symbol;

public bool? Smooth() { return smooth; } public void Smooth(bool? c) { smooth = c; } private bool? smooth;

public string Icon() { return icon; } public void Icon(string c) { icon = c; } private string icon;

public string Shape() { return shape; } public void Shape(string c) { shape = c; } private string shape;

public ToolTipAttr Series() { return series; } public void Series(ToolTipAttr c) { series = c; } private ToolTipAttr series;

internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
{
base.LoadBindingsJson(json, wrapper);
// Several fields sit under keys named for other settings (Description under TitleKey, Smooth under
// ShowKey, Icon under MinValueKey, Shape under MaxValueKey); SaveBindingsJson repeats that
// pairing, and a reload depends on it.
Name(JsonHelper2.GetNullableString(wrapper, json, Core2.ResourceKeys.NameKey()));
Description(JsonHelper2.GetNullableString(wrapper, json, Core2.ResourceKeys.TitleKey()));
Symbol(JsonHelper2.GetNullableString(wrapper, json, Core2.ResourceKeys.SymbolKey()));
Smooth(JsonHelper2.GetOptionalBool(wrapper, json, Core2.ResourceKeys.ShowKey()));
Icon(JsonHelper2.GetNullableString(wrapper, json, Core2.ResourceKeys.MinValueKey()));
Shape(JsonHelper2.GetNullableString(wrapper, json, Core2.ResourceKeys.MaxValueKey()));
Series(JsonHelper2.GetOptionalAttr<ToolTipAttr>(wrapper, json, Core2.ResourceKeys.SeriesKey()));
// Replaces the list created at construction with the one returned for TagsKey.
tags = JsonHelper2.GetStringList(wrapper, json, Core2.ResourceKeys.TagsKey());
}


internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
{
base.SaveBindingsJson(json, wrapper);
JsonHelper2.AddOptionalString(wrapper, this.Name(), json, Core2.ResourceKeys.NameKey());
JsonHelper2.AddOptionalString(wrapper, this.Description(), json, Core2.ResourceKeys.TitleKey());
JsonHelper2.AddOptionalString(wrapper, this.Symbol(), json, Core2.ResourceKeys.SymbolKey());
JsonHelper2.AddOptionalBool(wrapper, this.Smooth(), json, Core2.ResourceKeys.ShowKey());
JsonHelper2.AddOptionalString(wrapper, this.Icon(), json, Core2.ResourceKeys.MinValueKey());
JsonHelper2.AddOptionalString(wrapper, this.Shape(), json, Core2.ResourceKeys.MaxValueKey());
JsonHelper2.AddAttr(wrapper, this.Series(), json, Core2.ResourceKeys.SeriesKey());
// Tags are written through AddNonEmptyList, unlike the single values above.
JsonHelper2.AddNonEmptyList(wrapper, this.tags, json, Core2.ResourceKeys.TagsKey());
}

/// <summary>
/// Starts as an empty list, so SaveBindingsJson has a list to pass even if LoadBindingsJson never
/// ran.
/// </summary>
internal List<string> tags = new List<string>();
}
}
