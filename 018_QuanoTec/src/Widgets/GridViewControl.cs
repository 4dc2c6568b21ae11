/*
 * A grid view container whose tag is a fixed key. Every request for the tag also registers that
 * key as a used output.
 */
using Core2;
using DataAccess;
using QuanoTec.Design;

namespace Widgets;

internal class GridViewControl : ChildContainerModel
{
	internal const string GridViewLabel = "表格视图";

	internal override string GetEmptyValue()
	{
		return ResourceKeys.arva();
	}

	internal GridViewControl()
	{
		SetTagStyle(ModelTagStyle.GridView);
	}

	internal override string GetTargetTag()
	{
		AddUseOutput(ResourceKeys.aruz());
		return ResourceKeys.aruz();
	}
}
