using Core2;
using DataAccess;
using QuanoTec.Design;

namespace Widgets;

/// <summary>
/// Its tag key goes to the inherited call before it is returned, on every target.
/// </summary>
internal class MetricsDimension : ChildContainerModel
{
	internal MetricsDimension()
	{
		SetTagStyle(ModelTagStyle.MetricsDim);
	}

	internal override string GetTargetTag()
	{
		__nbda050585a00f0f6cb502350(ResourceKeys.arxf());
		return ResourceKeys.arxf();
	}
}
