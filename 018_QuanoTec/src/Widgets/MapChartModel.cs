/*
 * Builds a map chart in which each new series is a MapOptions with zoom 0. The map and legend
 * settings are read from JSON and always written back. At the end of the series script it emits
 * one line whose middle part depends on the legend settings' expression.
 */
using Attributes;
using Core;
using App.Codegen;
using QuanoTec.Sys.GenCode;

namespace Widgets
{
internal class MapChartModel: Models.ChartModel
{
internal override SeriesAttr CreateSeries()
{
Models.MapOptions c = new Models.MapOptions();
c.Zoom(0);
return c;
}

public ExtendedOptions MapSettings = new ExtendedOptions();

public BindingAttr LegendSettings = new BindingAttr();

internal MapChartModel(){
SetTagStyle(QuanoTec.Design.ModelTagStyle.mapChart);
}


internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject tw, PreCompileWrapper tu)
{
base.LoadBindingsJson(tw, tu);
MapSettings = JsonHelper2.GetAttr<ExtendedOptions>(tu, tw, Core2.ResourceKeys.MapSettingsKey());
LegendSettings = JsonHelper2.GetAttr<BindingAttr>(tu, tw, Core2.ResourceKeys.LegendSettingsKey());
}


internal override void WriteComponents(Newtonsoft.Json.Linq.JObject tw, PreCompileWrapper tu)
{
base.WriteComponents(tw, tu);
JsonHelper2.AddAttrAlways(tu, this.MapSettings, tw, Core2.ResourceKeys.MapSettingsKey());
JsonHelper2.AddAttrAlways(tu, this.LegendSettings, tw, Core2.ResourceKeys.LegendSettingsKey());
}


internal override void InitSeries()
{
base.InitSeries();
}


protected override void WriteSeriesEnd(HtmlPageWriter tw, UiTransWriter tu)
{
tu.WriteLine();
// The written line is prefix + translated text + suffix with a line break before and after;
// TranslateExpression yields only one of two fixed texts.
tu.WriteString(Core2.ResourceKeys.MapScriptPrefix() +TranslateExpression(LegendSettings.GetExpression()) +Core2.ResourceKeys.MapScriptSuffix());
tu.WriteLine();
}

private string TranslateExpression(string c)
{
// Exact string comparison: an expression equal to MapExpressionMatch gives MapMatchedText, and any
// other value, null included, gives MapDefaultText.
if(c==Core2.ResourceKeys.MapExpressionMatch())
{
return Core2.ResourceKeys.MapMatchedText();
}
return Core2.ResourceKeys.MapDefaultText();
}
}
}
