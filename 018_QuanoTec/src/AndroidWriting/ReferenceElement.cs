/*
 * Defines several element kinds, each identified by the ResourceKeys type string its Kind property
 * returns. ReferenceElement and LinkElement keep a name inside a nested reference object when
 * saved, replace it with the registry-mapped footer after children are read, and write its
 * looked-up text as their lookup text. TextElement and ValueElement keep a string under the text
 * field, copy the footer into it after children are read, write it as lookup text, and register a
 * namespace from the key and that string before the base generates code. SpacerElement and
 * BreakElement produce no lookup text. Many overrides here only forward to the base method.
 */
using System.Collections.Generic;
using CodeGen.Pages;
using Nodes;
using ActionModels;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using Core2;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.GenCode;

namespace AndroidWriting
{
    internal class ReferenceElement : FormElement
    {
		/// <summary>
		/// Set from stored data by OnLoadExtension and replaced by ReadChildren with the registry
		/// mapping of Footer2.
		/// </summary>
		private string referenceName2;
		public string ReferenceName2()
		{return referenceName2;}
		public void ReferenceName2(string value)
		{referenceName2 = value;}
        /// <summary>
        /// The name sits one level down: the reference field holds an object whose reference-name
        /// field is the string. This matches the shape that OnSaveExtension writes.
        /// </summary>
        internal override void OnLoadExtension(IGetData data)
        {
            base.OnLoadExtension(data);
            var reference = data.GetIGetDataValue(ResourceKeys.ReferenceField());
            ReferenceName2(reference.GetStringValue(ResourceKeys.ReferenceNameField()));
        }
        /// <summary>
        /// Builds a fresh child data object holding only the name and attaches it under the
        /// reference field, which mirrors OnLoadExtension.
        /// </summary>
        internal override void OnSaveExtension(ISetData data)
        {
            base.OnSaveExtension(data);
            var reference = data.CreateISetData();
            reference.SetValue(ResourceKeys.ReferenceNameField(),
				ReferenceName2());
            data.SetISetDataValue(ResourceKeys.ReferenceField(), reference);
        }
        internal override void LoadRange(IGetData data)
        {
            base.LoadRange(data);
        }
        public override void
			OnLoad(IGetData data)
        {
            base.OnLoad(data);
        }
        internal override void
			OnSaveTail(ISetData data)
        {
            base.OnSaveTail(data);
        }
        internal override void
			GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            base.GenerateBody(writer, catalog, options);
        }
        /// <summary>
        /// After the base fills the children and footer, the footer is passed through
        /// registry.MapName. The result replaces any name that OnLoadExtension set earlier.
        /// </summary>
        internal override void ReadChildren(IGetData data, TypeRegistry registry, Dictionary<string, NodeBase> references)
        {
            base.ReadChildren(data, registry, references);
			ReferenceName2(registry.MapName(Footer2()));
        }
        /// <summary>
        /// The key argument is ignored. The text comes from LookupText on ReferenceName2, and the
        /// separator is written even when that text is empty.
        /// </summary>
        internal override void WriteLookupText(LanguageWriter writer, ItemCatalog catalog, WriteOptions options,
			string key)
        {
			var text =
				LookupText(ReferenceName2(), catalog, options);
			writer.WriteString(text);
			writer.WriteAlternateSeparator();
        }
		/// <summary>
		/// Type string that identifies this element kind.
		/// </summary>
		internal override string
			Kind
		{
			get { return ResourceKeys.ReferenceElementType(); }
		}
    }
    /// <summary>
    /// Mirrors ReferenceElement field for field, storing LinkTarget2 in the same nested reference
    /// object, but it derives directly from ElementGroup.
    /// </summary>
    internal class LinkElement : ElementGroup
    {
		private string linkTarget2;
		public string LinkTarget2()
		{return linkTarget2;}
		public void LinkTarget2(string value)
		{linkTarget2 = value;}
        internal override void OnLoadExtension(IGetData data)
        {
            base.OnLoadExtension(data);
            var reference = data.GetIGetDataValue(ResourceKeys.ReferenceField());
            LinkTarget2(reference.GetStringValue(ResourceKeys.ReferenceNameField()));
        }
        internal override void OnSaveExtension(ISetData data)
        {
            base.OnSaveExtension(data);
            var reference = data.CreateISetData();
            reference.SetValue(ResourceKeys.ReferenceNameField(),
				LinkTarget2());
            data.SetISetDataValue(ResourceKeys.ReferenceField(), reference);
        }
        internal override void LoadRange(IGetData data)
        {
            base.LoadRange(data);
        }
        public override void
			OnLoad(IGetData data)
        {
            base.OnLoad(data);
        }
        internal override void
			OnSaveTail(ISetData data)
        {
            base.OnSaveTail(data);
        }
        internal override void
			GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            base.GenerateBody(writer, catalog, options);
        }
        internal override void ReadChildren(IGetData data, TypeRegistry registry, Dictionary<string, NodeBase> references)
        {
            base.ReadChildren(data, registry, references);
			// Same rule as ReferenceElement: the mapped footer replaces the target that was loaded
			// from the reference object.
			LinkTarget2(registry.MapName(Footer2()));
        }
        /// <summary>
        /// Because this overrides the method that ElementGroup.GenerateBody calls first, the output
        /// starts with the looked-up link text and a separator instead of a catalog field
        /// description.
        /// </summary>
        internal override void WriteLookupText(LanguageWriter writer, ItemCatalog catalog, WriteOptions options,
			string key)
        {
			var text =
				LookupText(LinkTarget2(), catalog, options);
			writer.WriteString(text);
			writer.WriteAlternateSeparator();
        }
		internal override string
			Kind
		{
			get { return ResourceKeys.LinkElementType(); }
		}
    }
    /// <summary>
    /// Adds no state, and its overrides forward to the base, except WriteLookupText.
    /// </summary>
    internal class SpacerElement : FormElement
    {
        internal override void OnLoadExtension(IGetData data)
        {
            base.OnLoadExtension(data);
        }
        internal override void
			OnLoadTail(IGetData data)
        {
            base.OnLoadTail(data);
        }
        internal override void
			OnSaveExtension(ISetData data)
        {
            base.OnSaveExtension(data);
        }
        internal override void
			GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            base.GenerateBody(writer, catalog, options);
        }
        /// <summary>
        /// Left empty, so neither lookup text nor a separator is written for this element.
        /// </summary>
        internal override void WriteLookupText(LanguageWriter writer, ItemCatalog catalog, WriteOptions options,
			string key)
        {
			//方法构造器不做任何处理
        }
		internal override string
			Kind
		{
			get { return ResourceKeys.SpacerElementType(); }
		}
    }
    /// <summary>
    /// Derives from ElementGroup, and its WriteLookupText is empty. ElementGroup.GenerateBody's
    /// first step therefore writes nothing, and the output is just the label, the child block and
    /// the base body.
    /// </summary>
    internal class BreakElement : ElementGroup
    {
        internal override void OnLoadExtension(IGetData data)
        {
            base.OnLoadExtension(data);
        }
        internal override void
			OnLoadTail(IGetData data)
        {
            base.OnLoadTail(data);
        }
        internal override void
			OnSaveExtension(ISetData data)
        {
            base.OnSaveExtension(data);
        }
        internal override void
			GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            base.GenerateBody(writer, catalog, options);
        }
        internal override void WriteLookupText(LanguageWriter writer, ItemCatalog catalog, WriteOptions options,
			string key)
        {
			//方法构造器不做任何处理
        }
		internal override string
			Kind
		{
			get { return ResourceKeys.BreakElementType(); }
		}
    }
    /// <summary>
    /// Element that carries a text string used both as lookup text and as a namespace value.
    /// </summary>
    internal class TextElement : FormElement
    {
		private string text2;
		public string Text2()
		{return text2;}
		public void Text2(string value)
		{text2 = value;}
        internal override void
			OnLoadExtension(IGetData data)
        {
            base.OnLoadExtension(data);
			// Stored under the text field through ReadString, which pairs with WriteString in
			// OnSaveExtension.
			Text2(ReadString(data, ResourceKeys.TextField()));
        }
        internal override void
			OnSaveExtension(ISetData data)
        {
            base.OnSaveExtension(data);
			WriteString(data, ResourceKeys.TextField(),
				Text2());
        }
        internal override void LoadRange(IGetData data)
        {
            base.LoadRange(data);
        }
        public override void
			OnLoad(IGetData data)
        {
            base.OnLoad(data);
        }
        internal override void
			OnSaveTail(ISetData data)
        {
            base.OnSaveTail(data);
        }
        /// <summary>
        /// After the children are read, the footer replaces any text loaded earlier.
        /// </summary>
        internal override void ReadChildren(IGetData data, TypeRegistry registry,
			Dictionary<string, NodeBase> references)
        {
            base.ReadChildren(data, registry, references);
			Text2(Footer2());
        }
        /// <summary>
        /// The key argument is ignored. Text2 is written as is, followed by the separator.
        /// </summary>
        internal override void WriteLookupText(LanguageWriter writer, ItemCatalog catalog, WriteOptions options,
			string key)
        {
			writer.WriteString(
				Text2());
			writer.WriteAlternateSeparator();
        }
        /// <summary>
        /// A namespace is registered only when both Key2 and Text2 are non-empty. For example, key
        /// "k" with an empty text skips registration, but the base still generates its body.
        /// </summary>
        internal override void
			GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
			if (!string.IsNullOrEmpty(Key2()) && !string.IsNullOrEmpty(Text2()))
			{
				writer.RegisterNameSpace(options.CreateNameSpace(
					Key2(),
					Text2()));
			}
			base.GenerateBody(writer, catalog, options);
        }
		internal override string
			Kind
		{
			get { return ResourceKeys.TextElementType(); }
		}
    }
    /// <summary>
    /// Same behaviour as TextElement, but it derives from ElementGroup and keeps its string in
    /// Value2, under the same text field key.
    /// </summary>
    internal class ValueElement : ElementGroup
    {
		private string value2;
		public string Value2()
		{return value2;}
		public void Value2(string value)
		{value2 = value;}
        internal override void
			OnLoadExtension(IGetData data)
        {
            base.OnLoadExtension(data);
			Value2(ReadString(data, ResourceKeys.TextField()));
        }
        internal override void
			OnSaveExtension(ISetData data)
        {
            base.OnSaveExtension(data);
			WriteString(data, ResourceKeys.TextField(),
				Value2());
        }
        internal override void LoadRange(IGetData data)
        {
            base.LoadRange(data);
        }
        public override void
			OnLoad(IGetData data)
        {
            base.OnLoad(data);
        }
        internal override void
			OnSaveTail(ISetData data)
        {
            base.OnSaveTail(data);
        }
        internal override void ReadChildren(IGetData data, TypeRegistry registry,
			Dictionary<string, NodeBase> references)
        {
            base.ReadChildren(data, registry, references);
			// The footer replaces the value loaded from the text field.
			Value2(Footer2());
        }
        internal override void WriteLookupText(LanguageWriter writer, ItemCatalog catalog, WriteOptions options,
			string key)
        {
			writer.WriteString(
				Value2());
			writer.WriteAlternateSeparator();
        }
        /// <summary>
        /// Registration happens before the base call. The base is ElementGroup.GenerateBody, which
        /// calls this class's WriteLookupText, so Value2 and a separator come out ahead of the
        /// label and children.
        /// </summary>
        internal override void
			GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
			if (!string.IsNullOrEmpty(Key2()) && !string.IsNullOrEmpty(Value2()))
			{
				writer.RegisterNameSpace(options.CreateNameSpace(
					Key2(),
					Value2()));
			}
			base.GenerateBody(writer, catalog, options);
        }
		internal override string
			Kind
		{
			get { return ResourceKeys.ValueElementType(); }
		}
    }
}
