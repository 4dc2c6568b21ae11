/*
 * Models a branching construct with a then child, optional else and else-if children, operand,
 * operator and value strings, and a list of ValueRow entries. Loading and saving are split across
 * hooks: OnLoad and OnSave handle the strings and rows, OnLoadTail and OnSaveTail the three
 * children, and OnLoadExtension and OnSaveExtension the variable name kept in a nested record.
 * GenerateBody writes the then section, then an else section that declares a variable, then an
 * else-if section; when neither optional child exists it writes a fallback section with fixed text
 * instead.
 */
using System.Collections.Generic;
using System.Linq;
using DallaRen;
using QuanoTec.Sys.GenCode;
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using CodeGen.Pages;
using Core2;
using Nodes;

namespace App.Literals
{
    /// <summary>
    /// 线程池异步获取数据
    /// </summary>
    class BranchBlock : LineEndWriter
    {
        public string LeftOperand { get; set; }

        public string RightOperand { get; set; }

        public string OperatorName { get; set; }

        public string ValueName { get; set; }

        public LineEndWriter ThenBlock { get; set; }

        public LineEndWriter ElseBlock { get; set; }

        public LineEndWriter ElseIfBlock { get; set; }

        public string VariableName { get; set; }

        /// <summary>
        /// Replaced with a fresh list on every OnLoad, so rows from an earlier load never
        /// accumulate.
        /// </summary>
        public List<ValueRow> Rows = new List<ValueRow>();

        internal override void OnLoadTail(IGetData data)
        {
            base.OnLoadTail(data);
            ThenBlock = ReadChild(data, ResourceKeys.buns());
            ElseBlock = ReadChild(data, ResourceKeys.bunt());
            ElseIfBlock = ReadChild(data, ResourceKeys.bunu());
        }

        internal override void OnSaveTail(ISetData data)
        {
            base.OnSaveTail(data);
            WriteChild(data, ResourceKeys.buns(), ThenBlock);
            WriteChild(data, ResourceKeys.bunt(), ElseBlock);
            WriteChild(data, ResourceKeys.bunu(), ElseIfBlock);
        }

        internal override void OnLoadExtension(IGetData data)
        {
            base.OnLoadExtension(data);
            // The variable name sits one level down, inside a nested record under its own key, the
            // same shape OnSaveExtension builds.
            IGetData variable = data.GetIGetDataValue(ResourceKeys.aifd());
            VariableName = variable.GetStringValue(ResourceKeys.ajwg());
        }

        internal override void OnSaveExtension(ISetData data)
        {
            ISetData variable = data.CreateISetData();
            variable.SetValue(ResourceKeys.ajwg(), VariableName);
            data.SetISetDataValue(ResourceKeys.aifd(), variable);
        }

        public override void OnLoad(IGetData data)
        {
            base.OnLoad(data);
            LeftOperand = data.GetStringValue(ResourceKeys.bukx());
            RightOperand = data.GetStringValue(ResourceKeys.buky());
            OperatorName = data.GetStringValue(ResourceKeys.ahwr());
            ValueName = data.GetStringValue(ResourceKeys.bjvy());
            List<IGetData> items = data.GetIGetDataListValue(ResourceKeys.ayad());
            Rows = new List<ValueRow>();
            foreach (IGetData item in items)
            {
                ValueRow row = new ValueRow();
                // Each stored item becomes its own ValueRow, so Rows keeps the stored order; an
                // empty stored list leaves Rows empty.
                row.ReadFields(item);
                Rows.Add(row);
            }
        }

        internal override void OnSave(ISetData data)
        {
            base.OnSave(data);
            data.SetValue(ResourceKeys.bukx(), LeftOperand);
            data.SetValue(ResourceKeys.buky(), RightOperand);
            data.SetValue(ResourceKeys.ahwr(), OperatorName);
            data.SetValue(ResourceKeys.bjvy(), ValueName);
            List<ISetData> items = new List<ISetData>();
            foreach (ValueRow row in Rows)
            {
                ISetData item = data.CreateISetData();
                row.WriteFields(item);
                items.Add(item);
            }
            data.SetISetListDataValue(ResourceKeys.ayad(), items);
        }

        internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            bool isJavaScript = writer.Language == LanguageType.JavaScript;
            writer.WriteLine();
            writer.WriteString(ResourceKeys.ahxo());
            writer.WriteClosingToken();
            // The child is rendered to a string first and then written, so its output falls
            // between the closing token and the end token.
            string thenCode = RenderChild(ThenBlock, writer, catalog, options);
            writer.WriteString(thenCode);
            writer.WriteEndToken();

            if (ElseBlock != null)
            {
                writer.WriteLine();
                // These fallback names are used when the catalog has no field for VariableName; a
                // found field supplies the name from its description and, outside JavaScript, the
                // type from its title when that title is non-empty.
                string variableName = ResourceKeys.awqz();
                string typeName = ResourceKeys.bcvd();
                TextFieldSet field = catalog.FindField(VariableName);
                if (field != null)
                {
                    variableName = field.GetDescription();
                    if (!isJavaScript && !string.IsNullOrEmpty(field.GetTitle()))
                    {
                        typeName = field.GetTitle();
                    }
                }
                string declaration = variableName;
                // JavaScript gets the bare variable name; other languages get type, separator,
                // name, so type T and name v become T, separator, v.
                if (!isJavaScript)
                {
                    declaration = string.Concat(typeName, ResourceKeys.aiym(), declaration);
                }
                writer.WriteString(string.Concat(ResourceKeys.bunv(), declaration, ResourceKeys.aixb()));
                writer.WriteClosingToken();
                string elseCode = RenderChild(ElseBlock, writer, catalog, options);
                writer.WriteString(elseCode);
                writer.WriteEndToken();
            }

            if (ElseIfBlock != null)
            {
                writer.WriteLine();
                writer.WriteString(ResourceKeys.ahvr());
                writer.WriteClosingToken();
                string elseIfCode = RenderChild(ElseIfBlock, writer, catalog, options);
                writer.WriteString(elseIfCode);
                writer.WriteEndToken();
            }

            // With neither optional child present a fixed fallback section is emitted, so some
            // second section always follows the then part.
            if (ElseBlock == null && ElseIfBlock == null)
            {
                writer.WriteLine();
                writer.WriteString(ResourceKeys.ahvr());
                writer.WriteClosingToken();
                writer.WriteString(ResourceKeys.ahpr());
                writer.WriteEndToken();
            }
        }

        internal override void ApplyDefaults(TypeRegistry registry)
        {
            base.ApplyDefaults(registry);
        }

        internal override string Kind
        {
            get { return ResourceKeys.bcve(); }
        }
    }
}
