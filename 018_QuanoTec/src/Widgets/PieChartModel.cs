/*
 * Pie chart model that tags itself with the pieChart style and creates PieSeriesOptions for new
 * series; its JSON overrides add nothing beyond the base.
 */
using Attributes;
using Core;

namespace Widgets
{
internal class PieChartModel: Models.ChartModel
{
internal override SeriesAttr CreateSeries()
{
return new Models.PieSeriesOptions();
}

internal PieChartModel(){
this.SetTagStyle(QuanoTec.Design.ModelTagStyle.pieChart);
}


internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject tw, PreCompileWrapper tu)
{
base.LoadBindingsJson(tw, tu);
}


internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject tw, PreCompileWrapper tu)
{
base.SaveBindingsJson(tw, tu);
}

}
}
