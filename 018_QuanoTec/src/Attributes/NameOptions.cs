/*
 * Wraps one nullable string value, read and written under a single resource key after the base
 * fields. NestedOptions holds it as its Child property.
 */
using Core;
using QuanoTec.Design;

namespace Attributes;

internal class NameOptions : BaseAttr
{
    public string Value { get; set; }

    internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.LoadBindingsJson(c, e);
        Value = JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.aqza());
    }

    internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.SaveBindingsJson(c, e);
        JsonHelper2.AddOptionalString(e, Value, c, Core2.ResourceKeys.aqza());
    }
}
