/*
 * Runs one-off maintenance tasks on the metadata store. Most tasks select rows with a stored query
 * on the primary database, and a few use the main business database. Each task then loads the
 * named column, table or form records through the service singletons, changes them in memory and
 * writes them back, sleeping between writes. Column edits end in SaveColumn, SaveColumns or
 * DeleteColumns: these persist the record first, then pass old/new pairs or removed columns to
 * PageBuilder.CanSaveTables one table at a time. The layout rebuilders parse a form's ViewScript,
 * move bound cells onto a new root page, add generated fields and save the JSON back. The relation
 * analysis parses main and detail SQL into RelationMapping objects, resolves them, groups them per
 * table and creates list operates. Flow and script builders later read each group back from
 * operate.TestTag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using ActionModels;
using AndroidWriting;
using App.Layouts;
using App.Scripting;
using CodeGen.Pages;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Containers;
using Core;
using Core2;
using DataAccess;
using DataAccess2;
using Models;
using Nodes;
using PageGeneration;
using Services;
using Utilities;
using QuanoTec.Design;
using QuanoTec.Flow;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using ColumnCore = QuanoTec.Sys.Service.BasicCoreBase<QuanoTec.Sys.Model.SysSetColumn, Services.ColumnService, DataAccess2.ColumnDAL>;
using OperateCore = QuanoTec.Sys.Service.BasicCoreBase<QuanoTec.Sys.Model.SysOperate, Services.OperateService, DataAccess2.SysOperateDAL>;
using PackageFunCore = QuanoTec.Sys.Service.BasicCoreBase<QuanoTec.Sys.Model.SysPackageFun, Services.PackageFunService, DataAccess2.SysPackageFunDAL>;
using ListNode = Nodes.ListNode;
using NodeBase = CodeGen.Pages.NodeBase;

namespace App.Export
{
    /// <summary>
    /// Holds the maintenance tasks as static methods, plus the nested parsing and grouping types
    /// used by the relation analysis. Nothing here keeps state between calls. Each task builds its
    /// own log, culture and lookup dictionaries, so tasks can run in any order. A task stops at the
    /// first thrown exception and does not roll back the rows it already wrote.
    /// </summary>
    internal class MetadataUpgradeTasks
    {
        #region 字段批量调整

        /// <summary>
        /// For every row of the stored query, this replaces one substring in the column alias,
        /// switches the property type to Single and assigns the ahpr value to RefSno. Each row is
        /// loaded and saved on its own through ApplyToColumns, with a 10 ms pause between rows.
        /// </summary>
        internal static void ConvertColumnsToSingle()
        {
            // The lambda only edits the loaded record. ApplyToColumns fetches the record before
            // the lambda runs and saves it afterwards, so the edit never touches the query's
            // DataRow.
            ApplyToColumns(ResourceKeys.bbaj(), column =>
            {
                column.Alias = column.Alias.Replace(ResourceKeys.apmm(), ResourceKeys.aliq());
                column.PropType = EntityPropType.Single;
                column.RefSno = ResourceKeys.ahpr();
            }, 10);
        }

        /// <summary>
        /// Gives every column returned by the bbay query the same fixed alias. Running it again
        /// writes the same value, so a repeat run changes nothing further.
        /// </summary>
        internal static void RenameColumnAliasA()
        {
            ApplyToColumns(ResourceKeys.bbay(), column => column.Alias = ResourceKeys.ajyg(), 10);
        }

        /// <summary>
        /// Same pattern as RenameColumnAliasA, driven by a different query and a different target
        /// alias.
        /// </summary>
        internal static void RenameColumnAliasB()
        {
            ApplyToColumns(ResourceKeys.bbaz(), column => column.Alias = ResourceKeys.bbba(), 10);
        }

        /// <summary>
        /// Turns each selected column into a reference name-values property. It points RefSno at
        /// the bbcy source and sets the alias, all three in one save per row.
        /// </summary>
        internal static void ConvertToRefNameValuesA()
        {
            ApplyToColumns(ResourceKeys.bbcx(), column =>
            {
                column.PropType = EntityPropType.RefNameValues;
                column.RefSno = ResourceKeys.bbcy();
                column.Alias = ResourceKeys.bbcz();
            }, 10);
        }

        /// <summary>
        /// Like ConvertToRefNameValuesA but leaves the alias untouched. Only the property type and
        /// the reference source change.
        /// </summary>
        internal static void ConvertToRefNameValuesB()
        {
            ApplyToColumns(ResourceKeys.bbdb(), column =>
            {
                column.PropType = EntityPropType.RefNameValues;
                column.RefSno = ResourceKeys.bbdc();
            }, 10);
        }

        /// <summary>
        /// Same shape as ConvertToRefNameValuesB, with its own query and reference source.
        /// </summary>
        internal static void ConvertToRefNameValuesC()
        {
            ApplyToColumns(ResourceKeys.bbdd(), column =>
            {
                column.PropType = EntityPropType.RefNameValues;
                column.RefSno = ResourceKeys.bbde();
            }, 10);
        }

        /// <summary>
        /// Renames each selected column, assigns a fixed alias, sets RefSno to the ahpr value and
        /// redefines it as VARCHAR(100). The 1000 ms pause is longer than in the alias-only tasks.
        /// The name and type both change here, so SaveColumn may pass the change on to
        /// CanSaveTables.
        /// </summary>
        internal static void ResetVarcharColumn()
        {
            ApplyToColumns(ResourceKeys.bbdf(), column =>
            {
                column.Name = ResourceKeys.awvk();
                column.Alias = ResourceKeys.bbdg();
                column.RefSno = ResourceKeys.ahpr();
                column.DataType = DbCommonDataType.VARCHAR;
                column.Length = 100;
            }, 1000);
        }

        /// <summary>
        /// Renames each selected column to the axzy name, sets a fixed alias and points it at the
        /// bbfp reference source. One save is made per row.
        /// </summary>
        internal static void RenameColumnWithReference()
        {
            ApplyToColumns(ResourceKeys.bbfn(), column =>
            {
                column.Name = ResourceKeys.axzy();
                column.Alias = ResourceKeys.bbfo();
                column.RefSno = ResourceKeys.bbfp();
            }, 1000);
        }

        /// <summary>
        /// Same rename as RenameColumnWithReference but keeps the column's existing RefSno.
        /// </summary>
        internal static void RenameColumn()
        {
            ApplyToColumns(ResourceKeys.bbfq(), column =>
            {
                column.Name = ResourceKeys.axzy();
                column.Alias = ResourceKeys.bbfo();
            }, 1000);
        }

        /// <summary>
        /// Applies five fixed source-to-reference pairings, one after the other. Each pairing runs
        /// its own query through SetReferenceSource. A failure in one pairing stops the later ones,
        /// and the earlier ones stay applied.
        /// </summary>
        public static void SetReferenceSources()
        {
            SetReferenceSource(ResourceKeys.bbfs(), ResourceKeys.bbdc());
            SetReferenceSource(ResourceKeys.bbft(), ResourceKeys.bbfu());
            SetReferenceSource(ResourceKeys.bbfv(), ResourceKeys.bbcy());
            SetReferenceSource(ResourceKeys.bbfw(), ResourceKeys.bbfx());
            SetReferenceSource(ResourceKeys.bbfy(), ResourceKeys.bbfz());
        }

        /// <summary>
        /// Builds the query by placing source between the bbga prefix and the aiyr suffix, exactly
        /// as given. For example, a source of X yields bbga + X + aiyr. Every matching column then
        /// gets refSno.
        /// </summary>
        public static void SetReferenceSource(string source, string refSno)
        {
            ApplyToColumns(ResourceKeys.bbga() + source + ResourceKeys.aiyr(), column => column.RefSno = refSno, 1000);
        }

        /// <summary>
        /// Turns each selected column into a NameValues property stored as INT. The length is reset
        /// to 0 only when the type actually changes; a column that is already INT keeps its stored
        /// length. The property type is set in both cases.
        /// </summary>
        internal static void ConvertToNameValues()
        {
            ApplyToColumns(ResourceKeys.bbgh(), column =>
            {
                if (column.DataType != DbCommonDataType.INT)
                {
                    column.DataType = DbCommonDataType.INT;
                    column.Length = 0;
                }
                column.PropType = EntityPropType.NameValues;
            }, 1000);
        }

        /// <summary>
        /// Runs ConvertToNameValues a second time with the same query. Columns already converted
        /// take the INT branch that skips the length reset, so the second pass only reapplies the
        /// property type.
        /// </summary>
        internal static void ConvertToNameValuesAgain()
        {
            ConvertToNameValues();
        }

        /// <summary>
        /// Redefines each selected column as VARCHAR(50). A key type of 1 becomes 2, and any other
        /// key type is kept. The name is forced to the axkd value, and the comparison just avoids
        /// assigning a name that is already equal.
        /// </summary>
        internal static void ConvertKeyToVarchar()
        {
            ApplyToColumns(ResourceKeys.bbgq(), column =>
            {
                column.DataType = DbCommonDataType.VARCHAR;
                column.Length = 50;
                if (column.KeyType == 1)
                {
                    column.KeyType = 2;
                }
                if (column.Name != ResourceKeys.axkd())
                {
                    column.Name = ResourceKeys.axkd();
                }
            }, 1000);
        }

        /// <summary>
        /// Redefines each selected column as VARCHAR(50) without touching its key type, name or
        /// alias.
        /// </summary>
        internal static void ConvertToVarchar()
        {
            ApplyToColumns(ResourceKeys.bbgr(), column =>
            {
                column.DataType = DbCommonDataType.VARCHAR;
                column.Length = 50;
            }, 1000);
        }

        /// <summary>
        /// Differs from ConvertToNameValues in two ways: the length is left as stored even when the
        /// type switches to INT, and RefSno is pointed at the bbgt source.
        /// </summary>
        internal static void ConvertToNameValuesWithReference()
        {
            ApplyToColumns(ResourceKeys.bbgs(), column =>
            {
                if (column.DataType != DbCommonDataType.INT)
                {
                    column.DataType = DbCommonDataType.INT;
                }
                column.PropType = EntityPropType.NameValues;
                column.RefSno = ResourceKeys.bbgt();
            }, 1000);
        }

        /// <summary>
        /// Sets SupportNullCode to 1 on every selected column, pausing 1000 ms between saves.
        /// </summary>
        internal static void SetNullCodes()
        {
            ApplyToColumns(ResourceKeys.bbgu(), column => column.SupportNullCode = 1, 1000);
        }

        /// <summary>
        /// Changes only the data type to DATETIME. Length, precision and scale stay as loaded, and
        /// the pause is 100 ms.
        /// </summary>
        internal static void ConvertToDateTime()
        {
            ApplyToColumns(ResourceKeys.bbgv(), column => column.DataType = DbCommonDataType.DATETIME, 100);
        }

        /// <summary>
        /// Shared driver for the single-column tasks. Each query row must expose the table SNO
        /// (aqmm) and the column SNO (akhd). For every row it loads the full column, lets change
        /// edit it, saves it through SaveColumn and then sleeps pauseMs. An empty result does
        /// nothing. Rows commit one by one, so an exception on row n leaves rows 1 to n-1 saved.
        /// </summary>
        private static void ApplyToColumns(string sql, Action<SysSetColumn> change, int pauseMs)
        {
            StringBuilder log = new StringBuilder();
            DataTable rows = LoadGenData.SelectSql(sql, AppEnvironment.PRIMARY_DB);
            string culture = AppEnvironment.CultureTag;

            foreach (DataRow row in rows.Rows)
            {
                // The table SNO comes from the query row, not from the loaded column. SaveColumn
                // passes it to CanSaveTables, so the query must return the table that owns the
                // column.
                string tableSno = DbUtil.GetRowStringValue(row, ResourceKeys.aqmm());
                string columnSno = DbUtil.GetRowStringValue(row, ResourceKeys.akhd());
                SysSetColumn column = LoadColumn(culture, columnSno, ref log);
                change(column);
                SaveColumn(culture, tableSno, column, log);
                // Sleeping after every row spaces out the writes. Ten rows at 1000 ms add roughly
                // ten seconds to a run.
                Thread.Sleep(pauseMs);
            }
        }

        /// <summary>
        /// Fetches one column record by SNO through the column core base type and throws when the
        /// fetch fails. The fetch goes through the ColumnCore cast, so the base-class FetchRecord
        /// overload with this signature is the one used.
        /// </summary>
        private static SysSetColumn LoadColumn(string culture, string columnSno, ref StringBuilder log)
        {
            SysSetColumn column = null;
            if (!((ColumnCore)BasicInstance<ColumnService>.Instance).FetchRecord(culture, new SysSetColumn() { SNO = columnSno }, out column, ref log))
            {
                throw new Exception(ResourceKeys.bbak());
            }
            return column;
        }

        /// <summary>
        /// Reads a replacement alias from the bbbc field of each row and applies it to the loaded
        /// column. Columns are then grouped by their own TableSNO, so SaveGroupedColumns makes one
        /// SaveColumns call per table. Nothing is written until every row has loaded, so a failed
        /// load on the last row leaves the store unchanged.
        /// </summary>
        internal static void CopyAliasesFromSource()
        {
            StringBuilder log = new StringBuilder();
            DataTable rows = LoadGenData.SelectSql(ResourceKeys.bbbb(), AppEnvironment.PRIMARY_DB);
            string culture = AppEnvironment.CultureTag;
            Dictionary<string, List<SysSetColumn>> groups = new Dictionary<string, List<SysSetColumn>>();

            foreach (DataRow row in rows.Rows)
            {
                string columnSno = DbUtil.GetRowStringValue(row, ResourceKeys.akhd());
                string newAlias = DbUtil.GetRowStringValue(row, ResourceKeys.bbbc());
                SysSetColumn column = LoadColumn(culture, columnSno, ref log);
                column.Alias = newAlias;
                // Each log line is the aiym marker, the column remark, the marker again, and the
                // new alias. Later tasks use the same line format.
                log.AppendLine(ResourceKeys.aiym() + column.Remark + ResourceKeys.aiym() + column.Alias);
                AddColumnToGroup(groups, column);
            }

            SaveGroupedColumns(culture, groups, log, 1000);
        }

        /// <summary>
        /// Clears SupportNullCode on every selected column. It also replaces the alias, but only
        /// when the alias equals bbcb exactly; other aliases are kept. The saves are batched per
        /// table with a 100 ms pause.
        /// </summary>
        internal static void ClearNullCodesAndRename()
        {
            StringBuilder log = new StringBuilder();
            DataTable rows = LoadGenData.SelectSql(ResourceKeys.bbca(), AppEnvironment.PRIMARY_DB);
            string culture = AppEnvironment.CultureTag;
            Dictionary<string, List<SysSetColumn>> groups = new Dictionary<string, List<SysSetColumn>>();

            foreach (DataRow row in rows.Rows)
            {
                string columnSno = DbUtil.GetRowStringValue(row, ResourceKeys.akhd());
                SysSetColumn column = LoadColumn(culture, columnSno, ref log);
                column.SupportNullCode = 0;
                if (column.Alias == ResourceKeys.bbcb())
                {
                    column.Alias = ResourceKeys.bbcc();
                }
                log.AppendLine(ResourceKeys.aiym() + column.Remark + ResourceKeys.aiym() + column.Alias);
                AddColumnToGroup(groups, column);
            }

            SaveGroupedColumns(culture, groups, log, 100);
        }

        /// <summary>
        /// Redefines each selected column as DECIMAL(18,6): 18 digits in total, 6 after the point,
        /// which leaves 12 for the integer part. All changes are saved per table once every row has
        /// been loaded.
        /// </summary>
        internal static void ConvertToDecimal()
        {
            StringBuilder log = new StringBuilder();
            DataTable rows = LoadGenData.SelectSql(ResourceKeys.bbcd(), AppEnvironment.PRIMARY_DB);
            string culture = AppEnvironment.CultureTag;
            Dictionary<string, List<SysSetColumn>> groups = new Dictionary<string, List<SysSetColumn>>();

            foreach (DataRow row in rows.Rows)
            {
                string columnSno = DbUtil.GetRowStringValue(row, ResourceKeys.akhd());
                SysSetColumn column = LoadColumn(culture, columnSno, ref log);
                column.DataType = DbCommonDataType.DECIMAL;
                column.Precision = 18;
                column.Scale = 6;
                log.AppendLine(ResourceKeys.aiym() + column.Remark + ResourceKeys.aiym() + column.Alias);
                AddColumnToGroup(groups, column);
            }

            SaveGroupedColumns(culture, groups, log, 100);
        }

        /// <summary>
        /// Clears SupportNullCode on each selected column and saves per table. Unlike
        /// ClearNullCodesAndRename, no alias is touched.
        /// </summary>
        internal static void ClearNullCodes()
        {
            StringBuilder log = new StringBuilder();
            DataTable rows = LoadGenData.SelectSql(ResourceKeys.bbce(), AppEnvironment.PRIMARY_DB);
            string culture = AppEnvironment.CultureTag;
            Dictionary<string, List<SysSetColumn>> groups = new Dictionary<string, List<SysSetColumn>>();

            foreach (DataRow row in rows.Rows)
            {
                string columnSno = DbUtil.GetRowStringValue(row, ResourceKeys.akhd());
                SysSetColumn column = LoadColumn(culture, columnSno, ref log);
                column.SupportNullCode = 0;
                log.AppendLine(ResourceKeys.aiym() + column.Remark + ResourceKeys.aiym() + column.Alias);
                AddColumnToGroup(groups, column);
            }

            SaveGroupedColumns(culture, groups, log, 100);
        }

        /// <summary>
        /// Drops the last two characters of each loaded alias, so an alias like NameXY becomes
        /// Name. An alias shorter than two characters makes Substring throw, which ends the run
        /// before any save. A column is queued only when the trimmed alias differs from the alias
        /// the query returned in apls.
        /// </summary>
        internal static void TrimAliasSuffix()
        {
            StringBuilder log = new StringBuilder();
            DataTable rows = LoadGenData.SelectSql(ResourceKeys.bbda(), AppEnvironment.PRIMARY_DB);
            string culture = AppEnvironment.CultureTag;
            Dictionary<string, List<SysSetColumn>> groups = new Dictionary<string, List<SysSetColumn>>();

            foreach (DataRow row in rows.Rows)
            {
                string columnSno = DbUtil.GetRowStringValue(row, ResourceKeys.akhd());
                string alias = DbUtil.GetRowStringValue(row, ResourceKeys.apls());
                SysSetColumn column = LoadColumn(culture, columnSno, ref log);
                // The trim reads the alias of the loaded record, while the comparison below uses
                // the query's value. If the two differ, the result is compared against the query's
                // copy.
                column.Alias = column.Alias.Substring(0, column.Alias.Length - 2);
                if (column.Alias != alias)
                {
                    log.AppendLine(ResourceKeys.aiym() + column.Remark + ResourceKeys.aiym() + column.Alias);
                    AddColumnToGroup(groups, column);
                }
            }

            SaveGroupedColumns(culture, groups, log, 1000);
        }

        /// <summary>
        /// Only rows whose queried alias passes ValidUtil.IsSpecialChar are touched. For those, the
        /// full alias is kept in Remark first, then the alias is cut down to its leading run of
        /// accepted characters. The column is queued for a per-table save only when the result
        /// differs from the queried alias.
        /// </summary>
        internal static void CleanAliases()
        {
            StringBuilder log = new StringBuilder();
            DataTable rows = LoadGenData.SelectSql(ResourceKeys.bbfr(), AppEnvironment.PRIMARY_DB);
            string culture = AppEnvironment.CultureTag;
            Dictionary<string, List<SysSetColumn>> groups = new Dictionary<string, List<SysSetColumn>>();

            foreach (DataRow row in rows.Rows)
            {
                string columnSno = DbUtil.GetRowStringValue(row, ResourceKeys.akhd());
                string alias = DbUtil.GetRowStringValue(row, ResourceKeys.apls());
                if (ValidUtil.IsSpecialChar(alias))
                {
                    SysSetColumn column = LoadColumn(culture, columnSno, ref log);
                    // Remark is overwritten before the alias changes, so the old alias survives in
                    // Remark and the log line shows both values.
                    column.Remark = column.Alias;
                    column.Alias = KeepLeadingValidChars(column.Alias);
                    if (column.Alias != alias)
                    {
                        log.AppendLine(ResourceKeys.aiym() + column.Remark + ResourceKeys.aiym() + column.Alias);
                        AddColumnToGroup(groups, column);
                    }
                }
            }

            SaveGroupedColumns(culture, groups, log, 1000);
        }

        /// <summary>
        /// Saves each table's batch with one SaveColumns call and sleeps pauseMs after each table,
        /// in the dictionary's enumeration order. An exception from one table stops the loop, and
        /// later tables are not saved.
        /// </summary>
        private static void SaveGroupedColumns(string culture, Dictionary<string, List<SysSetColumn>> groups, StringBuilder log, int pauseMs)
        {
            foreach (string tableSno in groups.Keys)
            {
                SaveColumns(culture, tableSno, groups[tableSno], log);
                Thread.Sleep(pauseMs);
            }
        }

        /// <summary>
        /// Groups by column.TableSNO from the loaded record. A column appears under its own table
        /// even when the query row named another. Adding the same column twice keeps both entries.
        /// </summary>
        private static void AddColumnToGroup(Dictionary<string, List<SysSetColumn>> groups, SysSetColumn column)
        {
            if (groups.ContainsKey(column.TableSNO))
            {
                groups[column.TableSNO].Add(column);
                return;
            }
            List<SysSetColumn> columns = new List<SysSetColumn>();
            columns.Add(column);
            groups.Add(column.TableSNO, columns);
        }

        /// <summary>
        /// Returns the longest prefix, starting from the ahpr value, that
        /// ValidUtil.IsChineseOrNumberOrWord still accepts as a whole. It stops at the first
        /// character that breaks the check. For example, if Ab is accepted but Ab- is not, Ab-c
        /// yields Ab. When every character passes, the original text is returned unchanged.
        /// </summary>
        private static string KeepLeadingValidChars(string text)
        {
            string result = ResourceKeys.ahpr();
            for (int index = 0; index < text.Length; index++)
            {
                char ch = text[index];
                // The whole candidate prefix is tested each time, not the single character, so the
                // validity rule may depend on the characters that came before.
                if (ValidUtil.IsChineseOrNumberOrWord(string.Concat(result, ch.ToString())))
                {
                    result += ch.ToString();
                }
                else
                {
                    return result;
                }
            }
            return text;
        }

        /// <summary>
        /// Removes up to four standard columns from each table the query returns. Rows whose badq
        /// type equals bbax are skipped. Each remaining table is fetched with its column list, and
        /// any of the awvz, awvx, awwa and awvy columns it has are collected. Deletion then happens
        /// per table through DeleteColumns with a 10 ms pause.
        /// </summary>
        internal static void DeleteStandardColumns()
        {
            StringBuilder log = new StringBuilder();
            DataTable rows = LoadGenData.SelectSql(ResourceKeys.bbaw(), AppEnvironment.PRIMARY_DB);
            string culture = AppEnvironment.CultureTag;
            Dictionary<string, List<SysSetColumn>> groups = new Dictionary<string, List<SysSetColumn>>();

            foreach (DataRow row in rows.Rows)
            {
                string tableSno = DbUtil.GetRowStringValue(row, ResourceKeys.aqmm());
                if (DbUtil.GetRowStringValue(row, ResourceKeys.badq()) != ResourceKeys.bbax())
                {
                    SysSetTable table = null;
                    // A fresh SetTableService is created here rather than the shared singleton;
                    // the fetch fills table.ColumnList, which CollectColumn searches. A failed
                    // fetch throws before anything is deleted.
                    if (!new SetTableService().FetchRecord(culture, new SysSetTable() { SNO = tableSno }, out table, ref log))
                    {
                        throw new Exception(ResourceKeys.bbaq());
                    }
                    log.AppendLine(string.Concat(ResourceKeys.aiym(), table.Name, ResourceKeys.aiym(), table.Alias));
                    CollectColumn(tableSno, table, groups, ResourceKeys.awvz(), log);
                    CollectColumn(tableSno, table, groups, ResourceKeys.awvx(), log);
                    CollectColumn(tableSno, table, groups, ResourceKeys.awwa(), log);
                    CollectColumn(tableSno, table, groups, ResourceKeys.awvy(), log);
                }
            }

            foreach (string tableSno in groups.Keys)
            {
                DeleteColumns(culture, tableSno, groups[tableSno], log);
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Looks up one column by name in the already-loaded column list and queues it when
        /// present. A missing column is skipped without a log line. The group key comes from the
        /// column's TableSNO.
        /// </summary>
        private static void CollectColumn(string tableSno, SysSetTable table, Dictionary<string, List<SysSetColumn>> groups, string columnName, StringBuilder log)
        {
            SysSetColumn column = SysSetColumn.FindColumnByName(table.ColumnList, columnName);
            if (column != null)
            {
                log.AppendLine(ResourceKeys.aiza() + column.Name + ResourceKeys.aiym() + column.Alias);
                AddColumnToGroup(groups, column);
            }
        }

        /// <summary>
        /// Adds one new INT column to each selected table, then wires it into the form and the
        /// table. The template is set up once with basic fields, name, alias, row number 3000 and
        /// Single type, then deep-copied per row so the template itself stays unchanged. Rows whose
        /// badq type equals bbch are skipped.
        /// </summary>
        internal static void AddIntegerColumn()
        {
            StringBuilder log = new StringBuilder();
            DataTable rows = LoadGenData.SelectSql(ResourceKeys.bbcf(), AppEnvironment.PRIMARY_DB);
            string culture = AppEnvironment.CultureTag;

            SysSetColumn template = new SysSetColumn();
            SysSetupBuilder.InitBasicFields(template);
            template.Name = ResourceKeys.azqs();
            template.Alias = ResourceKeys.bbcg();
            template.SNO = QuanoTec.Util.Com.SNO.NEW;
            template.TableSNO = ResourceKeys.ahpr();
            template.IsSystem = false;
            template.SupportNullCode = 0;
            template.Remark = ResourceKeys.ahpr();
            template.PropType = EntityPropType.Single;
            template.RowNo = 3000;

            foreach (DataRow row in rows.Rows)
            {
                string formSno = DbUtil.GetRowStringValue(row, ResourceKeys.akhd());
                string tableSno = DbUtil.GetRowStringValue(row, ResourceKeys.aqmm());
                string physicalName = DbUtil.GetRowStringValue(row, ResourceKeys.ajsv());
                if (DbUtil.GetRowStringValue(row, ResourceKeys.badq()) != ResourceKeys.bbch())
                {
                    SysSetColumn column = new SysSetColumn();
                    // The copy still carries the template's SNO and table, so both are replaced
                    // right after DeepCopy. SNO.NEW marks the copy as a new record for AddRecord.
                    template.DeepCopy(column);
                    column.SNO = QuanoTec.Util.Com.SNO.NEW;
                    column.TableSNO = tableSno;
                    column.SupportNullCode = 0;
                    column.DataType = DbCommonDataType.INT;
                    // The steps below run in a fixed order: metadata record, physical column, form
                    // field pair, table raw field. Each one throws on failure, so a failure
                    // part-way leaves the earlier steps applied for that table.
                    if (!BasicInstance<ColumnService>.Instance.AddRecord(culture, column, ref log))
                    {
                        throw new Exception(ResourceKeys.bbci());
                    }
                    // The physical table name is normalised with underscores before the column is
                    // added with a default value in the main business database.
                    string physicalTable = CaseConverter.NormalizeWithUnderscore(physicalName);
                    if (!PhysicalFactory.AddColumnWithDefault(column, physicalTable, AppEnvironment.MainBusinessDb, log))
                    {
                        throw new Exception(ResourceKeys.bbcj());
                    }
                    // Writes the value 1 to the atzt field and column.SNO to the atzv field of the
                    // form row in one call, so the form points at the column just added.
                    if (!BasicInstance<SetFormService>.Instance.UpdateRawFieldPair(culture, formSno, ResourceKeys.atzt(), 1, ResourceKeys.atzv(), column.SNO, ref log))
                    {
                        throw new Exception(ResourceKeys.bbck());
                    }
                    // Stores the new column's name plus the avmg suffix in the table's arit field.
                    if (!BasicInstance<SetTableService>.Instance.UpdateRawField(culture, tableSno, ResourceKeys.arit(), column.Name + ResourceKeys.avmg(), ref log))
                    {
                        throw new Exception(ResourceKeys.bbci());
                    }
                }
            }
        }

        /// <summary>
        /// For each selected owner column, this clones a template column (fetched once by the bbct
        /// SNO) into the owner's table. It pushes the clone into every sub form of that table, then
        /// turns the owner into a PickListSetValue column whose ParentSno1 points at the clone. A
        /// failed template fetch throws before any row is processed.
        /// </summary>
        internal static void AddPickListColumns()
        {
            StringBuilder log = new StringBuilder();
            DataTable rows = LoadGenData.SelectSql(ResourceKeys.bbcs(), AppEnvironment.PRIMARY_DB);
            string culture = AppEnvironment.CultureTag;

            SysSetColumn template = null;
            if (!((ColumnCore)BasicInstance<ColumnService>.Instance).FetchRecord(culture, new SysSetColumn() { SNO = ResourceKeys.bbct() }, out template, ref log))
            {
                throw new Exception(ResourceKeys.bbcu());
            }
            log.AppendLine(template.Name);

            foreach (DataRow row in rows.Rows)
            {
                string tableSno = DbUtil.GetRowStringValue(row, ResourceKeys.aqmm());
                string columnSno = DbUtil.GetRowStringValue(row, ResourceKeys.akhd());
                SysSetColumn owner = LoadColumn(culture, columnSno, ref log);

                SysSetColumn column = new SysSetColumn();
                template.DeepCopy(column);
                column.SNO = QuanoTec.Util.Com.SNO.NEW;
                column.TableSNO = tableSno;
                if (!BasicInstance<ColumnService>.Instance.AddRecord(culture, column, ref log))
                {
                    throw new Exception(ResourceKeys.bbci());
                }

                // The display settings below are applied after AddRecord. They travel to
                // PageBuilder through this one-column SysSetTable, which is turned into the hash
                // list used for every sub form save.
                SysSetTable changes = new SysSetTable();
                changes.ColumnList = new List<SysSetColumn>();
                column.SetFieldShowType(FieldShowType.yes);
                column.SetFieldDisabledType(FieldDisabledType.yes);
                column.SetFieldOperatorType(FieldOperatorType.none);
                column.SetFieldFormat(ResourceKeys.ahpr());
                column.SetDefaultYesNo(DefaultYesNo.Yes);
                column.SetExtraText(ResourceKeys.amio());
                changes.ColumnList.Add(column);

                ZmHashList columnHashes = PageBuilder.TableColumnsToHashList(changes);
                List<SysSetForm> forms = PageBuilder.FindSubForms(culture, tableSno, log);
                // When the table has no sub forms, no form is saved, but the owner column is still
                // updated below.
                if (forms.Count > 0)
                {
                    foreach (SysSetForm form in forms)
                    {
                        ZmReturnMsg result = PageBuilder.SaveFormWithColumns(culture, changes, form, columnHashes, log);
                        if (result.IsStatusError())
                        {
                            throw new Exception(ResourceKeys.bbcv() + result.MsgContent);
                        }
                    }
                }

                // The owner is changed only after the clone has been added and the forms saved,
                // because ParentSno1 needs the clone's SNO.
                owner.CustomType = ColumnCustomType.PickListSetValue;
                owner.ParentSno1 = column.SNO;
                owner.ChildSno1 = ResourceKeys.bbcw();
                if (!BasicInstance<ColumnService>.Instance.UpdateRecord(culture, owner, ref log))
                {
                    throw new Exception(ResourceKeys.bbcv());
                }
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Supplies the fixed names, alias, reference source and filter to AddRefNameColumnsFor,
        /// using the current culture.
        /// </summary>
        internal static void AddRefNameColumns()
        {
            StringBuilder log = new StringBuilder();
            string name = ResourceKeys.bbgi();
            string alias = ResourceKeys.bbgj();
            string refSno = ResourceKeys.bbgk();
            string renamedName = ResourceKeys.bbgl();
            string renamedAlias = ResourceKeys.bbgm();
            AddRefNameColumnsFor(AppEnvironment.CultureTag, name, alias, refSno, renamedName, renamedAlias, ResourceKeys.bbgn(), log);
        }

        /// <summary>
        /// The query is the bbgo prefix, the filter and the bbgp suffix joined as text. For each
        /// row, a reference-name column is first added next to the source column, and then the
        /// source column is renamed. The order matters: the new column is a deep copy of the source
        /// taken before the rename. A 1000 ms pause follows each of the two steps.
        /// </summary>
        private static void AddRefNameColumnsFor(string culture, string name, string alias, string refSno, string renamedName, string renamedAlias, string filter, StringBuilder log)
        {
            foreach (DataRow row in LoadGenData.SelectSql(ResourceKeys.bbgo() + filter + ResourceKeys.bbgp(), AppEnvironment.PRIMARY_DB).Rows)
            {
                string tableSno = DbUtil.GetRowStringValue(row, ResourceKeys.aqmm());
                string columnSno = DbUtil.GetRowStringValue(row, ResourceKeys.akhd());
                AddRefNameColumn(culture, tableSno, columnSno, name, alias, refSno, log);
                Thread.Sleep(1000);

                SysSetColumn column = LoadColumn(culture, columnSno, ref log);
                column.Name = renamedName;
                column.Alias = renamedAlias;
                SaveColumn(culture, tableSno, column, log);
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Adds one RefNameValues column, copied from the source column, to the table's form
        /// layout. It returns without change when the table cannot be fetched or when a column
        /// called name already exists, so rerunning the task skips tables that were already done.
        /// The source column must be in the table's column list, because DeepCopy is called on it.
        /// </summary>
        private static void AddRefNameColumn(string culture, string tableSno, string sourceColumnSno, string name, string alias, string refSno, StringBuilder log)
        {
            SysSetTable table = null;
            if (!BasicInstance<SetTableService>.Instance.FetchRecord(AppEnvironment.CultureTag, new SysSetTable() { SNO = tableSno }, out table, ref log))
            {
                return;
            }
            List<SysSetForm> forms = PageBuilder.FindSubForms(culture, table.SNO, log);
            SysSetColumn source = SysSetColumn.FindColumnBySNO(table.ColumnList, sourceColumnSno);
            if (SysSetColumn.FindColumnByName(table.ColumnList, name) != null)
            {
                return;
            }

            List<SysSetColumn> newColumns = new List<SysSetColumn>();
            SysSetColumn column = new SysSetColumn();
            // Starting from a deep copy keeps the source's other settings. The lines below then
            // replace identity, type VARCHAR(50), reference and display flags, and IsDirty marks
            // it for saving.
            source.DeepCopy(column);
            column.PropType = EntityPropType.RefNameValues;
            column.SupportNullCode = 1;
            column.Name = name;
            column.Alias = alias;
            column.SNO = QuanoTec.Util.Com.SNO.NEW;
            column.DataType = DbCommonDataType.VARCHAR;
            column.Length = 50;
            column.RefSno = refSno;
            column.SetExtraText(ResourceKeys.alhp());
            column.SetFieldShowType(FieldShowType.yes);
            column.SetFieldDisabledType(FieldDisabledType.no);
            column.SetFieldOperatorType(FieldOperatorType.none);
            column.SetFieldFormat(ResourceKeys.ahpr());
            column.SetDefaultYesNo(DefaultYesNo.No);
            column.IsDirty = true;
            newColumns.Add(column);

            // changes is a copy of the table whose column list holds only the new column, so
            // PageBuilder sees just this addition.
            SysSetTable changes = new SysSetTable();
            table.DeepCopy(changes);
            changes.ColumnList = newColumns;
            // The target form is the one whose Name equals the table's Name, falling back to the
            // first sub form found. With no forms, nothing is saved and the new column is dropped.
            if (forms.Count > 0)
            {
                SysSetForm target = forms[0];
                foreach (SysSetForm form in forms)
                {
                    if (form.Name == table.Name)
                    {
                        target = form;
                        break;
                    }
                }
                PageBuilder.SaveFormTableColumns(culture, changes, target, log);
            }
        }

        /// <summary>
        /// Renames physical column names to new ones on the model side. oldNames and newNames are
        /// parallel lists: entry i of one maps to entry i of the other. Every column name the bbhs
        /// query returns must be in oldNames, or IndexOf yields -1 and the list index throws.
        /// </summary>
        internal static void RenameCamelCaseColumns()
        {
            StringBuilder log = new StringBuilder();
            List<string> oldNames = new List<string>() { ResourceKeys.bbgy(), ResourceKeys.bbgz(), ResourceKeys.bbha(), ResourceKeys.bbhb(), ResourceKeys.bbhc(), ResourceKeys.bbhd(), ResourceKeys.bbhe(), ResourceKeys.bbhf(), ResourceKeys.bbhg(), ResourceKeys.bbhh() };
            List<string> newNames = new List<string>() { ResourceKeys.bbhi(), ResourceKeys.bbhj(), ResourceKeys.bbhk(), ResourceKeys.bbhl(), ResourceKeys.bbhm(), ResourceKeys.bbhn(), ResourceKeys.bbho(), ResourceKeys.bbhp(), ResourceKeys.bbhq(), ResourceKeys.bbhr() };
            DataTable rows = LoadGenData.SelectSql(ResourceKeys.bbhs(), AppEnvironment.MainBusinessDb);

            // First pass, report only: logs each table and column where the column under the new
            // name already holds values, as found by ColumnValueExists. Nothing is changed in this
            // pass.
            foreach (DataRow row in rows.Rows)
            {
                string tableName = DbUtil.GetRowStringValue(row, ResourceKeys.bbht());
                string columnName = DbUtil.GetRowStringValue(row, ResourceKeys.ajsv());
                string newName = newNames[oldNames.IndexOf(columnName)];
                if (ColumnValueExists(tableName, newName))
                {
                    log.AppendLine(string.Concat(tableName, ResourceKeys.aiym(), columnName));
                }
            }

            string culture = AppEnvironment.CultureTag;
            // Second pass: every mapped column except bbha is renamed in the metadata store.
            foreach (DataRow row in rows.Rows)
            {
                string tableName = DbUtil.GetRowStringValue(row, ResourceKeys.bbht());
                string columnName = DbUtil.GetRowStringValue(row, ResourceKeys.ajsv());
                string newName = newNames[oldNames.IndexOf(columnName)];
                if (columnName != ResourceKeys.bbha())
                {
                    // Physical names are turned into model names with ToCamelCase and then
                    // UpperFirstLetter, the form under which table and column records are stored.
                    // The table is fetched by that name and the column is found in its list;
                    // either miss throws.
                    string modelTableName = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(tableName));
                    string modelColumnName = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(columnName));
                    SysSetTable table = null;
                    if (!BasicInstance<SetTableService>.Instance.FetchByName(culture, new SysSetTable() { Name = modelTableName }, out table, ref log))
                    {
                        throw new Exception(ResourceKeys.bbhu());
                    }
                    SysSetColumn found = SysSetColumn.FindColumnByName(table.ColumnList, modelColumnName);
                    if (found == null)
                    {
                        throw new Exception(ResourceKeys.bbhv());
                    }
                    SysSetColumn column = null;
                    // The found column is fetched again as a full record, so the edit and the
                    // original compared in SaveColumn both start from stored data.
                    if (!((ColumnCore)BasicInstance<ColumnService>.Instance).FetchRecord(culture, found, out column, ref log))
                    {
                        throw new Exception(ResourceKeys.bbak());
                    }
                    column.Name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(newName));
                    // A new name ending with the ajwg suffix also forces VARCHAR(100), with
                    // precision and scale set to 0, unless the column is already VARCHAR.
                    if (newName.EndsWith(ResourceKeys.ajwg()) && column.DataType != DbCommonDataType.VARCHAR)
                    {
                        column.DataType = DbCommonDataType.VARCHAR;
                        column.Length = 100;
                        column.Precision = 0;
                        column.Scale = 0;
                    }
                    SaveColumn(culture, table.SNO, column, log);
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Runs a query built from the bbhw prefix, table name, azba, column name and aiyr on the
        /// main business database. It returns true when at least one row comes back.
        /// </summary>
        private static bool ColumnValueExists(string tableName, string columnName)
        {
            return LoadGenData.SelectSql(ResourceKeys.bbhw() + tableName + ResourceKeys.azba() + columnName + ResourceKeys.aiyr(), AppEnvironment.MainBusinessDb).Rows.Count > 0;
        }

        /// <summary>
        /// Lists the names from the bbhx query that fail PhysicalFactory.IsValidTableName. The
        /// names go into a local log.
        /// </summary>
        internal static void ListInvalidTableNames()
        {
            StringBuilder log = new StringBuilder();
            foreach (DataRow row in LoadGenData.SelectSql(ResourceKeys.bbhx(), AppEnvironment.MainBusinessDb).Rows)
            {
                string name = DbUtil.GetRowStringValue(row, ResourceKeys.ajsv());
                if (!PhysicalFactory.IsValidTableName(name))
                {
                    log.AppendLine(name);
                }
            }
        }

        /// <summary>
        /// Fetches one fixed-parameter record by the bbfm SNO as a template. It then adds one copy
        /// per query row, each with a new SNO and the row's akhd value as Target.
        /// </summary>
        internal static void CopyFixParams()
        {
            StringBuilder log = new StringBuilder();
            DataTable rows = LoadGenData.SelectSql(ResourceKeys.bbfl(), AppEnvironment.PRIMARY_DB);
            SysFixParam template = new SysFixParam();
            new SysFixParamDAL().SelectBySNO(ResourceKeys.bbfm(), out template, ref log);
            foreach (DataRow row in rows.Rows)
            {
                string target = DbUtil.GetRowStringValue(row, ResourceKeys.akhd());
                SysFixParam copy = new SysFixParam();
                template.DeepCopy(copy);
                copy.SNO = QuanoTec.Util.Com.SNO.NEW;
                copy.Target = target;
                new SysFixParamDAL().Add(copy, ref log);
            }
        }

        /// <summary>
        /// Runs ListKeyMappings with the first pair of source and target queries.
        /// </summary>
        private static void ListKeyMappingsA()
        {
            ListKeyMappings(ResourceKeys.bbgb(), ResourceKeys.bbgc());
        }

        /// <summary>
        /// Runs ListKeyMappings with the second pair of queries.
        /// </summary>
        private static void ListKeyMappingsB()
        {
            ListKeyMappings(ResourceKeys.bbgf(), ResourceKeys.bbgg());
        }

        /// <summary>
        /// Maps each aqlm key from the source query to its akhd SNO, keeping the first SNO when a
        /// key repeats. Every target row whose SNO matches a source key then yields one line. For
        /// example, a source row with key K1 and SNO S9 plus a target row with SNO K1 give bbgd +
        /// S9 + bbge + K1 + apjd.
        /// </summary>
        private static void ListKeyMappings(string sourceSql, string targetSql)
        {
            DataTable sourceRows = LoadGenData.SelectSql(sourceSql, AppEnvironment.PRIMARY_DB);
            Dictionary<string, string> mapping = new Dictionary<string, string>();
            foreach (DataRow row in sourceRows.Rows)
            {
                string key = DbUtil.GetRowStringValue(row, ResourceKeys.aqlm());
                string sno = DbUtil.GetRowStringValue(row, ResourceKeys.akhd());
                if (!mapping.ContainsKey(key))
                {
                    mapping.Add(key, sno);
                }
            }

            DataTable targetRows = LoadGenData.SelectSql(targetSql, AppEnvironment.PRIMARY_DB);
            StringBuilder lines = new StringBuilder();
            foreach (DataRow row in targetRows.Rows)
            {
                string sno = DbUtil.GetRowStringValue(row, ResourceKeys.akhd());
                if (mapping.ContainsKey(sno))
                {
                    lines.AppendLine(ResourceKeys.bbgd() + mapping[sno] + ResourceKeys.bbge() + sno + ResourceKeys.apjd());
                }
            }
        }

        #endregion

        #region 字段保存

        /// <summary>
        /// Saves one edited column and keeps the physical table in step. The stored original is
        /// fetched first, using the edited column's identity, because UpdateRecord overwrites it.
        /// After a successful update, the old and new versions are passed as a changed pair when
        /// HasStructuralChange reports a difference and neither side is a Collection. It returns
        /// false only when UpdateRecord fails, and throws when the fetch or CanSaveTables fails.
        /// </summary>
        public static bool SaveColumn(string culture, string tableSno, SysSetColumn column, StringBuilder log)
        {
            SysSetColumn original = null;
            if (!((ColumnCore)BasicInstance<ColumnService>.Instance).FetchRecord(culture, column, out original, ref log))
            {
                throw new Exception(ResourceKeys.bbgw());
            }
            List<SysSetColumn> added = new List<SysSetColumn>();
            List<SysSetColumn> changedOld = new List<SysSetColumn>();
            List<SysSetColumn> changedNew = new List<SysSetColumn>();
            if (BasicInstance<ColumnService>.Instance.UpdateRecord(culture, column, ref log))
            {
                if (original.PropType != EntityPropType.Collection && column.PropType != EntityPropType.Collection && SysSetColumn.HasStructuralChange(original, column))
                {
                    changedOld.Add(original);
                    changedNew.Add(column);
                }
                // CanSaveTables is called even when no pair was recorded; its lists are then
                // empty.
                if (PageBuilder.CanSaveTables(culture, tableSno, changedOld, changedNew, added, log))
                {
                    return true;
                }
                throw new Exception(ResourceKeys.bbgx());
            }
            return false;
        }

        /// <summary>
        /// Removes each column record and passes only those whose removal succeeded to
        /// CanSaveTables, in the same argument slot SaveColumn uses for added columns. It returns
        /// true or throws; false is never returned.
        /// </summary>
        public static bool DeleteColumns(string culture, string tableSno, List<SysSetColumn> columns, StringBuilder log)
        {
            List<SysSetColumn> removed = new List<SysSetColumn>();
            List<SysSetColumn> changedOld = new List<SysSetColumn>();
            List<SysSetColumn> changedNew = new List<SysSetColumn>();
            foreach (SysSetColumn column in columns)
            {
                if (BasicInstance<ColumnService>.Instance.RemoveRecord(culture, column, ref log))
                {
                    removed.Add(column);
                }
            }
            if (PageBuilder.CanSaveTables(culture, tableSno, changedOld, changedNew, removed, log))
            {
                return true;
            }
            throw new Exception(ResourceKeys.bbgx());
        }

        /// <summary>
        /// Batch form of SaveColumn for columns of one table. Each column is fetched, then updated.
        /// The pair is recorded only when the update succeeds and the structural check passes, so a
        /// failed update is skipped without a message. One CanSaveTables call covers the whole
        /// batch at the end.
        /// </summary>
        public static bool SaveColumns(string culture, string tableSno, List<SysSetColumn> columns, StringBuilder log)
        {
            SysSetColumn original = null;
            List<SysSetColumn> added = new List<SysSetColumn>();
            List<SysSetColumn> changedOld = new List<SysSetColumn>();
            List<SysSetColumn> changedNew = new List<SysSetColumn>();
            foreach (SysSetColumn column in columns)
            {
                if (!((ColumnCore)BasicInstance<ColumnService>.Instance).FetchRecord(culture, column, out original, ref log))
                {
                    throw new Exception(ResourceKeys.bbgw());
                }
                // The && chain runs UpdateRecord first. When it returns false, the remaining
                // checks are skipped and no pair is recorded for that column.
                if (BasicInstance<ColumnService>.Instance.UpdateRecord(culture, column, ref log) && original.PropType != EntityPropType.Collection && column.PropType != EntityPropType.Collection && SysSetColumn.HasStructuralChange(original, column))
                {
                    changedOld.Add(original);
                    changedNew.Add(column);
                }
            }
            if (PageBuilder.CanSaveTables(culture, tableSno, changedOld, changedNew, added, log))
            {
                return true;
            }
            throw new Exception(ResourceKeys.bbgx());
        }

        #endregion

        #region 页面布局重建

        /// <summary>
        /// Rebuilds the layout of list forms. For each form it may add sub-form tabs and a print
        /// panel, appends a new root page holding the standard columns, moves their existing bound
        /// cells onto it and saves the form. Rows whose badq type equals bbap are skipped, and a
        /// missing table, form, layout or design root throws.
        /// </summary>
        internal static void RebuildListLayouts()
        {
            StringBuilder log = new StringBuilder();
            DataTable rows = LoadGenData.SelectSql(ResourceKeys.bbal(), AppEnvironment.PRIMARY_DB);
            string culture = AppEnvironment.CultureTag;
            // commit decides both the order numbers and where SaveFormLayout writes. With true,
            // numbers come from PageBuilder.NextSequenceNo and the form is saved. With false, a
            // local counter gives 10000, 10001 and so on, and the JSON only goes to a file.
            bool commit = true;
            int nextOrder = 10000;
            Func<int> newOrder = () =>
            {
                if (commit)
                {
                    return PageBuilder.NextSequenceNo();
                }
                return nextOrder++;
            };

            foreach (DataRow row in rows.Rows)
            {
                string formSno = DbUtil.GetRowStringValue(row, ResourceKeys.bbam());
                string tableSno = DbUtil.GetRowStringValue(row, ResourceKeys.bbao());
                string formType = DbUtil.GetRowStringValue(row, ResourceKeys.badq());
                if (formType == ResourceKeys.bbap())
                {
                    continue;
                }

                SysSetTable table = null;
                if (!new SetTableService().FetchRecord(culture, new SysSetTable() { SNO = tableSno }, out table, ref log))
                {
                    throw new Exception(ResourceKeys.bbaq());
                }
                SysSetForm form = null;
                if (!BasicInstance<SetFormService>.Instance.FetchRecord(culture, formSno, out form, ref log))
                {
                    throw new Exception(ResourceKeys.bbaq());
                }

                DataListModel model = new DataListModel();
                FitLayoutDesignModel layout = PageBuilder.ParseAndFindPage(form.ViewScript, model);
                if (layout == null)
                {
                    throw new Exception(ResourceKeys.axfs());
                }
                ListPage root = PageBuilder.FindDesignRoot(model);
                if (root == null)
                {
                    throw new Exception(ResourceKeys.bbar());
                }

                // Only roots with fewer than three children are rebuilt. This run appends up to
                // three nodes to the root: tabs when none exist yet, the print panel and the new
                // page.
                if (root.Children.Count < 3)
                {
                    AddSubFormTabs(culture, form, model, root, newOrder, ref log);
                    // paths holds the data paths already bound in the list model. ClassifyColumn
                    // uses it to tell a bound column, whose cell is moved, from an unbound one,
                    // which gets a new field.
                    Dictionary<string, dataProcessAttr> paths = CollectDataPaths(form, model, log);

                    string afterQuery = form.AfterQueryParams;
                    // A print panel is added only when AfterQueryParams contains the bbas text; an
                    // empty value skips it.
                    if (!string.IsNullOrEmpty(afterQuery) && afterQuery.Contains(ResourceKeys.bbas()))
                    {
                        root.Children.Add(CreatePrintPanel(form.Name, newOrder));
                    }

                    FitLayoutDesignModel page = PageBuilder.CreateRootPage(newOrder);
                    page.Caption = string.Concat(ResourceKeys.aiym(), page.Caption, ResourceKeys.bbat());
                    root.Children.Add(page);

                    List<SysSetColumn> newColumns = new List<SysSetColumn>();
                    List<SysSetColumn> boundColumns = new List<SysSetColumn>();
                    // The four standard columns are classified in this order, and boundColumns
                    // keeps it. The awvz and awwa columns are shown with a default, while awvx and
                    // awvy are set to notcreate.
                    ClassifyColumn(form, table, ResourceKeys.awvz(), FieldShowType.yes, FieldDisabledType.yes, FieldOperatorType.none, DefaultYesNo.Yes, newColumns, boundColumns, paths);
                    ClassifyColumn(form, table, ResourceKeys.awvx(), FieldShowType.notcreate, FieldDisabledType.yes, FieldOperatorType.none, DefaultYesNo.No, newColumns, boundColumns, paths);
                    ClassifyColumn(form, table, ResourceKeys.awwa(), FieldShowType.yes, FieldDisabledType.yes, FieldOperatorType.none, DefaultYesNo.Yes, newColumns, boundColumns, paths);
                    ClassifyColumn(form, table, ResourceKeys.awvy(), FieldShowType.notcreate, FieldDisabledType.yes, FieldOperatorType.none, DefaultYesNo.No, newColumns, boundColumns, paths);

                    List<SysSetFormField> fields = CreateFormFields(form, page, model, table, newColumns, newOrder);

                    // Each bound column's cell is taken out of the old layout and placed on the
                    // new page: the awvz cell goes first and the others are appended. A bound
                    // column with no matching cell throws.
                    foreach (SysSetColumn column in boundColumns)
                    {
                        FitCellDesignModel cell = layout.FindParent(NameHelpers.ComposeBinding(form.Name, column.Name));
                        if (cell == null)
                        {
                            throw new Exception(ResourceKeys.bbau());
                        }
                        layout.Children.Remove(cell);
                        if (column.Name == ResourceKeys.awvz())
                        {
                            page.Children.Insert(0, cell);
                        }
                        else
                        {
                            page.Children.Add(cell);
                        }
                    }

                    // The awwc cell, if present, moves to the front of the old layout and the atls
                    // cell to its end. When a binding has no cell, nothing happens.
                    MoveBoundCell(layout, NameHelpers.ComposeBinding(form.Name, ResourceKeys.awwc()), true);
                    MoveBoundCell(layout, NameHelpers.ComposeBinding(form.Name, ResourceKeys.atls()), false);
                    LockLayoutFields(form, page);
                    // The model is serialised after all moves, so ViewScript holds the rebuilt
                    // tree that SaveFormLayout stores.
                    form.ViewScript = model.ToJsonText();
                    SaveFormLayout(culture, form, fields, commit, ref log);
                }
            }
        }

        /// <summary>
        /// Edit-form version of RebuildListLayouts, covering eight columns instead of four. It has
        /// no child-count guard, so every form the query returns is rebuilt on each run. Rows whose
        /// ajyf type equals bbbq are skipped.
        /// </summary>
        internal static void RebuildEditLayouts()
        {
            StringBuilder log = new StringBuilder();
            DataTable rows = LoadGenData.SelectSql(ResourceKeys.bbbn(), AppEnvironment.PRIMARY_DB);
            string culture = AppEnvironment.CultureTag;
            bool commit = true;
            int nextOrder = 10000;
            Func<int> newOrder = () =>
            {
                if (commit)
                {
                    return PageBuilder.NextSequenceNo();
                }
                return nextOrder++;
            };

            foreach (DataRow row in rows.Rows)
            {
                string formSno = DbUtil.GetRowStringValue(row, ResourceKeys.bbbo());
                string tableSno = DbUtil.GetRowStringValue(row, ResourceKeys.akhd());
                string formType = DbUtil.GetRowStringValue(row, ResourceKeys.ajyf());
                if (formType == ResourceKeys.bbbq())
                {
                    continue;
                }

                SysSetTable table = null;
                if (!new SetTableService().FetchRecord(culture, new SysSetTable() { SNO = tableSno }, out table, ref log))
                {
                    throw new Exception(ResourceKeys.bbaq());
                }
                SysSetForm form = null;
                if (!BasicInstance<SetFormService>.Instance.FetchRecord(culture, formSno, out form, ref log))
                {
                    throw new Exception(ResourceKeys.bbaq());
                }

                DataListModel model = new DataListModel();
                FitLayoutDesignModel layout = PageBuilder.ParseAndFindPage(form.ViewScript, model);
                if (layout == null)
                {
                    throw new Exception(ResourceKeys.axfs());
                }
                ListPage root = PageBuilder.FindDesignRoot(model);
                if (root == null)
                {
                    throw new Exception(ResourceKeys.bbar());
                }

                AddSubFormTabs(culture, form, model, root, newOrder, ref log);
                Dictionary<string, dataProcessAttr> paths = CollectDataPaths(form, model, log);

                string afterQuery = form.AfterQueryParams;
                if (!string.IsNullOrEmpty(afterQuery) && afterQuery.Contains(ResourceKeys.bbas()))
                {
                    root.Children.Add(CreatePrintPanel(form.Name, newOrder));
                }

                FitLayoutDesignModel page = PageBuilder.CreateRootPage(newOrder);
                page.Caption = string.Concat(ResourceKeys.aiym(), page.Caption, ResourceKeys.bbat());
                root.Children.Add(page);

                List<SysSetColumn> newColumns = new List<SysSetColumn>();
                List<SysSetColumn> boundColumns = new List<SysSetColumn>();
                // Classification order matters here. boundColumns follows these calls, so a bound
                // bbbs cell is already on the page before the bbbt and bbbu cells are placed next
                // to it.
                ClassifyColumn(form, table, ResourceKeys.bbbr(), FieldShowType.yes, FieldDisabledType.yes, FieldOperatorType.none, DefaultYesNo.Yes, newColumns, boundColumns, paths);
                ClassifyColumn(form, table, ResourceKeys.bbbs(), FieldShowType.notcreate, FieldDisabledType.yes, FieldOperatorType.none, DefaultYesNo.Yes, newColumns, boundColumns, paths);
                ClassifyColumn(form, table, ResourceKeys.bbbt(), FieldShowType.notcreate, FieldDisabledType.yes, FieldOperatorType.none, DefaultYesNo.No, newColumns, boundColumns, paths);
                ClassifyColumn(form, table, ResourceKeys.bbbu(), FieldShowType.notcreate, FieldDisabledType.yes, FieldOperatorType.none, DefaultYesNo.No, newColumns, boundColumns, paths);
                ClassifyColumn(form, table, ResourceKeys.bbbv(), FieldShowType.no, FieldDisabledType.yes, FieldOperatorType.none, DefaultYesNo.No, newColumns, boundColumns, paths);
                ClassifyColumn(form, table, ResourceKeys.bbbw(), FieldShowType.notcreate, FieldDisabledType.yes, FieldOperatorType.none, DefaultYesNo.No, newColumns, boundColumns, paths);
                ClassifyColumn(form, table, ResourceKeys.bbbx(), FieldShowType.no, FieldDisabledType.no, FieldOperatorType.none, DefaultYesNo.No, newColumns, boundColumns, paths);
                ClassifyColumn(form, table, ResourceKeys.bbby(), FieldShowType.no, FieldDisabledType.no, FieldOperatorType.none, DefaultYesNo.No, newColumns, boundColumns, paths);

                List<SysSetFormField> fields = CreateFormFields(form, page, model, table, newColumns, newOrder);

                foreach (SysSetColumn column in boundColumns)
                {
                    FitCellDesignModel cell = layout.FindParent(NameHelpers.ComposeBinding(form.Name, column.Name));
                    if (cell == null)
                    {
                        throw new Exception(ResourceKeys.bbau());
                    }
                    layout.Children.Remove(cell);
                    // Cells for bbbt and bbbu go directly after the bbbs anchor on the page, or at
                    // the end when the anchor is absent. Both are inserted at anchor+1, so bbbu,
                    // which comes second, lands ahead of bbbt. With the anchor at index 2, bbbt
                    // goes to 3 and then bbbu goes to 3, pushing bbbt to 4.
                    if (column.Name == ResourceKeys.bbbt() || column.Name == ResourceKeys.bbbu())
                    {
                        FitCellDesignModel anchor = page.FindParent(NameHelpers.ComposeBinding(form.Name, ResourceKeys.bbbs()));
                        if (anchor == null)
                        {
                            page.Children.Add(cell);
                        }
                        else
                        {
                            int index = page.Children.IndexOf(anchor);
                            // When the anchor is the last child, the cell is appended; otherwise
                            // it is inserted just after the anchor.
                            if (index == page.Children.Count - 1)
                            {
                                page.Children.Add(cell);
                            }
                            else
                            {
                                page.Children.Insert(index + 1, cell);
                            }
                        }
                    }
                    else if (column.Name == ResourceKeys.bbbr())
                    {
                        page.Children.Insert(0, cell);
                    }
                    else
                    {
                        page.Children.Add(cell);
                    }
                }

                MoveBoundCell(layout, NameHelpers.ComposeBinding(form.Name, ResourceKeys.awwc()), true);
                MoveBoundCell(layout, NameHelpers.ComposeBinding(form.Name, ResourceKeys.atls()), false);
                // Field states are applied to both the old layout and the new page, because bound
                // cells may now sit on either one.
                ApplyFieldStates(form, layout);
                ApplyFieldStates(form, page);
                form.ViewScript = model.ToJsonText();
                SaveFormLayout(culture, form, fields, commit, ref log);
            }
        }

        /// <summary>
        /// Adds a tab control with one tab per sub form whose RunAt is 1, unless the model already
        /// has a tab control. Each tab wraps a window holding a shared ListPage routed to the sub
        /// form's name. The tab control is added to root even when the query fails or no sub form
        /// qualifies, leaving it empty.
        /// </summary>
        private static void AddSubFormTabs(string culture, SysSetForm form, DataListModel model, ListPage root, Func<int> newOrder, ref StringBuilder log)
        {
            TabControlDesigner tabs = PageBuilder.FindTabControl(model);
            if (tabs != null)
            {
                return;
            }

            tabs = TabControlDesigner.FindInstance();
            // Order numbers are drawn from newOrder in creation order, so tabs and their pages get
            // increasing values.
            tabs.Order = newOrder();
            SysSetSubForm filter = new SysSetSubForm() { SubFormCode = form.SNO };
            List<SysSetSubForm> subForms = null;
            if (BasicInstance<SetSubFormService>.Instance.QuerySubForms(culture, filter, out subForms, ref log))
            {
                foreach (SysSetSubForm subForm in subForms)
                {
                    SysSetForm query = new SysSetForm();
                    query.SNO = subForm.SubFormSNO;
                    SysSetForm subPage;
                    if (BasicInstance<SetFormService>.Instance.FetchRecord(culture, query, out subPage, ref log) && subPage.RunAt == 1)
                    {
                        TabItemDesigner tab = TabItemDesigner.FindInstance();
                        WindowDesigner window = WindowDesigner.GetWindowDesigner();
                        PageBuilder.AddChildDesign(tab, window, null, subPage.Name, subPage.Alias, false).ClearItems();
                        ListPage listPage = ListPage.GetShared();
                        listPage.Order = newOrder();
                        listPage.RouteName = subPage.Name;
                        listPage.Rule.StateField.ModeValue = 2;
                        listPage.Rule.StateField.Url = ResourceKeys.aqbo();
                        listPage.IsDirty = true;
                        window.Children.Add(listPage);
                        tabs.Children.Add(tab);
                    }
                }
            }
            root.Children.Add(tabs);
        }

        /// <summary>
        /// Turns each process action's pathValue into a key by removing the auhj + form name + ajsf
        /// prefix. A path made of that prefix and a column name therefore yields just the column
        /// name, the form ClassifyColumn looks up. Two actions that reduce to the same key make
        /// Dictionary.Add throw.
        /// </summary>
        private static Dictionary<string, dataProcessAttr> CollectDataPaths(SysSetForm form, DataListModel model, StringBuilder log)
        {
            List<dataProcessAttr> attrs = model.DataList.ProcessActions;
            Dictionary<string, dataProcessAttr> paths = new Dictionary<string, dataProcessAttr>();
            foreach (dataProcessAttr attr in attrs)
            {
                string prefix = string.Concat(ResourceKeys.auhj(), form.Name, ResourceKeys.ajsf());
                string path = attr.pathValue.Replace(prefix, ResourceKeys.ahpr());
                log.AppendLine(path);
                paths.Add(path, attr);
            }
            return paths;
        }

        /// <summary>
        /// Creates one form field per new column on the given page. The field order starts at 1000
        /// and rises by one per column (1000, 1001, ...), separate from the design-node orders that
        /// newOrder hands out.
        /// </summary>
        private static List<SysSetFormField> CreateFormFields(SysSetForm form, FitLayoutDesignModel page, DataListModel model, SysSetTable table, List<SysSetColumn> columns, Func<int> newOrder)
        {
            int order = 1000;
            List<SysSetFormField> fields = new List<SysSetFormField>();
            foreach (SysSetColumn column in columns)
            {
                // The tag type is derived from property type, key type and database type, and
                // passed as text to PageBuilder.CreateFormField.
                TagType tagType = SysSetColumn.GetTagType(column.PropType, column.KeyType, column.ColumnDbType);
                SysSetFormField field = PageBuilder.CreateFormField(form, page, model.DataList, order++, table, column.Alias, tagType.ToString(), column.GetFieldShowType(), column.GetFieldDisabledType(), FieldOperatorType.none, column.GetDefaultYesNo(), column.RefSno, column, newOrder);
                fields.Add(field);
            }
            return fields;
        }

        /// <summary>
        /// Moves the cell whose binding matches to the front or the end of the layout. The other
        /// cells keep their relative order, and a missing binding is ignored.
        /// </summary>
        private static void MoveBoundCell(FitLayoutDesignModel layout, string binding, bool toFront)
        {
            FitCellDesignModel cell = layout.FindParent(binding);
            if (cell != null)
            {
                layout.Children.Remove(cell);
                if (toFront)
                {
                    layout.Children.Insert(0, cell);
                }
                else
                {
                    layout.Children.Add(cell);
                }
            }
        }

        /// <summary>
        /// With commit set, every generated field is added and then the form is saved; any failure
        /// throws, and fields added earlier stay in place. Without commit, only ViewScript is
        /// written as UTF-8 to the bbav path, and the database is not touched.
        /// </summary>
        private static void SaveFormLayout(string culture, SysSetForm form, List<SysSetFormField> fields, bool commit, ref StringBuilder log)
        {
            if (commit)
            {
                foreach (SysSetFormField field in fields)
                {
                    if (!BasicInstance<FormFieldService>.Instance.AddRecord(culture, field, ref log))
                    {
                        throw new Exception(ResourceKeys.axgb());
                    }
                }
                if (!BasicInstance<SetFormService>.Instance.SaveForm(culture, form, true, ref log))
                {
                    throw new Exception(ResourceKeys.bbaq());
                }
            }
            else
            {
                File.WriteAllText(ResourceKeys.bbav(), form.ViewScript, Encoding.UTF8);
            }
        }

        /// <summary>
        /// Hides and disables every bound control in the page's cells. The settings are applied
        /// once per binding key, so a control with no bindings keeps its state.
        /// </summary>
        private static void LockLayoutFields(SysSetForm form, FitLayoutDesignModel page)
        {
            foreach (BaseDesignModel child in page.Children)
            {
                FitCellDesignModel cell = child as FitCellDesignModel;
                if (cell != null)
                {
                    foreach (BaseDesignModel control in cell.Children)
                    {
                        foreach (string key in control.bindings.Keys)
                        {
                            ModelHelper.ApplyShowType(cell, ResourceKeys.ahpr(), FieldShowType.notcreate);
                            ModelHelper.ApplyDisabledType(control as ControlDesignModel, ResourceKeys.ahpr(), FieldDisabledType.yes);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only two kinds of binding are changed in the layout. The awwc state field is hidden and
        /// disabled. The bbbt and bbbu fields get dynamic visibility tied to the bbbs anchor
        /// binding plus the bbbz suffix, and are disabled. Other controls are left as they are.
        /// </summary>
        private static void ApplyFieldStates(SysSetForm form, FitLayoutDesignModel layout)
        {
            string stateBinding = NameHelpers.ComposeBinding(form.Name, ResourceKeys.awwc());
            string firstBinding = NameHelpers.ComposeBinding(form.Name, ResourceKeys.bbbt());
            string secondBinding = NameHelpers.ComposeBinding(form.Name, ResourceKeys.bbbu());
            string anchorBinding = NameHelpers.ComposeBinding(form.Name, ResourceKeys.bbbs());
            foreach (BaseDesignModel child in layout.Children)
            {
                FitCellDesignModel cell = child as FitCellDesignModel;
                if (cell != null)
                {
                    foreach (BaseDesignModel control in cell.Children)
                    {
                        foreach (string key in control.bindings.Keys)
                        {
                            BindingEntry binding = control.bindings[key];
                            if (binding.GetPath() == stateBinding)
                            {
                                ModelHelper.ApplyShowType(cell, ResourceKeys.ahpr(), FieldShowType.notcreate);
                                ModelHelper.ApplyDisabledType(control as ControlDesignModel, ResourceKeys.ahpr(), FieldDisabledType.yes);
                            }
                            else if (binding.GetPath() == firstBinding || binding.GetPath() == secondBinding)
                            {
                                ModelHelper.ApplyShowType(cell, anchorBinding + ResourceKeys.bbbz(), FieldShowType.dyn);
                                ModelHelper.ApplyDisabledType(control as ControlDesignModel, ResourceKeys.ahpr(), FieldDisabledType.yes);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sorts one named column into the bound or new list. A column already present in paths
        /// goes to boundColumns with its settings untouched. Any other column gets its tag type and
        /// the given show, disabled, operator and default settings written onto the table's own
        /// column object, then goes to newColumns. A column missing from the table returns false
        /// and changes nothing.
        /// </summary>
        private static bool ClassifyColumn(SysSetForm form, SysSetTable table, string columnName, FieldShowType showType, FieldDisabledType disabledType, FieldOperatorType operatorType, DefaultYesNo defaultYesNo, List<SysSetColumn> newColumns, List<SysSetColumn> boundColumns, Dictionary<string, dataProcessAttr> paths)
        {
            SysSetColumn column = SysSetColumn.FindColumnByName(table.ColumnList, columnName);
            if (column != null)
            {
                if (paths.ContainsKey(columnName))
                {
                    boundColumns.Add(column);
                }
                else
                {
                    TagType tagType = SysSetColumn.GetTagType(column.PropType, column.KeyType, column.ColumnDbType);
                    column.tagType = tagType;
                    column.SetFieldShowType(showType);
                    column.SetFieldDisabledType(disabledType);
                    column.SetFieldOperatorType(operatorType);
                    column.SetDefaultYesNo(defaultYesNo);
                    newColumns.Add(column);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a horizontal panel, in ModeValue 2 with a tooltip, containing one row of four
        /// text designers. The last text embeds formName between the bbbl and bbbm texts. Every
        /// node draws its order from newOrder, so the panel gets the lowest number of the group.
        /// </summary>
        internal static HorizontalFlex CreatePrintPanel(string formName, Func<int> newOrder)
        {
            HorizontalFlex panel = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            panel.Order = newOrder();
            panel.Caption = ResourceKeys.bbbd();
            panel.Rule.StateField.ModeValue = 2;
            panel.Rule.StateField.Tooltip = ResourceKeys.bbbe();

            HorizontalFlex row = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.hflex) as HorizontalFlex;
            row.Order = newOrder();
            row.Caption = ResourceKeys.bbbf();
            panel.Children.Add(row);

            AddPanelText(row, newOrder, ResourceKeys.bbbg(), ResourceKeys.bbbh());
            AddPanelText(row, newOrder, ResourceKeys.bbbi(), ResourceKeys.bbbj());
            AddPanelText(row, newOrder, ResourceKeys.bbbg(), ResourceKeys.bbbk());
            AddPanelText(row, newOrder, ResourceKeys.bbbi(), ResourceKeys.bbbl() + formName + ResourceKeys.bbbm());
            return panel;
        }

        /// <summary>
        /// Creates one text designer, gives it the next order, caption and text, and appends it to
        /// row.
        /// </summary>
        private static void AddPanelText(HorizontalFlex row, Func<int> newOrder, string caption, string text)
        {
            TextDesigner designer = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.textDesigner) as TextDesigner;
            designer.Order = newOrder();
            designer.Caption = caption;
            designer.Text = text;
            row.Children.Add(designer);
        }

        /// <summary>
        /// Generates page designs for the forms the bbcl query returns, controlled by the flags
        /// below. With the values set here, only operate pages are built. The operate record bbcp
        /// and the bbco edit form are fetched once before the loop, and a failure throws.
        /// Package-function copying is off, so no template is fetched.
        /// </summary>
        internal static void GenerateLayoutPages()
        {
            StringBuilder log = new StringBuilder();
            DataTable rows = LoadGenData.SelectSql(ResourceKeys.bbcl(), AppEnvironment.PRIMARY_DB);
            string culture = AppEnvironment.CultureTag;
            bool commit = true;
            bool copyPackageFun = false;
            bool withList = false;
            bool withEdit = false;
            bool withDetail = false;
            bool withOperate = true;

            string packageFunSno = ResourceKeys.bbcm();
            SysPackageFun packageFun = null;
            if (copyPackageFun && !BasicInstance<PackageFunService>.Instance.FetchRecord(culture, packageFunSno, out packageFun, ref log))
            {
                throw new Exception(ResourceKeys.bbaq());
            }

            string editFormSno = ResourceKeys.bbcn();
            SysSetForm editForm = null;
            SysOperate operate = null;
            // The flags are combined with the non-short-circuit |. Every flag is evaluated, but
            // the result matches ||.
            if (withList | withEdit | withDetail | withOperate)
            {
                if (withOperate)
                {
                    editFormSno = ResourceKeys.bbco();
                    if (!BasicInstance<OperateService>.Instance.FetchRecord(culture, ResourceKeys.bbcp(), out operate, ref log))
                    {
                        throw new Exception(ResourceKeys.bbcq());
                    }
                }
                if (!BasicInstance<SetFormService>.Instance.FetchRecord(culture, editFormSno, out editForm, ref log))
                {
                    throw new Exception(ResourceKeys.bbaq());
                }
            }

            foreach (DataRow row in rows.Rows)
            {
                string rowSno = DbUtil.GetRowStringValue(row, ResourceKeys.akhd());
                string code = DbUtil.GetRowStringValue(row, ResourceKeys.bbam());
                string formName = DbUtil.GetRowStringValue(row, ResourceKeys.bban());
                string tableSno = DbUtil.GetRowStringValue(row, ResourceKeys.aqmm());
                string physicalName = DbUtil.GetRowStringValue(row, ResourceKeys.ajsv());
                string tableRef = DbUtil.GetRowStringValue(row, ResourceKeys.bbao());
                string formType = DbUtil.GetRowStringValue(row, ResourceKeys.badq());

                // When enabled, a package function is copied for every row except the bbcr and
                // bbch types.
                if (copyPackageFun && formType != ResourceKeys.bbcr() && formType != ResourceKeys.bbch())
                {
                    CopyPackageFun(culture, code, packageFun, log);
                }
                // Rows of the bbbq and bbcr types get no pages. Each other row gets a fresh
                // PageDesignBuilder that shares the fetched edit form and operate.
                if ((withList | withEdit | withDetail | withOperate) && formType != ResourceKeys.bbbq() && formType != ResourceKeys.bbcr())
                {
                    PageDesignBuilder builder = new PageDesignBuilder();
                    builder.EditForm = editForm;
                    builder.Operate = operate;
                    builder.ConfigurePages(culture, rowSno, code, formName, tableSno, physicalName, tableRef, formType, row, log, commit, withList, withEdit, withDetail, withOperate);
                }
            }
        }

        /// <summary>
        /// Adds a deep copy of the template package function under a new SNO, with the given code.
        /// A failed add throws.
        /// </summary>
        private static void CopyPackageFun(string culture, string code, SysPackageFun template, StringBuilder log)
        {
            SysPackageFun copy = new SysPackageFun();
            template.DeepCopy(copy);
            copy.SNO = QuanoTec.Util.Com.SNO.NEW;
            copy.Code = code;
            if (!BasicInstance<PackageFunService>.Instance.AddRecord(culture, copy, ref log))
            {
                throw new Exception(ResourceKeys.awtj());
            }
        }

        #endregion

        #region 主子表关系分析

        /// <summary>
        /// Parses every main/detail relation from the bbdh query and resolves it against all
        /// tables, forms and sub forms. It logs column usage and descriptions, groups the relations
        /// per table and creates one list operate per group. The order matters: statements are
        /// parsed before Resolve, Resolve needs SequenceMap, and BuildOperate needs a resolved
        /// relation.
        /// </summary>
        internal static void AnalyseRelations()
        {
            StringBuilder log = new StringBuilder();
            DataTable relationRows = LoadGenData.SelectSql(ResourceKeys.bbdh(), AppEnvironment.MainBusinessDb);
            string culture = AppEnvironment.CultureTag;
            List<RelationMapping> relations = new List<RelationMapping>();
            bool selectAll = true;
            bool createOperate = true;

            DataTable sequenceRows = LoadGenData.SelectSql(ResourceKeys.bbdi(), AppEnvironment.PRIMARY_DB);
            Dictionary<string, int> sequences = new Dictionary<string, int>();
            // The sequence map is keyed by ajsv name. Dictionary.Add throws on a duplicate name.
            foreach (DataRow row in sequenceRows.Rows)
            {
                int sequence = DbUtil.GetRowIntValue(row, ResourceKeys.aizf());
                string name = DbUtil.GetRowStringValue(row, ResourceKeys.ajsv());
                sequences.Add(name, sequence);
            }

            foreach (DataRow row in relationRows.Rows)
            {
                string name = DbUtil.GetRowStringValue(row, ResourceKeys.bbdj());
                string caption = DbUtil.GetRowStringValue(row, ResourceKeys.bbdk());
                string mainSql = DbUtil.GetRowStringValue(row, ResourceKeys.bbdl());
                string detailSql = DbUtil.GetRowStringValue(row, ResourceKeys.bbdm());
                string mainColumnMap = DbUtil.GetRowStringValue(row, ResourceKeys.bbdn());
                string detailColumnMap = DbUtil.GetRowStringValue(row, ResourceKeys.bbdo());
                // selectAll is true, so every row is taken. With false, only the row named bbdp
                // would be kept.
                if (selectAll || name == ResourceKeys.bbdp())
                {
                    RelationMapping relation = new RelationMapping(name, caption, mainSql, detailSql, mainColumnMap, detailColumnMap);
                    relation.IsSelected = selectAll;
                    relation.CreateOperate = createOperate;
                    // Parsing can throw on unbalanced brackets, a missing leading keyword or an
                    // unexpected SQL node, which ends the whole analysis.
                    relation.ParseStatements(log);
                    relations.Add(relation);
                }
            }

            List<SysSetTable> tables = new List<SysSetTable>();
            new SysSetTableDal().SelectList(out tables, ref log);
            Dictionary<string, SysSetTable> tablesByPhysicalName = new Dictionary<string, SysSetTable>();
            Dictionary<string, SysSetTable> tablesByAlias = new Dictionary<string, SysSetTable>();
            Dictionary<string, SysSetTable> tablesBySno = new Dictionary<string, SysSetTable>();
            // Each table is indexed three ways with Add, so a repeated physical name, alias or SNO
            // throws.
            foreach (SysSetTable table in tables)
            {
                tablesByPhysicalName.Add(table.PhysicalTableName, table);
                tablesByAlias.Add(table.Alias, table);
                tablesBySno.Add(table.SNO, table);
            }

            List<SysSetForm> forms = new List<SysSetForm>();
            new SysSetFormDAL().SelectList(out forms, ref log);
            Dictionary<string, SysSetForm> formsByTable = new Dictionary<string, SysSetForm>();
            Dictionary<string, SysSetForm> formsBySno = new Dictionary<string, SysSetForm>();
            foreach (SysSetForm form in forms)
            {
                // Forms are indexed by SearchFilter, which holds a table SNO; the first form per
                // table wins. Forms are also indexed by their own SNO with Add.
                if (!formsByTable.ContainsKey(form.SearchFilter))
                {
                    formsByTable.Add(form.SearchFilter, form);
                }
                formsBySno.Add(form.SNO, form);
            }

            List<SysSetSubForm> subForms = new List<SysSetSubForm>();
            new SubFormSettingsDAL().SelectList(out subForms, ref log);

            foreach (RelationMapping relation in relations)
            {
                relation.SequenceMap = sequences;
                relation.Resolve(tablesByPhysicalName, tablesByAlias, tablesBySno, formsByTable, formsBySno, subForms, log);
            }

            // The log is replaced here, so the parse and resolve messages are dropped, and the
            // usage and description report starts from scratch.
            log = new StringBuilder();
            Dictionary<string, List<string>> usage = new Dictionary<string, List<string>>();
            foreach (RelationMapping relation in relations)
            {
                // BuildOperate does nothing for incomplete relations. Complete ones fill usage
                // with the unmatched column names, each mapped to the tables it came from.
                relation.BuildOperate(usage, log);
            }
            foreach (string column in usage.Keys)
            {
                List<string> usedBy = usage[column];
                log.AppendLine(column + ResourceKeys.aiym() + usedBy.Count.ToString() + ResourceKeys.aiym() + string.Join(',', usedBy.ToArray()));
            }
            foreach (RelationMapping relation in relations)
            {
                string line = relation.Caption;
                line += relation.Describe();
                log.AppendLine(line);
            }

            Dictionary<string, RelationGroup> groups = new Dictionary<string, RelationGroup>();
            // Each relation joins its main table's group as a main relation and its alias table's
            // group as an alias relation. For example, with main table A and alias table B it
            // appears in groups[A].MainRelations and groups[B].AliasRelations. When both are the
            // same table, it appears in both lists of one group. A relation without a resolved
            // main table is only added on the alias side.
            foreach (RelationMapping relation in relations)
            {
                if (relation.MainTable != null && groups.ContainsKey(relation.MainTable.Name))
                {
                    groups[relation.MainTable.Name].Add(relation, true);
                }
                else if (relation.MainTable != null)
                {
                    RelationGroup group = new RelationGroup();
                    group.Add(relation, true);
                    groups.Add(relation.MainTable.Name, group);
                }
                if (groups.ContainsKey(relation.AliasTable.Name))
                {
                    groups[relation.AliasTable.Name].Add(relation, false);
                }
                else
                {
                    RelationGroup group = new RelationGroup();
                    group.Add(relation, false);
                    groups.Add(relation.AliasTable.Name, group);
                }
            }

            log = new StringBuilder();
            foreach (string tableName in groups.Keys)
            {
                RelationGroup group = groups[tableName];
                string line = tableName + ResourceKeys.aiym();
                if (group.AliasRelations.Count > 0)
                {
                    foreach (RelationMapping relation in group.AliasRelations)
                    {
                        line = line + ResourceKeys.bbdq() + relation.Caption + ResourceKeys.aiym() + relation.Describe();
                    }
                }
                else
                {
                    line += ResourceKeys.bbdr();
                }
                if (group.MainRelations.Count > 0)
                {
                    foreach (RelationMapping relation in group.MainRelations)
                    {
                        line = line + ResourceKeys.bbds() + relation.Name + ResourceKeys.aiym() + relation.Describe();
                    }
                }
                else
                {
                    line += ResourceKeys.bbdt();
                }
                // Only tables with more than one alias relation are written to this report; the
                // line is built for all of them.
                if (group.AliasRelations.Count > 1)
                {
                    log.AppendLine(line);
                }
            }

            foreach (string tableName in groups.Keys)
            {
                RelationGroup group = groups[tableName];
                // Groups for the bbcr, bbdu, bbdv and bbch tables get no list operate. For the
                // others, an error result is appended to the log and the loop continues.
                if (tableName != ResourceKeys.bbcr() && tableName != ResourceKeys.bbdu() && tableName != ResourceKeys.bbdv() && tableName != ResourceKeys.bbch())
                {
                    ZmReturnMsg result = group.CreateListOperate(culture, log);
                    if (result.IsStatusError())
                    {
                        log.Append(result.MsgContent);
                    }
                }
            }
        }

        /// <summary>
        /// Creates one list operate per form the bbdw query returns. Rows whose ajyf type equals
        /// bbdx are skipped. Each form and table must load, and the table needs a key column and a
        /// bbbs name column, or the run throws. TestTag is set to the form, so the flow builders
        /// that expect a RelationGroup find none and add no relation steps.
        /// </summary>
        internal static void CreateListOperates()
        {
            StringBuilder log = new StringBuilder();
            DataTable rows = LoadGenData.SelectSql(ResourceKeys.bbdw(), AppEnvironment.PRIMARY_DB);
            string culture = AppEnvironment.CultureTag;

            foreach (DataRow row in rows.Rows)
            {
                string formSno = DbUtil.GetRowStringValue(row, ResourceKeys.bbbo());
                string tableSno = DbUtil.GetRowStringValue(row, ResourceKeys.akhd());
                string formType = DbUtil.GetRowStringValue(row, ResourceKeys.ajyf());
                if (formType == ResourceKeys.bbdx())
                {
                    continue;
                }

                SysSetTable table = null;
                if (!new SetTableService().FetchRecord(culture, new SysSetTable() { SNO = tableSno }, out table, ref log))
                {
                    throw new Exception(ResourceKeys.bbaq());
                }
                SysSetForm form = null;
                if (!BasicInstance<SetFormService>.Instance.FetchRecord(culture, formSno, out form, ref log))
                {
                    throw new Exception(ResourceKeys.bbaq());
                }
                // The first column from BuildSqlTypeText serves as the key. An empty result is
                // logged and then thrown.
                List<SysSetColumn> keyColumns = SysSetColumn.BuildSqlTypeText(table.ColumnList);
                if (keyColumns.Count < 1)
                {
                    log.Append(ResourceKeys.axgh());
                    throw new Exception(ResourceKeys.axgh());
                }
                form.SetTable(table);
                SysSetColumn keyColumn = keyColumns[0];
                SysSetColumn nameColumn = SysSetColumn.FindColumnByName(table.ColumnList, ResourceKeys.bbbs());
                if (nameColumn == null)
                {
                    log.Append(ResourceKeys.axgi());
                    throw new Exception(ResourceKeys.axgi());
                }

                SysSetOperateCreateHolder:
                SysOperateCreate operate = NewListOperate(form.SNO, table.SNO, nameColumn.SNO);
                SysSetForm targetForm = null;
                if (!BasicInstance<SetFormService>.Instance.FetchRecord(culture, new SysSetForm() { SNO = operate.GetCode() }, out targetForm, ref log))
                {
                    log.Append(ResourceKeys.axgi());
                    throw new Exception(ResourceKeys.bbec());
                }
                operate.IsTest = true;
                operate.TestTag = form;
                ZmReturnMsg result = PageBuilder.CreateOperateRecord(culture, operate, targetForm, targetForm, table, keyColumn, nameColumn, log);
                // A failed create is logged and the loop moves on to the next form.
                if (result.IsStatusError())
                {
                    log.Append(result.MsgContent);
                }
            }
        }

        /// <summary>
        /// Fills a list-type operate with fixed texts, an icon and a URL. The code is set to
        /// formSno, the hint to the table SNO and the template to the name column's SNO. SNO is set
        /// to the ahpr value, and level, height, width and sort order are fixed.
        /// </summary>
        private static SysOperateCreate NewListOperate(string formSno, string tableSno, string templateSno)
        {
            SysOperateCreate operate = new SysOperateCreate() { Name = ResourceKeys.bbdy() };
            operate.SetCode(formSno);
            operate.DisplayName = ResourceKeys.bbdz();
            operate.IsEnabled = true;
            operate.PageType = OpPageType.List;
            operate.CardNo = ResourceKeys.aloi();
            operate.Hint = tableSno;
            operate.SetTemplate(templateSno);
            operate.Icon = ResourceKeys.aizx();
            operate.Url = ResourceKeys.akfx();
            operate.Group = ResourceKeys.bbea();
            operate.Remark = ResourceKeys.bbeb();
            operate.SetLevel(1);
            operate.TargetType = MenuTargetType.Form;
            operate.SetHeight(0);
            operate.SortOrder = 0;
            operate.SetScript(ResourceKeys.ahpr());
            operate.Tag = ResourceKeys.ahpr();
            operate.SetWidth(0);
            operate.RowNo = 1;
            operate.SNO = ResourceKeys.ahpr();
            return operate;
        }

        /// <summary>
        /// Adds detail-loading steps below parent when the operate's TestTag is a RelationGroup
        /// with main relations; otherwise it returns parent unchanged. It creates a loop node keyed
        /// by reference, makes it parent's child and returns it as the new current node. Inside
        /// that loop it chains, for each distinct alias sub-table, a query lookup, a rows lookup
        /// and a loop with an output step.
        /// </summary>
        internal static LineEndWriter BuildDetailFlow(SysOperateCreate operate, LineEndWriter parent, ItemCatalog catalog, TypeRegistry registry, string linkTarget, string tableValue, string typeName, string reference)
        {
            LineEndWriter current = parent;
            RelationGroup group = operate.TestTag as RelationGroup;
            if (group != null)
            {
                List<RelationMapping> relations = group.MainRelations;
                if (relations.Count > 0)
                {
                    RelationMapping first = relations[0];

                    // This outer table node loops over the reference value, with a literal value
                    // type. Its item chain starts at the header node below.
                    TableNode table = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as TableNode;
                    table.Count(0);
                    table.IsEnabled(false);
                    DictionaryTypeSpec spec = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), registry) as DictionaryTypeSpec;
                    spec.Label = ResourceKeys.aiav();
                    NamedValueVariant key = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                    key.SetValue(reference);
                    spec.KeyType = key;
                    LiteralBlock value = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as LiteralBlock;
                    value.SetValue(ResourceKeys.aizx());
                    spec.ValueType = value;
                    table.KeyNode(spec);
                    current.Child = table;
                    current = table;

                    SingleStringNode header = FlowModelRegister._CreateShape(ResourceKeys.awtt(), registry) as SingleStringNode;
                    header.SetValue(ResourceKeys.bbed());
                    table.ItemNode(header);
                    LineEndWriter tail = header;
                    List<string> addedKeys = new List<string>();

                    foreach (RelationMapping relation in relations)
                    {
                        SysSetTable subTable = relation.AliasSubTable;
                        string lookupKey = ResourceKeys.bbee() + subTable.Name;
                        // Relations that share an alias sub-table are handled once. The key is
                        // bbee plus the sub-table name.
                        if (addedKeys.Contains(lookupKey))
                        {
                            continue;
                        }
                        addedKeys.Add(lookupKey);

                        KeyedLookupNode lookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
                        lookup.SetKey(lookupKey);
                        lookup.SetLabel(ResourceKeys.ajaw());
                        // AddType registers the lookup's type and returns the reference string.
                        // The rows lookup below points at that reference, so the two nodes stay
                        // linked.
                        string lookupRef = registry.AddType(lookupKey, ResourceKeys.ajaw(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                        lookup.SetReference(lookupRef);

                        LinkElement link = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
                        link.Label2(ResourceKeys.bbef());
                        link.LinkTarget2(linkTarget);
                        link.Indent2(3);
                        link.Footer2(ResourceKeys.aqha());
                        TextValueNode2 tableText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                        tableText.SetText(subTable.PhysicalTableName);
                        link.Children().Add(tableText);
                        ListNode list = FlowModelRegister._CreateShape(ResourceKeys.aqgw(), registry) as ListNode;
                        TextValueNode2 fieldText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                        // The query text is the sub-table's physical name, followed by a list
                        // joining the relation's TargetField with tableValue, and then the closing
                        // text.
                        fieldText.SetText(ResourceKeys.aiym() + relation.TargetField + ResourceKeys.akne());
                        NamedValueNode valueNode = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
                        valueNode.SetValue(tableValue);
                        TextValueNode2 closeText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                        closeText.SetText(ResourceKeys.akhb());
                        list.AddItems(new NodeBase[] { fieldText, valueNode, closeText });
                        link.Children().Add(list);
                        TextValueNode2 endText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                        endText.SetText(ResourceKeys.ajsi());
                        link.Children().Add(endText);
                        lookup.SetExpression(link);

                        string rowsKey = ResourceKeys.aihz() + subTable.Name;
                        KeyedLookupNode rowsLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
                        // A second registered type holds the rows; rowsRef then keys the inner
                        // loop.
                        string rowsRef = registry.AddType(rowsKey, ResourceKeys.ahwb(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                        rowsLookup.SetReference(rowsRef);
                        StatementTerminator terminator = FlowModelRegister._CreateShape(ResourceKeys.aqiu(), registry) as StatementTerminator;
                        NamedValueVariant lookupValue = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                        lookupValue.SetValue(lookupRef);
                        terminator.SetChild(lookupValue);
                        rowsLookup.SetExpression(terminator);
                        lookup.Child = rowsLookup;

                        TableNode loop = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as TableNode;
                        loop.Count(0);
                        loop.IsEnabled(false);
                        DictionaryTypeSpec loopSpec = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), registry) as DictionaryTypeSpec;
                        loopSpec.Label = ResourceKeys.aibl();
                        NamedValueVariant loopKey = FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
                        loopKey.SetValue(rowsRef);
                        loopSpec.KeyType = loopKey;
                        LiteralBlock loopValue = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as LiteralBlock;
                        loopValue.SetValue(ResourceKeys.akfx());
                        loopSpec.ValueType = loopValue;
                        loop.KeyNode(loopSpec);
                        rowsLookup.Child = loop;

                        ContainerStep step = FlowModelRegister._CreateShape(ResourceKeys.aqii(), registry) as ContainerStep;
                        step.SetName(ResourceKeys.akjy());
                        OutputWriter output = FlowModelRegister._CreateShape(ResourceKeys.awup(), registry) as OutputWriter;
                        output.SetName(ResourceKeys.aklf());
                        TextValueNode2 message = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                        message.SetText(ResourceKeys.bbeg() + relation.AliasTable.Alias + ResourceKeys.bbeh());
                        output.SetChild(message);
                        step.SetBody(output);
                        loop.ItemNode(step);

                        // Each lookup hangs off the previous tail, and the tail then moves to the
                        // new inner loop. With two sub-tables, the second lookup becomes the Child
                        // of the first inner loop, not one of its items.
                        tail.Child = lookup;
                        tail = loop;
                    }
                }
            }
            return current;
        }

        /// <summary>
        /// Builds main-side steps when TestTag is a RelationGroup; otherwise it returns null.
        /// AliasRelations must hold at least one relation, or indexing element 0 throws. One lookup
        /// queries the first relation's alias sub-table and becomes parent's child. Each relation
        /// with a key link then adds a call node and a type-check loop. The last node added is
        /// returned.
        /// </summary>
        internal static LineEndWriter BuildMainFlow(SysOperateCreate operate, LineEndWriter parent, ItemCatalog catalog, TypeRegistry registry, string linkTarget, string tableValue, string typeName, string reference)
        {
            LineEndWriter current = null;
            RelationGroup group = operate.TestTag as RelationGroup;
            if (group != null)
            {
                List<RelationMapping> relations = group.AliasRelations;
                RelationMapping first = relations[0];
                SysSetTable subTable = first.AliasSubTable;

                KeyedLookupNode lookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
                lookup.SetKey(ResourceKeys.bbei());
                lookup.SetLabel(ResourceKeys.ajaw());
                string lookupRef = registry.AddType(ResourceKeys.bbei(), ResourceKeys.ajaw(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                lookup.SetReference(lookupRef);

                LinkElement link = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
                link.Label2(ResourceKeys.bbef());
                link.LinkTarget2(linkTarget);
                link.Indent2(3);
                link.Footer2(ResourceKeys.aqha());
                TextValueNode2 tableText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                tableText.SetText(subTable.PhysicalTableName);
                link.Children().Add(tableText);
                ListNode list = FlowModelRegister._CreateShape(ResourceKeys.aqgw(), registry) as ListNode;
                TextValueNode2 fieldText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                fieldText.SetText(ResourceKeys.bbej());
                NamedValueNode valueNode = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
                valueNode.SetValue(tableValue);
                TextValueNode2 closeText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                closeText.SetText(ResourceKeys.akhb());
                list.AddItems(new NodeBase[] { fieldText, valueNode, closeText });
                link.Children().Add(list);
                TextValueNode2 endText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
                endText.SetText(ResourceKeys.ajsi());
                link.Children().Add(endText);
                lookup.SetExpression(link);
                parent.Child = lookup;
                current = lookup;

                foreach (RelationMapping relation in relations)
                {
                    // Relations whose detail statement has no key link add no steps; without any,
                    // the lookup itself is returned.
                    if (!relation.DetailStatement.HasKeyLink)
                    {
                        continue;
                    }

                    ChildWithValueNode child = FlowModelRegister._CreateShape(ResourceKeys.aqgr()) as ChildWithValueNode;
                    child.ApplyDefaults(registry);
                    child.SetValue(typeName);

                    // The call goes to the registry's base library with linkTarget and the lookup
                    // reference as arguments. Then come bbel, TargetField, SortColumn, both
                    // physical table names, the key source and the key target, and finally
                    // reference. The indent is set from the child count after all of these are
                    // added.
                    LinkElement call = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
                    call.Label2(ResourceKeys.bbek());
                    call.LinkTarget2(registry.GetBaseLibrary());
                    call.Footer2(ResourceKeys.ahxj());
                    NamedValueNode targetNode = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
                    targetNode.SetValue(linkTarget);
                    call.Children().Add(targetNode);
                    NamedValueNode refNode = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
                    refNode.SetValue(lookupRef);
                    call.Children().Add(refNode);
                    call.AddAction(registry, ResourceKeys.bbel());
                    call.AddAction(registry, relation.TargetField);
                    call.AddAction(registry, relation.SortColumn);
                    call.AddAction(registry, relation.MainTable.PhysicalTableName);
                    call.AddAction(registry, relation.DetailTable.PhysicalTableName);
                    call.AddAction(registry, relation.DetailStatement.KeySource);
                    call.AddAction(registry, relation.DetailStatement.KeyTarget);
                    call.AddReference(registry, reference);
                    call.Indent2(call.Children().Count);
                    child.SetChild(call);

                    TableNode check = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as TableNode;
                    check.Count(0);
                    check.IsEnabled(false);
                    TypeCheckNode typeCheck = FlowModelRegister._CreateShape(ResourceKeys.bbem(), registry) as TypeCheckNode;
                    typeCheck.ApplyDefaults(registry);
                    typeCheck.SetName(ResourceKeys.aklf());
                    typeCheck.SetTypeName(typeName);
                    check.KeyNode(typeCheck);

                    ContainerStep step = new ContainerStep();
                    step.ApplyDefaults(registry);
                    step.SetName(ResourceKeys.alrh());
                    NamedValueNode stepValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
                    stepValue.ApplyDefaults(registry);
                    stepValue.SetValue(typeName);
                    step.SetBody(stepValue);
                    check.ItemNode(step);

                    // The chain runs current → child → check, and current moves to check, so the
                    // next relation hangs off this check node.
                    current.Child = child;
                    child.Child = check;
                    current = check;
                }
            }
            return current;
        }

        /// <summary>
        /// True when TestTag is a RelationGroup and at least one alias relation's detail statement
        /// has a key link. Any other tag gives false.
        /// </summary>
        internal static bool HasKeyLink(SysOperateCreate operate)
        {
            RelationGroup group = operate.TestTag as RelationGroup;
            if (group != null)
            {
                foreach (RelationMapping relation in group.AliasRelations)
                {
                    if (relation.DetailStatement.HasKeyLink)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds, in memory only, a client JavaScript package function for the group stored in
        /// TestTag, and keeps it on group.PackageFun. It returns an OK result; problems throw
        /// instead. AliasRelations must not be empty: the discard of element 0 throws for an empty
        /// list before any script is built.
        /// </summary>
        internal static ZmReturnMsg BuildPackageScript(string culture, SysOperateFormCreate operate, StringBuilder log)
        {
            ZmReturnMsg result = ZmReturnMsg.OkMsg(ResourceKeys.akle());
            RelationGroup group = operate.TestTag as RelationGroup;
            if (group != null)
            {
                SysPackageFun packageFun = SysSetupBuilder.CreatePackageFun(operate.Name, BillFunctionType.form, PackageFunTypeEnum.JsData, PackageSubFunType.ClientJsData, operate.ThisForm.SNO, operate.ResolvePackageNo());
                packageFun.SNO = QuanoTec.Util.Com.SNO.NEW;
                ScriptBuilder script = new ScriptBuilder();
                script.Reset();
                ClassDef classDef = script.ClassDef;
                _ = group.AliasRelations[0];

                List<string> entries = new List<string>();
                string firstFormName = ResourceKeys.ahpr();
                int index = 0;
                foreach (RelationMapping relation in group.AliasRelations)
                {
                    SysSetForm form = relation.MainForm;
                    if (index == 0)
                    {
                        firstFormName = form.Name;
                    }
                    AppendRelationScript(entries, relation, form, group, operate, log);
                    index++;
                }

                // The method body joins one entry per alias relation with aixa and wraps the list
                // in the bben/bbeo/bbep texts. The first relation's main form name goes in the
                // header.
                string body = ResourceKeys.bben() + firstFormName + ResourceKeys.bbeo() + string.Join(ResourceKeys.aixa(), entries.ToArray()) + ResourceKeys.bbep();
                classDef.CreateMethodWithBody(ResourceKeys.bbeq(), ResourceKeys.ahpr(), ResourceKeys.bber(), body);
                packageFun.Category = script.BuildScript(DallaRen.LanguageType.JavaScript);
                packageFun.Name = packageFun.Remark = ResourceKeys.bbes();
                group.PackageFun = packageFun;
            }
            return result;
        }

        /// <summary>
        /// Stores the package function built by BuildPackageScript, so that method must run first
        /// on the same group. A failed add returns an error result instead of throwing.
        /// </summary>
        internal static ZmReturnMsg SavePackageScript(string culture, SysOperateFormCreate operate, StringBuilder log)
        {
            ZmReturnMsg result = ZmReturnMsg.OkMsg(ResourceKeys.akle());
            RelationGroup group = operate.TestTag as RelationGroup;
            if (group != null)
            {
                SysPackageFun packageFun = group.PackageFun;
                if (!BasicInstance<PackageFunService>.Instance.AddRecord(culture, packageFun, ref log))
                {
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.awtj());
                }
            }
            return result;
        }

        /// <summary>
        /// Appends one script entry for a relation. The entry always holds the form name, the alias
        /// and two fixed pairs, then either the key-link source and target or the ahvp marker. The
        /// link column's camel-case name comes last. The link column is found in the main table by
        /// the SNO stored in DetailSubFormLink.DefaultValue, and a miss throws.
        /// </summary>
        private static void AppendRelationScript(List<string> entries, RelationMapping relation, SysSetForm form, RelationGroup group, SysOperateFormCreate operate, StringBuilder log)
        {
            List<string> fields = new List<string>();
            AddScriptField(fields, ResourceKeys.aknj(), form.Name, false);
            AddScriptField(fields, ResourceKeys.akni(), form.Alias, false);
            AddScriptField(fields, ResourceKeys.avbd(), ResourceKeys.azlr(), false);
            AddScriptField(fields, ResourceKeys.bbet(), ResourceKeys.bbeu(), false);
            AddScriptField(fields, ResourceKeys.bbev(), form.Name, false);
            if (relation.DetailStatement.HasKeyLink)
            {
                AddScriptField(fields, ResourceKeys.bbew(), ResourceKeys.ahxn(), false);
                AddScriptField(fields, ResourceKeys.bbex(), relation.DetailStatement.KeySource, false);
                AddScriptField(fields, ResourceKeys.bbey(), relation.DetailStatement.KeyTarget, false);
            }
            else
            {
                AddScriptField(fields, ResourceKeys.bbew(), ResourceKeys.ahvp(), false);
            }

            SysSetColumn linkColumn = SysSetColumn.FindColumnBySNO(RelationMapping.GetColumns(relation.MainTable, log), relation.DetailSubFormLink.DefaultValue);
            if (linkColumn == null)
            {
                throw new Exception(ResourceKeys.bbez());
            }
            AddScriptField(fields, ResourceKeys.bbfa(), linkColumn.CamelCaseName, false);
            entries.Add(ResourceKeys.aiyn() + string.Join(ResourceKeys.aixa(), fields.ToArray()) + ResourceKeys.ahoy());
        }

        /// <summary>
        /// A raw field is written as name, the aiyi separator and value. Otherwise the value sits
        /// between the bbfb and aiww texts. Every call here passes false.
        /// </summary>
        private static void AddScriptField(List<string> fields, string name, string value, bool raw = false)
        {
            if (raw)
            {
                fields.Add(name + ResourceKeys.aiyi() + value);
                return;
            }
            fields.Add(name + ResourceKeys.bbfb() + value + ResourceKeys.aiww());
        }

        /// <summary>
        /// Logs each column that more than two tables use, then reports which of the listed tables
        /// lack each fixed column: one set for main columns and another for detail columns.
        /// </summary>
        private static void ReportColumnUsage(StringBuilder log, Dictionary<string, List<string>> usage, List<string> tableNames, bool mainColumns)
        {
            foreach (string column in usage.Keys)
            {
                List<string> usedBy = usage[column];
                if (usedBy.Count > 2)
                {
                    log.AppendLine(column + ResourceKeys.aiym() + usedBy.Count.ToString() + ResourceKeys.aiym() + string.Join(',', usedBy.ToArray()));
                }
            }
            if (mainColumns)
            {
                ReportMissing(log, ResourceKeys.awwc(), usage, tableNames);
                ReportMissing(log, ResourceKeys.bbbs(), usage, tableNames);
                ReportMissing(log, ResourceKeys.bbbu(), usage, tableNames);
                ReportMissing(log, ResourceKeys.bbbr(), usage, tableNames);
                ReportMissing(log, ResourceKeys.bbbt(), usage, tableNames);
                ReportMissing(log, ResourceKeys.bbfc(), usage, tableNames);
                ReportMissing(log, ResourceKeys.bbbx(), usage, tableNames);
                ReportMissing(log, ResourceKeys.bbbw(), usage, tableNames);
                ReportMissing(log, ResourceKeys.bbbv(), usage, tableNames);
                ReportMissing(log, ResourceKeys.bbby(), usage, tableNames);
                return;
            }
            ReportMissing(log, ResourceKeys.bbfd(), usage, tableNames);
            ReportMissing(log, ResourceKeys.bbfe(), usage, tableNames);
            ReportMissing(log, ResourceKeys.bbff(), usage, tableNames);
            ReportMissing(log, ResourceKeys.bbfg(), usage, tableNames);
            ReportMissing(log, ResourceKeys.bbfh(), usage, tableNames);
            ReportMissing(log, ResourceKeys.bbbv(), usage, tableNames);
            ReportMissing(log, ResourceKeys.bbfi(), usage, tableNames);
        }

        /// <summary>
        /// Records tableName and, for each column the aziq-bounded query returns, adds the table to
        /// that column's usage list. The axkd and bbfj columns are skipped.
        /// </summary>
        private static void CollectTableUsage(Dictionary<string, List<string>> usage, string filter, string tableName, List<string> tableNames)
        {
            tableNames.Add(tableName);
            foreach (DataRow row in LoadGenData.SelectSql(ResourceKeys.azqr() + filter + ResourceKeys.aiyr(), AppEnvironment.PRIMARY_DB).Rows)
            {
                string column = DbUtil.GetRowStringValue(row, ResourceKeys.ajsv());
                if (column != ResourceKeys.axkd() && column != ResourceKeys.bbfj())
                {
                    AddToGroup(usage, column, tableName);
                }
            }
        }

        private static void ReportMissing(StringBuilder log, string column, Dictionary<string, List<string>> usage, List<string> tableNames)
        {
            List<string> missing = new List<string>();
            // The column must already be in usage, or the indexer throws KeyNotFoundException.
            List<string> usedBy = usage[column];
            foreach (string tableName in tableNames)
            {
                if (!usedBy.Contains(tableName))
                {
                    missing.Add(tableName);
                }
            }
            log.AppendLine(column + ResourceKeys.bbfk() + missing.Count.ToString() + ResourceKeys.aiym() + string.Join(',', missing.ToArray()));
        }

        /// <summary>
        /// Adds value to the list under key, creating the list on first use.
        /// </summary>
        private static void AddToGroup(Dictionary<string, List<string>> groups, string key, string value)
        {
            if (groups.ContainsKey(key))
            {
                groups[key].Add(value);
                return;
            }
            groups.Add(key, new List<string>() { value });
        }

        #endregion

        /// <summary>
        /// Collects the relations that touch one table. MainRelations holds those where the table
        /// is the main table, and AliasRelations those where it is the alias table. The flow and
        /// script builders receive the group through operate.TestTag.
        /// </summary>
        internal class RelationGroup
        {
            /// <summary>
            /// Set by BuildPackageScript and read by SavePackageScript.
            /// </summary>
            public SysPackageFun PackageFun { get; internal set; }

            internal List<RelationMapping> AliasRelations = new List<RelationMapping>();
            internal List<RelationMapping> MainRelations = new List<RelationMapping>();

            /// <summary>
            /// Picks the table and form from the last alias relation, then overrides them with the
            /// last main relation when there is one. For example, alias form F1 plus main form F2
            /// gives F2. It checks for a key column and a bbbs name column the same way
            /// CreateListOperates does, but returns error results instead of throwing. When both
            /// lists are empty it throws.
            /// </summary>
            internal ZmReturnMsg CreateListOperate(string culture, StringBuilder log)
            {
                SysSetForm form = null;
                SysSetTable table = null;
                foreach (RelationMapping relation in AliasRelations)
                {
                    form = relation.AliasForm;
                    table = relation.AliasTable;
                }
                foreach (RelationMapping relation in MainRelations)
                {
                    form = relation.MainForm;
                    table = relation.MainTable;
                }
                if (table == null || form == null)
                {
                    throw new Exception(ResourceKeys.bnrq());
                }

                List<SysSetColumn> keyColumns = SysSetColumn.BuildSqlTypeText(table.ColumnList);
                if (keyColumns.Count < 1)
                {
                    log.Append(ResourceKeys.axgh());
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.axgh());
                }
                SysSetColumn keyColumn = keyColumns[0];
                SysSetColumn nameColumn = SysSetColumn.FindColumnByName(table.ColumnList, ResourceKeys.bbbs());
                if (nameColumn == null)
                {
                    log.Append(ResourceKeys.axgi());
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.axgi());
                }

                SysOperateCreate operate = NewListOperate(form.SNO, table.SNO, nameColumn.SNO);
                SysSetForm targetForm = null;
                if (!BasicInstance<SetFormService>.Instance.FetchRecord(culture, new SysSetForm() { SNO = operate.GetCode() }, out targetForm, ref log))
                {
                    log.Append(ResourceKeys.axgi());
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.bbec());
                }
                ZmHash hash = new ZmHash();
                operate.WriteData(hash);
                operate.IsTest = true;
                // Tagging the operate with this group is what lets BuildMainFlow, BuildDetailFlow
                // and the script builders find the relations during CreateOperateRecord.
                operate.TestTag = this;
                return PageBuilder.CreateOperateRecord(culture, operate, targetForm, targetForm, table, keyColumn, nameColumn, log);
            }

            internal void Add(RelationMapping relation, bool isMainTable)
            {
                if (isMainTable)
                {
                    MainRelations.Add(relation);
                    return;
                }
                AliasRelations.Add(relation);
            }
        }

        /// <summary>
        /// Character positions of one matched parenthesis pair, found by FindBrackets.
        /// </summary>
        internal class BracketSpan
        {
            public int Start { get; internal set; }

            public int End { get; internal set; }

            public char Open { get; internal set; }
        }

        /// <summary>
        /// One item of a select list, split into an expression and an optional trailing alias.
        /// </summary>
        internal class SelectItem
        {
            public string Expression { get; internal set; }

            public string Alias { get; internal set; }

            public string RawText { get; internal set; }

            public bool HasAlias { get; private set; }

            /// <summary>
            /// Splits at the last whitespace character. When one exists past position 0, the text
            /// after it is the alias. For example, `x + y` gives the alias y. An expression ending
            /// with the aiht text, case-insensitive, has its last two characters removed. When the
            /// alias equals bnrr, the item marks the statement as having a key link and its
            /// expression is parsed for source and target.
            /// </summary>
            internal void Parse(string text, SelectStatementInfo statement, StringBuilder log)
            {
                RawText = text.Trim();
                int index = text.LastIndexOfAny(new char[] { ' ', '\t', '\r', '\n' });
                if (index > 0)
                {
                    HasAlias = true;
                    string alias = text.Substring(index + 1);
                    Alias = alias.Trim();
                    string expression = text.Substring(0, index).Trim();
                    if (expression.EndsWith(ResourceKeys.aiht(), true, null))
                    {
                        expression = expression.Substring(0, expression.Length - 2);
                        expression = expression.Trim();
                    }
                    Expression = expression;
                    if (Alias == ResourceKeys.bnrr())
                    {
                        statement.HasKeyLink = true;
                        statement.KeyExpression = expression;
                        ParseKeyLink(statement, expression);
                        return;
                    }
                }
                else
                {
                    HasAlias = false;
                }
            }

            private void ParseKeyLink(SelectStatementInfo statement, string expression)
            {
                // Commas inside brackets were already replaced by $ in SelectStatementInfo.Load,
                // so splitting on ( ) . $ separates function arguments. For example, f(a$b) gives
                // f, a, b and an empty part. The first part containing bbel becomes KeySource, and
                // any later ones overwrite KeyTarget, so the last wins.
                string[] parts = expression.Split(new char[] { '(', ')', '.', '$' });
                bool sourceFound = false;
                foreach (string part in parts)
                {
                    if (part.Contains(ResourceKeys.bbel()))
                    {
                        if (sourceFound)
                        {
                            statement.KeyTarget = part;
                        }
                        else
                        {
                            statement.KeySource = part;
                            sourceFound = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parsed view of a select list: the raw text, its bracket spans, a copy with bracketed
        /// commas replaced, and the key-link details found while the items are parsed.
        /// </summary>
        internal class SelectStatementInfo
        {
            public string Text { get; private set; }

            public List<BracketSpan> Brackets { get; private set; }

            public string NormalizedText { get; private set; }

            public bool IsMain { get; private set; }

            public bool HasKeyLink { get; internal set; }

            public string KeyExpression { get; internal set; }

            public string KeySource { get; internal set; }

            public string KeyTarget { get; internal set; }

            internal static SelectStatementInfo Parse(string text, bool isMain, StringBuilder log)
            {
                SelectStatementInfo info = new SelectStatementInfo();
                info.Load(text, isMain, log);
                return info;
            }

            /// <summary>
            /// Commas strictly inside each bracket pair become $, so the top-level split on commas
            /// only separates select items. For example, a, f(b, c) x becomes a, f(b$ c) x and
            /// splits into a and f(b$ c) x. Each item is parsed against this statement so it can
            /// set the key-link properties.
            /// </summary>
            private void Load(string text, bool isMain, StringBuilder log)
            {
                IsMain = isMain;
                List<BracketSpan> brackets = FindBrackets(text);
                Text = text;
                Brackets = brackets;
                NormalizedText = text;
                if (brackets.Count > 0)
                {
                    char[] chars = text.ToCharArray();
                    foreach (BracketSpan bracket in brackets)
                    {
                        for (int index = bracket.Start + 1; index < bracket.End; index++)
                        {
                            if (chars[index] == ',')
                            {
                                chars[index] = '$';
                            }
                        }
                    }
                    NormalizedText = new string(chars);
                }

                List<SelectItem> items = new List<SelectItem>();
                foreach (string part in NormalizedText.Split(',', StringSplitOptions.None))
                {
                    SelectItem item = new SelectItem();
                    item.Parse(part, this, log);
                    items.Add(item);
                }
            }

            /// <summary>
            /// Matches parentheses with a stack and returns the spans in closing order, inner pairs
            /// first. For example, f(g(x)) gives (3,5) and then (1,6). A ) with nothing open, or a
            /// ( left unclosed, throws.
            /// </summary>
            private List<BracketSpan> FindBrackets(string text)
            {
                List<BracketSpan> result = new List<BracketSpan>();
                Stack<BracketSpan> open = new Stack<BracketSpan>();
                int position = 0;
                for (int index = 0; index < text.Length; index++)
                {
                    char ch = text[index];
                    if (ch == '(')
                    {
                        BracketSpan span = new BracketSpan();
                        span.Start = position;
                        span.End = -1;
                        span.Open = ch;
                        open.Push(span);
                    }
                    else if (ch == ')')
                    {
                        if (open.Count == 0)
                        {
                            throw new Exception(ResourceKeys.bnrs());
                        }
                        BracketSpan span = open.Peek();
                        if (span.Open == '(')
                        {
                            span.End = position;
                            result.Add(span);
                            open.Pop();
                        }
                        else
                        {
                            throw new Exception(ResourceKeys.bnrt());
                        }
                    }
                    position++;
                }
                if (open.Count > 0)
                {
                    throw new Exception(ResourceKeys.bnru());
                }
                return result;
            }

            /// <summary>
            /// The parts come from splitting the SQL on the aiif text. All but the last part are
            /// joined back with aknc, and the last part is left for the SQL parser. For example,
            /// three parts P0, P1, P2 give P0 + aknc + P1, while a single part is used as it is.
            /// The result must start with the aijc keyword, case-insensitive, whose first six
            /// characters are then cut off; otherwise it throws.
            /// </summary>
            internal static SelectStatementInfo Parse(string[] parts, bool isMain, StringBuilder log)
            {
                string text = parts[0];
                if (parts.Length > 2)
                {
                    for (int index = 1; index < parts.Length - 1; index++)
                    {
                        text = text + ResourceKeys.aknc() + parts[index];
                    }
                }
                text = text.Trim();
                if (text.StartsWith(ResourceKeys.aijc(), true, null))
                {
                    text = text.Substring(6);
                    text = text.Trim();
                }
                else
                {
                    throw new Exception(ResourceKeys.bnrv());
                }
                return Parse(text, isMain, log);
            }
        }

        /// <summary>
        /// One source-to-target column pairing from a column map, with both names and the columns
        /// found for them.
        /// </summary>
        internal class ColumnPair
        {
            public string SourceName { get; internal set; }

            public string TargetName { get; internal set; }

            public SysSetColumn SourceColumn { get; internal set; }

            public SysSetColumn TargetColumn { get; internal set; }
        }

        /// <summary>
        /// One main/detail relation from the analysis query. ParseStatements fills the table names
        /// and statements, Resolve links tables, forms and sub forms, and BuildOperate creates the
        /// edit operate and column pairings. Describe reports the result. Each step reads what the
        /// previous one set.
        /// </summary>
        internal class RelationMapping
        {
            /// <summary>
            /// The detail-side link field name, starting from the asxc value. The flow and script
            /// builders use it for the lookup condition.
            /// </summary>
            public string TargetField = ResourceKeys.asxc();

            public RelationMapping(string name, string caption, string mainSql, string detailSql, string mainColumnMap, string detailColumnMap)
            {
                Name = name;
                Caption = caption;
                MainSql = mainSql;
                DetailSql = detailSql;
                MainColumnMap = mainColumnMap;
                DetailColumnMap = detailColumnMap;
            }

            public string Name { get; }

            public string Caption { get; }

            public string MainSql { get; }

            public string DetailSql { get; }

            public string MainColumnMap { get; }

            public string DetailColumnMap { get; }

            public FromClauseNode MainFrom { get; private set; }

            public string MainTableName { get; private set; }

            public FromClauseNode DetailFrom { get; private set; }

            public string DetailTableName { get; private set; }

            public SysSetTable MainTable { get; private set; }

            public SysSetTable DetailTable { get; private set; }

            public SysSetForm AliasForm { get; private set; }

            public SysSetForm AliasSubForm { get; private set; }

            public SysSetTable AliasTable { get; private set; }

            public bool UsesDefaultAlias { get; private set; }

            public SysSetSubForm AliasSubFormLink { get; private set; }

            public SysSetTable AliasSubTable { get; private set; }

            public SysSetForm MainForm { get; private set; }

            public SysSetForm DetailForm { get; private set; }

            /// <summary>
            /// True only when the alias sub-table, both forms and both sub-form links were found.
            /// BuildOperate does nothing unless this holds.
            /// </summary>
            public bool IsComplete
            {
                get { return AliasSubTable != null && MainForm != null && DetailForm != null && DetailSubFormLink != null && AliasSubFormLink != null; }
            }

            public List<ColumnPair> MainColumnPairs { get; private set; }

            public List<ColumnPair> DetailColumnPairs { get; private set; }

            public SysOperateFormCreate OperateCreate { get; private set; }

            public SysSetSubForm DetailSubFormLink { get; private set; }

            public bool IsSelected { get; internal set; }

            public bool CreateOperate { get; internal set; }

            public SelectStatementInfo DetailStatement { get; private set; }

            public SelectStatementInfo MainStatement { get; private set; }

            public string KeyColumn { get; private set; }

            public string LinkColumn { get; private set; }

            public string SortColumn { get; private set; }

            /// <summary>
            /// Set by AnalyseRelations before Resolve, which reads it when the alias falls back to
            /// the default table.
            /// </summary>
            public Dictionary<string, int> SequenceMap { get; internal set; }

            public int Sequence { get; private set; }

            public ZmHash OperateHash { get; private set; }

            /// <summary>
            /// When no table has Name as its alias, the default bnrw table is used and the sequence
            /// is taken from SequenceMap, or a log line notes it is missing; a missing bnrw entry
            /// throws. Every other lookup that fails only writes a log line and leaves its property
            /// null. MainTableName and DetailTableName must already be set by ParseStatements.
            /// </summary>
            internal void Resolve(Dictionary<string, SysSetTable> tablesByPhysicalName, Dictionary<string, SysSetTable> tablesByAlias, Dictionary<string, SysSetTable> tablesBySno, Dictionary<string, SysSetForm> formsByTable, Dictionary<string, SysSetForm> formsBySno, List<SysSetSubForm> subForms, StringBuilder log)
            {
                if (tablesByAlias.ContainsKey(Name))
                {
                    AliasTable = tablesByAlias[Name];
                }
                else
                {
                    AliasTable = tablesByAlias[ResourceKeys.bnrw()];
                    UsesDefaultAlias = true;
                    if (SequenceMap.ContainsKey(Name))
                    {
                        Sequence = SequenceMap[Name];
                    }
                    else
                    {
                        log.AppendLine(Name + ResourceKeys.bnrx());
                    }
                }

                // Forms are found through formsByTable, which is keyed by the SearchFilter table
                // SNO, so each table resolves to a single form.
                if (formsByTable.ContainsKey(AliasTable.SNO))
                {
                    AliasForm = formsByTable[AliasTable.SNO];
                    SysSetSubForm link = null;
                    AliasSubForm = FindSubForm(AliasForm.SNO, formsBySno, subForms, ref link);
                    if (AliasSubForm != null)
                    {
                        if (tablesBySno.ContainsKey(AliasSubForm.SearchFilter))
                        {
                            AliasSubFormLink = link;
                            AliasSubTable = tablesBySno[AliasSubForm.SearchFilter];
                        }
                        else
                        {
                            log.AppendLine(Name + ResourceKeys.bnry());
                        }
                    }
                    else
                    {
                        log.AppendLine(Name + ResourceKeys.bnrz());
                    }
                }
                else
                {
                    log.AppendLine(Name + ResourceKeys.bnsa());
                }

                if (tablesByPhysicalName.ContainsKey(MainTableName))
                {
                    MainTable = tablesByPhysicalName[MainTableName];
                    if (formsByTable.ContainsKey(MainTable.SNO))
                    {
                        MainForm = formsByTable[MainTable.SNO];
                    }
                    else
                    {
                        log.AppendLine(MainTableName + ResourceKeys.bnsb());
                    }
                }
                else
                {
                    log.AppendLine(MainTableName + ResourceKeys.bnsc());
                }

                if (tablesByPhysicalName.ContainsKey(DetailTableName))
                {
                    DetailTable = tablesByPhysicalName[DetailTableName];
                    if (formsByTable.ContainsKey(DetailTable.SNO))
                    {
                        DetailForm = formsByTable[DetailTable.SNO];
                        foreach (SysSetSubForm subForm in subForms)
                        {
                            // When several sub-form rows link the main form to the detail form,
                            // the last one seen becomes DetailSubFormLink.
                            if (MainForm != null && subForm.SubFormCode == MainForm.SNO && subForm.SubFormSNO == DetailForm.SNO)
                            {
                                DetailSubFormLink = subForm;
                            }
                        }
                    }
                    else
                    {
                        log.AppendLine(MainTableName + ResourceKeys.bnsd());
                    }
                }
                else
                {
                    log.AppendLine(DetailTableName + ResourceKeys.bnse());
                }

                if (IsComplete)
                {
                    log.AppendLine(Name + ResourceKeys.bnsf());
                    return;
                }
                log.AppendLine(Name + ResourceKeys.bnsg());
            }

            /// <summary>
            /// Returns the form of the first sub-form row under parentSno whose form exists, and
            /// passes that row out through link. It returns null when none matches.
            /// </summary>
            private SysSetForm FindSubForm(string parentSno, Dictionary<string, SysSetForm> formsBySno, List<SysSetSubForm> subForms, ref SysSetSubForm link)
            {
                foreach (SysSetSubForm subForm in subForms)
                {
                    if (subForm.SubFormCode == parentSno && formsBySno.ContainsKey(subForm.SubFormSNO))
                    {
                        link = subForm;
                        return formsBySno[subForm.SubFormSNO];
                    }
                }
                return null;
            }

            /// <summary>
            /// The main SQL is split on aiif for the select list and also parsed whole by the SQL
            /// provider. The first table in the FROM clause becomes MainTableName, and every table
            /// is logged with its alias. The detail statement is parsed last.
            /// </summary>
            internal void ParseStatements(StringBuilder log)
            {
                string[] parts = MainSql.Split(new string[] { ResourceKeys.aiif() }, StringSplitOptions.None);
                log.AppendLine(Name + ResourceKeys.aiym() + parts.Length.ToString());
                MainStatement = SelectStatementInfo.Parse(parts, true, log);
                TalreVia.Expressions.QueryStatement statement = ProviderFactory.ParseSql(MainSql);
                FromClauseNode fromClause = DumpStatement(statement, log);
                MainFrom = fromClause;
                bool first = true;
                foreach (TalreVia.Expressions.Table table in fromClause.TableList())
                {
                    if (first)
                    {
                        MainTableName = table.GetTableName();
                        first = false;
                    }
                    log.AppendLine(ResourceKeys.barm() + table.GetTableName() + ResourceKeys.aiym() + table.GetAlias());
                }
                log.AppendLine(statement.ChildCount.ToString());
                ParseDetailStatement(log);
            }

            internal void ParseDetailStatement(StringBuilder log)
            {
                string[] parts = DetailSql.Split(new string[] { ResourceKeys.aiif() }, StringSplitOptions.None);
                log.AppendLine(ResourceKeys.bnsh() + parts.Length.ToString());
                DetailStatement = SelectStatementInfo.Parse(parts, false, log);
                // Only the last split part, prefixed with apqi, goes to the SQL parser here. The
                // select list was already taken from the earlier parts.
                TalreVia.Expressions.QueryStatement statement = ProviderFactory.ParseSql(ResourceKeys.apqi() + parts[parts.Length - 1]);
                FromClauseNode fromClause = DumpStatement(statement, log);
                DetailFrom = fromClause;
                bool first = true;
                foreach (TalreVia.Expressions.Table table in fromClause.TableList())
                {
                    if (first)
                    {
                        DetailTableName = table.GetTableName();
                        first = false;
                    }
                    log.AppendLine(ResourceKeys.bnsi() + table.GetTableName() + ResourceKeys.aiym() + table.GetAlias());
                }
                log.AppendLine(statement.ChildCount.ToString());
            }

            /// <summary>
            /// The statement's top-level children must all be a column list, a FROM clause or a
            /// keyword; any other node throws. All three must also be present, because their
            /// children are logged next. Only the FROM clause is returned.
            /// </summary>
            private static FromClauseNode DumpStatement(TalreVia.Expressions.QueryStatement statement, StringBuilder log)
            {
                ColumnList columns = null;
                FromClauseNode fromClause = null;
                ExpressionKeyword keyword = null;
                foreach (TalreVia.Expression child in statement._children)
                {
                    log.AppendLine(child.Text + ResourceKeys.aiym() + child.GetType().Name);
                    if (child is ColumnList columnList)
                    {
                        columns = columnList;
                    }
                    else if (child is FromClauseNode from)
                    {
                        fromClause = from;
                    }
                    else if (child is ExpressionKeyword word)
                    {
                        keyword = word;
                    }
                    else
                    {
                        throw new Exception(ResourceKeys.barl());
                    }
                }
                foreach (TalreVia.Expression child in keyword._children)
                {
                    log.AppendLine(child.Text + ResourceKeys.aiym() + child.GetType().Name);
                }
                foreach (TalreVia.Expression child in columns._children)
                {
                    log.AppendLine(child.Text + ResourceKeys.aiym() + child.GetType().Name);
                }
                foreach (TalreVia.Expression child in fromClause._children)
                {
                    log.AppendLine(child.Text + ResourceKeys.aiym() + child.GetType().Name);
                }
                return fromClause;
            }

            /// <summary>
            /// Skipped for incomplete relations. It fills an edit operate from the main form, with
            /// the code set to the alias form's SNO and the hint set to the alias table SNO. It
            /// then maps the main columns to the alias table and the detail columns to the alias
            /// sub-table, which also fills KeyColumn, SortColumn and LinkColumn. The operate's data
            /// is written to OperateHash only when CreateOperate is set.
            /// </summary>
            internal void BuildOperate(Dictionary<string, List<string>> usage, StringBuilder log)
            {
                if (!IsComplete)
                {
                    return;
                }

                SysOperateFormCreate operate = new SysOperateFormCreate();
                operate.SetPickListKey(ResourceKeys.awri());
                operate.PicklistSno = ResourceKeys.ahpr();
                operate.FormTitle = ResourceKeys.ahpr();
                operate.FormCode = string.Concat(ResourceKeys.bnsj(), MainForm.Alias);
                operate.FormType = string.Concat(ResourceKeys.ambh(), MainForm.Name);
                operate.SetSortKey(ResourceKeys.ahpr());
                operate.Tag = MainForm.PackageNo;
                operate.SetWidth(1);
                operate.FormStyle = MainTable.SNO;
                operate.SetFilterKey(MainForm.SNO);
                operate.Name = string.Concat(ResourceKeys.aiif(), MainForm.Name);
                operate.SetCode(AliasForm.SNO);
                operate.DisplayName = string.Concat(ResourceKeys.bnsj(), MainForm.Alias);
                operate.IsEnabled = true;
                operate.PageType = OpPageType.Edit;
                operate.CardNo = ResourceKeys.aloj();
                operate.Hint = AliasTable.SNO;
                operate.Group = ResourceKeys.ahpr();
                operate.Remark = ResourceKeys.ahpr();
                operate.SetLevel(1);
                operate.TargetType = MenuTargetType.Form;
                operate.SetHeight(0);
                operate.SortOrder = 0;
                operate.SetScript(ResourceKeys.ahpr());
                operate.RowNo = 1;
                operate.SNO = ResourceKeys.ahpr();

                MainColumnPairs = MapColumns(operate, MainColumnMap, MainTable, AliasTable, MainForm, AliasForm, log, usage, true, null, null);
                DetailColumnPairs = MapColumns(operate, DetailColumnMap, DetailTable, AliasSubTable, DetailForm, AliasSubForm, log, usage, false, AliasSubFormLink, DetailSubFormLink);
                OperateCreate = operate;
                if (CreateOperate)
                {
                    ZmHash hash = new ZmHash();
                    operate.WriteData(hash);
                    OperateHash = hash;
                }
            }

            /// <summary>
            /// Parses one column map and sorts each side of every pair into known and unknown
            /// names. Unknown names also go into usage under their table. With CreateOperate set,
            /// it also prepares operate columns. The detail side copies the sub-form link into a
            /// SubFormCreate and needs the alias table's link column, or throws. The main side uses
            /// a fresh SubFormCreate whose parent key is left unset.
            /// </summary>
            private List<ColumnPair> MapColumns(SysOperateFormCreate operate, string columnMap, SysSetTable sourceTable, SysSetTable targetTable, SysSetForm sourceForm, SysSetForm targetForm, StringBuilder log, Dictionary<string, List<string>> usage, bool isMain, SysSetSubForm subFormLink, SysSetSubForm ownerLink)
            {
                List<ColumnPair> pairs = new List<ColumnPair>();
                List<SysSetColumn> sourceColumns = GetColumns(sourceTable, log);
                List<SysSetColumn> targetColumns = GetColumns(targetTable, log);
                SubFormCreate subFormCreate = new SubFormCreate();
                List<SysSetColumn> linkedColumns = new List<SysSetColumn>();

                if (CreateOperate)
                {
                    if (!isMain)
                    {
                        subFormLink.DeepCopy(subFormCreate);
                        SysSetColumn linkColumn = SysSetColumn.FindColumnBySNO(GetColumns(AliasTable, log), subFormLink.DefaultValue);
                        if (linkColumn == null)
                        {
                            throw new Exception(ResourceKeys.bbez());
                        }
                        subFormCreate.SubFormNo = linkColumn.RefSno;
                        subFormCreate.SetParentKey(linkColumn.GroupKey);
                        subFormCreate.SetFilterKey(ownerLink.SNO);
                        subFormCreate.ValueKey = sourceTable.SNO;
                        subFormCreate.SetColumns(sourceColumns);
                        subFormCreate.DstColumns = targetColumns;
                    }
                    linkedColumns = ScaffoldBuilder.CopyColumnsForReport(sourceColumns, targetColumns, subFormCreate.GetParentKey());
                }

                // Entries are separated by commas, and each must contain the aiyt separator to
                // count. Entries without it are ignored, and an entry with more than one separator
                // throws. Both names are trimmed and matched by physical name.
                foreach (string entry in columnMap.Split(',', StringSplitOptions.None))
                {
                    if (entry.Contains(ResourceKeys.aiyt()))
                    {
                        string[] names = entry.Split(ResourceKeys.aiyt(), StringSplitOptions.None);
                        if (names.Length != 2)
                        {
                            throw new Exception(ResourceKeys.bnsk());
                        }
                        ColumnPair pair = new ColumnPair();
                        pair.SourceName = names[0].Trim();
                        pair.TargetName = names[1].Trim();
                        pair.SourceColumn = SysSetColumn.FindColumnByPhysicalName(sourceColumns, pair.SourceName);
                        pair.TargetColumn = SysSetColumn.FindColumnByPhysicalName(targetColumns, pair.TargetName);
                        pairs.Add(pair);
                    }
                }

                List<string> sourceKnown = new List<string>();
                List<string> sourceUnknown = new List<string>();
                List<string> targetKnown = new List<string>();
                List<string> targetUnknown = new List<string>();
                foreach (ColumnPair pair in pairs)
                {
                    if (pair.SourceColumn != null)
                    {
                        sourceKnown.Add(pair.SourceName);
                    }
                    else if (pair.SourceName == ResourceKeys.bnrr() && !isMain && DetailStatement.HasKeyLink)
                    {
                        KeyColumn = pair.TargetName;
                        sourceKnown.Add(pair.SourceName);
                    }
                    else if (pair.SourceName == ResourceKeys.bnsl() && !isMain)
                    {
                        SortColumn = pair.TargetName;
                        sourceKnown.Add(pair.SourceName);
                    }
                    else
                    {
                        // A fixed set of system names counts as known on the detail side. Two
                        // other names, akjp and bnsq, count as known on either side.
                        bool isSystemName = pair.SourceName == ResourceKeys.bnsm() || pair.SourceName == ResourceKeys.azuk() || pair.SourceName == ResourceKeys.bbdj() || pair.SourceName == ResourceKeys.bnsn() || pair.SourceName == ResourceKeys.bnso() || pair.SourceName == ResourceKeys.bbhr() || pair.SourceName == ResourceKeys.bnsp();
                        if (isSystemName && !isMain)
                        {
                            sourceKnown.Add(pair.SourceName);
                        }
                        else if (pair.SourceName == ResourceKeys.akjp() || pair.SourceName == ResourceKeys.bnsq())
                        {
                            sourceKnown.Add(pair.SourceName);
                        }
                        else
                        {
                            sourceUnknown.Add(pair.SourceName);
                            AddUsage(usage, pair.SourceName, sourceTable.Name);
                        }
                    }

                    if (pair.TargetColumn != null)
                    {
                        // A found target named asxc, bbhr or bnsp makes its source the LinkColumn
                        // on the detail side.
                        if (pair.TargetName == ResourceKeys.asxc() || pair.TargetName == ResourceKeys.bbhr() || pair.TargetName == ResourceKeys.bnsp())
                        {
                            if (!isMain)
                            {
                                LinkColumn = pair.SourceName;
                            }
                        }
                        targetKnown.Add(pair.TargetName);
                    }
                    else
                    {
                        // bbhr and bnsp also appear in this first list. On the detail side the
                        // first branch therefore already continues, and on the main side both
                        // checks fall through to the tests below.
                        if (pair.TargetName == ResourceKeys.bnsm() || pair.TargetName == ResourceKeys.azuk() || pair.TargetName == ResourceKeys.bbdj() || pair.TargetName == ResourceKeys.bnsn() || pair.TargetName == ResourceKeys.bnso() || pair.TargetName == ResourceKeys.bbhr() || pair.TargetName == ResourceKeys.bnsp())
                        {
                            if (!isMain)
                            {
                                targetKnown.Add(pair.TargetName);
                                continue;
                            }
                        }
                        if (pair.TargetName == ResourceKeys.bbhr() || pair.TargetName == ResourceKeys.bnsp())
                        {
                            if (!isMain)
                            {
                                LinkColumn = pair.SourceName;
                                targetKnown.Add(pair.TargetName);
                                continue;
                            }
                        }
                        if (pair.TargetName == ResourceKeys.akjp() || pair.TargetName == ResourceKeys.bnsq())
                        {
                            targetKnown.Add(pair.TargetName);
                        }
                        else
                        {
                            if (pair.TargetName == ResourceKeys.asxc() && !isMain)
                            {
                                LinkColumn = pair.SourceName;
                            }
                            targetUnknown.Add(pair.TargetName);
                            AddUsage(usage, pair.TargetName, targetTable.Name);
                        }
                    }
                }

                string side = isMain ? ResourceKeys.bnss() : ResourceKeys.bnsr();
                log.AppendLine(side + ResourceKeys.bnst() + sourceTable.Name + ResourceKeys.bnsu() + string.Join(',', sourceKnown.ToArray()) + ResourceKeys.bnsv() + string.Join(',', sourceUnknown.ToArray()));
                log.AppendLine(side + ResourceKeys.bnsw() + targetTable.Name + ResourceKeys.bnsu() + string.Join(',', targetKnown.ToArray()) + ResourceKeys.bnsv() + string.Join(',', targetUnknown.ToArray()));

                // On the main side, linked columns outside the ten listed names get the akjy extra
                // text. The form columns are copies of every non-key, non-collection source
                // column, defaulted to Yes when IsLinkedColumn finds them in linkedColumns and to
                // No otherwise.
                if (CreateOperate)
                {
                    if (isMain)
                    {
                        foreach (SysSetColumn column in linkedColumns)
                        {
                            if (column.Name != ResourceKeys.bnsx() && column.Name != ResourceKeys.bnsy() && column.Name != ResourceKeys.axzy() && column.Name != ResourceKeys.bnsz() && column.Name != ResourceKeys.bnta() && column.Name != ResourceKeys.bntb() && column.Name != ResourceKeys.bntc() && column.Name != ResourceKeys.atls() && column.Name != ResourceKeys.bntd() && column.Name != ResourceKeys.bnte())
                            {
                                column.SetExtraText(ResourceKeys.akjy());
                            }
                        }
                        operate.ExtraColumns = linkedColumns;

                        List<SysSetColumn> formColumns = new List<SysSetColumn>();
                        foreach (SysSetColumn column in sourceColumns)
                        {
                            if (column.KeyType <= 0 && column.PropType != EntityPropType.Collection)
                            {
                                SysSetColumn copy = new SysSetColumn();
                                column.DeepCopy(copy);
                                if (IsLinkedColumn(linkedColumns, column.SNO))
                                {
                                    copy.SetDefaultYesNo(DefaultYesNo.Yes);
                                    formColumns.Add(copy);
                                }
                                else
                                {
                                    copy.SetDefaultYesNo(DefaultYesNo.No);
                                    formColumns.Add(copy);
                                }
                            }
                        }
                        operate.SetColumns(formColumns);
                    }
                    else
                    {
                        // On the detail side, only the linked bbya column is defaulted to Yes. The
                        // operate gets a single sub form carrying the linked columns.
                        foreach (SysSetColumn column in linkedColumns)
                        {
                            if (column.Name == ResourceKeys.bbya())
                            {
                                column.SetDefaultYesNo(DefaultYesNo.Yes);
                            }
                        }
                        subFormCreate.LinkedColumns = linkedColumns;
                        operate.SubForms = new List<SubFormCreate>() { subFormCreate };
                    }
                }
                return pairs;
            }

            /// <summary>
            /// A column counts as linked when one entry has the alqb extra text and a field format
            /// equal to the column's SNO.
            /// </summary>
            private bool IsLinkedColumn(List<SysSetColumn> columns, string columnSno)
            {
                foreach (SysSetColumn column in columns)
                {
                    if (column.GetExtraText() == ResourceKeys.alqb() && column.GetFieldFormat() == columnSno)
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Appends tableName to the usage list of column, creating the list on first use.
            /// </summary>
            private void AddUsage(Dictionary<string, List<string>> usage, string column, string tableName)
            {
                if (usage.ContainsKey(column))
                {
                    usage[column].Add(tableName);
                    return;
                }
                usage.Add(column, new List<string>() { tableName });
            }

            /// <summary>
            /// Returns the table's loaded column list, and loads it through SetTableService only
            /// when it is null or empty. The list is stored on the table object, so later calls
            /// reuse it.
            /// </summary>
            internal static List<SysSetColumn> GetColumns(SysSetTable table, StringBuilder log)
            {
                if (table.ColumnList != null && table.ColumnList.Count > 0)
                {
                    return table.ColumnList;
                }
                new SetTableService().LoadColumns(AppEnvironment.CultureTag, table, ref log);
                return table.ColumnList;
            }

            /// <summary>
            /// Builds a one-line summary for the report: key column, sort column, link column and
            /// key-link source and target. Each part uses a fixed placeholder text when it is
            /// empty. DetailStatement must already be parsed.
            /// </summary>
            internal string Describe()
            {
                string text = ResourceKeys.aiym();
                if (string.IsNullOrEmpty(KeyColumn))
                {
                    text += ResourceKeys.bntf();
                }
                else
                {
                    text = text + ResourceKeys.bntg() + KeyColumn;
                }
                if (string.IsNullOrEmpty(SortColumn))
                {
                    text += ResourceKeys.bnth();
                }
                else
                {
                    text = text + ResourceKeys.bnti() + SortColumn;
                }
                if (string.IsNullOrEmpty(LinkColumn))
                {
                    text += ResourceKeys.bntj();
                }
                else
                {
                    text = text + ResourceKeys.bntk() + LinkColumn;
                }
                if (DetailStatement.HasKeyLink)
                {
                    text = text + ResourceKeys.bntl() + DetailStatement.KeySource + ResourceKeys.aiym() + DetailStatement.KeyTarget;
                }
                else
                {
                    text += ResourceKeys.bntm();
                }
                return text;
            }
        }
    }
}
