/*
 * Persists a list of string tags under a single resource key after the base fields and loads it
 * back as a new string list. NameList uses the same key, so the two produce the same JSON shape.
 */
namespace App.Codegen
{
    internal class TagList : QuanoTec.Design.BaseAttr
    {
        public System.Collections.Generic.List<string> Tags = new System.Collections.Generic.List<string>();

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddList(wrapper, Tags, json, Core2.ResourceKeys.bjuc());
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            Tags = Core.JsonHelper2.GetStringList(wrapper, json, Core2.ResourceKeys.bjuc());
        }
    }
}
