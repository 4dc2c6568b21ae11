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
/// Block that emits a line break. It has no fields beyond the base data.
/// </summary>
internal class NewlineBlock:CodeGen.Pages.LineEndWriter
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
	internal override void WriteWithNewLine (LanguageWriter c,Nodes.ItemCatalog e,App.Export.WriteOptions i)
	{
	// Always begins a new line before writing NewlineText.
	c.WriteLine();c.WriteString (Core2.ResourceKeys.NewlineText());
	}
	internal override string ElementType ()
	{
	return Core2.ResourceKeys.NewlineBlockType();
	}
	internal override void Initialize (App.Export.TypeRegistry c)
	{
	// Only base defaults apply, since there are no fields of its own.
	base.ApplyDefaults(c);
	}
}
}
