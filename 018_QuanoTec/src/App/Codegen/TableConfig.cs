/*
 * Defines a table attribute with five text fields and a list of column definitions, plus the
 * ColumnConfig type used for each column. SaveBindingsJson writes the base fields, the five
 * strings and then the column list, each under a distinct resource key. LoadBindingsJson reads
 * them back key for key and builds each column through GetAttrList. ColumnConfig round-trips an
 * ordinal and three strings in the same way.
 */
namespace App.Codegen
{
    internal class TableConfig : QuanoTec.Design.BaseAttr
    {
        internal string Key = string.Empty;

        internal string Title = string.Empty;

        internal string Caption = string.Empty;

        internal string Footer = string.Empty;

        internal string Subtitle = string.Empty;

        /// <summary>
        /// LoadBindingsJson reassigns this field to the list that GetAttrList builds, so callers
        /// should read the field again after a load instead of keeping the old list.
        /// </summary>
        internal System.Collections.Generic.List<App.Codegen.ColumnConfig> Columns = new System.Collections.Generic.List<App.Codegen.ColumnConfig>();

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            // The six keys in this method are all different, so no field overwrites another in the
            // same JObject. A new field needs a key that this method does not already use.
            Core.JsonHelper2.AddString(wrapper, Key, json, Core2.ResourceKeys.ajsv());
            Core.JsonHelper2.AddString(wrapper, Title, json, Core2.ResourceKeys.bjud());
            Core.JsonHelper2.AddString(wrapper, Caption, json, Core2.ResourceKeys.ajtx());
            Core.JsonHelper2.AddString(wrapper, Footer, json, Core2.ResourceKeys.aknj());
            Core.JsonHelper2.AddString(wrapper, Subtitle, json, Core2.ResourceKeys.bjue());
            Core.JsonHelper2.AddList(wrapper, Columns, json, Core2.ResourceKeys.bjuf());
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            Key = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.ajsv());
            Title = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bjud());
            Caption = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.ajtx());
            Footer = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.aknj());
            Subtitle = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bjue());
            Columns = Core.JsonHelper2.GetAttrList<App.Codegen.ColumnConfig>(wrapper, json, Core2.ResourceKeys.bjuf());
        }
    }

    internal class ColumnConfig : QuanoTec.Design.BaseAttr
    {
        public int Ordinal = 0;

        public string Header = string.Empty;

        public string Format = string.Empty;

        public string Unit = string.Empty;

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddInt(wrapper, Ordinal, json, Core2.ResourceKeys.bjug());
            Core.JsonHelper2.AddString(wrapper, Header, json, Core2.ResourceKeys.bjuh());
            Core.JsonHelper2.AddString(wrapper, Format, json, Core2.ResourceKeys.aizf());
            Core.JsonHelper2.AddString(wrapper, Unit, json, Core2.ResourceKeys.ajxu());
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            // The fields load in the same key order they were saved in. ToggleConfig also uses
            // Unit's key, for Tooltip, but each class writes into its own JObject.
            Ordinal = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.bjug());
            Header = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bjuh());
            Format = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.aizf());
            Unit = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.ajxu());
        }
    }
}
