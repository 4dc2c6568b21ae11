/*
 * Gauge chart variant of ChartModel: the constructor sets the gauge tag style, and CreateSeries
 * gives InitSeries an ElementStyle series pre-filled with fixed defaults. JSON save and load only
 * delegate to the base.
 */
namespace Widgets
{
    using QuanoTec.Design;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Attributes;
    using Core;
    using Core2;
    using Models;

    class GaugeChartModel : ChartModel
    {

        /// <summary>
        /// Each call builds new objects: a TextAttr with fixed numbers and resource-key strings
        /// becomes the shadow, and a toggled-on ToggleAttr and a visible VisibleAttr become the
        /// legend and glow. A series loaded from JSON does not pass through here;
        /// CreateSeriesByType makes a bare ElementStyle for it instead.
        /// </summary>
        internal override SeriesAttr CreateSeries()
        {
            ElementStyle gauge = new ElementStyle();
            TextAttr axisline = new TextAttr();
            axisline.SetBold(40);
            axisline.SetItalic(14);
            axisline.SetScale(14);
            axisline.SetTip(ResourceKeys.ahqa());
            axisline.SetCaption(ResourceKeys.awfn());
            axisline.SetIndex(3);
            gauge.SetShadow(axisline);
            ToggleAttr label = new ToggleAttr();
            label.SetToggled(true);
            gauge.SetLegend(label);
            VisibleAttr labelLine = new VisibleAttr();
            labelLine.SetVisible(true);
            gauge.SetGlow(labelLine);
            return gauge;
        }

        internal GaugeChartModel()
            : base()
        {
            this.SetTagStyle(ModelTagStyle.gaugeChart);
        }

        #region Ui文本化

        internal override void SaveBindingsJson(JObject jo, PreCompileWrapper maker)
        {
            base.SaveBindingsJson(jo, maker);
        }

        internal override void LoadBindingsJson(JObject jo, PreCompileWrapper maker)
        {
            base.LoadBindingsJson(jo, maker);
        }

        #endregion
    }
}
