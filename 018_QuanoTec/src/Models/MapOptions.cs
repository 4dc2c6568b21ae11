/*
 * Series options for maps: an optional enabled flag and an optional zoom level, read from and
 * written to JSON under MapEnabledKey and ZoomKey after the base series fields.
 */
using Newtonsoft.Json.Linq;
using Core;
using Attributes;

namespace Models
{
internal class MapOptions: SeriesAttr
{
public bool? Enabled() { return enabled; } public void Enabled(bool? c) { enabled = c; } private bool? enabled;

/// <summary>
/// MapChartModel.CreateSeries sets this to 0 on each new series; a later load overwrites it with
/// the value returned for ZoomKey.
/// </summary>
public int? Zoom() { return zoom; } public void Zoom(int? c) { zoom = c; } private int? zoom;


internal override void LoadBindingsJson(JObject tw, PreCompileWrapper tu)
{
base.LoadBindingsJson(tw, tu);
Enabled(JsonHelper2.GetOptionalBool(tu, tw, Core2.ResourceKeys.MapEnabledKey()));
Zoom(JsonHelper2.GetOptionalInt(tu, tw, Core2.ResourceKeys.ZoomKey()));
}


internal override void SaveBindingsJson(JObject tw, PreCompileWrapper tu)
{
base.SaveBindingsJson(tw, tu);
JsonHelper2.AddOptionalBool(tu, this.Enabled(), tw, Core2.ResourceKeys.MapEnabledKey());
JsonHelper2.AddOptionalInt(tu, this.Zoom(), tw, Core2.ResourceKeys.ZoomKey());
}

}
}
