/*
 * A line-end node holding a text and a label. Both are read in LoadRange and OnLoad, saved in
 * OnSave, and set to the default text by ApplyDefaults. Generating it writes a new line and the
 * label, then lets the item catalog write the node.
 */
using QuanoTec.Sys.GenCode;
using DallaRen;
namespace ActionModels
{
internal class TextBlock:CodeGen.Pages.LineEndWriter
{
		private string text;
		private string label;
	public string Text ()
	{
	return text;
	}
	public void Text (string c)
	{
	text=c;
	}
	public string Label ()
	{
	return label;
	}
	public void Label (string c)
	{
	label=c;
	}
	internal override void LoadRange (com.jalvanix.ixritec.appcom.common.framework.IGetData c)
	{
	// The label is stored under the line field key, and LoadRange, OnLoad and OnSave all use that
	// same key.
	base.LoadRange(c);Text (c.GetStringValue (Core2.ResourceKeys.TextField()));Label (c.GetStringValue (Core2.ResourceKeys.LineField()));
	}
	public override void OnLoad (com.jalvanix.ixritec.appcom.common.framework.IGetData c)
	{
	base.OnLoad(c);Text (c.GetStringValue (Core2.ResourceKeys.TextField()));Label (c.GetStringValue (Core2.ResourceKeys.LineField()));
	}
	internal override void OnSave (com.jalvanix.ixritec.appcom.common.framework.ISetData c)
	{
	base.OnSave(c);c.SetValue (Core2.ResourceKeys.TextField(),Text());c.SetValue (Core2.ResourceKeys.LineField(),Label());
	}
	internal override void GenerateBody (LanguageWriter c,Nodes.ItemCatalog e,App.Export.WriteOptions i)
	{
	c.WriteLine();c.WriteString (Label());e.WriteNode(this,c,e,i);
	}
	internal override string Kind
	{
	get
	{
	return Core2.ResourceKeys.TextBlockType();
	}
	}
	internal override void ApplyDefaults (App.Export.TypeRegistry c)
	{
	base.ApplyDefaults(c);Text (Core2.ResourceKeys.DefaultText());Label (Core2.ResourceKeys.DefaultText());
	}
	internal static TextBlock Create (App.Export.TypeRegistry c,string e)
	{
	// Builds the block through the shape register with the registry and sets only the label,
	// leaving the text as created.
	TextBlock i= QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextBlockType(),c) as TextBlock;i.Label (e);return i;
	}
}
}
