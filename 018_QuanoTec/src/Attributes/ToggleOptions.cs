/*
 * Holds two independent nullable flags, each under its own resource key, loaded and saved in the
 * same order after the base fields. A null flag stays distinct from an explicit false.
 */
using Core;
using QuanoTec.Design;

namespace Attributes;

internal class ToggleOptions : BaseAttr
{
    public bool? Primary { get; set; }

    public bool? Secondary { get; set; }

    internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.LoadBindingsJson(c, e);
        Primary = JsonHelper2.GetOptionalBool(e, c, Core2.ResourceKeys.awsu());
        Secondary = JsonHelper2.GetOptionalBool(e, c, Core2.ResourceKeys.bjmy());
    }

    internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.SaveBindingsJson(c, e);
        JsonHelper2.AddOptionalBool(e, Primary, c, Core2.ResourceKeys.awsu());
        JsonHelper2.AddOptionalBool(e, Secondary, c, Core2.ResourceKeys.bjmy());
    }
}
