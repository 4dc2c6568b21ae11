using Core2;
using DataAccess;
using QuanoTec.Design;

namespace Widgets;

internal class ImportExcel : ChildContainerModel
{
	internal ImportExcel()
	{
		SetTagStyle(ModelTagStyle.ImportXls);
	}

	/// <summary>
	/// The tag key goes to the inherited call before it is returned, on every target.
	/// </summary>
	internal override string GetTargetTag()
	{
		__nbda050585a00f0f6cb502350(ResourceKeys.arvt());
		return ResourceKeys.arvt();
	}
}
