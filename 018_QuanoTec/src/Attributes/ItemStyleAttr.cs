/*
 * Holds a fill color and a border color as optional strings and copies them to and from a JSON
 * object after the base class's own fields.
 */
using QuanoTec.Design;
using Newtonsoft.Json.Linq;
using Core;

namespace Attributes
{
internal class ItemStyleAttr: BaseAttr
{
public string Color() { return color; } public void Color(string c) { color = c; } private string color;

public string BorderColor() { return borderColor; } public void BorderColor(string c) { borderColor = c; } private string borderColor;


internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
{
base.LoadBindingsJson(json, wrapper);
// Color is read under UnitKey, and SaveBindingsJson writes it under the same key, so the two
// methods stay paired.
Color(JsonHelper2.GetNullableString(wrapper, json, Core2.ResourceKeys.UnitKey()));
BorderColor(JsonHelper2.GetNullableString(wrapper, json, Core2.ResourceKeys.BorderColorKey()));
}


internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
{
base.SaveBindingsJson(json, wrapper);
JsonHelper2.AddOptionalString(wrapper, this.Color(), json, Core2.ResourceKeys.UnitKey());
JsonHelper2.AddOptionalString(wrapper, this.BorderColor(), json, Core2.ResourceKeys.BorderColorKey());
}

}
}
