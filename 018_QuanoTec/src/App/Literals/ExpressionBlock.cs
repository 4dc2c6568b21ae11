/*
 * Emits a statement from the Expression string, OperatorName and an optional Body node. Text is
 * written only when Expression is non-empty and starts with one of two fixed prefixes. For
 * JavaScript it writes Body, then the raw expression and a semicolon. Other languages register
 * five namespaces, resolve the expression into a typed operand and emit a qualified call whose
 * method depends on OperatorName. In every case the catalog records the block at the end.
 */
using System;
using System.Linq;
using QuanoTec.Sys.GenCode;
using DallaRen;
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using CodeGen.Pages;
using Core2;
using DataAccess2;
using Nodes;

namespace App.Literals
{
    /// <summary>
    /// 线程池任务添加模型
    /// </summary>
    class ExpressionBlock : LineEndWriter
    {
        public string Expression { get; set; }

        public string OperatorName { get; set; }

        public NodeBase Body { get; set; }

        public override void OnLoad(IGetData data)
        {
            base.OnLoad(data);
            OperatorName = data.GetStringValue(ResourceKeys.bulx());
            Expression = data.GetStringValue(ResourceKeys.bunp());
        }

        internal override void OnSave(ISetData data)
        {
            base.OnSave(data);
            data.SetValue(ResourceKeys.bulx(), OperatorName);
            data.SetValue(ResourceKeys.bunp(), Expression);
        }

        internal override void OnLoadTail(IGetData data)
        {
            base.OnLoadTail(data);
            Body = ReadNode(data, ResourceKeys.buku());
        }

        internal override void OnSaveTail(ISetData data)
        {
            base.OnSaveTail(data);
            WriteNode(data, ResourceKeys.buku(), Body);
        }

        internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            writer.WriteLine();
            if (!string.IsNullOrEmpty(Expression))
            {
                // An expression lacking both prefixes produces only the blank line and the catalog
                // entry.
                if (Expression.StartsWith(ResourceKeys.ajzs()) || Expression.StartsWith(ResourceKeys.aiyn()))
                {
                    if (writer.Language == LanguageType.JavaScript)
                    {
                        WriteBody(writer, Body, catalog, options);
                        writer.WriteString(Expression);
                        writer.WriteSemicolon();
                    }
                    else
                    {
                        writer.RegisterNameSpace(options.CreateTertiaryNameSpace(ResourceKeys.bkpm()));
                        writer.RegisterNameSpace(options.CreateTertiaryNameSpace(ResourceKeys.auzn()));
                        writer.RegisterNameSpace(options.CreatePrimaryNameSpace(ResourceKeys.ajbc()));
                        writer.RegisterNameSpace(options.CreatePrimaryNameSpace(ResourceKeys.ajaw()));
                        writer.RegisterNameSpace(options.CreatePrimaryNameSpace(ResourceKeys.aqhd()));
                        writer.WriteString(ResourceKeys.ahpr());
                        // The operand's type name joins a fixed prefix with OperatorName and
                        // passes through options.GetUniqueName before ResolveOperand uses it.
                        string typeName = options.GetUniqueName(string.Concat(ResourceKeys.awwk(), OperatorName));
                        ParamInfo operand = writer.ResolveOperand(Expression, typeName, true, false);
                        writer.WriteLine();
                        // One method name is the default; a single specific OperatorName value
                        // switches to the other.
                        string methodName = ResourceKeys.bunq();
                        if (OperatorName == ResourceKeys.ajav())
                        {
                            methodName = ResourceKeys.bunr();
                        }
                        // Body is written before the call, so whatever it emits precedes the
                        // qualified call in the output.
                        WriteBody(writer, Body, catalog, options);
                        writer.WriteQualifiedCall(methodName, new ParamInfo[] { operand }, ResourceKeys.bkpm(), true);
                    }
                }
            }
            catalog.WriteNode(this, writer, catalog, options);
        }

        /// <summary>
        /// A null body writes nothing; otherwise the body's output is followed by a type separator.
        /// Being virtual, it lets derived blocks change how the body is placed in both branches of
        /// GenerateBody.
        /// </summary>
        internal virtual void WriteBody(LanguageWriter writer, NodeBase body, ItemCatalog catalog, WriteOptions options)
        {
            if (body != null)
            {
                body.GenerateBody(writer, catalog, options);
                writer.WriteTypeSeparator();
            }
        }

        internal override string Kind
        {
            get { return ResourceKeys.bcvu(); }
        }

        internal override void ApplyDefaults(TypeRegistry registry)
        {
            base.ApplyDefaults(registry);
        }
    }
}
