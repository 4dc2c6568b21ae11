/*
 * Generates source text and a namespace import list for a system setting. ValidateSetting fills a
 * TableDefinition and runs the basic check, then the task, workflow and message checks, each gated
 * by a setting flag, before calling BuildSettingScript. BuildSettingScript writes a fixed sequence
 * of lines, choosing in each section between a fragment that uses the child, parent or join table
 * and a fallback fragment when that table is absent. It also chooses between Guid and sequence key
 * forms. Namespaces are collected only for the join table.
 */
using QuanoTec.Sys.Model;
using DataAccess2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Core
{
    /// <summary>
    /// Holds no state; every member is static.
    /// </summary>
    class SettingScriptBuilder
    {
        //新模式代码生成
        internal static bool ValidateSetting(string userKey, QuanoTec.Sys.Model.SysSetting setting, SystemDataCache bridge, ref string strCode, ref string strTableInsert, StringBuilder sbError)
        {
            // A null setting or cache returns true and leaves the ref outputs untouched.
            if (setting == null || bridge == null)
            {
                return true;
            }
            //一些协助性计算
            var config = new TableDefinition();
            QuanoTec.AppTools.SoftInitTool.FillSettingFields(config, setting, bridge.GetGlobalSettings().PrimaryKeytype);
            //判断数据是否正确
            if (!QuanoTec.WebApp.Service.SysSettingController.ConfigureBasicColumns(userKey, config, setting, sbError))
            {
                return false;
            }
            // The flag checks match the basic builder's. The first failing check returns false
            // with its messages in sbError.
            if (setting.GetEnabled())
            {
                if (!QuanoTec.WebApp.Service.SysSettingController.ConfigureTaskColumns(userKey, config, setting, sbError))
                {
                    return false;
                }
            }
            if (setting.GetLocked())
            {
                if (!QuanoTec.WebApp.Service.SysSettingController.ConfigureWorkFlowColumns(userKey, config, setting, sbError))
                {
                    return false;
                }
            }
            // The message-column check applies when the setting is either visible or active.
            if (setting.GetVisible() || setting.GetActive()) //取数据和保存数据
            {
                if (!QuanoTec.WebApp.Service.SysSettingController.ConfigureMessageColumns(userKey, config, setting, sbError))
                {
                    return false;
                }
            }
            // Reached only when every applicable check has passed.
            BuildSettingScript(config, bridge, ref strCode, ref strTableInsert, sbError);
            return true;
        }
        /// <summary>
        /// 生成代码
        /// </summary>
        internal static void BuildSettingScript(TableDefinition tableConfig, SystemDataCache bridge, ref string strCode, ref string strTableInsert, StringBuilder sbError)
        {
            // Only the join table feeds this list. strTableInsert therefore gets three entries
            // when a join table is set and is joined from an empty list otherwise.
            List<string> namespaceList = new List<string>();
            //准备主类部分
            bool exsitEntity = tableConfig.JoinTable != null;
            string entityName = exsitEntity ? tableConfig.JoinTable.Name : Core2.ResourceKeys.ahpr();
            string entityString = entityName + Core2.ResourceKeys.akkc();
            if (exsitEntity)
            {
                AddTableNamespaces(namespaceList, bridge, tableConfig.JoinTable);
            }
            var table1 = tableConfig.Table;
            var table2 = tableConfig.LookupList;
            // The caption and target columns are found by the lookup list's serial numbers in the
            // main table's columns. Their names and physical names feed the query and id lines
            // below.
            var captionColumn = SysSetColumn.FindColumnBySNO(table1.ColumnList, table2.Caption);
            var targetColumn = SysSetColumn.FindColumnBySNO(table1.ColumnList, table2.TargetTable);
            StringBuilder sbResult = new StringBuilder();
            if (exsitEntity)
            {
                sbResult.AppendLine(Core2.ResourceKeys.axll() + entityString + Core2.ResourceKeys.axlm() + entityString + Core2.ResourceKeys.axln());
            }
            // The id declaration line is written only when the config has a name.
            if (!String.IsNullOrEmpty(tableConfig.Name))
            {
                sbResult.AppendLine(Core2.ResourceKeys.axlo() + tableConfig.GetIdType + Core2.ResourceKeys.axlp() + Utilities.CaseConverter.LowerFirstLetter(tableConfig.Name) + Core2.ResourceKeys.axlq() + tableConfig.GetSeqType + Core2.ResourceKeys.axlr());
            }
            sbResult.AppendLine(Core2.ResourceKeys.axls() + Utilities.CaseConverter.LowerFirstLetter(table1.Name) + Core2.ResourceKeys.axlt());
            sbResult.AppendLine(Core2.ResourceKeys.axlu() + tableConfig.Setting.Name + Core2.ResourceKeys.axlv() + tableConfig.Setting.Name + Core2.ResourceKeys.axlw());
            sbResult.AppendLine(Core2.ResourceKeys.axlx() + table1.PhysicalTableName + Core2.ResourceKeys.axly());
            sbResult.AppendLine(Core2.ResourceKeys.axlz() + captionColumn.PhysicalColumnName + Core2.ResourceKeys.ahyg() + captionColumn.GetSqlDot() + Core2.ResourceKeys.axma() + captionColumn.GetSqlDot() + Core2.ResourceKeys.apjl());
            sbResult.AppendLine(Core2.ResourceKeys.axmb());
            sbResult.AppendLine(Core2.ResourceKeys.axmc() + tableConfig.GetIdType + Core2.ResourceKeys.axmd() + Utilities.CaseConverter.LowerFirstLetter(captionColumn.Name) + Core2.ResourceKeys.axme() + tableConfig.GetSeqType + Core2.ResourceKeys.axmf());
            sbResult.AppendLine(Core2.ResourceKeys.axmg() + Utilities.CaseConverter.LowerFirstLetter(targetColumn.Name) + Core2.ResourceKeys.axmh());
            sbResult.AppendLine(Core2.ResourceKeys.axmi());
            sbResult.AppendLine(Core2.ResourceKeys.axmj());
            // exsitField chooses, in four later sections, between child-table fragments and their
            // fallbacks: axmp, axna, nothing at all, and axnn.
            bool exsitField = tableConfig.ChildTable != null;
            var pt1 = exsitField ? tableConfig.ChildTable : null;
            var pt1f1 = exsitField ? tableConfig.NameColumn : null;
            var pt1f2 = exsitField ? tableConfig.SortColumn : null;
            var pt1f3 = exsitField ? tableConfig.StatusColumn : null;
            var pt2 = exsitField ? tableConfig.ReferenceTable : null;
            var pt2f4 = exsitField ? tableConfig.CreatedColumn : null;
            var pt2f5 = exsitField ? tableConfig.UpdatedColumn : null;
            sbResult.AppendLine(Core2.ResourceKeys.axmk());
            // With a child table, this line joins the reference table's physical name with its
            // created column, both in physical and in SQL-dot form.
            if (exsitField)
            {
                sbResult.AppendLine(Core2.ResourceKeys.axml() + pt2.PhysicalTableName + Core2.ResourceKeys.axmm() + pt2f4.PhysicalColumnName +
                    Core2.ResourceKeys.ahyg() + pt2f4.GetSqlDot() + Core2.ResourceKeys.axmn() + pt2f4.GetSqlDot() + Core2.ResourceKeys.axmo());
            }
            else
            {
                sbResult.AppendLine(Core2.ResourceKeys.axmp());
            }
            sbResult.AppendLine(Core2.ResourceKeys.axmq());
            sbResult.AppendLine(Core2.ResourceKeys.axmr() + tableConfig.GetIdType + Core2.ResourceKeys.axms());
            // A Guid key writes axmt; any other key type writes axmu.
            if (tableConfig.KeyType == PrimaryKeyType.Guid)
            {
                sbResult.AppendLine(Core2.ResourceKeys.axmt());
            }
            else
            {
                sbResult.AppendLine(Core2.ResourceKeys.axmu());
            }
            sbResult.AppendLine(Core2.ResourceKeys.axmv());
            sbResult.AppendLine(Core2.ResourceKeys.axmw());
            if (exsitField)
            {
                // Uses the child table's physical name, its status column and its name column, the
                // name column in physical and in SQL-dot form.
                sbResult.AppendLine(Core2.ResourceKeys.axmx() + pt1.PhysicalTableName + Core2.ResourceKeys.axmm() + pt1f3.PhysicalColumnName +
                    Core2.ResourceKeys.axmy() + pt1f1.PhysicalColumnName + Core2.ResourceKeys.ahyg() + pt1f1.GetSqlDot() + Core2.ResourceKeys.axmn() + pt1f1.GetSqlDot() +
                    Core2.ResourceKeys.axmz());
            }
            else
            {
                sbResult.AppendLine(Core2.ResourceKeys.axna());
            }
            sbResult.AppendLine(Core2.ResourceKeys.axmq());
            sbResult.AppendLine(Core2.ResourceKeys.axnb());
            if (exsitField)
            {
                // The sort column's camel-case name is written only when there is a child table;
                // otherwise nothing is written between axnb and axmq.
                sbResult.AppendLine(Core2.ResourceKeys.axnc() + pt1f2.CamelCaseName + Core2.ResourceKeys.axnd());
            }
            sbResult.AppendLine(Core2.ResourceKeys.axmq());
            sbResult.AppendLine(Core2.ResourceKeys.axne());
            // The parent branch uses the label column, the detail table and the key column;
            // without a parent table, axnk is written instead.
            if (tableConfig.ParentTable != null)
            {
                sbResult.AppendLine(Core2.ResourceKeys.axnf() + tableConfig.LabelColumn.PhysicalColumnName + Core2.ResourceKeys.ahyg() + tableConfig.LabelColumn.GetSqlDot() + Core2.ResourceKeys.axng() + tableConfig.LabelColumn.GetSqlDot() +
            Core2.ResourceKeys.axnh() + tableConfig.DetailTable.PhysicalTableName + Core2.ResourceKeys.axni() + tableConfig.KeyColumn.CamelCaseName + Core2.ResourceKeys.axnj());
            }
            else
            {
                sbResult.AppendLine(Core2.ResourceKeys.axnk());
            }
            sbResult.AppendLine(Core2.ResourceKeys.axnl());
            if (exsitField)
            {
                sbResult.AppendLine(Core2.ResourceKeys.axnf() + pt1f1.PhysicalColumnName + Core2.ResourceKeys.ahyg() + pt1f1.GetSqlDot() + Core2.ResourceKeys.axng() +
                    pt1f1.GetSqlDot() + Core2.ResourceKeys.axnh() + pt1.PhysicalTableName + Core2.ResourceKeys.axnm() + pt1f2.CamelCaseName + Core2.ResourceKeys.axnj());
            }
            else
            {
                sbResult.AppendLine(Core2.ResourceKeys.axnn());
            }
            sbResult.AppendLine(Core2.ResourceKeys.axno());
            sbResult.AppendLine(Core2.ResourceKeys.axnp());
            // The caption column's name, lowered at its first letter, and the sequence type feed
            // this line and the assignment two lines down.
            sbResult.AppendLine(Core2.ResourceKeys.axnq() + tableConfig.GetSeqType + Core2.ResourceKeys.axnr() + table1.PhysicalTableName + Core2.ResourceKeys.axns() + Utilities.CaseConverter.LowerFirstLetter(captionColumn.Name) + Core2.ResourceKeys.axnt());
            sbResult.AppendLine(Core2.ResourceKeys.axnu());
            sbResult.AppendLine(Core2.ResourceKeys.axnv() + Utilities.CaseConverter.LowerFirstLetter(captionColumn.Name) + Core2.ResourceKeys.axnw() + tableConfig.GetIdType + Core2.ResourceKeys.axnx() + tableConfig.GetSeqType + Core2.ResourceKeys.axny() + tableConfig.GetSeqType + Core2.ResourceKeys.axnz());
            sbResult.AppendLine(Core2.ResourceKeys.axoa());
            sbResult.AppendLine(Core2.ResourceKeys.axob());
            sbResult.AppendLine(Core2.ResourceKeys.axoc());
            sbResult.AppendLine(Core2.ResourceKeys.axod());
            sbResult.AppendLine(Core2.ResourceKeys.axoe());
            sbResult.AppendLine(Core2.ResourceKeys.axof());
            // These lines appear only with a join table. The second join-only block below picks
            // the Guid or the sequence form of the id line.
            if (exsitEntity)
            {
                sbResult.AppendLine(Core2.ResourceKeys.axog());
                sbResult.AppendLine(Core2.ResourceKeys.axoh() + tableConfig.GetIdType + Core2.ResourceKeys.axoi());
                sbResult.AppendLine(Core2.ResourceKeys.axoj());
            }
            sbResult.AppendLine(Core2.ResourceKeys.axok());
            sbResult.AppendLine(Core2.ResourceKeys.axol());
            if (exsitEntity)
            {
                sbResult.AppendLine(Core2.ResourceKeys.axom());
                if (tableConfig.KeyType == PrimaryKeyType.Guid)
                {
                    sbResult.AppendLine(Core2.ResourceKeys.axoh() + tableConfig.GetIdType + Core2.ResourceKeys.axon());
                }
                else
                {
                    sbResult.AppendLine(Core2.ResourceKeys.axoh() + tableConfig.GetIdType + Core2.ResourceKeys.axoo() + tableConfig.GetSeqType + Core2.ResourceKeys.axop());
                }
                sbResult.AppendLine(Core2.ResourceKeys.axoj());
            }
            sbResult.AppendLine(Core2.ResourceKeys.axok());
            sbResult.AppendLine(Core2.ResourceKeys.axoq() + tableConfig.GetIdType + Core2.ResourceKeys.axor());
            if (exsitEntity)
            {
                // The join query uses the alfm prefix with the foreign-key and title columns.
                // GetTableSuffix adds the name-based suffix, or ahpr for an unnamed config.
                sbResult.AppendLine(Core2.ResourceKeys.axos() + entityName + Core2.ResourceKeys.axot() + entityName + Core2.ResourceKeys.axou() + WorkflowSqlGenerator.BuildFieldReference(tableConfig, Core2.ResourceKeys.alfm(), tableConfig.ForeignKeyColumn.Name) + Core2.ResourceKeys.axov() + tableConfig.TitleColumn.Name + Core2.ResourceKeys.axow() + GetTableSuffix(tableConfig, Core2.ResourceKeys.alfm()) + Core2.ResourceKeys.axox() + entityString + Core2.ResourceKeys.axoy());
            }
            sbResult.AppendLine(Core2.ResourceKeys.axoz());
            sbResult.AppendLine(Core2.ResourceKeys.aizp());
            // strCode receives all lines. strTableInsert joins the join-table namespaces with
            // axpa, and, unlike the basic builder, no trailing fragment is appended.
            strCode = sbResult.ToString();
            strTableInsert = String.Join(Core2.ResourceKeys.axpa(), namespaceList);
        }
        internal static string GetTableSuffix(TableDefinition config, string prefix)
        {
            if (!string.IsNullOrEmpty(config.Name))
            {
                return prefix + Core2.ResourceKeys.aige() + config.Name + Core2.ResourceKeys.axpb();
            }
            return Core2.ResourceKeys.ahpr();
        }
        private static void AddTableNamespaces(List<string> namespaceList, SystemDataCache bridge, QuanoTec.Sys.Model.SysSetTable table)
        {
            string tableName = table.Name;
            List<string> vStr = new List<string>();
            var nameSpaceList = bridge.GetDisplayNames(table.SourceCode, table.SourceName);
            vStr.AddRange(nameSpaceList);
            vStr.Add(Core2.ResourceKeys.aufc());
            string vName = Core2.ResourceKeys.anvf() + tableName + Core2.ResourceKeys.akkc();
            vStr.Add(vName);
            namespaceList.Add(bridge.GetNamespaceRule().NewSelfNameSpace(vStr.ToArray()).ToWrappedString());
            List<string> vsStr = new List<string>();
            vsStr.AddRange(nameSpaceList);
            vsStr.Add(Core2.ResourceKeys.aufb());
            string vsName = tableName + Core2.ResourceKeys.akkc();
            vsStr.Add(vsName);
            namespaceList.Add(bridge.GetNamespaceRule().NewSelfNameSpace(vsStr.ToArray()).ToWrappedString());
            List<string> vsModelStr = new List<string>();
            vsModelStr.AddRange(nameSpaceList);
            vsModelStr.Add(Core2.ResourceKeys.apys());
            vsModelStr.Add(tableName);
            namespaceList.Add(bridge.GetNamespaceRule().NewSelfNameSpace(vsModelStr.ToArray()).ToWrappedString());
        }
    }
}
