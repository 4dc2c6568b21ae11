/*
 * Holds five integers and two strings for a margin-style attribute that LayoutAttr nests as its
 * Border. The values are written into a JSON object after the base class fields and read back
 * under the same keys, so a round trip keeps every value.
 */
using System;

using Core;
using Newtonsoft.Json.Linq;

using QuanoTec.Design;
using Core2;

namespace App.Codegen;

internal class MarginAttr : BaseAttr
{
    public int Index, Version, Revision, Rank, Flag;
    public string Code = string.Empty, Path = string.Empty;

    /// <summary>
    /// 写入属性
    /// </summary>
    internal override void  SaveBindingsJson(JObject owner, PreCompileWrapper options)
    {
        base.SaveBindingsJson(owner, options);
        // Integers and strings are interleaved here. Each one still needs the typed Get call that
        // matches its Add call.
        JsonHelper2.AddInt(options, this.Index, owner, ResourceKeys.aqby());
        JsonHelper2.AddString(options, this.Code, owner, ResourceKeys.akfu());
        JsonHelper2.AddInt(options, this.Version, owner, ResourceKeys.awcx());
        JsonHelper2.AddInt(options, this.Revision, owner, ResourceKeys.bedr());
        JsonHelper2.AddInt(options, this.Rank, owner, ResourceKeys.axhj());
        JsonHelper2.AddString(options, this.Path, owner, ResourceKeys.aqbx());
        JsonHelper2.AddInt(options, this.Flag, owner, ResourceKeys.bjti());
    }

    /// <summary>
    /// 加载属性
    /// </summary>
    internal override void LoadBindingsJson(JObject owner, PreCompileWrapper options)
    {
        base.LoadBindingsJson(owner, options);
        // These are loaded in the same order as they are saved, one key per field. Code and Path
        // use GetString, and the rest use GetInt.
        this.Index = JsonHelper2.GetInt(options,owner, ResourceKeys.aqby());
        this.Code = JsonHelper2.GetString(options, owner, ResourceKeys.akfu());
        this.Version = JsonHelper2.GetInt(options,owner, ResourceKeys.awcx());
        this.Revision = JsonHelper2.GetInt(options,owner, ResourceKeys.bedr());
        this.Rank = JsonHelper2.GetInt(options, owner, ResourceKeys.axhj());
        this.Path = JsonHelper2.GetString(options, owner, ResourceKeys.aqbx());
        this.Flag = JsonHelper2.GetInt(options, owner, ResourceKeys.bjti());

    }
}
