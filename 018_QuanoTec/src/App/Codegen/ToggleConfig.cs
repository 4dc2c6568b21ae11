/*
 * Defines a display-toggle attribute with two flags and two strings. All four are saved after the
 * base fields under separate resource keys and read back from the same keys in the same order.
 */
namespace App.Codegen
{
    internal class ToggleConfig : QuanoTec.Design.BaseAttr
    {
        public bool Visible = false;

        public bool Collapsed = false;

        public string Color = string.Empty;

        public string Tooltip = string.Empty;

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddBool(wrapper, Visible, json, Core2.ResourceKeys.aihp());
            Core.JsonHelper2.AddBool(wrapper, Collapsed, json, Core2.ResourceKeys.aijc());
            Core.JsonHelper2.AddString(wrapper, Color, json, Core2.ResourceKeys.bjui());
            Core.JsonHelper2.AddString(wrapper, Tooltip, json, Core2.ResourceKeys.ajxu());
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            // Each Get replaces the field outright, so when a key is missing from the JSON the
            // field takes whatever GetBool or GetString returns instead of keeping its earlier
            // value.
            Visible = Core.JsonHelper2.GetBool(wrapper, json, Core2.ResourceKeys.aihp());
            Collapsed = Core.JsonHelper2.GetBool(wrapper, json, Core2.ResourceKeys.aijc());
            Color = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bjui());
            Tooltip = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.ajxu());
        }
    }
}
