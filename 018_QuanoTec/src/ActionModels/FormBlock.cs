/*
 * Models a form block node that stores a name, title, caption, description and level, a list of
 * value rows, a list of child item nodes, a header and a footer, and writes them out as code.
 * OnLoad and OnSave handle the scalar fields and the rows. OnLoadTail and OnSaveTail handle the
 * items, header and footer, and pass Level to the node list reader and writer. LoadWithContext
 * rebuilds Items from the stored rows by registering each row's container with the type registry.
 * GenerateBody emits the items as a comma-separated list between extends tokens, then the footer,
 * then the header.
 */
using QuanoTec.Sys.GenCode;
using DallaRen;
namespace ActionModels
{
internal class FormBlock:CodeGen.Pages.NodeBase
{
	/// <summary>
	/// OnLoad fills this list from the stored rows and OnSave writes it back, while LoadWithContext
	/// resets it to an empty list.
	/// </summary>
	public System.Collections.Generic.List<Nodes.ValueRow> rows = new System.Collections.Generic.List<Nodes.ValueRow>();
		private string name;
		private string title;
		private string caption;
		private string description;
		/// <summary>
		/// Starts at 3, but ApplyDefaults sets it to 0, and LoadWithContext and AddChild set it to
		/// the item count, so two stored rows give 2. OnLoadTail and OnSaveTail pass it to the node
		/// list reader and writer.
		/// </summary>
		private int level = 3;
		/// <summary>
		/// Child nodes written by GenerateBody. It stays null until ApplyDefaults, LoadWithContext,
		/// AddChild or OnLoadTail assigns a list, and GenerateBody accepts a null list.
		/// </summary>
		private System.Collections.Generic.List<CodeGen.Pages.NodeBase> items;
		private CodeGen.Pages.LineEndWriter header;
		private CodeGen.Pages.NodeBase footer;
	public string Name5 ()
	{
	return name;
	}
	public void Name4 (string c)
	{
	name=c;
	}
	public string Title2 ()
	{
	return title;
	}
	public void Title3 (string c)
	{
	title=c;
	}
	public string Caption ()
	{
	return caption;
	}
	public void Caption (string c)
	{
	caption=c;
	}
	public string Description ()
	{
	return description;
	}
	public void Description (string c)
	{
	description=c;
	}
	public int Level ()
	{
	return level;
	}
	public void Level (int c)
	{
	level=c;
	}
	public System.Collections.Generic.List<CodeGen.Pages.NodeBase> Items ()
	{
	return items;
	}
	public void Items (System.Collections.Generic.List<CodeGen.Pages.NodeBase> c)
	{
	items=c;
	}
	public CodeGen.Pages.LineEndWriter Header ()
	{
	return header;
	}
	public void Header (CodeGen.Pages.LineEndWriter c)
	{
	header=c;
	}
	public CodeGen.Pages.NodeBase Footer ()
	{
	return footer;
	}
	public void Footer (CodeGen.Pages.NodeBase c)
	{
	footer=c;
	}
	internal override void OnLoadTail (com.jalvanix.ixritec.appcom.common.framework.IGetData c)
	{
	// Reads the child nodes, header and footer after the base tail. Level must already hold its
	// loaded value, because it is passed to ReadNodes.
	base.OnLoadTail(c);Items (ReadNodes (c,Core2.ResourceKeys.ItemsKey(),Level(),1));Header (ReadChild (c,Core2.ResourceKeys.HeaderKey()));Footer (ReadNode (c,Core2.ResourceKeys.FooterKey()));
	}
	internal override void OnSaveTail (com.jalvanix.ixritec.appcom.common.framework.ISetData c)
	{
	// Writes the items, header and footer under the same keys OnLoadTail reads, so the two methods
	// must change in step.
	base.OnSaveTail(c);WriteChildren (c,Core2.ResourceKeys.ItemsKey(),Items(),Level(),1);WriteChild (c,Core2.ResourceKeys.HeaderKey(),Header());WriteNode (c,Core2.ResourceKeys.FooterKey(),Footer());
	}
	internal override void LoadRange (com.jalvanix.ixritec.appcom.common.framework.IGetData c)
	{
	base.LoadRange(c);Name4 (c.GetStringValue (Core2.ResourceKeys.NameKey()));Title3 (c.GetStringValue (Core2.ResourceKeys.TitleKey()));Caption (c.GetStringValue (Core2.ResourceKeys.CaptionKey()));Description (c.GetStringValue (Core2.ResourceKeys.DescriptionKey()));
	}
	internal override void LoadWithContext (com.jalvanix.ixritec.appcom.common.framework.IGetData c,App.Export.TypeRegistry e)
	{
	// Turns each stored row into a new TripleStringNode. A ContainerReader reads the row, its
	// path, table, schema and parameter are registered through AddType, and the returned value
	// becomes ThirdValue. Items is replaced rather than appended to, and Level ends as the item
	// count.
	base.LoadWithContext(c,e);System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.IGetData> p=c.GetIGetDataListValue (Core2.ResourceKeys.RowsKey());rows=new System.Collections.Generic.List<Nodes.ValueRow>();Items (new System.Collections.Generic.List<CodeGen.Pages.NodeBase>());foreach (com.jalvanix.ixritec.appcom.common.framework.IGetData l in p ){TripleStringNode n= QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TripleStringType()) as TripleStringNode;n.ApplyDefaults(e);Nodes.ContainerReader o=new Nodes.ContainerReader();o.ReadFields(l);n.ThirdValue = e.AddType(o.GetPath(),o.GetTable(),o.GetSchema(),o.GetParameter());Items().Add(n);}Level (Items().Count);
	}
	public override void OnLoad (com.jalvanix.ixritec.appcom.common.framework.IGetData c)
	{
	// Reads the level first, then the four strings, then reads each row into a new ValueRow. Items
	// is not touched here.
	base.OnLoad(c);Level (c.GetIntValue (Core2.ResourceKeys.LevelKey()));Name4 (c.GetStringValue (Core2.ResourceKeys.NameKey()));Title3 (c.GetStringValue (Core2.ResourceKeys.TitleKey()));Caption (c.GetStringValue (Core2.ResourceKeys.CaptionKey()));Description (c.GetStringValue (Core2.ResourceKeys.DescriptionKey()));System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.IGetData> n =c.GetIGetDataListValue (Core2.ResourceKeys.RowsKey());rows=new System.Collections.Generic.List<Nodes.ValueRow>();foreach (com.jalvanix.ixritec.appcom.common.framework.IGetData i in n ){Nodes.ValueRow l=new Nodes.ValueRow();l.ReadFields(i);rows.Add(l);}
	}
	internal override void OnSave (com.jalvanix.ixritec.appcom.common.framework.ISetData c)
	{
	// Level goes through SetValueNotNull while the strings use SetValue. Each row writes its
	// fields into its own child data object, and the list is stored under the same rows key that
	// OnLoad reads.
	base.OnSave(c);c.SetValueNotNull(Core2.ResourceKeys.LevelKey(),Level());c.SetValue (Core2.ResourceKeys.NameKey(),Name5());c.SetValue (Core2.ResourceKeys.TitleKey(),Title2());c.SetValue (Core2.ResourceKeys.CaptionKey(),Caption());c.SetValue (Core2.ResourceKeys.DescriptionKey(),Description());System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.ISetData> e =new System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.ISetData>();foreach (Nodes.ValueRow n in rows ){com.jalvanix.ixritec.appcom.common.framework.ISetData l=c.CreateISetData();n.WriteFields(l);e.Add(l);}c.SetISetListDataValue (Core2.ResourceKeys.RowsKey(),e);
	}
	internal override void GenerateBody (LanguageWriter c,Nodes.ItemCatalog e,App.Export.WriteOptions i)
	{
	// For JavaScript the script prefix is written and each item writes only its value. Other
	// languages call each item's GenerateBody and then write the footer and footer suffix. The
	// first flag skips the comma before the first item, so items A, B, C come out as A, B, C. A
	// null or empty list writes nothing between the extends tokens, and an item that is not a
	// TripleStringNode writes the missing-item text. The header is rendered last, between the
	// closing and end tokens.
	var l=c.Language==LanguageType.JavaScript;if (l){c.WriteString (Core2.ResourceKeys.ScriptPrefix());}c.WriteExtendsStart();var n=Items();if (n !=null &&n.Count>0){var o=true;foreach (CodeGen.Pages.NodeBase s in n ){if (o ){o=false;}else {c.WriteComma();}TripleStringNode q=s as TripleStringNode;if (q !=null){if (l){q.WriteValue(c,e,i);}else {q.GenerateBody(c,e,i);}}else {c.WriteString (Core2.ResourceKeys.MissingItemText());}}}c.WriteExtendsEnd();if (!l){if (Footer() !=null ){Footer().GenerateBody(c,e,i);}c.WriteString (Core2.ResourceKeys.FooterSuffix());}c.WriteClosingToken();var r=RenderChild(Header(), c, e, i);c.WriteString (r);c.WriteEndToken();
	}
	internal override void ApplyDefaults (App.Export.TypeRegistry c)
	{
	// Resets Level to 0 and assigns an empty item list.
	base.ApplyDefaults(c);Level (0);Items(new System.Collections.Generic.List<CodeGen.Pages.NodeBase>());
	}
	internal TripleStringNode AddChild (string c,App.Export.TypeRegistry e)
	{
	// Items is replaced with a new list before the node is added. The node is built from a
	// container of the new-item kind with path c and registered with the registry. Level becomes
	// the item count, and the node is returned so the caller can adjust it.
	Items(new System.Collections.Generic.List<CodeGen.Pages.NodeBase>());TripleStringNode i= QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TripleStringType()) as TripleStringNode;i.ApplyDefaults(e);Nodes.ContainerReader l=new Nodes.ContainerReader();l.SetKind (Core2.ResourceKeys.NewItemKind());l.SetPath (c);i.ThirdValue = e.AddType(l.GetPath(),l.GetTable(),l.GetSchema(),l.GetParameter());Items().Add(i);Level (Items().Count);return i;
	}
	internal override string Kind
	{
	get
	{
	return Core2.ResourceKeys.FormBlockType();
	}
	}
}
}
