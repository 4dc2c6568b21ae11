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
/// Script statement that loads and saves only base data.
/// </summary>
internal class ScriptBlock:CodeGen.Pages.LineEndWriter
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
	// Rendering is handed to the catalog with this block. No newline is written first, unlike
	// TextBlock.
	e.WriteNode(this,c,e,i);
	}
	internal override string ElementType ()
	{
	return Core2.ResourceKeys.ScriptBlockType();
	}
}
}
