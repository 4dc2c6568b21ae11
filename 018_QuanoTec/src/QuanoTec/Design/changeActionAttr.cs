/*
 * Holds six string settings for one change action and moves them to and from a JObject.
 * SaveBindingsJson lets the base class write its part first, then adds each field under its own
 * ResourceKeys key. LoadBindingsJson reads the same six keys back after the base has loaded.
 */
using Newtonsoft.Json.Linq;
using Core;
using Core2;

namespace QuanoTec.Design
{
    public class changeActionAttr: BaseAttr
    {
        internal override void SaveBindingsJson(JObject jo, PreCompileWrapper d) {
            base.SaveBindingsJson(jo, d);
            JsonHelper2.AddString(d, type, jo, ResourceKeys.ahqd());
            JsonHelper2.AddString(d, funName, jo, ResourceKeys.bjvy());
            JsonHelper2.AddString(d, formula, jo, ResourceKeys.arhh());
            JsonHelper2.AddString(d, script, jo, ResourceKeys.ajvb());
            JsonHelper2.AddString(d, setName, jo, ResourceKeys.bjvz());
            JsonHelper2.AddString(d, alias, jo, ResourceKeys.apls());
        }

        /// <summary>
        /// Every field is reassigned from GetString, so the empty-string defaults last only until a
        /// load.
        /// </summary>
        internal override void LoadBindingsJson(JObject jo, PreCompileWrapper d) {
            base.LoadBindingsJson(jo, d);

            type = JsonHelper2.GetString(d, jo, ResourceKeys.ahqd());
            funName = JsonHelper2.GetString(d, jo, ResourceKeys.bjvy());
            formula = JsonHelper2.GetString(d, jo, ResourceKeys.arhh());
            script = JsonHelper2.GetString(d, jo, ResourceKeys.ajvb());
            setName = JsonHelper2.GetString(d, jo, ResourceKeys.bjvz());
            alias = JsonHelper2.GetString(d, jo, ResourceKeys.apls());
        }

        public string type = string.Empty;
        public string funName = string.Empty;
        public string alias = string.Empty;
        public string setName = string.Empty;
        public string formula = string.Empty;
        public string script = string.Empty;
    }

}
