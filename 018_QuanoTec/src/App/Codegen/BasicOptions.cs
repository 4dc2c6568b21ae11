/*
 * Adds no fields of its own: both overrides only forward to BaseAttr, so its JSON carries exactly
 * the base bindings and nothing more.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;

namespace App.Codegen
{
    /// <summary>
    /// A integration queried in a plural way.<br />
    /// 复数方式进行查询的整合.<br />
    /// </summary>
    internal class BasicOptions : BaseAttr
    {
        internal override void SaveBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
        }

        internal override void LoadBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
        }
    }
}
