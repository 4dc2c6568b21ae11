/*
 * Models a group node that holds key, label, tooltip, footer and indent values plus an ordered
 * list of child nodes, and handles how that node is stored and turned into code. Saving and
 * loading are split into phases: OnLoad and OnSave handle key, tooltip, indent and footer, the
 * extension pair handles the label, and the tail pair handles the children. ReadChildren is a
 * second way to build the children, from an entry list, with named references resolved through a
 * shared dictionary. Code generation writes the footer's lookup text, then the label, then the
 * children between extends markers, then the base body.
 */
using System;
using System.Collections.Generic;
using CodeGen.Pages;
using Nodes;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using PageGeneration;
using Core2;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.GenCode;

namespace ActionModels
{
    internal class ElementGroup : NodeBase
    {
		private string key2;
		public string Key2()
		{return key2;}
		public void Key2(string value)
		{key2 = value;}
		private string label2;
		public string Label2()
		{return label2;}
		public void Label2(string value)
		{label2 = value;}
		private string tooltip2;
		public string Tooltip2()
		{return tooltip2;}
		public void Tooltip2(string value)
		{tooltip2 = value;}
		private string footer2;
		public string Footer2()
		{return footer2;}
		public void Footer2(string value)
		{footer2 = value;}
		/// <summary>
		/// Starts at 3 on a new instance. ApplyDefaults resets it to 0, OnLoad overwrites it from
		/// stored data, and ReadChildren sets it to the child count. For example, reading four
		/// entries leaves it at 4.
		/// </summary>
		private int indent2 = 3;
		public int Indent2()
		{return indent2;}
		public void Indent2(int value)
		{indent2 = value;}
		/// <summary>
		/// Stays null until ApplyDefaults, ReadChildren, OnLoadTail or the setter assigns it.
		/// AddReference and AddAction call Add on it directly, so one of those must run first.
		/// </summary>
		private List<NodeBase> children;
		public List<NodeBase> Children()
		{return children;}
		public void Children(List<NodeBase> value)
		{children = value;}
		/// <summary>
		/// Replaces the whole child list with what ReadNodes returns. It passes whatever Indent2
		/// holds at the moment this runs.
		/// </summary>
		internal override void OnLoadTail(IGetData data)
		{
			base.OnLoadTail(data);
			Children(ReadNodes(data, ResourceKeys.ChildrenField(),
				Indent2(), 1));
		}
		/// <summary>
		/// Writes the children under the same field key and with the same Indent2 and trailing
		/// argument as OnLoadTail reads them, so a save followed by a load lines up.
		/// </summary>
		internal override void OnSaveTail(ISetData data)
		{
			base.OnSaveTail(data);
			WriteChildren(data, ResourceKeys.ChildrenField(),
				Children(), Indent2(),
				1);
		}
		/// <summary>
		/// Writes nothing when the key is null or empty, or when no field set in the catalog has
		/// that name. Otherwise it writes the first matching field set's description followed by an
		/// alternate separator.
		/// </summary>
		internal virtual void WriteLookupText(LanguageWriter writer, ItemCatalog catalog,
			WriteOptions options,
			string key)
		{
			if (!string.IsNullOrEmpty(key))
			{
				var field =
					catalog.FindField(key);
				if (field != null)
				{
					writer.WriteString(
						field.GetDescription());
					writer.WriteAlternateSeparator();
				}
			}
		}
		/// <summary>
		/// Reads the four string fields directly with GetStringValue, while OnLoad uses the
		/// ReadString helper for the footer. Indent and children are left unchanged here.
		/// </summary>
		internal override void LoadRange(IGetData data)
		{
			base.LoadRange(data);
			Footer2(data.GetStringValue(ResourceKeys.FooterField()));
			Key2(data.GetStringValue(ResourceKeys.KeyField()));
			Label2(data.GetStringValue(ResourceKeys.LabelField()));
			Tooltip2(data.GetStringValue(ResourceKeys.TooltipField()));
		}
		internal override void LoadWithContext(IGetData data, TypeRegistry registry)
		{
			base.LoadWithContext(data, registry);
		}
		/// <summary>
		/// Rebuilds Children from the entry list, keeping its order. Each item is parsed into an
		/// ItemEntry. A reference-kind entry is looked up by its EntryName in the references
		/// dictionary. Any other kind builds its node from the raw item data. An empty list leaves
		/// no children and sets Indent2 to 0.
		/// </summary>
		internal virtual void ReadChildren(IGetData data, TypeRegistry registry,
			Dictionary<string, NodeBase> references)
		{
			var items =
				data.GetIGetDataListValue(ResourceKeys.EntriesField());
			Children(new List<NodeBase>());
			foreach (var item in items)
			{
				var entry = new ItemEntry();
				entry.ReadFields(item);
				NodeBase node = null;
				if (entry.Value.Kind ==
					ResourceKeys.ReferenceKind())
				{
					// Checking the key first avoids the indexer's KeyNotFoundException for names
					// that are absent.
					if (references.ContainsKey(entry.EntryName()))
					{
						node = references[entry.EntryName()];
					}
					// Reached when the name is absent or is mapped to null. A new FormBlock, set
					// up with the registry's defaults, stands in for the node, so every entry
					// still adds exactly one child.
					if (node == null)
					{
						var block = QuanoTec.Flow.FlowModelRegister._CreateShape(
							ResourceKeys.FormBlockType()) as FormBlock;
						block.ApplyDefaults(registry);
						node = block;
					}
				}
				else
				{
					node = entry.CreateNode(item, registry);
				}
				Children().Add(node);
			}
			Indent2(Children().Count);
		}
		/// <summary>
		/// Unlike LoadRange, this also loads the indent, and it reads the footer through the
		/// ReadString helper, which pairs with WriteString in OnSave.
		/// </summary>
		public override void OnLoad(IGetData data)
		{
			base.OnLoad(data);
			Key2(data.GetStringValue(ResourceKeys.KeyField()));
			Tooltip2(data.GetStringValue(ResourceKeys.TooltipField()));
			Indent2(data.GetIntValue(ResourceKeys.IndentField()));
			Footer2(ReadString(data, ResourceKeys.FooterField()));
		}
		/// <summary>
		/// The label is kept only in the extension section, so OnLoad and OnSave never touch it.
		/// </summary>
		internal override void OnLoadExtension(IGetData data)
		{
			base.OnLoadExtension(data);
			Label2(ReadString(data, ResourceKeys.LabelField()));
		}
		internal override void OnSaveExtension(ISetData data)
		{
			base.OnSaveExtension(data);
			WriteString(data, ResourceKeys.LabelField(), Label2());
		}
		/// <summary>
		/// Indent goes through SetValueNotNull while key and tooltip use plain SetValue. The footer
		/// goes through WriteString to match ReadString on load.
		/// </summary>
		internal override void OnSave(ISetData data)
		{
			base.OnSave(data);
			data.SetValue(ResourceKeys.KeyField(), Key2());
			data.SetValue(ResourceKeys.TooltipField(), Tooltip2());
			data.SetValueNotNull(ResourceKeys.IndentField(), Indent2());
			WriteString(data, ResourceKeys.FooterField(), Footer2());
		}
		/// <summary>
		/// The order sets the output layout. For a footer naming a catalog field, label "L" and two
		/// children, the output is the field description, a separator, "L", the extends start, the
		/// first child, a comma, the second child, the extends end, and then the base body.
		/// </summary>
		internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
		{
			WriteLookupText(writer, catalog, options, Footer2());
			WriteHeader(writer, catalog, options);
			base.GenerateBody(writer, catalog, options);
		}
		/// <summary>
		/// The extends markers are always written, even when the list is null or empty. A comma
		/// goes before every child except the first, so three children give child, comma, child,
		/// comma, child.
		/// </summary>
		internal void WriteChildren(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
		{
			var list =
				Children();
			writer.WriteExtendsStart();
			if (list != null &&
				list.Count >
				0)
			{
				var first = true;
				foreach (var child in list)
				{
					if (first)
						first = false;
					else
						writer.WriteComma();
					child.GenerateBody(writer, catalog, options);
				}
			}
			writer.WriteExtendsEnd();
		}
		/// <summary>
		/// Shorthand for AddEntryWithType using the default operand kind.
		/// </summary>
		internal void AddEntry(List<ItemEntry> entries, string name, string type, string text)
		{
			AddEntryWithType(entries, name, type, text,
				ResourceKeys.DefaultKind());
		}
		/// <summary>
		/// Appends to the list passed in, not to Children. The entry gets the default label and
		/// hint, and an operand that carries the given kind and text with empty target, scope and
		/// function names.
		/// </summary>
		internal void AddEntryWithType(List<ItemEntry> entries, string name, string type, string text,
			string kind)
		{
			var list =
				entries;
			var entry =
				new ItemEntry();
			entry.EntryName(name);
			entry.EntryType(type);
			entry.EntryLabel2(ResourceKeys.DefaultEntryLabel());
			entry.EntryHint2(ResourceKeys.DefaultEntryHint());
			var target =
				entry;
			var operand =
				new Operand();
			operand.Kind = kind;
			operand.Text = text;
			operand.Target = ResourceKeys.Empty();
			operand.ScopeName = ResourceKeys.Empty();
			operand.FunctionName = ResourceKeys.Empty();
			target.Value = operand;
			list.Add(entry);
		}
		/// <summary>
		/// Virtual so that subclasses can change what follows the lookup text. Here it writes the
		/// label and then the child block.
		/// </summary>
		internal virtual void WriteHeader(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
		{
			writer.WriteString(Label2());
			WriteChildren(writer, catalog, options);
		}
		/// <summary>
		/// Resets the node's own fields before the base defaults run. Indent becomes 0 rather than
		/// the field's starting value of 3, and the empty child list lets AddReference and
		/// AddAction work afterwards.
		/// </summary>
		internal override void ApplyDefaults(TypeRegistry registry)
		{
			Footer2(ResourceKeys.Empty());
			Key2(ResourceKeys.Empty());
			Label2(ResourceKeys.DefaultLabel());
			Tooltip2(ResourceKeys.Empty());
			Children(new List<NodeBase>());
			Indent2(0);
			base.ApplyDefaults(registry);
		}
		/// <summary>
		/// Creates the named-value node through the registry, sets its value and appends it last
		/// among the children.
		/// </summary>
		internal virtual void AddReference(TypeRegistry registry, string value)
		{
			var node =
				QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.NamedValueType(), registry) as NamedValueNode;
			node.SetValue(value);
			Children().Add(node);
		}
		/// <summary>
		/// Same pattern as AddReference, but it creates a text-value node and sets its text.
		/// </summary>
		internal virtual void AddAction(TypeRegistry registry, string text)
		{
			var node =
				QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.TextValueType(), registry) as TextValueNode2;
			node.SetText(text);
			Children().Add(node);
		}
    }
}
