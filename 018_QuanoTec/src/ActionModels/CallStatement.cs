/*
 * Defines statement nodes for code generation that keep their settings in keyed get/set data
 * records and write text through a LanguageWriter. Each class overrides a load path (LoadRange and
 * OnLoad, or the extension and tail hooks), a matching save hook, GenerateBody, a Kind string and
 * ApplyDefaults. The values read on load are written back on save under the same keys.
 * LineBreakNode, CallStatement and ReturnStatement2 derive from LineEndWriter. ValueStatement and
 * NestedStatement derive from NodeBase and keep their setting in the extension hooks, and
 * NestedStatement also keeps a child node in the tail hooks. CallStatement and ReturnStatement2
 * end generation by handing themselves to the catalog's WriteNode.
 */
using System;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using Core2;
using Nodes;
using QuanoTec.Sys.GenCode;
using CodeGen.Pages;

namespace ActionModels
{
    /// <summary>
    /// Adds no state of its own: its load, save and defaults overrides only forward to
    /// LineEndWriter, and its output is a fresh line followed by one fixed resource string.
    /// </summary>
    internal class LineBreakNode
        : LineEndWriter
    {
        internal override void LoadRange(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.LoadRange(data);
        }

        public override void OnLoad(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoad(data);
        }

        internal override void OnSave(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSave(data);
        }

        internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            writer.WriteLine();
            writer.WriteString(ResourceKeys.buld());
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind => ResourceKeys.ahvc();

        internal override void ApplyDefaults(TypeRegistry registry)
        {
            base.ApplyDefaults(registry);
        }
    }

    /// <summary>
    /// Holds four strings (name, target, type and value) that are loaded, saved and placed into the
    /// generated call text. Any of them left null is treated as empty by the string concatenation
    /// in GenerateBody.
    /// </summary>
    internal class CallStatement
        : LineEndWriter
    {
        private string name;

        private string target;

        private string type;

        private string value;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetName() => name;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetName(string  text) => name = text;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetTarget() => target;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetTarget(string  text) => target = text;

        /// <summary>
        /// Because this is a parameterless method named GetType, on this class it hides
        /// object.GetType and returns the stored type string instead of a runtime Type.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public string GetType() => type;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetType(string  text) => type = text;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetValue() => value;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetValue(string  text) => value = text;

        /// <summary>
        /// LoadRange and OnLoad read the same four keys, so either load path leaves the fields in
        /// the same state.
        /// </summary>
        internal override void LoadRange(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.LoadRange(data);
            SetName(data.GetStringValue(ResourceKeys.aydk()));
            SetType(data.GetStringValue(ResourceKeys.bule()));
            SetValue(data.GetStringValue(ResourceKeys.bulf()));
            SetTarget(data.GetStringValue(ResourceKeys.asus()));
        }

        public override void OnLoad(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoad(data);
            SetName(data.GetStringValue(ResourceKeys.aydk()));
            SetType(data.GetStringValue(ResourceKeys.bule()));
            SetValue(data.GetStringValue(ResourceKeys.bulf()));
            SetTarget(data.GetStringValue(ResourceKeys.asus()));
        }

        /// <summary>
        /// Writes under exactly the keys the loaders read, so a save followed by a load brings back
        /// all four strings.
        /// </summary>
        internal override void OnSave(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSave(data);
            data.SetValue(ResourceKeys.aydk(), GetName());
            data.SetValue(ResourceKeys.bule(), GetType());
            data.SetValue(ResourceKeys.bulf(), GetValue());
            data.SetValue(ResourceKeys.asus(), GetTarget());
        }

        /// <summary>
        /// Writes a line break, then one string in which the name, the type (twice) and the value
        /// sit between fixed fragments. It then writes a closing token, a second string built
        /// around the name and an end token, and only then lets the catalog write this node.
        /// </summary>
        internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            writer.WriteLine();
            // The target is compared ordinally to one resource key. An exact match picks one
            // fragment, and any other target, null included, picks the other.
            writer.WriteString(
                ResourceKeys.bulg() + GetName() + ResourceKeys.awkp() + GetType() +
                    ResourceKeys.awkt() + GetType() + ResourceKeys.ajsf() + GetValue() +
                    ResourceKeys.avaw() +
                    (GetTarget() == ResourceKeys.amck() ? ResourceKeys.ahxn() : ResourceKeys.ahvp()) +
                    ResourceKeys.azat());
            writer.WriteClosingToken();
            writer.WriteString(ResourceKeys.bkmn() + GetName() + ResourceKeys.aiyq());
            writer.WriteEndToken();
            // Because the catalog is called last, whatever it writes for this node comes after
            // both generated strings.
            catalog.WriteNode(this, writer, catalog, options);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind => ResourceKeys.bcwg();

        /// <summary>
        /// Target and name get default resource values before the base defaults are applied.
        /// </summary>
        internal override void ApplyDefaults(TypeRegistry registry)
        {
            SetTarget(ResourceKeys.almk());
            SetName(ResourceKeys.awuc());
            base.ApplyDefaults(registry);
        }
    }

    /// <summary>
    /// Stores one mode string. It starts as the same resource key that ApplyDefaults later assigns,
    /// and it decides which namespace is registered before a single string is written around it.
    /// </summary>
    internal class ValueStatement
        : NodeBase
    {
        private string mode = ResourceKeys.bmzk();

        [System.Runtime.CompilerServices.SpecialName]
        public string GetMode() => mode;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetMode(string  value) => mode = value;

        /// <summary>
        /// The tail hooks only forward to NodeBase, because the mode is kept in the extension
        /// hooks.
        /// </summary>
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadTail(data);
        }

        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveTail(data);
        }

        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadExtension(data);
            // NestedStatement stores its label under this same key.
            SetMode(data.GetStringValue(ResourceKeys.bukz()));
        }

        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveExtension(data);
            data.SetValue(ResourceKeys.bukz(), GetMode());
        }

        /// <summary>
        /// Three branches choose which primary namespace to register, and two mode values share the
        /// third one. Any other mode, null included, registers nothing but still writes the mode
        /// string. For example, a mode equal to the default key registers the namespace from the
        /// third branch.
        /// </summary>
        internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            if (GetMode() == ResourceKeys.bulh())
            {
                writer.RegisterNameSpace(options.CreatePrimaryNameSpace(ResourceKeys.ajaw()));
            }
            else if (GetMode() == ResourceKeys.aqgg())
            {
                writer.RegisterNameSpace(options.CreatePrimaryNameSpace(ResourceKeys.aqge()));
            }
            else if (GetMode() == ResourceKeys.bmzk() || GetMode() == ResourceKeys.aqjo())
            {
                writer.RegisterNameSpace(options.CreatePrimaryNameSpace(ResourceKeys.ajbc()));
            }
            writer.WriteString(ResourceKeys.buli() + GetMode() + ResourceKeys.ajaa());
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind => ResourceKeys.aqgf();

        internal override void ApplyDefaults(TypeRegistry registry)
        {
            SetMode(ResourceKeys.bmzk());
            base.ApplyDefaults(registry);
        }
    }

    /// <summary>
    /// Wraps one child node with a label. The label is kept in the extension hooks and the child in
    /// the tail hooks, each under its own key.
    /// </summary>
    internal class NestedStatement
        : NodeBase
    {
        private string label = ResourceKeys.aqhh();

        private NodeBase child;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetLabel() => label;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetLabel(string  value) => label = value;

        [System.Runtime.CompilerServices.SpecialName]
        public NodeBase GetChild() => child;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetChild(NodeBase  value) => child = value;

        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadTail(data);
            // The node read under this key replaces any current child.
            SetChild(ReadNode(data, ResourceKeys.avjq()));
        }

        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveTail(data);
            WriteNode(data, ResourceKeys.avjq(), GetChild());
        }

        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadExtension(data);
            SetLabel(data.GetStringValue(ResourceKeys.bukz()));
        }

        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveExtension(data);
            data.SetValue(ResourceKeys.bukz(), GetLabel());
        }

        /// <summary>
        /// The child's text comes from RenderAlternate. When that text is null or empty nothing is
        /// written at all, not even the label, so an empty child produces no output.
        /// </summary>
        internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            string text = RenderAlternate(GetChild(), writer, catalog, options);
            if (!String.IsNullOrEmpty(text))
            {
                writer.WriteString(ResourceKeys.buli() + GetLabel() + ResourceKeys.aiwz() + text + ResourceKeys.aixb());
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind => ResourceKeys.aqgk();

        internal override void ApplyDefaults(TypeRegistry registry)
        {
            SetLabel(ResourceKeys.aqhh());
            base.ApplyDefaults(registry);
        }
    }

    /// <summary>
    /// Keeps one value string, read by both load paths and saved under one key. It writes that
    /// value as a typed declaration, followed by a separator, a fixed string and a semicolon.
    /// </summary>
    internal class ReturnStatement2
        : LineEndWriter
    {
        private string value;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetValue() => value;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetValue(string  text) => value = text;

        internal override void LoadRange(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.LoadRange(data);
            SetValue(data.GetStringValue(ResourceKeys.boej()));
        }

        public override void OnLoad(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoad(data);
            SetValue(data.GetStringValue(ResourceKeys.boej()));
        }

        internal override void OnSave(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSave(data);
            data.SetValue(ResourceKeys.boej(), GetValue());
        }

        internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            writer.WriteLine();
            // The stored value becomes the declaration's first argument, paired with a fixed
            // resource key.
            writer.WriteTypedDeclaration(GetValue(), ResourceKeys.aqon());
            writer.WriteTypeSeparator();
            writer.WriteString(ResourceKeys.bulj());
            writer.WriteSemicolon();
            catalog.WriteNode(this, writer, catalog, options);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind => ResourceKeys.aqgh();

        /// <summary>
        /// The value defaults to the same resource key that CallStatement uses for its default
        /// name.
        /// </summary>
        internal override void ApplyDefaults(TypeRegistry registry)
        {
            SetValue(ResourceKeys.awuc());
            base.ApplyDefaults(registry);
        }
    }
}
