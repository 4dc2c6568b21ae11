/*
 * Defines a chart series attribute holding an integer list, an index and a nested label style,
 * together with the style type. Saving writes the base fields, the list and the index, then the
 * nested SeriesLabelConfig as a child object. Loading reads the same keys in the same order and
 * rebuilds the style through GetAttr. SeriesLabelConfig round-trips its own text and flag in the
 * same way.
 */
namespace App.Codegen
{
    internal class SeriesConfig : QuanoTec.Design.BaseAttr
    {
        public System.Collections.Generic.List<int> Values = new System.Collections.Generic.List<int>();

        public int Index = 0;

        /// <summary>
        /// Starts as a new instance, so a newly built series has a style to save before any load.
        /// LoadBindingsJson replaces it with the object that GetAttr returns.
        /// </summary>
        public SeriesLabelConfig Style = new SeriesLabelConfig();

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddList(wrapper, Values, json, Core2.ResourceKeys.bjtz());   
            Core.JsonHelper2.AddInt(wrapper, Index, json, Core2.ResourceKeys.bjua());  
            Core.JsonHelper2.AddAttrAlways(wrapper, Style, json, Core2.ResourceKeys.bjtg());   
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            Values = Core.JsonHelper2.GetIntList(wrapper, json, Core2.ResourceKeys.bjtz());
            Index = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.bjua());
            Style = Core.JsonHelper2.GetAttr<App.Codegen.SeriesLabelConfig>(wrapper, json, Core2.ResourceKeys.bjtg());
        }
    }

    internal class SeriesLabelConfig : QuanoTec.Design.BaseAttr
    {
        public string Text = string.Empty;

        public bool Enabled = false;

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            // TableConfig's Footer and ToggleConfig's Visible reuse these two keys, but each class
            // writes into its own JObject.
            Core.JsonHelper2.AddString(wrapper, Text, json, Core2.ResourceKeys.aknj());
            Core.JsonHelper2.AddBool(wrapper, Enabled, json, Core2.ResourceKeys.aihp());
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            Text = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.aknj());
            Enabled = Core.JsonHelper2.GetBool(wrapper, json, Core2.ResourceKeys.aihp());
        }
    }
}
