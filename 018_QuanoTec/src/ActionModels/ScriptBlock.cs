/*
 * A line-end node with no fields of its own; its load and save go to the base class, and output is
 * left to the item catalog.
 */
using QuanoTec.Sys.GenCode;
using DallaRen;
namespace ActionModels
{
internal class ScriptBlock:CodeGen.Pages.LineEndWriter
{
		internal override void LoadRange (com.jalvanix.ixritec.appcom.common.framework.IGetData c)
	{
	base.LoadRange(c);
	}
	public override void OnLoad (com.jalvanix.ixritec.appcom.common.framework.IGetData c)
	{
	base.OnLoad(c);
	}
	internal override void OnSave (com.jalvanix.ixritec.appcom.common.framework.ISetData c)
	{
	base.OnSave(c);
	}
	internal override void GenerateBody (LanguageWriter c,Nodes.ItemCatalog e,App.Export.WriteOptions i)
	{
	// Passes itself to the item catalog, which decides what to write; the block writes nothing
	// directly.
	e.WriteNode(this,c,e,i);
	}
	internal override string Kind
	{
	get
	{
	return Core2.ResourceKeys.ScriptBlockType();
	}
	}
}
}
