/*
 * Gives upgrade steps a shared toolkit. It has helpers that build SysSetColumn lists, wrappers
 * that create a fresh provider from ProviderFactory for each SQL call, and SyncTableFull, which
 * applies column adds, alters and drops through PhysicalFactory and rebuilds the table on SQLite.
 * A step subclass overrides UpgradeSchema, fills a column list with the Add helpers, hands it to
 * one of the Sync wrappers and runs any follow-up SQL; the steps shown end by calling the base
 * UpgradeSchema. Title is assembled from the virtual getters HasProjectFlag, GetBaseTitle and
 * GetUpgradeTag, so a subclass changes its label by overriding them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Threading;

using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using DallaRen;
using com.jalvanix.ixritec.appcom.common.db;
using System.Linq;
using QuanoTec.AppTools;

namespace QuanoTec.Upgrade
{
    public class UpgradeBase
    {
        private readonly string baseTitle;
        private readonly bool projectFlag;
        /// <summary>
        /// The only mutable field: SetUpgradeTag writes it, GetUpgradeTag reads it, and it forms
        /// the tail of Title.
        /// </summary>
        private string upgradeTag;

        /// <summary>
        /// Every column helper goes through here. CreateColumn makes the column, which is then
        /// named, appended and returned as the same instance, so the caller can keep setting its
        /// type and length.
        /// </summary>
        internal QuanoTec.Sys.Model.SysSetColumn AddColumn(System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> columns, string name)
        {
            QuanoTec.Sys.Model.SysSetColumn column = CreateColumn();
            column.Name = name;
            columns.Add(column);
            return column;
        }

        /// <summary>
        /// Fixes the type to VARCHAR(50) and sets KeyType and SupportNullCode to the literal values
        /// shown; AddCommonColumns uses it for its first column.
        /// </summary>
        internal QuanoTec.Sys.Model.SysSetColumn AddKeyColumn(System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> columns, string name)
        {
            QuanoTec.Sys.Model.SysSetColumn column = AddColumn(columns, name);
            column.DataType = QuanoTec.Sys.Model.DbCommonDataType.VARCHAR;
            column.Length = 50;
            column.KeyType = 2;
            column.SupportNullCode = 0;
            return column;
        }
        /// <summary>
        /// Makes a VARCHAR column whose Length is the given value; for example, length 1000 gives
        /// VARCHAR(1000). The List&lt;string&gt; overload further down builds SQL text instead, and
        /// the compiler picks between them by the type of the first argument.
        /// </summary>
        internal QuanoTec.Sys.Model.SysSetColumn AddNumericAssignment(System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> columns, string name, int length)
        {
            QuanoTec.Sys.Model.SysSetColumn column = AddColumn(columns, name);
            column.DataType = QuanoTec.Sys.Model.DbCommonDataType.VARCHAR;
            column.Length = length;
            return column;
        }
        /// <summary>
        /// Fixed VARCHAR(50); AddPrimaryKeyColumn uses it for Guid keys.
        /// </summary>
        internal QuanoTec.Sys.Model.SysSetColumn AddShortTextColumn(System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> columns, string name)
        {
            return AddNumericAssignment(columns, name, 50);
        }
        internal QuanoTec.Sys.Model.SysSetColumn AddTextColumn(System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> columns, string name)
        {
            QuanoTec.Sys.Model.SysSetColumn column = AddColumn(columns, name);
            column.DataType = QuanoTec.Sys.Model.DbCommonDataType.TEXT;
            return column;
        }
        internal QuanoTec.Sys.Model.SysSetColumn AddIntColumn(System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> columns, string name)
        {
            QuanoTec.Sys.Model.SysSetColumn column = AddColumn(columns, name);
            column.DataType = QuanoTec.Sys.Model.DbCommonDataType.INT;
            return column;
        }
        internal QuanoTec.Sys.Model.SysSetColumn AddBigIntColumn(System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> columns, string name)
        {
            QuanoTec.Sys.Model.SysSetColumn column = AddColumn(columns, name);
            column.DataType = QuanoTec.Sys.Model.DbCommonDataType.BIGINT;
            return column;
        }
        internal QuanoTec.Sys.Model.SysSetColumn AddDateTimeColumn(System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> columns, string name)
        {
            QuanoTec.Sys.Model.SysSetColumn column = AddColumn(columns, name);
            column.DataType = QuanoTec.Sys.Model.DbCommonDataType.DATETIME;
            return column;
        }
        /// <summary>
        /// SerialNo comes from a resource key, and SetNullable(false) runs before any caller sees
        /// the column. A step that needs a column to allow nulls must change that itself.
        /// </summary>
        private QuanoTec.Sys.Model.SysSetColumn CreateColumn()
        {

            QuanoTec.Sys.Model.SysSetColumn column = new QuanoTec.Sys.Model.SysSetColumn()
            {
#pragma warning disable CS0618 // Type or member is obsolete
                SerialNo = global::Core2.ResourceKeys.ahpr(),
#pragma warning restore CS0618 // Type or member is obsolete
            };
            column.SetNullable(false);
            return column;
        }
        internal virtual void UpgradeSchema(App.Export.InstallContext context)
        {

            // Every step that ends with base.UpgradeSchema therefore pauses 100 ms after its own
            // work.
            Thread.Sleep(100);
        }

        /// <summary>
        /// A new provider is created for each call, and only the first table of the returned data
        /// set is used.
        /// </summary>
        internal System.Data.DataTable QueryDataTable(string sql, QuanoTec.Sys.Model.SysSetDatabase database)
        {
            return QuanoTec.Framework.ETL.ProviderFactory.CreateProvider(database).ExecDataSet(sql).Tables[0];
        }

        internal int RunNonQuery(string sql, QuanoTec.Sys.Model.SysSetDatabase database)
        {
            return QuanoTec.Framework.ETL.ProviderFactory.CreateProvider(database).ExecNonQuery(sql);
        }

        /// <summary>
        /// Builds the statement from fixed text pieces. Each parameter name is written twice around
        /// a separator, the pairs are joined, and the where text is appended only when whereStr is
        /// non-empty. Returns true when at least one row is affected.
        /// </summary>
        public virtual bool UpdateByParams(string tableName, TalreViaParamList paramlist, string whereStr, TalreViaParamList whereParamlist, SysSetDatabase database)
        {
            var paramStrList = new List<string>();
            foreach (var item in paramlist)
            {
                paramStrList.Add(item.ParamName + global::Core2.ResourceKeys.aswp()
                    + item.ParamName);
            }

            var continuesb = new StringBuilder();
            if (!string.IsNullOrEmpty(whereStr))
            {
                continuesb.Append(global::Core2.ResourceKeys.aknd()
                    + whereStr);
            }
            string sql = global::Core2.ResourceKeys.apoj()
                + tableName
                + global::Core2.ResourceKeys.apok()
                + string.Join(global::Core2.ResourceKeys.aixa(), paramStrList)
                + global::Core2.ResourceKeys.apuv()
                + continuesb.ToString();

            // The assignment list was built before this point, so where parameters never appear in
            // it. They are added to the caller's paramlist object itself, which holds both sets
            // after the call.
            if (whereParamlist != null && whereParamlist.Count > 0)
                paramlist.AddRange(whereParamlist);

            var pv = QuanoTec.Framework.ETL.ProviderFactory.CreateProvider(database);
            // All parameters, assignment and where alike, are bound to the same provider that
            // executes the statement.
            foreach (TalreViaParam p in paramlist)
            {
                pv.AddParameter(p.ParamName, p.ParamValue);
            }
            return pv.ExecNonQuery(sql) > 0 ? true : false;
        }
        internal System.Data.DataTable QueryTableByName(string condition, QuanoTec.Sys.Model.SysSetDatabase database)
        {
            // The condition is placed verbatim between a fixed prefix and the closing piece that
            // the sibling queries below also use; these queries differ only in the prefix.
            string sql = global::Core2.ResourceKeys.azqn()
                + condition + global::Core2.ResourceKeys.aiyr();
            return QueryDataTable(sql, database);
        }

        internal System.Data.DataTable QueryTableByCode(string condition, QuanoTec.Sys.Model.SysSetDatabase database)
        {
            string sql = global::Core2.ResourceKeys.azqo()
                + condition + global::Core2.ResourceKeys.aiyr();
            return QueryDataTable(sql, database);
        }

        internal System.Data.DataTable QueryTableByTag(string condition, QuanoTec.Sys.Model.SysSetDatabase database)
        {
            string sql = global::Core2.ResourceKeys.azqp()
                + condition + global::Core2.ResourceKeys.aiyr();
            return QueryDataTable(sql, database);
        }

        internal System.Data.DataTable QueryAllTables(QuanoTec.Sys.Model.SysSetDatabase database)
        {
            string sql = global::Core2.ResourceKeys.azqq();
            return QueryDataTable(sql, database);
        }

        internal System.Data.DataTable QueryTableByKey(string condition, QuanoTec.Sys.Model.SysSetDatabase database)
        {
            string sql = global::Core2.ResourceKeys.azqr()
                + condition + global::Core2.ResourceKeys.aiyr();
            return QueryDataTable(sql, database);
        }

        /// <summary>
        /// Returns the first row whose string value in one fixed column equals id by ordinal
        /// comparison. Returns null when no row matches or the table has no rows.
        /// </summary>
        internal System.Data.DataRow FindRowByName(System.Data.DataTable table, string id)
        {
            foreach (System.Data.DataRow row in table.Rows)
            {
                if (QuanoTec.Util.Com.DbUtil.GetRowStringValue(row, global::Core2.ResourceKeys.ajsv()
                    ) == id)
                    return row;
            }
            return null;
        }

        internal void AddAssignment(List<string> assignments, string name, string value)
        {

            var text = value;
            // A null value is replaced by the ahpr text; the entry is then name, separator, text
            // and closing piece joined in that order.
            if (value == null)
                text = global::Core2.ResourceKeys.ahpr();

            assignments.Add(name + global::Core2.ResourceKeys.akne()
                + text + global::Core2.ResourceKeys.akhb()
                );
        }
        /// <summary>
        /// The int is concatenated as is, between its own separator and closing pieces, which
        /// differ from AddAssignment's.
        /// </summary>
        internal void AddNumericAssignment(List<string> assignments, string name, int value)
        {
            assignments.Add(name + global::Core2.ResourceKeys.ahyg()
                + value + global::Core2.ResourceKeys.aiym());
        }

        internal object ExecuteScalar(string sql, QuanoTec.Sys.Model.SysSetDatabase database)
        {
            return QuanoTec.Framework.ETL.ProviderFactory.CreateProvider(database).ExecScalar(sql);
        }

        /// <summary>
        /// Same body as RunNonQuery; returns the provider's affected-row count.
        /// </summary>
        internal int ExecuteNonQuery(string sql, QuanoTec.Sys.Model.SysSetDatabase database)
        {
            return QuanoTec.Framework.ETL.ProviderFactory.CreateProvider(database).ExecNonQuery(sql);
        }


        protected virtual QuanoTec.Sys.Model.SysSetTable FillTableBySchema(string tableName, QuanoTec.Sys.Model.SysSetDatabase runDatabase, StringBuilder sbrMsg)
        {
            SysSetTable st = new SysSetTable
            {
                Name = tableName
            };
            // The factory's boolean result is not used, so a table object is returned either way
            // and callers judge the outcome from its ColumnList.
            QuanoTec.Framework.ETL.PhysicalFactory.FillTableBySchema(ref st, runDatabase, null, ref sbrMsg, false, false);
            return st;
        }

        /// <summary>
        /// Returns false both when the schema read produced no columns and when no column matches
        /// colName.
        /// </summary>
        protected virtual bool HasTableColumn(string tableName, string colName, QuanoTec.Sys.Model.SysSetDatabase runDatabase, StringBuilder sbrMsg)
        {
            SysSetTable st = this.FillTableBySchema(tableName, runDatabase, sbrMsg);
            if (st == null || st.ColumnList.Count < 1)
                return false;

            return SysSetColumn.FindColumnByName(st.ColumnList, colName) != null;
        }

        protected virtual bool ExistTable(string tableName, QuanoTec.Sys.Model.SysSetDatabase runDatabase, StringBuilder sbrMsg)
        {
            bool isExists = false;
            // The name is normalized before the check. Unlike TableExists below, the check's own
            // return value is ignored and only the out flag is returned.
            PhysicalFactory.CheckTableExists(Utilities.CaseConverter.NormalizeWithUnderscore(tableName), out isExists, runDatabase, ref sbrMsg);
            return isExists;
        }

        /// <summary>
        /// Returns null when the schema read gave no columns or none matches colName.
        /// </summary>
        protected virtual SysSetColumn GetTableColumn(string tableName, string colName, SysSetDatabase runDatabase, StringBuilder sbrMsg)
        {
            SysSetTable st = this.FillTableBySchema(tableName, runDatabase, sbrMsg);
            if (st == null || st.ColumnList.Count < 1)
                return null;

            return SysSetColumn.FindColumnByName(st.ColumnList, colName);
        }

        /// <summary>
        /// With a non-empty list, SyncTableFull takes its add-only shortcut and never reads the
        /// schema. With an empty list, non-SQLite databases return true with no work, while SQLite
        /// still reads the table and rebuilds it unchanged.
        /// </summary>
        internal virtual bool SyncTableColumns(string tableName, System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> addColumns, QuanoTec.Sys.Model.SysSetDatabase database, System.Text.StringBuilder log)
        {
            return SyncTableFull(tableName, addColumns,
                new System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn>(),
                new System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn>(),
                database, log);
        }

        internal virtual bool SyncModifiedColumns(string tableName, System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> alterColumns, QuanoTec.Sys.Model.SysSetDatabase database, System.Text.StringBuilder log)
        {
            return SyncTableFull(tableName, new System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn>(),
                alterColumns,
                new System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn>(),
                database, log);

        }

        /// <summary>
        /// The drop list is matched against existing columns by name only.
        /// </summary>
        internal virtual bool SyncDroppedColumns(string tableName, System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> dropColumns, QuanoTec.Sys.Model.SysSetDatabase database, System.Text.StringBuilder log)
        {
            return SyncTableFull(tableName, new System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn>(),
                  new System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn>(),
                  dropColumns,
                  database, log);
        }
        /// <summary>
        /// Combines adds and drops with no alters; once drops are present, the add-only shortcut is
        /// never taken.
        /// </summary>
        internal virtual bool SyncTableChanges(string tableName, System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> addColumns, System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> dropColumns, QuanoTec.Sys.Model.SysSetDatabase database, System.Text.StringBuilder log)
        {
            return SyncTableFull(tableName, addColumns, new System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn>(), dropColumns, database, log);
        }

        /// <summary>
        /// With only add columns, the table schema is never read. On SQLite the table is rebuilt:
        /// dropped columns are removed, altered columns replace their match by name, and added
        /// columns go last. On other databases, adds and alters are applied in one call and then
        /// drops. The result is true only when every applied step succeeds.
        /// </summary>
        internal virtual bool SyncTableFull(string tableName, System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> addColumns, System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> alterColumns, System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> dropColumns, QuanoTec.Sys.Model.SysSetDatabase database, System.Text.StringBuilder log)
        {
            SysSetTable physicalTable = new QuanoTec.Sys.Model.SysSetTable() { Name = tableName };
            SysSetTable newTable = new QuanoTec.Sys.Model.SysSetTable() { Name = tableName };

            bool hasAddSqlList = addColumns.Count > 0;
            bool hasAlterSqlList = alterColumns.Count > 0;
            bool hasDropSqlList = dropColumns.Count > 0;
            // True only when there are adds and nothing else; for example, one add plus one drop
            // gives false and goes on below.
            bool isNew = hasAddSqlList && (!hasAlterSqlList && !hasDropSqlList);
            bool result = true;
            if (isNew)
            {
                return PhysicalFactory.ApplyColumnChanges(addColumns, physicalTable.PhysicalTableName, database, log);
            }
            if (database.DbType == DatabaseType.SQLite)
            {
                // A failed schema read stops here with false, before any change is made.
                if (!PhysicalFactory.FillTableBySchema(ref physicalTable, database, null, ref log, false, false))
                {
                    return false;
                }
                List<SysSetColumn> colList = new List<SysSetColumn>();

                // The existing column order is kept. A column named in dropColumns is left out,
                // otherwise it is replaced by its alter match or kept as read, and a column named
                // in both lists is dropped.
                foreach (var item in physicalTable.ColumnList)
                {
                    var deleteItem = SysSetColumn.FindColumnByName(dropColumns, item.Name);
                    var alterItem = SysSetColumn.FindColumnByName(alterColumns, item.Name);
                    if (deleteItem == null)
                    {
                        if (alterItem != null)
                            colList.Add(alterItem);
                        else
                            colList.Add(item);
                    }

                }
                // Example: existing A, B and C with drop B, alter C and add D give A, the altered
                // C, then D.
                colList.AddRange(addColumns);
                newTable.ColumnList = colList;
                return PhysicalFactory.RebuildTable(newTable, physicalTable, database, log);
            }

            if (hasAddSqlList || hasAlterSqlList)
            {
                // Adds come first in the list, followed by alters.
                List<SysSetColumn> colList = new List<SysSetColumn>();
                colList.AddRange(addColumns);
                if (hasAlterSqlList)
                {
                    if (!PhysicalFactory.FillTableBySchema(ref physicalTable, database, null, ref log, false, false))
                    {
                        return false;
                    }

                    foreach (var item in alterColumns)
                    {
                        // Each alter column is marked Created and linked as OldColumn to the
                        // column read from the database, or to null when no column of that name
                        // exists. These are the caller's own objects and stay changed after the
                        // call.
                        item.Created = true;
                        item.OldColumn = SysSetColumn.FindColumnByName(physicalTable.ColumnList, item.Name);
                        colList.Add(item);
                    }
                }
                result = PhysicalFactory.ApplyColumnChanges(colList, physicalTable.PhysicalTableName, database, log);
            }
            if (hasDropSqlList)
            {
                // ExecColumnStatements is evaluated before result, so drops run even when the add
                // and alter step failed, and any failure makes the final result false.
                result = PhysicalFactory.ExecColumnStatements(dropColumns, physicalTable.PhysicalTableName, database, log) && result;
            }
            return result;
        }

        internal bool CreateTable(string tableName, List<SysSetColumn> columns, SysSetDatabase database, StringBuilder log)
        {
            // Wraps the name and columns in a new table model and returns the factory's result.
            return PhysicalFactory.CreateTable(new SysSetTable() { Name = tableName, ColumnList = columns }, database, false, ref log);
        }

        internal bool TableExists(string tableName, QuanoTec.Sys.Model.SysSetDatabase database, System.Text.StringBuilder log)
        {

            bool exists = false;
            // A failed existence check returns false, the same as a missing table.
            if (!PhysicalFactory.CheckTableExists(Utilities.CaseConverter.NormalizeWithUnderscore(tableName), out exists, database, ref log))
                return false;
            return exists;
        }

        /// <summary>
        /// Appends eight columns in a fixed order: a key VARCHAR(50), INT, VARCHAR(100), INT, two
        /// DATETIME columns, INT, then TEXT, all starting non-nullable.
        /// </summary>
        internal void AddCommonColumns(System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> columns)
        {
            AddKeyColumn(columns, global::Core2.ResourceKeys.axkh()
                );
            AddIntColumn(columns, global::Core2.ResourceKeys.asmk());
            AddNumericAssignment(columns, global::Core2.ResourceKeys.akez(), 100);
            AddIntColumn(columns, global::Core2.ResourceKeys.azqs());
            AddDateTimeColumn(columns, global::Core2.ResourceKeys.azqt());
            AddDateTimeColumn(columns, global::Core2.ResourceKeys.azqu());
            AddIntColumn(columns, global::Core2.ResourceKeys.azqv());
            AddTextColumn(columns, global::Core2.ResourceKeys.azqw());
        }
        /// <summary>
        /// Guid keys become VARCHAR(50), LongIdentity keys become BIGINT, and any other key type
        /// becomes INT.
        /// </summary>
        internal QuanoTec.Sys.Model.SysSetColumn AddPrimaryKeyColumn(System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> columns, string name, QuanoTec.Sys.Model.PrimaryKeyType keyType)
        {
            if (keyType == QuanoTec.Sys.Model.PrimaryKeyType.Guid)
            {
                return AddShortTextColumn(columns, name);
            }
            if (keyType == QuanoTec.Sys.Model.PrimaryKeyType.LongIdentity)
            {
                return AddBigIntColumn(columns, name);
            }
            return AddIntColumn(columns, name);
        }
        internal string FormatKeyValue(object value, QuanoTec.Sys.Model.PrimaryKeyType keyType)
        {
            if (keyType == QuanoTec.Sys.Model.PrimaryKeyType.Guid)
            {
                // Guid values are wrapped in the aiyr piece on both sides; a null value adds
                // nothing between them, since string concatenation treats null as empty.
                return global::Core2.ResourceKeys.aiyr()
                    + value + global::Core2.ResourceKeys.aiyr();
            }
            var n = value == null ? global::Core2.ResourceKeys.ahpr() : value.ToString();
            // Covers a ToString that returns null, so such a value also falls back to the ahpr
            // text.
            if (n == null)
                n = global::Core2.ResourceKeys.ahpr();
            return n;
        }
        internal void ReplaceScriptNames(System.Text.StringBuilder log, QuanoTec.Sys.Global.SysFieldTypeData fieldTypeData, System.Collections.Generic.Dictionary<string, string> nameMap, QuanoTec.Sys.Model.SysSetDatabase database, string filter = "")
        {
            // A null or empty map returns early without touching the database.
            if (nameMap == null || nameMap.Count == 0)
                return;

            // Four passes, one per field dictionary of fieldTypeData: script, script method,
            // script class and package fields. All share the same map, filter and database, and
            // only the class-field pass gives true for the boolean argument.
            QuanoTec.AppTools.ReNameTool.ReplaceNamesInScriptFields(nameMap, fieldTypeData.scriptFieldDic, LanguageType.ZmScript, false,
                global::Core2.ResourceKeys.ajvb(),
                filter, database, log);
            QuanoTec.AppTools.ReNameTool.ReplaceNamesInScriptFields(nameMap, fieldTypeData.scriptMethodFieldDic, LanguageType.ZmScript, false,
                global::Core2.ResourceKeys.azlw(),
                filter, database, log);
            QuanoTec.AppTools.ReNameTool.ReplaceNamesInScriptFields(nameMap, fieldTypeData.scriptClassFieldDic, LanguageType.ZmScript, true,
                global::Core2.ResourceKeys.azlx(),
                filter, database, log);
            QuanoTec.AppTools.ReNameTool.ReplaceNamesInScriptFields(nameMap, fieldTypeData.packageFieldDic, LanguageType.ZmScript, false,
                global::Core2.ResourceKeys.ahwr(),
                filter, database, log);

        }


        public UpgradeBase()
        {
        }

        public virtual string Title
        {
            get
            {

                // Joins the project prefix, a separator, the base title, another separator and the
                // tag; a null tag adds nothing. Every part comes from a virtual member, so
                // subclass overrides take effect.
                return IsProjectTitle + global::Core2.ResourceKeys.azqj()
                    + GetBaseTitle()
                    + global::Core2.ResourceKeys.azqk()
                    + GetUpgradeTag()
                    ;
            }
        }


        public virtual string IsProjectTitle
        {
            get
            {
                // Picks one of two resource texts by HasProjectFlag; InstanceRecordUpgrade returns
                // false here and gets the first.
                if (!HasProjectFlag())
                {
                    return global::Core2.ResourceKeys.azql();
                }
                return global::Core2.ResourceKeys.azqm();
            }
        }


        [System.Runtime.CompilerServices.SpecialName]
        internal virtual string GetBaseTitle()
        {

            return baseTitle;
        }


        [System.Runtime.CompilerServices.SpecialName]
        internal virtual bool HasProjectFlag()
        {
            return projectFlag;
        }


        [System.Runtime.CompilerServices.SpecialName]
        internal virtual string GetUpgradeTag()
        {
            return upgradeTag;
        }


        [System.Runtime.CompilerServices.SpecialName]
        internal virtual void SetUpgradeTag(string tag)
        {
            upgradeTag = tag;
        }
    }
}
