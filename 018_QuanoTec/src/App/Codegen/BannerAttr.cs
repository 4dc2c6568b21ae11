/*
 * Stores six string settings for a code-generation attribute and moves them to and from a JSON
 * object. Each field is written and read under its own resource key, after the base class has
 * handled its own fields. Because save and load pair each field with the same key, a saved object
 * loads back with the same values. The fields and keys are the same as in LinkAttr.
 */
using Core;
using Newtonsoft.Json.Linq;

using QuanoTec.Design;
using Core2;

namespace App.Codegen;



internal class BannerAttr : BaseAttr
{
    internal string Kind = string.Empty, Title = string.Empty, Mode = string.Empty, Value = string.Empty, Code = string.Empty, Extra = string.Empty;

    /// <summary>
    /// 写入属性
    /// </summary>
    internal override void SaveBindingsJson(JObject owner, PreCompileWrapper options)
    {
        // The base class writes into the same owner object first, and the six string keys are
        // added after its entries.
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
        // Each field is read with the key it was saved under, so a field added to one method needs
        // the matching key in the other.
        this.Kind = JsonHelper2.GetString(options, owner, ResourceKeys.ahqd());
        this.Title = JsonHelper2.GetString(options, owner, ResourceKeys.ajsv());
        this.Mode = JsonHelper2.GetString(options, owner, ResourceKeys.anfy());
        this.Value = JsonHelper2.GetString(options, owner, ResourceKeys.akni());
        this.Code = JsonHelper2.GetString(options, owner, ResourceKeys.bkco());
        this.Extra = JsonHelper2.GetString(options, owner, ResourceKeys.akso());
    }
}
