/*
 * Series options holding a nested ItemStyleAttr and an optional enabled flag, loaded and saved
 * after the base series fields.
 */
using Newtonsoft.Json.Linq;
using Core;
using Attributes;

namespace Models
{
internal class MapSeriesOptions: SeriesAttr
{
public ItemStyleAttr ItemStyle() { return itemStyle; } public void ItemStyle(ItemStyleAttr c) { itemStyle = c; } private ItemStyleAttr itemStyle;

public bool? Enabled() { return enabled; } public void Enabled(bool? c) { enabled = c; } private bool? enabled;


internal override void LoadBindingsJson(JObject tw, PreCompileWrapper tu)
{
base.LoadBindingsJson(tw, tu);
// The style is read as a nested attribute object and written with AddAttr; the flag uses
// ItemEnabledKey, not the MapEnabledKey that MapOptions uses.
ItemStyle(JsonHelper2.GetOptionalAttr<ItemStyleAttr>(tu, tw, Core2.ResourceKeys.ItemStyleKey()));
Enabled(JsonHelper2.GetOptionalBool(tu, tw, Core2.ResourceKeys.ItemEnabledKey()));
}


internal override void SaveBindingsJson(JObject tw, PreCompileWrapper tu)
{
base.SaveBindingsJson(tw, tu);
JsonHelper2.AddAttr(tu, this.ItemStyle(), tw, Core2.ResourceKeys.ItemStyleKey());
JsonHelper2.AddOptionalBool(tu, this.Enabled(), tw, Core2.ResourceKeys.ItemEnabledKey());
}

}
}
