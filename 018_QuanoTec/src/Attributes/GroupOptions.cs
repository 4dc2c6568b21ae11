/*
 * Groups four nested option objects, for toggling, list items, locking and visibility, each stored
 * under its own key. Load reads each one as an optional attribute, and save writes it back under
 * the same key after the base class has handled its own fields. FilterOptions holds one of these
 * as its Group property.
 */
using Core;
using QuanoTec.Design;

namespace Attributes;

internal class GroupOptions : BaseAttr
{
    public ToggleOptions Toggle { get; set; }

    public ListOptions Items { get; set; }

    public LockOptions Lock { get; set; }

    public VisibilityOptions Visibility { get; set; }

    internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.LoadBindingsJson(c, e);
        Toggle = JsonHelper2.GetOptionalAttr<ToggleOptions>(e, c, Core2.ResourceKeys.bjmu());
        Items = JsonHelper2.GetOptionalAttr<ListOptions>(e, c, Core2.ResourceKeys.bjmv());
        Lock = JsonHelper2.GetOptionalAttr<LockOptions>(e, c, Core2.ResourceKeys.bjmw());
        Visibility = JsonHelper2.GetOptionalAttr<VisibilityOptions>(e, c, Core2.ResourceKeys.bjmx());
    }

    internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.SaveBindingsJson(c, e);
        JsonHelper2.AddAttr(e, Toggle, c, Core2.ResourceKeys.bjmu());
        JsonHelper2.AddAttr(e, Items, c, Core2.ResourceKeys.bjmv());
        JsonHelper2.AddAttr(e, Lock, c, Core2.ResourceKeys.bjmw());
        JsonHelper2.AddAttr(e, Visibility, c, Core2.ResourceKeys.bjmx());
    }
}
