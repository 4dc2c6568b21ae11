/*
 * Registers a line chart model whose tag style is lineChart and whose new series are
 * MapSeriesOptions objects; its JSON overrides only pass through to the base.
 */
using Attributes;
using Core;
using Widgets;

namespace Containers
{
internal class LineChartRegistration: ChartModelBase
{
internal override SeriesAttr CreateSeries()
{
return new Models.MapSeriesOptions();
}

internal LineChartRegistration(){
SetTagStyle(QuanoTec.Design.ModelTagStyle.lineChart);
}


internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject jObj, PreCompileWrapper converter)
{
base.LoadBindingsJson(jObj, converter);
}


internal override void WriteComponents(Newtonsoft.Json.Linq.JObject jo, PreCompileWrapper maker)
{
base.WriteComponents(jo, maker);
}

}
}
