/*
 * Holds a list definition made of nine string settings and a list of ListItem entries, read and
 * written through ReadFields and WriteFields under matching keys. The render methods walk the
 * entries in order. Three of them put each entry on its own line, as either a keyed entry or a
 * named call built from the given string. The fourth writes the entries' values on one line,
 * separated by commas. Every render method writes nothing when entries is null or empty.
 */
using QuanoTec.Sys.GenCode;
using Newtonsoft.Json;
using DallaRen;
namespace Nodes
{
internal class ListBlock:App.Export.ModelBase2
{
		private string code;
		private string name;
		private string type;
		private string format;
		private string prefix;
		private string suffix;
		private string separator;
		private string defaultValue;
		private string pattern;
	/// <summary>
	/// ReadFields replaces this with a fresh list, so reading twice does not accumulate entries.
	/// </summary>
	public System.Collections.Generic.List<ListItem> entries=new System.Collections.Generic.List<ListItem>();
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
	public string Format ()
	{
	return format;
	}
	public void Format (string c)
	{
	format=c;
	}
	public string Prefix ()
	{
	return prefix;
	}
	public void Prefix (string c)
	{
	prefix=c;
	}
	public string Suffix ()
	{
	return suffix;
	}
	public void Suffix (string c)
	{
	suffix=c;
	}
	public string Separator ()
	{
	return separator;
	}
	public void Separator (string c)
	{
	separator=c;
	}
	public string DefaultValue ()
	{
	return defaultValue;
	}
	public void DefaultValue (string c)
	{
	defaultValue=c;
	}
	public string Pattern ()
	{
	return pattern;
	}
	public void Pattern (string c)
	{
	pattern=c;
	}
	internal override void ReadFields (com.jalvanix.ixritec.appcom.common.framework.IGetData c)
	{
	// Name and Type use the list-specific keys, not the plain name and type keys that ListItem
	// uses. Each stored entry becomes a new ListItem that reads its own data object.
	base.ReadFields(c);Code (c.GetStringValue (Core2.ResourceKeys.CodeField()));Format (c.GetStringValue (Core2.ResourceKeys.FormatField()));Name (c.GetStringValue (Core2.ResourceKeys.ListNameField()));Type (c.GetStringValue (Core2.ResourceKeys.ListTypeField()));Prefix (c.GetStringValue (Core2.ResourceKeys.PrefixField()));Suffix (c.GetStringValue (Core2.ResourceKeys.SuffixField()));Separator (c.GetStringValue (Core2.ResourceKeys.SeparatorField()));DefaultValue (c.GetStringValue (Core2.ResourceKeys.DefaultValueField()));Pattern (c.GetStringValue (Core2.ResourceKeys.PatternField()));System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.IGetData> n =c.GetIGetDataListValue (Core2.ResourceKeys.EntriesField());entries=new System.Collections.Generic.List<ListItem>();foreach (com.jalvanix.ixritec.appcom.common.framework.IGetData i in n ){ListItem l=new ListItem();l.ReadFields(i);entries.Add(l);}
	}
	internal override void WriteFields (com.jalvanix.ixritec.appcom.common.framework.ISetData c)
	{
	// Each entry writes into its own child object created from c, and the list is stored under the
	// entries key that ReadFields reads.
	base.WriteFields(c);c.SetValue (Core2.ResourceKeys.CodeField(),Code());c.SetValue (Core2.ResourceKeys.FormatField(),Format());c.SetValue (Core2.ResourceKeys.ListNameField(),Name());c.SetValue (Core2.ResourceKeys.ListTypeField(),Type());c.SetValue (Core2.ResourceKeys.PrefixField(),Prefix());c.SetValue (Core2.ResourceKeys.SuffixField(),Suffix());c.SetValue (Core2.ResourceKeys.SeparatorField(),Separator());c.SetValue (Core2.ResourceKeys.DefaultValueField(),DefaultValue());c.SetValue (Core2.ResourceKeys.PatternField(),Pattern());System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.ISetData> e =new System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.ISetData>();foreach (ListItem n in entries ){com.jalvanix.ixritec.appcom.common.framework.ISetData l=c.CreateISetData();n.WriteFields(l);e.Add(l);}c.SetISetListDataValue (Core2.ResourceKeys.EntriesField(),e);
	}
	internal void RenderItems (string c,LanguageWriter e,ItemCatalog i,App.Export.WriteOptions l)
	{
	// Starts each entry with WriteLine, so two entries give two lines, each led by a line break; c
	// is passed through to RenderEntry.
	if (entries !=null &&entries.Count>0){foreach (ListItem o in entries ){e.WriteLine();o.RenderEntry(c,e,i,l);}}
	}
	internal void RenderEach (string c,LanguageWriter e,ItemCatalog i,App.Export.WriteOptions l)
	{
	// Walks the entries the same way as RenderItems, but each entry writes itself as a named call.
	if (entries !=null &&entries.Count>0){foreach (ListItem o in entries ){e.WriteLine();o.RenderNamed(c,e,i,l);}}
	}
	internal void RenderSeparated (string c,LanguageWriter e,ItemCatalog i,App.Export.WriteOptions l)
	{
	// Produces the same output as RenderItems for the same arguments.
	if (entries !=null &&entries.Count>0){foreach (ListItem o in entries ){e.WriteLine();o.RenderEntry(c,e,i,l);}}
	}
	internal void RenderCommaList (LanguageWriter c,ItemCatalog e,App.Export.WriteOptions i)
	{
	// The first flag skips the comma before the first entry, so entries a and b give a's value, a
	// comma, then b's value, with no line breaks.
	if (entries !=null &&entries.Count>0){var l=true;foreach (ListItem o in entries ){if (l){l=false;}else {c.WriteComma();}o.RenderValue(c,e,i);}}
	}
}
}
