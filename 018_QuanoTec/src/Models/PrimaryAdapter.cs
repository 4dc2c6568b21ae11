using Attributes;
using Core;

namespace Models;

/// <summary>
/// Adds nothing to ChartOptions. Both overrides only forward to the base implementation.
/// </summary>
internal class PrimaryAdapter : ChartOptions
{
    internal override void ReadJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.ReadJson(c, e);
    }

    internal override void WriteJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.WriteJson(c, e);
    }
}
