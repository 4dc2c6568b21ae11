/*
 * A text/value pair that lives inside a designer's JSON. Save writes both strings after the base
 * attributes, and load reads them back under the same two keys. The key used for each field in
 * SaveBindingsJson must stay equal to the key used in LoadBindingsJson.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Text;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;

namespace App.Layouts
{
    internal class ListItem : BaseAttr
    {
        public String Text = String.Empty;
        public String Value = String.Empty;


        internal override void SaveBindingsJson(JObject json,
        Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddString(wrapper, Text, json, Core2.ResourceKeys.aknj());
            Core.JsonHelper2.AddString(wrapper, Value, json, Core2.ResourceKeys.akni());
        }
        internal override void LoadBindingsJson(JObject json,
        Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            Text = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.aknj());
            Value = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.akni());
        }
    }
}
