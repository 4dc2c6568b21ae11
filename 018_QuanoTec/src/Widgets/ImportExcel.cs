/*
 * An Excel import model whose tag is one fixed key, registered as a used output on every lookup.
 */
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

	internal override string GetTargetTag()
	{
		AddUseOutput(ResourceKeys.arvt());
		return ResourceKeys.arvt();
	}
}
