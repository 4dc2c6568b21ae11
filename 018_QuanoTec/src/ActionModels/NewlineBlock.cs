/*
 * A line-end node with no fields of its own; load, save and defaults go to the base class, and
 * generating it starts a new line and writes the newline text.
 */
using QuanoTec.Sys.GenCode;
using DallaRen;
namespace ActionModels
{
internal class NewlineBlock:CodeGen.Pages.LineEndWriter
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
	// WriteLine runs first, so the newline text begins the fresh line.
	c.WriteLine();c.WriteString (Core2.ResourceKeys.NewlineText());
	}
	internal override string Kind
	{
	get
	{
	return Core2.ResourceKeys.NewlineBlockType();
	}
	}
	internal override void ApplyDefaults (App.Export.TypeRegistry c)
	{
	base.ApplyDefaults(c);
	}
}
}
