/*
 * Persists a list of strings under one resource key: save writes the base fields and then the
 * list, and load reads the list back as a new string list. TagList uses the same key for its Tags.
 */
namespace App.Codegen
{
    internal class NameList : QuanoTec.Design.BaseAttr
    {
        public System.Collections.Generic.List<string> Names = new System.Collections.Generic.List<string>();

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddList(wrapper, Names, json, Core2.ResourceKeys.bjuc());
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            Names = Core.JsonHelper2.GetStringList(wrapper, json, Core2.ResourceKeys.bjuc());
        }
    }
}
