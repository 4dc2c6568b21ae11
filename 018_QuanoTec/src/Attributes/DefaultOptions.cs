/*
 * Adds no options of its own: both overrides only delegate to BaseAttr, so it loads and saves
 * exactly the base fields.
 */
using Core;
using QuanoTec.Design;

namespace Attributes;

internal class DefaultOptions : BaseAttr
{
    internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.SaveBindingsJson(c, e);
    }

    internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.LoadBindingsJson(c, e);
    }
}
