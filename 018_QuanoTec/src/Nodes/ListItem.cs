/*
 * One list entry, made of key, name, type and value strings plus an operand that writes the
 * entry's code. The operand shares the entry's data object for reading and writing. The render
 * methods give ListBlock three output shapes: a keyed entry ending in a semicolon, a named call
 * taking the quoted key and the operand, and the key followed by an open brace and the operand.
 */
using QuanoTec.Sys.GenCode;
using Newtonsoft.Json;
using DallaRen;
namespace Nodes
{
internal class ListItem:App.Export.ModelBase2
{
		private string code;
		private string name;
		private string type;
		private string value;
		public Operand operand=new Operand();
	public string Code ()
	{
	return code;
	}
	public void Code (string c)
	{
	code=c;
	}
	public string Name ()
	{
	return name;
	}
	public void Name (string c)
	{
	name=c;
	}
	public string Type ()
	{
	return type;
	}
	public void Type (string c)
	{
	type=c;
	}
	public string Value ()
	{
	return value;
	}
	public void Value (string c)
	{
	value=c;
	}
	internal override void ReadFields (com.jalvanix.ixritec.appcom.common.framework.IGetData c)
	{
	// The operand reads from the same data object, so its keys share space with the four strings.
	base.ReadFields(c);Code (c.GetStringValue (Core2.ResourceKeys.KeyField()));Name (c.GetStringValue (Core2.ResourceKeys.NameField()));Type (c.GetStringValue (Core2.ResourceKeys.TypeField()));Value (c.GetStringValue (Core2.ResourceKeys.ValueField()));operand.ReadFields(c);
	}
	internal override void WriteFields (com.jalvanix.ixritec.appcom.common.framework.ISetData c)
	{
	// Writes in the reverse order of ReadFields: the entry's own fields first, then the operand,
	// then the base.
	c.SetValue (Core2.ResourceKeys.KeyField(),Code());c.SetValue (Core2.ResourceKeys.NameField(),Name());c.SetValue (Core2.ResourceKeys.TypeField(),Type());c.SetValue (Core2.ResourceKeys.ValueField(),Value());operand.WriteFields(c);base.WriteFields(c);
	}
	internal virtual void RenderEntry (string c,LanguageWriter e,ItemCatalog i,App.Export.WriteOptions l)
	{
	e.WriteKeyValue(c,Code());e.WriteTypeSeparator();operand.WriteCode(e,i,l);e.WriteSemicolon();
	}
	internal virtual void RenderNamed (string c,LanguageWriter e,ItemCatalog i,App.Export.WriteOptions l)
	{
	// The key is wrapped in quote text on each side, so key k becomes quote, k, quote before the
	// comma and the operand.
	e.WriteString (c);e.WriteEndSeparator();e.WriteString (Core2.ResourceKeys.NamedCallText());e.WriteExtendsStart();e.WriteString (Core2.ResourceKeys.QuoteText()+Code()+Core2.ResourceKeys.QuoteText());e.WriteComma();operand.WriteCode(e,i,l);e.WriteExtendsEnd();e.WriteSemicolon();
	}
	internal void RenderValue (LanguageWriter c,ItemCatalog e,App.Export.WriteOptions i)
	{
	c.WriteString (Code());c.WriteOpenBrace();operand.WriteCode(c,e,i);
	}
}
}
