/*
 * Defines a legend attribute that round-trips an integer position and a text label through JSON.
 * Each value is written and read under a fixed resource key after the base fields, and ChartConfig
 * embeds one as its Legend.
 */
namespace App.Codegen
{
    internal class LegendConfig : QuanoTec.Design.BaseAttr
    {
        public int Position = 0;

        /// <summary>
        /// 文字
        /// </summary>
        public string Label = string.Empty;

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddInt(wrapper, Position, json, Core2.ResourceKeys.aqbm());
            Core.JsonHelper2.AddString(wrapper, Label, json, Core2.ResourceKeys.aqbx());
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            // Position uses the same key that AxisConfig uses for Min, but each attribute writes
            // into its own JObject, so the two never meet.
            Position = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.aqbm());
            Label = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.aqbx());
        }
    }
}
