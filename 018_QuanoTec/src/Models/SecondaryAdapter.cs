/*
 * Both overrides simply forward to ChartOptions, so this type stores no fields beyond what its
 * base class reads and writes.
 */
using Attributes;
using Core;

namespace Models;

internal class SecondaryAdapter : ChartOptions
{
    internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.LoadBindingsJson(c, e);
    }

    internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.SaveBindingsJson(c, e);
    }
}
