/*
 * Holds one child node in Body and emits it wrapped in a fixed prefix, the writer's extends start
 * and end markers, and a semicolon. Body is filled in one of two ways: OnLoadTail reads a stored
 * node, and LoadWithContext builds one from an operand record through Operand.CreateFrom.
 * OnSaveTail writes Body back under the same key OnLoadTail reads, so a save followed by a load
 * restores it.
 */
using DallaRen;
using QuanoTec.Sys.GenCode;
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using CodeGen.Pages;
using Core2;
using Nodes;

namespace App.Literals
{
    /// <summary>
    /// 线程池执行方法
    /// </summary>
    class BodyBlock : LineEndWriter
    {
        public NodeBase Body { get; set; }

        internal override void OnLoadTail(IGetData data)
        {
            base.OnLoadTail(data);
            Body = ReadNode(data, ResourceKeys.bukv());
        }

        internal override void OnSaveTail(ISetData data)
        {
            base.OnSaveTail(data);
            WriteNode(data, ResourceKeys.bukv(), Body);
        }

        internal override void LoadRange(IGetData data)
        {
            base.LoadRange(data);
        }

        internal override void LoadWithContext(IGetData data, TypeRegistry registry)
        {
            base.LoadWithContext(data, registry);
            // Builds Body from the same data record, so whichever node BuildModel picks for the
            // operand's Kind becomes this block's child.
            Body = Operand.CreateFrom(data, registry);
        }

        public override void OnLoad(IGetData data)
        {
            base.OnLoad(data);
        }

        internal override void OnSave(ISetData data)
        {
            base.OnSave(data);
        }

        internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            writer.WriteLine();
            writer.WriteString(ResourceKeys.bunz());
            writer.WriteExtendsStart();
            // Body is dereferenced here, so it must be set before generation; its output lands
            // between the extends markers, and the catalog records this block only after all text
            // is written.
            Body.GenerateBody(writer, catalog, options);
            writer.WriteExtendsEnd();
            writer.WriteSemicolon();
            catalog.WriteNode(this, writer, catalog, options);
        }

        internal override string Kind
        {
            get { return ResourceKeys.bcvy(); }
        }

        internal override void ApplyDefaults(TypeRegistry registry)
        {
            base.ApplyDefaults(registry);
        }
    }
}
