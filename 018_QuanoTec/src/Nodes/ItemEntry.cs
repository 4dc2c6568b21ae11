/*
 * Holds two models. The first is ItemEntry, a named and typed entry with a label, a hint and an
 * Operand value, all read and written in one flat data object. The second is ItemCatalog, a
 * catalog with a level, a list of CodeNode entries and a list of text field sets. The catalog
 * stores its entries inside a nested nodes object and its field sets at the top level. It can find
 * field sets and entries by name, serialize itself to JSON, and generate code by first registering
 * namespaces from the field sets and then generating each entry in order.
 */
using System.Collections.Generic;
using CodeGen.Pages;
using ActionModels;
using App.Export;
using Core2;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.GenCode;
using NodeBase = CodeGen.Pages.NodeBase;

namespace Nodes
{
    internal class ItemEntry : ModelBase2
    {
		/// <summary>
		/// Used as the lookup key when ElementGroup.ReadChildren resolves reference-kind entries.
		/// </summary>
		private string entryName;
		public string EntryName()
		{return entryName;}
		public void EntryName(string value)
		{entryName = value;}
		private string entryType;
		public string EntryType()
		{return entryType;}
		public void EntryType(string value)
		{entryType = value;}
		private string entryLabel2;
		public string EntryLabel2()
		{return entryLabel2;}
		public void EntryLabel2(string value)
		{entryLabel2 = value;}
		private string entryHint2;
		public string EntryHint2()
		{return entryHint2;}
		public void EntryHint2(string value)
		{entryHint2 = value;}
        /// <summary>
        /// The operand's fields are read from the same data object as the entry's own fields, not
        /// from a nested one. Value must therefore be non-null, which its initializer guarantees.
        /// </summary>
        internal override void ReadFields(IGetData data)
        {
            base.ReadFields(data);
			EntryName(data.GetStringValue(ResourceKeys.EntryNameField()));
			EntryType(data.GetStringValue(ResourceKeys.EntryTypeField()));
			EntryLabel2(data.GetStringValue(ResourceKeys.EntryLabelField()));
			EntryHint2(data.GetStringValue(ResourceKeys.EntryHintField()));
			Value.ReadFields(data);
        }
        /// <summary>
        /// Writes the entry fields and the operand into the same object, and writes the base fields
        /// last, the reverse of the order ReadFields uses.
        /// </summary>
        internal override void WriteFields(ISetData data)
        {
			data.SetValue(ResourceKeys.EntryNameField(),
				EntryName());
			data.SetValue(ResourceKeys.EntryTypeField(),
				EntryType());
			data.SetValue(ResourceKeys.EntryLabelField(),
				EntryLabel2());
			data.SetValue(ResourceKeys.EntryHintField(),
				EntryHint2());
			Value.WriteFields(data);
            base.WriteFields(data);
        }
		internal virtual void WriteValue(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
		{
			Value.WriteCode(writer, catalog, options);
		}
		/// <summary>
		/// Builds the node from the raw item data through Operand.CreateFrom, not from the
		/// already-parsed Value.
		/// </summary>
		internal NodeBase CreateNode(IGetData data, TypeRegistry registry)
		{
			return
				Operand.CreateFrom(data, registry);
		}
		/// <summary>
		/// Created up front so that ReadFields and WriteFields can use it without a null check.
		/// </summary>
		public Operand Value = new Operand();
    }
    internal class ItemCatalog : ModelBase2
    {
		public System.Collections.Generic.List<CodeNode> Entries = new System.Collections.Generic.List<CodeNode>();
		public System.Collections.Generic.List<TextFieldSet> FieldSets = new System.Collections.Generic.List<TextFieldSet>();
		private int level;
		public int Level()
		{return level;}
		public void Level(int value)
		{level = value;}
        /// <summary>
        /// The level and the entry list both live inside the object under the nodes field, and the
        /// list uses that same key one level down, matching WriteFields. Items whose stored type
        /// equals the skip type are left out, so a load followed by a save drops them. Both lists
        /// are replaced, not appended to.
        /// </summary>
        internal override void ReadFields(IGetData data)
        {
            base.ReadFields(data);
            var nodes = data.GetIGetDataValue(ResourceKeys.NodesField());
            Level(nodes.GetIntValue(ResourceKeys.LevelField()));
            var items = nodes.GetIGetDataListValue(ResourceKeys.NodesField());
            Entries = new System.Collections.Generic.List<CodeNode>();
            foreach (var item in items)
            {
                // CodeNode.WriteFields stores the type (its Title) under ahqd, as ReadModel reads it.
                string type = item.GetStringValue(ResourceKeys.ahqd());
                if (type == ResourceKeys.SkipType())
                    continue;
                var node = QuanoTec.Flow.FlowModelRegister.Create(type);
                node.ReadFields(item);
                Entries.Add(node);
            }
            var fieldItems = data.GetIGetDataListValue(ResourceKeys.FieldSetsField());
            FieldSets = new System.Collections.Generic.List<TextFieldSet>();
            foreach (var fieldItem in fieldItems)
            {
                var fieldSet = new TextFieldSet();
                fieldSet.ReadFields(fieldItem);
                FieldSets.Add(fieldSet);
            }
        }
        /// <summary>
        /// Builds the nested nodes object with the level and the list of entries under the same
        /// key. Field sets go into a separate list at the top level.
        /// </summary>
        internal override void WriteFields(ISetData data)
        {
            base.WriteFields(data);
            var nodes = data.CreateISetData();
            nodes.SetValue(ResourceKeys.LevelField(), Level());
            var nodeList = new System.Collections.Generic.List<ISetData>();
            foreach (var entry in Entries)
            {
                var item = nodes.CreateISetData();
                entry.WriteFields(item);
                nodeList.Add(item);
            }
            nodes.SetISetListDataValue(ResourceKeys.NodesField(), nodeList);
            data.SetISetDataValue(ResourceKeys.NodesField(), nodes);
            var fieldList = new System.Collections.Generic.List<ISetData>();
            foreach (var fieldSet in FieldSets)
            {
                var item = data.CreateISetData();
                fieldSet.WriteFields(item);
                fieldList.Add(item);
            }
            data.SetISetListDataValue(ResourceKeys.FieldSetsField(), fieldList);
        }
        /// <summary>
        /// Linear search returning the first field set whose name matches exactly, or null. If
        /// names are duplicated, the later ones are never found.
        /// </summary>
        internal TextFieldSet FindField(string name)
        {
            foreach (var fieldSet in FieldSets)
            {
                if (fieldSet.GetName() == name)
                {
                    return fieldSet;
                }
            }
            return null;
        }
        /// <summary>
        /// For each top-level entry in order, it checks the entry itself and then walks its Child
        /// chain before moving on. A match deep in the first entry's chain therefore wins over a
        /// direct match on the second entry.
        /// </summary>
        internal CodeNode FindEntry(string name)
        {
            foreach (var entry in Entries)
            {
                if (entry.Name == name)
                {
                    return entry;
                }
                var found = FindInChain(entry.Child, name);
                if (found != null)
                    return found;
            }
            return null;
        }
        /// <summary>
        /// Recursive walk along Child links that stops at the first match or at a null link. The
        /// recursion depth equals the chain length.
        /// </summary>
        private CodeNode FindInChain(LineEndWriter node, string name)
        {
            if (node != null)
            {
                if (node.Name == name)
                {
                    return node;
                }
                return FindInChain(node.Child, name);
            }
            return null;
        }
        /// <summary>
        /// Writes the catalog into a ZmHash and serializes it. MaxDepth is raised to 2048 so that
        /// deeply nested data can still be serialized.
        /// </summary>
        internal string ToJson()
        {
			var hash = new ZmHash();
			WriteFields(
				hash);
			return System.Text.Json.JsonSerializer.Serialize(hash, new System.Text.Json.JsonSerializerOptions()
			{
				MaxDepth = 2048
			});
        }
		/// <summary>
		/// Field sets without both a category and a title register no namespace. All registrations
		/// finish before any entry generates code, and entries receive the catalog argument, not
		/// this instance.
		/// </summary>
		internal void WriteFields(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
		{
			foreach (var fieldSet in FieldSets)
			{
				if (!string.IsNullOrEmpty(fieldSet.GetCategory()) &&
					!string.IsNullOrEmpty(fieldSet.GetTitle()))
				{
					writer.RegisterNameSpace(options.CreateNameSpace(fieldSet.GetCategory(), fieldSet.GetTitle()));
				}
			}
			foreach (var entry in Entries)
			{
				entry.GenerateCode(writer, catalog, options);
			}
		}
		internal void WriteNode(LineEndWriter node, LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
		{
		}
    }
}
