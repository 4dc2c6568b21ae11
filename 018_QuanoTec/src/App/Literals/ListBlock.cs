/*
 * Describes a node holding a Count and a list of names, with a fixed set of editor properties,
 * three method declarations and an indexed layout entry. Count is loaded in OnLoad and passed,
 * with a fixed 1, to ReadNameList in OnLoadExtension and to WriteChildren in OnSaveExtension, so
 * the loaded count governs the name list. At generation each name is looked up in the catalog and
 * turned into a type-and-name declaration; only outside JavaScript are the declarations written,
 * joined by commas between a fixed prefix and suffix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuanoTec.Sys.GenCode;
using DallaRen;
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using CodeGen.Pages;
using Core2;
using Nodes;

namespace App.Literals
{
    /// <summary>
    /// 线程池批量获取数据
    /// </summary>
    class ListBlock : NodeBase
    {
        public int Count { get; set; }

        public List<string> Names { get; set; }

        internal override void OnLoadExtension(IGetData data)
        {
            base.OnLoadExtension(data);
            // The name list is read using the current Count, so Count must already be loaded for
            // the expected number of names to come back.
            Names = ReadNameList(data, ResourceKeys.ahzf(), Count, 1);
        }

        internal override void OnSaveExtension(ISetData data)
        {
            base.OnSaveExtension(data);
            WriteChildren(data, ResourceKeys.ahzf(), Names, Count, 1);
        }

        internal override void OnLoadTail(IGetData data)
        {
            base.OnLoadTail(data);
        }

        internal override void OnSaveTail(ISetData data)
        {
            base.OnSaveTail(data);
        }

        public override void OnLoad(IGetData data)
        {
            base.OnLoad(data);
            Count = data.GetIntValue(ResourceKeys.blwr());
        }

        internal override void OnSave(ISetData data)
        {
            base.OnSave(data);
            data.SetValueNotNull(ResourceKeys.blwr(), Count);
        }

        internal override void BuildProperties(CodeBlock block)
        {
            base.BuildProperties(block);
            block.Name(ResourceKeys.btnr());
            block.Category(ResourceKeys.bunw());
            block.Text(ResourceKeys.btnt());
            block.Fallback(ResourceKeys.btnu());
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            block.Init(ResourceKeys.ajab());
            // Three method declarations are registered; only the first takes a parameter, a single
            // scalar field.
            block.AddDeclaration(new MethodDeclaration(ResourceKeys.btnv(), true, ResourceKeys.ahpr(), new FieldEntry[] { new ScalarField(ResourceKeys.btnw(), ResourceKeys.ahpr()) }));
            block.AddDeclaration(new MethodDeclaration(ResourceKeys.btnx(), true, ResourceKeys.ahpr(), Array.Empty<FieldEntry>()));
            block.AddDeclaration(new MethodDeclaration(ResourceKeys.btny(), true, ResourceKeys.ahpr(), Array.Empty<FieldEntry>()));
        }

        internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            base.GenerateBody(writer, catalog, options);
            // An empty Names list writes nothing beyond the base output.
            if (Names.Count > 0)
            {
                bool isJavaScript = writer.Language == LanguageType.JavaScript;
                List<string> declarations = new List<string>();
                foreach (string name in Names)
                {
                    TextFieldSet field = catalog.FindField(name);
                    // Names with no catalog field are skipped and add no declaration.
                    if (field != null)
                    {
                        string typeName = field.GetTitle();
                        // In JavaScript the type becomes a fixed string; elsewhere a missing title
                        // falls back to a default type name. Each entry joins type, separator and
                        // the field description, so title T and description d give T, separator,
                        // d.
                        if (isJavaScript)
                        {
                            typeName = ResourceKeys.ahpr();
                        }
                        else if (string.IsNullOrEmpty(typeName))
                        {
                            typeName = ResourceKeys.ajaf();
                        }
                        declarations.Add(string.Concat(typeName, ResourceKeys.aiym(), field.GetDescription()));
                    }
                }
                // JavaScript declarations are collected but not written.
                if (declarations.Count > 0 && !isJavaScript)
                {
                    writer.WriteString(string.Concat(ResourceKeys.bunx(), string.Join(',', declarations), ResourceKeys.aphd()));
                }
            }
        }

        internal override void BuildAttributes(ModelResolver resolver)
        {
            base.BuildAttributes(resolver);
            // Attribute building resets Count to zero and flags the resolver as resolved.
            Count = 0;
            resolver.resolved = true;
        }

        internal override string DefaultLabel
        {
            get { return ResourceKeys.buny(); }
        }

        internal override void BuildLayout(ScriptGenerator generator)
        {
            base.BuildLayout(generator);
            // Lays out the names as an indexed entry under the same key used to load and save
            // Names.
            generator.AddIndexed(ResourceKeys.ahzf(), ResourceKeys.btoa(), 1, 0);
        }

        internal override string Kind
        {
            get { return ResourceKeys.bcwl(); }
        }
    }
}
