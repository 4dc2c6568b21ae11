/*
 * Stores one function name per instance and round-trips it through a JObject under a single
 * ResourceKeys key, after the base class handles its part. ContainsFun lets callers ask whether a
 * list already holds a given name.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using Core;
using Core2;

namespace QuanoTec.Design
{
    public class changeFunAttr : BaseAttr
    {
        public string Function = ResourceKeys.ahpr();
        /// <summary>
        /// Scans the list in order using ordinal string equality and stops at the first match; a
        /// null or empty list returns false without looping.
        /// </summary>
        internal static bool ContainsFun(List<changeFunAttr> contexts, string key)
        {
            if (contexts == null || contexts.Count==0)
            {
                return false;
            }

            foreach (var context in contexts)
            {
                if (context.Function == key)
                {
                    return true;
                }
            }
            return false;
        }

        internal override void SaveBindingsJson(JObject jo, PreCompileWrapper d) {
            base.SaveBindingsJson(jo, d);
            JsonHelper2.AddString(d, Function, jo, ResourceKeys.aqif());
        }

        internal override void LoadBindingsJson(JObject jo, PreCompileWrapper d) {
            base.LoadBindingsJson(jo, d);
            Function = JsonHelper2.GetString(d, jo, ResourceKeys.aqif());
        }
    }
}
