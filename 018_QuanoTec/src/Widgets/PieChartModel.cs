using Attributes;
using Core;

namespace Widgets
{
/// <summary>
/// Adds no fields of its own. Its series are PieSeriesOptions, and all JSON handling is inherited.
/// </summary>
internal class PieChartModel: Models.ChartModel
{
internal override SeriesAttr CreateSeries()
{
return new Models.PieSeriesOptions();
}

internal PieChartModel(){
this.SetTagStyle(QuanoTec.Design.ModelTagStyle.pieChart);
}


internal override void ReadFromJson(Newtonsoft.Json.Linq.JObject tw, PreCompileWrapper tu)
{
base.ReadFromJson(tw, tu);
}


internal override void WriteToJson(Newtonsoft.Json.Linq.JObject tw, PreCompileWrapper tu)
{
base.WriteToJson(tw, tu);
}

}
}
