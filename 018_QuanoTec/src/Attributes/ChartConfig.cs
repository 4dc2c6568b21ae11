/*
 * Defines chart layout attributes: a chart with width, height, padding and two nested parts, and
 * the AxisConfig type it embeds. Saving writes the base fields and the three integers, then the
 * axis and the legend as child objects through AddAttrAlways. Loading reads the same keys back and
 * rebuilds the children with GetAttr. AxisConfig round-trips a minimum, a title and a maximum in
 * the same way.
 */
namespace Attributes
{
    internal class ChartConfig : QuanoTec.Design.BaseAttr
    {
        /// <summary>
        /// 宽度
        /// </summary>
        public int Width = 0;
        /// <summary>
        /// 高度
        /// </summary>
        public int Height = 0;
        public int Padding = 0;
        /// <summary>
        /// Both nested parts start as new instances, so a new chart can be saved before any load.
        /// LoadBindingsJson replaces them with the objects that GetAttr returns.
        /// </summary>
        public AxisConfig Axis = new AxisConfig();
        public App.Codegen.LegendConfig Legend = new App.Codegen.LegendConfig();

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddInt(wrapper, Width, json, Core2.ResourceKeys.apfj());    //宽度
            Core.JsonHelper2.AddInt(wrapper, Height, json, Core2.ResourceKeys.bjtw());    //高度
            Core.JsonHelper2.AddInt(wrapper, Padding, json, Core2.ResourceKeys.awcz());
            Core.JsonHelper2.AddAttrAlways(wrapper, Axis, json, Core2.ResourceKeys.awcy());
            Core.JsonHelper2.AddAttrAlways(wrapper, Legend, json, Core2.ResourceKeys.awcv());

        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            Width = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.apfj());
            Height = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.bjtw());
            Padding = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.awcz());
            Axis = Core.JsonHelper2.GetAttr<Attributes.AxisConfig>(wrapper, json, Core2.ResourceKeys.awcy());
            Legend = Core.JsonHelper2.GetAttr<App.Codegen.LegendConfig>(wrapper, json, Core2.ResourceKeys.awcv());
        }
    }

    internal class AxisConfig : QuanoTec.Design.BaseAttr
    {
        public int Min = 0;

        public string Title = string.Empty;

        public int Max = 0;

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            // Min is stored under the same key that LegendConfig uses for Position. They never
            // clash, because each attribute writes into its own JObject.
            Core.JsonHelper2.AddInt(wrapper, Min, json, Core2.ResourceKeys.aqbm());
            Core.JsonHelper2.AddString(wrapper, Title, json, Core2.ResourceKeys.bjtx());
            Core.JsonHelper2.AddInt(wrapper, Max, json, Core2.ResourceKeys.bjty());
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            // Min and Max are read independently and are not compared, so any pair round-trips
            // exactly as stored.
            Min = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.aqbm());
            Title = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bjtx());
            Max = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.bjty());
        }
    }
}
