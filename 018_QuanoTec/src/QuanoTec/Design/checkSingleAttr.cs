/*
 * Pairs a title string with a list of integer parameters and round-trips both through a JObject,
 * base class first. Loading replaces the title default and the list with whatever the helper
 * returns for their keys.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using Core;
using Core2;

namespace QuanoTec.Design
{
    public class checkSingleAttr : BaseAttr
    {
        public string title = ResourceKeys.ahpr();
        public List<int> funParams = new List<int>();

        internal override void SaveBindingsJson(JObject jo, PreCompileWrapper d) {
            base.SaveBindingsJson(jo, d);
            JsonHelper2.AddString(d, title, jo, ResourceKeys.ajwu());
            JsonHelper2.AddList(d, funParams, jo, ResourceKeys.bjwa());
        }

        internal override void LoadBindingsJson(JObject jo, PreCompileWrapper d) {
            base.LoadBindingsJson(jo, d);

            title = JsonHelper2.GetString(d, jo, ResourceKeys.ajwu());
            funParams = JsonHelper2.GetIntList(d, jo, ResourceKeys.bjwa());
        }
    }
}
