/*
 * Wraps one nullable visibility flag, read and written under a single resource key after the base
 * fields. GroupOptions holds it as its Visibility property.
 */
using Core;
using QuanoTec.Design;

namespace Attributes;

internal class VisibilityOptions : BaseAttr
{
    public bool? Visible { get; set; }

    internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.LoadBindingsJson(c, e);
        Visible = JsonHelper2.GetOptionalBool(e, c, Core2.ResourceKeys.awsu());
    }

    internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.SaveBindingsJson(c, e);
        JsonHelper2.AddOptionalBool(e, Visible, c, Core2.ResourceKeys.awsu());
    }
}
