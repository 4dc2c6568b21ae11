using QuanoTec.Sys.EscapeHandler;
using QuanoTec.Runtime;
using QuanoTec.Runtime.DataHandler;
using QuanoTec.Runtime.DataStructure;
using ACommon;
using QuanoTec.Sys.GenCode;
using AExpression;
using QuanoTec.Runtime.ServiceProvider;
using QuanoTec.Service;
using AModel.Language;
using QuanoTec.Illustrate;
using DallaRen;
namespace ActionModels
{
/// <summary>
/// Line writer with no fields of its own. It loads and saves only base data.
/// </summary>
internal class SpacerBlock:CodeGen.Pages.LineEndWriter
{
		internal override void ReadBase (com.jalvanix.ixritec.appcom.common.framework.IGetData c)
	{
	base.LoadRange(c);
	}
	public override void ReadExtra (com.jalvanix.ixritec.appcom.common.framework.IGetData c)
	{
	base.OnLoad(c);
	}
	internal override void WriteBase (com.jalvanix.ixritec.appcom.common.framework.ISetData c)
	{
	base.OnSave(c);
	}
	/// <summary>
	/// Intentionally empty: a spacer adds no output in any language.
	/// </summary>
	internal override void WriteWithNewLine (LanguageWriter c,Nodes.ItemCatalog e,App.Export.WriteOptions i)
	{
	}
	internal override string ElementType ()
	{
	return Core2.ResourceKeys.SpacerBlockType();
	}
}
}
