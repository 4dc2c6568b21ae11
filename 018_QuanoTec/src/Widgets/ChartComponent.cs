/*
 * Container model for the chart component. The constructor sets the ZmChart tag style.
 * GetTargetTag records avdy through AddUseOutput each time it is asked and then returns it, so
 * every target that emits this tag also gets the use entry. Bind attributes and the empty hook are
 * passed to the base unchanged.
 */
using System.Collections.Generic;
using Core2;
using ChildContainerModel = DataAccess.ChildContainerModel;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;

namespace Widgets;

//
// 图表组件
//
internal class ChartComponent : ChildContainerModel
{
    internal const string TypeLabel = "图表组件";

    override internal string GetEmptyValue()
    {
        return ResourceKeys.avzz();
    }

    internal ChartComponent()
        : base()
    {
        SetTagStyle(ModelTagStyle.ZmChart);
    }

    override internal string GetTargetTag()
    {
        AddUseOutput(ResourceKeys.avdy());
        return ResourceKeys.avdy();
    }

    internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string, object> data)
    {
        base.WriteBindAttributes(writer, data);
    }

    internal override void WriteEmptyHook(UiTransWriter writer, Dictionary<string, object> data)
    {
        base.WriteEmptyHook(writer, data);
    }
}
