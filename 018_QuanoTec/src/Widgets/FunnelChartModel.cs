/*
 * Funnel chart variant of ChartModel: the constructor sets the funnel tag style, and CreateSeries
 * makes InitSeries seed a TextSeries instead of a plain series. Its JSON save and load only
 * delegate to the base.
 */
namespace Widgets
{
    using QuanoTec.Design;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Attributes;
    using Core;
    using Models;

    class FunnelChartModel : ChartModel
    {
        internal FunnelChartModel()
            :base()
        {
            this.SetTagStyle(ModelTagStyle.funnelChart);
        }

        internal override SeriesAttr CreateSeries()
        {
            return new TextSeries();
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
