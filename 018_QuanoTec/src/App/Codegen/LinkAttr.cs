/*
 * Holds six string settings and round-trips them through a JSON object under the same keys as
 * BannerAttr. It also builds a display label from Title and a Value that is formatted according to
 * Mode. BuildLabel depends on ResolveValue, so Mode and Value must be loaded or set before a label
 * is built.
 */
using Core;
using Newtonsoft.Json.Linq;

using QuanoTec.Design;
using Core2;

namespace App.Codegen;

internal class LinkAttr:BaseAttr
{
    internal string Kind = string.Empty, Title = string.Empty, Mode = string.Empty, Value = string.Empty, Code = string.Empty, Extra = string.Empty;

    /// <summary>
    /// 写入属性
    /// </summary>
    internal override void  SaveBindingsJson(JObject owner, PreCompileWrapper options)
    {
        base.SaveBindingsJson(owner, options);
        JsonHelper2.AddString(options, this.Kind, owner, ResourceKeys.ahqd());
        JsonHelper2.AddString(options, this.Title, owner, ResourceKeys.ajsv());
        JsonHelper2.AddString(options, this.Mode, owner, ResourceKeys.anfy());
        JsonHelper2.AddString(options, this.Value, owner, ResourceKeys.akni());
        JsonHelper2.AddString(options, this.Code, owner, ResourceKeys.bkco());
        JsonHelper2.AddString(options, this.Extra, owner, ResourceKeys.akso());
    }

    /// <summary>
    /// 加载属性
    /// </summary>
    internal override void LoadBindingsJson(JObject owner, PreCompileWrapper options)
    {
        base.LoadBindingsJson(owner, options);
        this.Kind = JsonHelper2.GetString(options, owner, ResourceKeys.ahqd());
        this.Title = JsonHelper2.GetString(options, owner, ResourceKeys.ajsv());
        this.Mode = JsonHelper2.GetString(options, owner, ResourceKeys.anfy());
        this.Value = JsonHelper2.GetString(options, owner, ResourceKeys.akni());
        this.Code = JsonHelper2.GetString(options, owner, ResourceKeys.bkco());
        this.Extra = JsonHelper2.GetString(options, owner, ResourceKeys.akso());
    }

    /// <summary>
    /// Joins Title, the separator returned by aiyi, and the value as formatted by ResolveValue, in
    /// that order.
    /// </summary>
    internal string BuildLabel()
    {
        string t2 = this.ResolveValue();

        return this.Title + ResourceKeys.aiyi() + t2;
    }
  
    /// <summary>
    /// 辅助方法
    /// </summary>
    internal string ResolveValue()
    {
        // Mode is compared with plain string equality, which is exact and case-sensitive. Any Mode
        // that matches none of the keys below falls through to the final wrapping.
        string mode = Mode;
        // For these three modes, Value is returned unchanged.
        if (mode == ResourceKeys.ajup() || mode == ResourceKeys.alfj() || mode == ResourceKeys.alpx())
        {
            return Value;
        }
        // Value is wrapped in the bjwl prefix and the apqo suffix.
        if (mode == ResourceKeys.alpy())
        {
            return ResourceKeys.bjwl() + Value + ResourceKeys.apqo();
        }
        // Uses the same apqo suffix as the previous branch, but the bjwm prefix.
        if (mode == ResourceKeys.alpz())
        {
            return ResourceKeys.bjwm() + Value + ResourceKeys.apqo();
        }
        // Every other mode encloses Value between two copies of the aiww text.
        return ResourceKeys.aiww() + Value + ResourceKeys.aiww();

    }
}
