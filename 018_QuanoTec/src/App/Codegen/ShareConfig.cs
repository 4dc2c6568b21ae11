using System.Collections.Generic;
using Core;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;
using ResourceKeys = Core2.ResourceKeys;

namespace App.Codegen
{
    /// <summary>
    /// Share settings of a component (ComponentAttr.OffsetField). Only a set share type is written
    /// out; it goes under the same key a script value uses to override it.
    /// </summary>
    internal class ShareConfig : BaseAttr
    {
        internal string ShareType = string.Empty;

        internal bool HasShareType()
        {
            return !string.IsNullOrEmpty(ShareType);
        }

        internal void AddShareParams(Dictionary<string, string> c)
        {
            c.Add(ResourceKeys.ajvg(), ShareType);
        }

        /// <summary>
        /// Adds one scripted share value as a normalised name followed by its text.
        /// </summary>
        internal static void AppendShareArgs(string shareType, List<string> selects, string name, object value)
        {
            selects.Add(Storage.CssNameConverter.NormalizeName(name));
            selects.Add(value.ToString());
        }

        internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            JsonHelper2.AddString(wrapper, ShareType, json, ResourceKeys.ajvg());
        }

        internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            ShareType = JsonHelper2.GetString(wrapper, json, ResourceKeys.ajvg());
        }
    }
}
