/*
 * A line-end node that stores nothing beyond its base and produces no output; its only own
 * behaviour is reporting its kind.
 */
using QuanoTec.Sys.GenCode;
using DallaRen;
namespace ActionModels
{
internal class SpacerBlock:CodeGen.Pages.LineEndWriter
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
	/// <summary>
	/// Writes nothing in any language, so the node adds no text to the generated code.
	/// </summary>
	internal override void GenerateBody (LanguageWriter c,Nodes.ItemCatalog e,App.Export.WriteOptions i)
	{
	}
	internal override string Kind
	{
	get
	{
	return Core2.ResourceKeys.SpacerBlockType();
	}
	}
}
}
