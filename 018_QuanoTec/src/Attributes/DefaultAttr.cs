/*
 * Subclasses BaseAttr and overrides how bindings JSON is saved and loaded. Both overrides only
 * pass the JSON object and wrapper on to the base implementation, so they add no behavior.
 */
using HtmlAgilityPack;
using QuanoTec.Design;

namespace Attributes
{
    /// <summary>
    /// 开发调试位置
    /// </summary>
    class DefaultAttr : QuanoTec.Design.BaseAttr
    {
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
        }

        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
        }
    }
}
