/*
 * One row of a form block, made of key, value, label and hint strings plus a container reader. The
 * container reads from the same data object as the row and writes the row's code.
 */
using QuanoTec.Sys.GenCode;
using Newtonsoft.Json;
using DallaRen;
namespace Nodes
{
internal class ValueRow:App.Export.ModelBase2
{
		private string key;
		private string value;
		private string label;
		private string hint;
		public ContainerReader target=new ContainerReader();
	public string Key ()
	{
	return key;
	}
	public void Key (string c)
	{
	key=c;
	}
	public string Value ()
	{
	return value;
	}
	public void Value (string c)
	{
	value=c;
	}
	public string Label ()
	{
	return label;
	}
	public void Label (string c)
	{
	label=c;
	}
	public string Hint ()
	{
	return hint;
	}
	public void Hint (string c)
	{
	hint=c;
	}
	internal override void ReadFields (com.jalvanix.ixritec.appcom.common.framework.IGetData c)
	{
	// Value is read from the name key and Hint from the value key. WriteFields uses the same
	// pairing, so the two methods must change together.
	base.ReadFields(c);Key (c.GetStringValue (Core2.ResourceKeys.KeyField()));Value (c.GetStringValue (Core2.ResourceKeys.NameField()));Label (c.GetStringValue (Core2.ResourceKeys.LabelField()));Hint (c.GetStringValue (Core2.ResourceKeys.ValueField()));target.ReadFields(c);
	}
	internal override void WriteFields (com.jalvanix.ixritec.appcom.common.framework.ISetData c)
	{
	c.SetValue (Core2.ResourceKeys.KeyField(),Key());c.SetValue (Core2.ResourceKeys.NameField(),Value());c.SetValue (Core2.ResourceKeys.LabelField(),Label());c.SetValue (Core2.ResourceKeys.ValueField(),Hint());target.WriteFields(c);base.WriteFields(c);
	}
	internal virtual void RenderValue (LanguageWriter c,ItemCatalog e,App.Export.WriteOptions i)
	{
	// Only the container writes output; the four strings are not written.
	target.WriteCode (c,e,i);
	}
}
}
