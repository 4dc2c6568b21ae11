/*
 * Radar chart model whose series come from Models.LegendAttr and whose RadarSettings are read from
 * JSON and always written back. Before the base writes the series block, a header line is written
 * that also caches the series caption, which GetSeriesCaption then returns for every series.
 */
using Attributes;
using QuanoTec.Design;
using Core;
using App.Codegen;
using QuanoTec.Sys.GenCode;
using ChartAttr = Attributes.ChartAttr;

namespace Widgets
{
internal class RadarChartModel: Models.ChartModel
{
public ChartAttr RadarSettings = new ChartAttr();


internal override SeriesAttr CreateSeries()
{
return new Models.LegendAttr();
}

internal RadarChartModel(){
SetTagStyle(QuanoTec.Design.ModelTagStyle.radarChart);
}


internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject tw, PreCompileWrapper tu)
{
base.LoadBindingsJson(tw, tu);
RadarSettings = JsonHelper2.GetAttr<ChartAttr>(tu, tw, Core2.ResourceKeys.RadarSettingsKey());
}


internal override void WriteComponents(Newtonsoft.Json.Linq.JObject tw, PreCompileWrapper tu)
{
base.WriteComponents(tw, tu);
JsonHelper2.AddAttrAlways(tu, this.RadarSettings, tw, Core2.ResourceKeys.RadarSettingsKey());
}


internal override void InitSeries()
{
base.InitSeries();
}


protected override void WriteSeriesBlock(HtmlPageWriter tw, UiTransWriter tu)
{
// The header must come first because it sets seriesCaption, so caption lookups during the base
// block get GetFullName's result instead of DefaultRadarCaption.
WriteRadarHeader(tw, tu);
base.WriteSeriesBlock(tw, tu);
}

private void WriteRadarHeader(HtmlPageWriter tw, UiTransWriter tu)
{
this.seriesCaption = this.GetFullName(tw, RadarSettings);
string title= this.ResolveTitle(tw, RadarSettings);
tu.WriteLine();
tu.WriteString(Core2.ResourceKeys.RadarScriptPrefix() +seriesCaption +Core2.ResourceKeys.ScriptSeparator +title +Core2.ResourceKeys.RadarScriptSuffix());
}

protected override string GetSeriesCaption(HtmlPageWriter tw, SeriesAttr tu)
{
return this.seriesCaption;
}

protected virtual string ResolveTitle(HtmlPageWriter tw, BaseAttr tu)
{
BindingEntry n= tw.FindBinding(tu, Core2.ResourceKeys.RadarTitleBinding());
// When no binding is found this returns null; in the header string a null title concatenates as
// empty, giving prefix + caption + separator + suffix.
return n?.GetTargetName();
}

private string seriesCaption=Core2.ResourceKeys.DefaultRadarCaption();
}
}
