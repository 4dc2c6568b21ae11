/*
 * Defines a grouped attribute with two child lists and an expand flag, plus the two item types
 * those lists hold. SaveBindingsJson writes the base fields first, then each list and the flag
 * under its own resource key. LoadBindingsJson reads the same keys back in the same order.
 * FilterItem and ValueItem only forward to BaseAttr, so their JSON holds just the base fields.
 */
namespace App.Codegen
{
    internal class GroupConfig : QuanoTec.Design.BaseAttr
    {
        /// <summary>
        /// LoadBindingsJson replaces this list with a new one instead of filling it, so a reference
        /// to the old list taken before a load will not see the loaded items.
        /// </summary>
        public System.Collections.Generic.List<App.Codegen.ValueItem> Items = new System.Collections.Generic.List<App.Codegen.ValueItem>();

        public System.Collections.Generic.List<App.Codegen.FilterItem> Filters = new System.Collections.Generic.List<App.Codegen.FilterItem>();

        public bool Expanded = false;

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddList(wrapper, Items, json, Core2.ResourceKeys.aqby());
            Core.JsonHelper2.AddList(wrapper, Filters, json, Core2.ResourceKeys.bjts());
            Core.JsonHelper2.AddBool(wrapper, Expanded, json, Core2.ResourceKeys.bjub());
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            // Each Get call must use the same key as its Add call in SaveBindingsJson. Changing
            // the key on one side only drops that field on the next round trip.
            Items = Core.JsonHelper2.GetAttrList<App.Codegen.ValueItem>(wrapper, json, Core2.ResourceKeys.aqby());
            Filters = Core.JsonHelper2.GetAttrList<App.Codegen.FilterItem>(wrapper, json, Core2.ResourceKeys.bjts());
            Expanded = Core.JsonHelper2.GetBool(wrapper, json, Core2.ResourceKeys.bjub());
        }
    }

    internal class FilterItem : QuanoTec.Design.BaseAttr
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

    internal class ValueItem : QuanoTec.Design.BaseAttr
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
