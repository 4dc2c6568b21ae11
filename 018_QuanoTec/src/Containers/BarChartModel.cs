/*
 * A chart model whose series entries are BarChartSeries objects and whose tag style is set to
 * barChart when it is built.
 */
using QuanoTec.Sys.GenCode;
using Core;
using Newtonsoft.Json.Linq;
using Core2;
using QuanoTec.Design;
using Attributes;
using Widgets;

namespace Containers
{
    /// <summary>
    /// 柱状图
    /// </summary>
    internal class BarChartModel : ChartModelBase
    {

        /// <summary>
        /// Override that supplies the series type, so series created through this model carry the
        /// bar-specific fields.
        /// </summary>
        internal override SeriesAttr CreateSeries()
        {
            return new Models.BarChartSeries();
        }

        internal BarChartModel() : base()
        {
            this.SetTagStyle(ModelTagStyle.barChart);
        }

        internal override void LoadBindingsJson(JObject arObj, PreCompileWrapper argConfig)
        {
            // Adds no fields of its own; loading is left wholly to ChartModelBase.
            base.LoadBindingsJson(arObj, argConfig);
        }


    }
}
