/*
 * A metrics dimension model with one fixed tag, registered as a used output each time the tag is
 * requested.
 */
using Core2;
using DataAccess;
using QuanoTec.Design;

namespace Widgets;

internal class MetricsDimension : ChildContainerModel
{
	internal MetricsDimension()
	{
		SetTagStyle(ModelTagStyle.MetricsDim);
	}

	internal override string GetTargetTag()
	{
		AddUseOutput(ResourceKeys.arxf());
		return ResourceKeys.arxf();
	}
}
