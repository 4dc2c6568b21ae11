using Core;
using QuanoTec.Design;

namespace Attributes;

/// <summary>
/// Holds only the base bindings and reads or writes no keys of its own.
/// </summary>
internal class DefaultOptions : BaseAttr
{
    internal override void WriteJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.SaveBindingsJson(c, e);
    }

    internal override void ReadJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.LoadBindingsJson(c, e);
    }
}
