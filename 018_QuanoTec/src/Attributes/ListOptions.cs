/*
 * Holds a selectable flag and a list of string values. Both are read from and written to a JSON
 * object under fixed resource keys after the base fields.
 */
using System.Collections.Generic;
using Core;
using QuanoTec.Design;

namespace Attributes;

internal class ListOptions : BaseAttr
{
    /// <summary>
    /// Initialized to an empty list so it is non-null before any load runs.
    /// </summary>
    internal List<string> values = new List<string>();

    public bool? Selectable { get; set; }

    internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.LoadBindingsJson(c, e);
        Selectable = JsonHelper2.GetOptionalBool(e, c, Core2.ResourceKeys.awsu());
        values = JsonHelper2.GetStringList(e, c, Core2.ResourceKeys.ahqd());
    }

    internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.SaveBindingsJson(c, e);
        JsonHelper2.AddOptionalBool(e, Selectable, c, Core2.ResourceKeys.awsu());
        JsonHelper2.AddNonEmptyList(e, values, c, Core2.ResourceKeys.ahqd());
    }
}
