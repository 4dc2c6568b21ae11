/*
 * Collects chart-wide settings: plain values for title, caption, visibility, width, height and
 * padding, plus nested option objects for the legend, X axis, Y axis and tooltip. LoadBindingsJson
 * fills each property from the JSON object by its resource key, reading nested options as typed
 * attributes through GetOptionalAttr. SaveBindingsJson writes them back under the same keys,
 * nested ones through AddAttr. Both methods run the BaseAttr step first, so base fields and chart
 * fields share one JSON object.
 */
using Core;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using Core2;

namespace Attributes
{
    internal class ChartOptions : BaseAttr
    {
        public string Title { get; set; }
        public LegendOptions Legend { get; set; }
        /// <summary>
        /// Read under the same resource key that AxisOptions, LegendOptions and TooltipOptions use
        /// for their own flags.
        /// </summary>
        public bool? Visible { get; set; }
        public AxisOptions XAxis { get; set; }
        /// <summary>
        /// Typed ChartLegendAttr rather than AxisOptions like XAxis, so it loads and saves whatever
        /// fields that class carries.
        /// </summary>
        public ChartLegendAttr YAxis { get; set; }
        public TooltipOptions Tooltip { get; set; }
        public string Caption { get; set; }
        /// <summary>
        /// Width, Height and Padding are nullable, so each can be left without a value.
        /// </summary>
        public int? Width { get; set; }
        public int? Height { get; set; }
        public int? Padding { get; set; }
        internal override void LoadBindingsJson(JObject arObj, PreCompileWrapper argConfig)
        {
            base.LoadBindingsJson(arObj, argConfig);
            Title = argConfig.GetNullableString(arObj, ResourceKeys.ahqd());
            Legend = argConfig.GetOptionalAttr<LegendOptions>(arObj, ResourceKeys.bjlf());
            Visible = argConfig.GetOptionalBool(arObj, ResourceKeys.awsu());
            XAxis = argConfig.GetOptionalAttr<AxisOptions>(arObj, ResourceKeys.bjlg());
            YAxis = argConfig.GetOptionalAttr<ChartLegendAttr>(arObj, ResourceKeys.bjlh());
            Tooltip = argConfig.GetOptionalAttr<TooltipOptions>(arObj, ResourceKeys.bjli());
            Caption = argConfig.GetNullableString(arObj, ResourceKeys.ajsv());
            Width = argConfig.GetOptionalInt(arObj, ResourceKeys.aiis());
            Height = argConfig.GetOptionalInt(arObj, ResourceKeys.aiir());
            Padding = argConfig.GetOptionalInt(arObj, ResourceKeys.bjlj());
        }

        /// <summary>
        /// Writes each property under the key LoadBindingsJson reads it from. A property added to
        /// one method needs the same key in the other, or it will not come back on the next load.
        /// </summary>
        internal override void SaveBindingsJson(JObject arObj, PreCompileWrapper argConfig)
        {
            base.SaveBindingsJson(arObj, argConfig);
            argConfig.AddOptionalString(Title, arObj, ResourceKeys.ahqd());
            argConfig.AddAttr(Legend, arObj, ResourceKeys.bjlf());
            argConfig.AddOptionalBool(Visible, arObj, ResourceKeys.awsu());
            argConfig.AddAttr(XAxis, arObj, ResourceKeys.bjlg());
            argConfig.AddAttr(YAxis, arObj, ResourceKeys.bjlh());
            argConfig.AddAttr(Tooltip, arObj, ResourceKeys.bjli());
            argConfig.AddOptionalString(Caption, arObj, ResourceKeys.ajsv());
            argConfig.AddOptionalBool(Width, arObj, ResourceKeys.aiis());
            argConfig.AddOptionalBool(Height, arObj, ResourceKeys.aiir());
            argConfig.AddOptionalBool(Padding, arObj, ResourceKeys.bjlj());
        }
    }
}
