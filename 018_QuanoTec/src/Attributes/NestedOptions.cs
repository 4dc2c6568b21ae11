/*
 * Pairs a name string with a NameOptions child, each under its own key, and loads and saves them
 * in the same order after the base fields. In the nested attribute tree it sits between
 * FieldOptions and NameOptions.
 */
using Core;
using QuanoTec.Design;

namespace Attributes;

internal class NestedOptions : BaseAttr
{
    public string Name { get; set; }

    public NameOptions Child { get; set; }

    internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.LoadBindingsJson(c, e);
        Name = JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.ahqd());
        Child = JsonHelper2.GetOptionalAttr<NameOptions>(e, c, Core2.ResourceKeys.bjnc());
    }

    internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.SaveBindingsJson(c, e);
        JsonHelper2.AddOptionalString(e, Name, c, Core2.ResourceKeys.ahqd());
        JsonHelper2.AddAttr(e, Child, c, Core2.ResourceKeys.bjnc());
    }
}
