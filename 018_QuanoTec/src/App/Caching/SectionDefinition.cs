/*
 * Describes a section item that adds name, return type, summary, body and modifier strings to
 * ItemListBlock. OnLoadExtension and OnLoadTail both read the five strings under the same keys,
 * but only OnSaveExtension saves them. Generation may first register a namespace and kind
 * reference from the modifier. It then either uses the base item-list output or hands the node to
 * the catalog, depending on whether a value name is set. WriteExtra builds the item list written
 * after a header and inserts entries for the value name and the name.
 */
using System;
using System.Collections.Generic;
using App.Export;
using Core2;
using Nodes;
using QuanoTec.Sys.GenCode;
using AndroidWriting;

namespace App.Caching
{
    internal class SectionDefinition
        : ItemListBlock
    {
        private string name;

        private string returnType;

        private string summary;

        private string body;

        private string modifier;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetName() => name;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetName(string  value) => name = value;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetReturnType() => returnType;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetReturnType(string  value) => returnType = value;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetSummary() => summary;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetSummary(string  value) => summary = value;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetBody() => body;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetBody(string  value) => body = value;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetModifier() => modifier;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetModifier(string  value) => modifier = value;

        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadExtension(data);
            SetName(data.GetStringValue(ResourceKeys.blco()));
            SetSummary(data.GetStringValue(ResourceKeys.bznr()));
            SetBody(data.GetStringValue(ResourceKeys.bzqd()));
            SetReturnType(data.GetStringValue(ResourceKeys.bznt()));
            SetModifier(data.GetStringValue(ResourceKeys.bznu()));
        }

        /// <summary>
        /// Repeats the extension read, so a record passed to either hook fills all five fields the
        /// same way.
        /// </summary>
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadTail(data);
            SetName(data.GetStringValue(ResourceKeys.blco()));
            SetSummary(data.GetStringValue(ResourceKeys.bznr()));
            SetBody(data.GetStringValue(ResourceKeys.bzqd()));
            SetReturnType(data.GetStringValue(ResourceKeys.bznt()));
            SetModifier(data.GetStringValue(ResourceKeys.bznu()));
        }

        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveExtension(data);
            data.SetValue(ResourceKeys.blco(), GetName());
            data.SetValue(ResourceKeys.bznr(), GetSummary());
            data.SetValue(ResourceKeys.bzqd(), GetBody());
            data.SetValue(ResourceKeys.bznt(), GetReturnType());
            data.SetValue(ResourceKeys.bznu(), GetModifier());
        }

        internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            writer.WriteLine();
            // A null or empty modifier skips both the namespace registration and the kind
            // reference.
            if (!string.IsNullOrEmpty(GetModifier()))
            {
                writer.RegisterNameSpace(options.CreateChildNameSpace(GetKeyName(), GetModifier()));
                options.AddFirstKindReference(GetTitle(), GetModifier());
            }
            // GetValueName comes from the base. A null or empty value name sends the node to the
            // catalog instead of the base item-list generation.
            if (!string.IsNullOrEmpty(GetValueName()))
            {
                base.GenerateBody(writer, catalog, options);
            }
            else
            {
                catalog.WriteNode(this, writer, catalog, options);
            }
        }

        /// <summary>
        /// A null or empty title writes nothing, not even the terminators or the separator.
        /// </summary>
        internal override void WriteTitleText(LanguageWriter writer, ItemCatalog catalog, WriteOptions options, string text)
        {
            if (!String.IsNullOrEmpty(text))
            {
                writer.WriteBlockTerminators();
                writer.WriteString(text);
                writer.WriteAlternateSeparator();
            }
        }

        internal override void WriteExtra(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            List<ItemEntry> items = new List<ItemEntry>();
            // This starting header is always replaced by one of the two branches below.
            string header = ResourceKeys.ahpr();
            // When the value name equals this key, all base items are copied in order and the
            // value-name and name entries added through AddItem follow them.
            if (GetValueName() == ResourceKeys.ajzn())
            {
                header = ResourceKeys.blct();
                items.AddRange(this.Items);
                this.AddItem(items, ResourceKeys.blcm(), ResourceKeys.aitn(), GetValueName());
                this.AddItem(items, ResourceKeys.blco(), ResourceKeys.bzqe(), GetName());
            }
            else
            {
                // Otherwise the two new entries go after the first three base items, so Items must
                // hold at least three entries or the indexing throws ArgumentOutOfRangeException.
                // For example, base items a, b, c, d, e become a, b, c, value name, name, d, e.
                header = ResourceKeys.blcf();
                items.Add(this.Items[0]);
                items.Add(this.Items[1]);
                items.Add(this.Items[2]);
                this.AddItem(items, ResourceKeys.blcm(), ResourceKeys.aitn(), GetValueName());
                this.AddItem(items, ResourceKeys.blco(), ResourceKeys.bzqe(), GetName());
                for (int index = 3; index < Items.Count; index++)
                {
                    items.Add(this.Items[index]);
                }
            }
            writer.WriteString(header);
            // A new empty map is passed on each call, so nothing carries over between writes.
            Dictionary<string, CodeNode> map = new Dictionary<string, CodeNode>();
            this.WriteItemList(items, writer, catalog, options, map);
            writer.WriteSemicolon();
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind => ResourceKeys.bcxn();

        /// <summary>
        /// Return type and name get defaults before the base defaults are applied.
        /// </summary>
        internal override void ApplyDefaults(TypeRegistry registry)
        {
            SetReturnType(ResourceKeys.almk());
            SetName(ResourceKeys.awuc());
            base.ApplyDefaults(registry);
        }
    }
}
