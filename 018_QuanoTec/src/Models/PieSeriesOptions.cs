/*
 * Pie series options: a list of labels and an optional title, read from and written to JSON after
 * the base series fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Core;
using Attributes;

namespace Models
{
internal class PieSeriesOptions: SeriesAttr
{
/// <summary>
/// Starts as an empty list; LoadBindingsJson swaps in the list returned for LabelsKey, and the
/// setter stores the caller's list reference itself.
/// </summary>
public List<string> Labels() { return labels; } public void Labels(List<string> c) { labels = c; } private List<string> labels=new();

public string Title() { return title; } public void Title(string c) { title = c; } private string title;


internal override void LoadBindingsJson(JObject tw, PreCompileWrapper tu)
{
base.LoadBindingsJson(tw, tu);
Labels(JsonHelper2.GetStringList(tu, tw, Core2.ResourceKeys.LabelsKey()));
Title(JsonHelper2.GetNullableString(tu, tw, Core2.ResourceKeys.PieTitleKey()));
}


internal override void SaveBindingsJson(JObject tw, PreCompileWrapper tu)
{
base.SaveBindingsJson(tw, tu);
JsonHelper2.AddNonEmptyList(tu, this.Labels(), tw, Core2.ResourceKeys.LabelsKey());
JsonHelper2.AddOptionalString(tu, this.Title(), tw, Core2.ResourceKeys.PieTitleKey());
}

}
}
