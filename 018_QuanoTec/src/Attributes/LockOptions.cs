/*
 * Wraps one nullable lock flag, read and written under a single resource key after the base class
 * loads or saves its own fields. GroupOptions holds it as its Lock property.
 */
using Core;
using QuanoTec.Design;

namespace Attributes;

internal class LockOptions : BaseAttr
{
    public bool? Locked { get; set; }

    internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.LoadBindingsJson(c, e);
        Locked = JsonHelper2.GetOptionalBool(e, c, Core2.ResourceKeys.awsu());
    }

    internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.SaveBindingsJson(c, e);
        JsonHelper2.AddOptionalBool(e, Locked, c, Core2.ResourceKeys.awsu());
    }
}
