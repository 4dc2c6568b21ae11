/*
 * Holds a toolbox entry as title, code and hint strings, and builds the fixed entry list from
 * ResourceKeys values. BuildEntries returns a new list of nineteen entries on every call, so
 * changes to one returned list do not reach the list from the next call. CreateLookup likewise
 * returns a new, empty dictionary keyed by string.
 */
namespace App.Export;

using System.Collections.Generic;
using Core2;

internal class ToolboxEntry
{
    private string title;
    private string code;
    private string hint;

    [System.Runtime.CompilerServices.SpecialName]
    public string GetTitle()
    {
        return title;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetTitle(string value)
    {
        title = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetCode()
    {
        return code;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetCode(string value)
    {
        code = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetHint()
    {
        return hint;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetHint(string value)
    {
        hint = value;
    }

    /// <summary>
    /// Leaves all three fields null until the setters run.
    /// </summary>
    public ToolboxEntry()
    {
    }

    /// <summary>
    /// The arguments go through the setters in title, code, hint order.
    /// </summary>
    public ToolboxEntry(string title, string code, string hint)
    {
        SetTitle(title);
        SetCode(code);
        SetHint(hint);
    }

    /// <summary>
    /// Each entry passes its three keys as title, code and hint, and the list keeps the order of
    /// the initializer.
    /// </summary>
    public static List<ToolboxEntry> BuildEntries()
    {
        return new List<ToolboxEntry>
        {
            new(ResourceKeys.bcyr(), ResourceKeys.bdcr(), ResourceKeys.bdcs()), new(ResourceKeys.auuo(), ResourceKeys.bdct(), ResourceKeys.bciq()),
            new(ResourceKeys.bcyv(), ResourceKeys.akfn(), ResourceKeys.bdcu()), new(ResourceKeys.ajtx(), ResourceKeys.aljz(), ResourceKeys.bdcv()),
            new(ResourceKeys.bcyf(), ResourceKeys.ambm(), ResourceKeys.bdcw()),
            new(ResourceKeys.alpx(), ResourceKeys.alqk(), ResourceKeys.bdcx()), new(ResourceKeys.ajdw(), ResourceKeys.bdcy(), ResourceKeys.aktz()),
            new(ResourceKeys.bcvt(), ResourceKeys.amer(), ResourceKeys.bdcz()),
            new(ResourceKeys.aqif(), ResourceKeys.bdda(), ResourceKeys.bddb()), new(ResourceKeys.bcwy(), ResourceKeys.bddc(), ResourceKeys.bddd()),
            new(ResourceKeys.bcwk(), ResourceKeys.asmn(), ResourceKeys.bdde()),
            new(ResourceKeys.apoc(), ResourceKeys.ancn(), ResourceKeys.bddf()), new(ResourceKeys.apys(), ResourceKeys.bddg(), ResourceKeys.bddh()),
            new(ResourceKeys.bcxj(), ResourceKeys.bddi(), ResourceKeys.bddj()),
            new(ResourceKeys.bcvz(), ResourceKeys.bddk(), ResourceKeys.bddl()), new(ResourceKeys.bcwf(), ResourceKeys.bddm(), ResourceKeys.bddn()),
            new(ResourceKeys.bcwz(), ResourceKeys.bddo(), ResourceKeys.bddp()),
            new(ResourceKeys.bcxo(), ResourceKeys.bddq(), ResourceKeys.bddr()), new(ResourceKeys.bcxz(), ResourceKeys.bdds(), ResourceKeys.bddt())
        };
    }

    /// <summary>
    /// The dictionary starts empty; nothing here fills it from BuildEntries.
    /// </summary>
    public static Dictionary<string, ToolboxEntry> CreateLookup()
    {
        return new Dictionary<string, ToolboxEntry>();
    }
}
