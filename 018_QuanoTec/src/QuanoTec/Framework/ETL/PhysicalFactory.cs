/*
 * Reads, compares and changes the physical structure of database tables described by SysSetTable
 * and SysSetColumn models, for SQLite, MySQL and SQL Server, with Access used only in the
 * existence check. The schema readers (QuerySchemaTable, then FillTableSchema, reached through
 * FillTableBySchema and its variants) turn a database schema table into column models.
 * CompareTable diffs two column lists and marks each returned column Created=true when it exists
 * on both sides but differs, or Created=false when it exists only in the first table. AlterTable,
 * AlterTableWithFlag and ApplyColumnChanges act on that flag by dropping, adding or modifying
 * columns one statement at a time. On SQLite, AlterTable always, and AlterTableWithFlag when
 * needed, recreate the table through RebuildTable instead. Most methods report failure by
 * appending text to the caller's StringBuilder and returning false, and each database call creates
 * a fresh provider, so the class keeps no state between calls.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;

using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;

using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Framework;
using QuanoTec.Framework.ADO;
using QuanoTec.Util.Com;

using Microsoft.Data.Sqlite;

using Storage;
using Services;
using Utilities;
using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.Framework.ETL
{

    /// <summary>
    /// 物理工厂模块
    /// </summary>
    public static class PhysicalFactory
    {

        internal const string DbFileExtension = ".db";


        /// <summary>
        /// 修改一个表
        /// </summary>
        /// <param name="table">将要修改的表</param>
        /// <param name="database">表所对应的数据库</param>
        /// <param name="sbrMsg">消息框</param>
        /// <returns></returns>
        internal static bool AlterTable(SysSetTable table, SysSetDatabase database, ref StringBuilder sbrMsg)
        {
            // Both guards report through sbrMsg and return false before any schema query runs. A
            // null database can only be identified by the table's DbSNO, so that value goes into
            // the message.
            if (database == null)
            {
                sbrMsg.AppendLine(ResourceKeys.apoe() + table.DbSNO + ResourceKeys.apof());
                return false;
            }
            if (!database.IsEnabled)
            {
                sbrMsg.AppendLine(ResourceKeys.apoe() + database.Name + ResourceKeys.apog());
                return false;
            }
            // A fresh table carrying only the model's Name is filled from the live schema, so
            // tablePhy holds the physical columns. FillTableSchema appends to ColumnList, which is
            // why a new instance is used instead of the model itself.
            SysSetTable tablePhy = new SysSetTable();
            tablePhy.Name = table.Name;
            if (!FillTableBySchema(ref tablePhy, database, null, ref sbrMsg, false, false)) { return false; }
            // The physical table is passed first. Physical columns the model lacks come back with
            // Created=false, and columns present on both sides with a difference come back with
            // Created=true. The result is then reduced to physical prop types.
            List<SysSetColumn> compareColumns = PhysicalFactory.BeforeToDbColumns(CompareTable(tablePhy, table, database.DbType, ref sbrMsg));


            // SQLite always takes the rebuild path here. The table is recreated from the model's
            // columns and matching data is copied over, instead of running per-column statements.
            if (database.DbType == DatabaseType.SQLite) { return PhysicalFactory.RebuildTable(table, tablePhy, database, sbrMsg); }

            // On other databases only the Created=false entries (physical columns absent from the
            // model) lead to statements. Changed columns are passed along too, but
            // AddColumnIfMissing does nothing for them.
            return PhysicalFactory.ExecColumnStatements(compareColumns, table.PhysicalTableName, database, sbrMsg);
        }

        /// <summary>
        /// 创建列
        /// </summary>
        /// <param name="lstColumn">列列表</param>
        /// <param name="tablePhyName">表物理名</param>
        /// <param name="database">数据库</param>
        /// <param name="sbrMsg">反馈信息</param>
        /// <returns>是否成功</returns>
        internal static bool ExecColumnStatements(List<SysSetColumn> lstColumn, string tablePhyName, SysSetDatabase database, StringBuilder sbrMsg)
        {
            // Stops at the first failing column. Statements already run for earlier columns are
            // not undone here.
            foreach (SysSetColumn column in lstColumn)
            {
                if (!AddColumnIfMissing(column, tablePhyName, database, sbrMsg)) { return false; }
            }
            return true;
        }
        /// <summary>
        /// Runs the drop-column script from SqlScriptBuilder for a column whose Created flag is
        /// false. For a column flagged Created it does nothing and returns true. In CompareTable
        /// output a false flag marks a column found only in the first table passed in.
        /// </summary>
        internal static bool AddColumnIfMissing(SysSetColumn column, string tablePhyName, SysSetDatabase database, StringBuilder sbrMsg)
        {
            string sql = string.Empty;
            if (!column.Created)
            {
                sql = SqlScriptBuilder.BuildDropColumnScript(tablePhyName, column, database.DbType);
                // An empty script is reported with the same message SqlExec uses for empty
                // statements, and nothing is executed.
                if (string.IsNullOrEmpty(sql)) { sbrMsg.AppendLine(ResourceKeys.apoh()); return false; }
                try
                {
                    // Any exception from creating the provider or running the statement becomes a
                    // message naming the table, followed by the exception text.
                    IProvider provider = ProviderFactory.CreateProvider(database);
                    provider.ConnectionString = database.ConnStr;
                    provider.ExecNonQuery(sql);
                }
                catch (Exception ex) { sbrMsg.AppendLine(ResourceKeys.apoi() + tablePhyName + ResourceKeys.aizp() + ex.Message); return false; }
            }
            return true;
        }

        /// <summary>
        /// 修改表(以tableNew为准,保留tablePhy)
        /// </summary>
        /// <param name="table">将要修改的表</param>
        /// <param name="database">表所对应的数据库</param>
        /// <param name="cancelDeleted">取消删除机制</param>
        /// <param name="sbrMsg">消息框</param>
        /// <returns></returns>
        internal static bool AlterTableWithFlag(SysSetTable table, SysSetDatabase database, bool cancelDeleted, ref StringBuilder sbrMsg)
        {
            // Same null and disabled checks as AlterTable, reported with the same messages.
            if (database == null)
            {
                sbrMsg.AppendLine(ResourceKeys.apoe() + table.DbSNO + ResourceKeys.apof());
                return false;
            }
            if (!database.IsEnabled)
            {
                sbrMsg.AppendLine(ResourceKeys.apoe() + database.Name + ResourceKeys.apog());
                return false;
            }
            SysSetTable tablePhy = new SysSetTable();
            tablePhy.Name = table.Name;
            if (!FillTableBySchema(ref tablePhy, database, null, ref sbrMsg, false, false)) { return false; }
            // Here the model comes first. Model columns missing physically come back with
            // Created=false and are to be added. Changed columns come back with Created=true and
            // OldColumn set to the physical definition. Physical-only columns are not returned, so
            // nothing is dropped on this path.
            List<SysSetColumn> compareColumns = PhysicalFactory.BeforeToDbColumns(CompareTable(table, tablePhy, database.DbType, ref sbrMsg));
            // On SQLite a rebuild is chosen as soon as any returned column is a changed one or is
            // NOT NULL. For example, adding one nullable column goes to ApplyColumnChanges, while
            // adding a NOT NULL column or changing a length rebuilds the table.
            if (database.DbType == DatabaseType.SQLite && NeedsTableRebuild(compareColumns)) { return RebuildTable(table, tablePhy, database, sbrMsg); }

            // Adds Created=false columns and alters Created=true ones in list order, stopping at
            // the first failure.
            return ApplyColumnChanges(compareColumns, table.PhysicalTableName, database, sbrMsg);
        }

        /// <summary>
        /// 更改列
        /// </summary>
        /// <param name="columnNew">新列</param>
        /// <param name="columnPhy">旧列</param>
        /// <param name="tablePhyName">表物理名</param>
        /// <param name="database">数据库</param>
        /// <param name="sbrMsg">反馈信息</param>
        /// <returns>是否成功</returns>
        internal static bool AlterColumnForMySql(SysSetColumn columnNew, SysSetColumn columnPhy, string tablePhyName, SysSetDatabase database, StringBuilder sbrMsg)
        {
            // The target definition is taken from columnPhy, and the current physical name from
            // columnNew.PhysicalColumnName; RebuildColumnForSqlite hands columnPhy in the same
            // way, as the replacement column. Database types other than MySQL and SQL Server fall
            // through and return true with nothing executed.
            if (database.DbType == DatabaseType.MySql)
            {
                // A compatible type is altered in place. Otherwise columnNew goes to
                // AddColumnIfMissing, which runs its drop script only when columnNew.Created is
                // false, and columnPhy is then added through AddColumnWithDefault without carrying
                // over old values.
                if (SqlScriptBuilder.IsCompatibleColumnType(columnNew, columnPhy))
                {
                    // oldNullCode holds the requested nullability. When the target is NOT NULL (0)
                    // and the current column allows nulls (columnNew 1), the alter is first sent
                    // with nulls allowed. The column is switched to NOT NULL only after the
                    // follow-up statement has run.
                    int oldNullCode = columnPhy.SupportNullCode;
                    if (oldNullCode == 0 && columnNew.SupportNullCode == 1)
                    {
                        columnPhy.SupportNullCode = 1;
                    }
                    // The script takes the current name from columnNew and every other part of the
                    // definition from columnPhy.
                    string sql = SqlScriptBuilder.BuildAlterColumnScript(tablePhyName, columnNew.PhysicalColumnName, columnPhy, database.DbType);
                    if (!SqlExec(database, sql, tablePhyName, sbrMsg)) { return false; }

                    if (oldNullCode == 0 && columnNew.SupportNullCode == 1)
                    {
                        // Native MySQL type text for the follow-up statement is rebuilt from
                        // columnPhy's type, length, precision and scale.
                        string typeString = SqlScriptBuilder.GetNativeTypeName(columnPhy.ColumnDbType, columnPhy.Length, columnPhy.Precision, columnPhy.Scale, database.DbType);

                        // The follow-up statement is built from resource text around the table
                        // name, the column name and the native type. It runs between the nullable
                        // alter and the final NOT NULL modify.
                        sql = ResourceKeys.apoj() + tablePhyName + ResourceKeys.apok() + columnPhy.PhysicalColumnName + ResourceKeys.ahyg() + typeString;
                        sql += ResourceKeys.aknd() + columnPhy.PhysicalColumnName + ResourceKeys.apou();
                        if (!SqlExec(database, sql, tablePhyName, sbrMsg)) { return false; }

                        // Setting 0 again makes the modify script declare NOT NULL and returns
                        // columnPhy to its requested state. If an earlier step failed, the method
                        // has already returned and columnPhy is left with SupportNullCode 1.
                        columnPhy.SupportNullCode = 0;
                        sql = SqlScriptBuilder.BuildModifyColumnScript(tablePhyName, columnPhy, database.DbType, false);
                        if (!SqlExec(database, sql, tablePhyName, sbrMsg)) { return false; }
                    }
                }
                else
                {
                    if (!AddColumnIfMissing(columnNew, tablePhyName, database, sbrMsg)) { return false; }

                    if (!AddColumnWithDefault(columnPhy, tablePhyName, database, sbrMsg)) { return false; }
                }
            }
            else if (database.DbType == DatabaseType.SqlServer)
            {
                // SQL Server builds a single statement from the table name, the current physical
                // name (columnNew) and the target physical name (columnPhy). No type or
                // nullability change is sent on this branch.
                string sql = ResourceKeys.apnr() + tablePhyName + ResourceKeys.aige() + columnNew.PhysicalColumnName + ResourceKeys.apns() + columnPhy.PhysicalColumnName + ResourceKeys.apol();
                if (!SqlExec(database, sql, tablePhyName, sbrMsg)) { return false; }
            }
            return true;
        }

        /// <summary>
        /// 更改列
        /// </summary>
        /// <param name="columnNew">新列</param>
        /// <param name="columnPhy">旧列</param>
        /// <param name="tablePhyName">表物理名</param>
        /// <param name="database">数据库</param>
        /// <param name="sbrMsg">反馈信息</param>
        /// <returns>是否成功</returns>
        internal static bool RebuildColumnForSqlite(SysSetColumn columnNew, SysSetColumn columnPhy, string tablePhyName, SysSetDatabase database, StringBuilder sbrMsg)
        {
            // On SQLite the whole table is reloaded from the database and rebuilt with one column
            // swapped. Any other database type is handed to AlterColumnForMySql unchanged.
            if (database.DbType == DatabaseType.SQLite)
            {
                // The model name is derived from the physical name by camel-casing and
                // upper-casing the first letter. FillTableBySchema turns that Name back into a
                // physical name, because PhysicalName is empty on these fresh tables.
                string selectTemp = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(tablePhyName));
                // tableSchemaOri receives the live columns, and tableSchemaNew carries the same
                // name with the edited list, so RebuildTable gets both the target and the source
                // layout.
                SysSetTable tableSchemaOri = new SysSetTable();
                tableSchemaOri.Name = selectTemp;
                SysSetTable tableSchemaNew = new SysSetTable();
                tableSchemaNew.Name = selectTemp;

                if (!FillTableBySchema(ref tableSchemaOri, database, null, ref sbrMsg, false, false)) { return false; }

                List<SysSetColumn> NewList = new List<SysSetColumn>();
                // Physical column order is kept. Only the entry whose Name equals columnNew.Name
                // is replaced by columnPhy, and OldColumn is linked to the loaded column so
                // RebuildTable copies data from the old physical name when the names differ.
                foreach (SysSetColumn columnItem in tableSchemaOri.ColumnList)
                {
                    if (columnItem.Name == columnNew.Name)
                    {
                        columnPhy.OldColumn = columnItem;
                        NewList.Add(columnPhy);
                    }
                    else
                    {
                        NewList.Add(columnItem);
                    }
                }
                tableSchemaNew.ColumnList = NewList;
                // If no loaded column matches, the rebuild still runs, with an unchanged column
                // list.
                return PhysicalFactory.RebuildTable(tableSchemaNew, tableSchemaOri, database, sbrMsg);
            }
            else
            {
                return AlterColumnForMySql(columnNew, columnPhy, tablePhyName, database, sbrMsg);
            }
        }

        /// <summary>
        /// 对比两表，产生最终需要修改的对比列 并设置其状态
        /// </summary>
        /// <param name="lstColumn">列集合</param>
        /// <param name="tablePhyName">物理表名</param>
        /// <param name="database">数据库</param>
        /// <param name="sbrMsg">反馈</param>
        /// <returns>是否成功</returns>
        internal static bool ApplyColumnChanges(List<SysSetColumn> lstColumn, string tablePhyName, SysSetDatabase database, StringBuilder sbrMsg)
        {
            string sql = string.Empty;
            int oldNullCode;
            SysSetColumn oldColumn;
            bool isSkipProcess;
            DataTable tbl;
            string strCount, strAuto;
            SysSetColumn cloneColumn;
            // Each entry's Created flag picks the path. True means the column exists and is
            // altered against OldColumn (the physical definition set by CompareTable); false means
            // the column is new and is only added.
            foreach (SysSetColumn column in lstColumn)
            {
                sql = string.Empty;
                if (column.Created)
                {
                    // oldNullCode is the requested nullability of the model column, not the
                    // physical one; the physical flag is oldColumn.SupportNullCode.
                    oldNullCode = column.SupportNullCode;
                    oldColumn = column.OldColumn;
                    // Only compatible old and new types are altered in place; incompatible ones go
                    // to the drop-and-add branch further down.
                    if (SqlScriptBuilder.IsCompatibleColumnType(oldColumn, column))
                    {
                        isSkipProcess = false;

                        // SQL Server special case for a NOT NULL VARCHAR column with KeyType above
                        // 1 (3 is set by the schema readers for non-key flagged or listed columns,
                        // 2 for the synthetic view key) that used to be INT or BIGINT. It is
                        // converted through a staging column instead of a direct type change.
                        if (database.DbType == DatabaseType.SqlServer && oldNullCode == 0 && column.KeyType > 1 && column.ColumnDbType == DbCommonDataType.VARCHAR)
                        {
                            if (oldColumn.DataType == DbCommonDataType.INT || oldColumn.DataType == DbCommonDataType.BIGINT)
                            {
                                // The resource query over the table must return exactly one row.
                                // Its first cell becomes strCount, which later statements append
                                // verbatim; any other row count skips the conversion.
                                sql = ResourceKeys.apom() + tablePhyName + ResourceKeys.aiyr();
                                tbl = QueryDataTable(database, sql);
                                if (tbl.Rows.Count == 1)
                                {
                                    strCount = tbl.Rows[0][0].ToString();
                                    // strAuto is the staging column's physical name. The clone
                                    // copies every other setting from column but is nullable, so
                                    // it can be added to a table that already has rows.
                                    strAuto = ResourceKeys.apon();

                                    cloneColumn = new SysSetColumn();
                                    column.DeepCopy(cloneColumn);
                                    cloneColumn.Name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(strAuto));
                                    cloneColumn.ColumnDbName = strAuto;
                                    cloneColumn.SupportNullCode = 1;
                                    sql = SqlScriptBuilder.BuildAddColumnScript(tablePhyName, cloneColumn, database.DbType, false);

                                    // The conversion is a chain where each step runs only if the
                                    // previous one succeeded. The steps are: add the staging
                                    // column, fill it from the old column, run two table
                                    // statements built with strCount and with the old column name,
                                    // add the new column as nullable, fill it from the staging
                                    // column, make it NOT NULL, run the statement with strCount
                                    // and the new column, and finally the staging-column
                                    // statement, whose result is ignored.
                                    if (SqlExec(database, sql, tablePhyName, sbrMsg))
                                    {
                                        sql = ResourceKeys.apoo() + tablePhyName + ResourceKeys.apok() + strAuto + ResourceKeys.ahyg() + oldColumn.PhysicalColumnName + ResourceKeys.aiym();

                                        if (SqlExec(database, sql, tablePhyName, sbrMsg)
                                            && SqlExec(database, ResourceKeys.apgv() + tablePhyName + ResourceKeys.apop() + strCount, tablePhyName, sbrMsg)
                                            && SqlExec(database, ResourceKeys.apgv() + tablePhyName + ResourceKeys.apoq() + oldColumn.PhysicalColumnName, tablePhyName, sbrMsg))
                                        {
                                            // Adding the column as nullable, filling it, then
                                            // switching to NOT NULL follows the same order as
                                            // AddColumnWithDefault.
                                            column.SupportNullCode = 1;
                                            sql = SqlScriptBuilder.BuildAddColumnScript(tablePhyName, column, database.DbType, false);

                                            if (SqlExec(database, sql, tablePhyName, sbrMsg))
                                            {
                                                sql = ResourceKeys.apoo() + tablePhyName + ResourceKeys.apok() + column.PhysicalColumnName + ResourceKeys.ahyg() + strAuto + ResourceKeys.aiym();

                                                if (SqlExec(database, sql, tablePhyName, sbrMsg))
                                                {
                                                    column.SupportNullCode = 0;
                                                    sql = SqlScriptBuilder.BuildModifyColumnScript(tablePhyName, column, database.DbType, false);

                                                    if (SqlExec(database, sql, tablePhyName, sbrMsg))
                                                    {
                                                        if (SqlExec(database, ResourceKeys.apgv() + tablePhyName + ResourceKeys.apor() + strCount + ResourceKeys.apos() + column.PhysicalColumnName + ResourceKeys.apot(), tablePhyName, sbrMsg))
                                                        {
                                                            SqlExec(database, ResourceKeys.apgv() + tablePhyName + ResourceKeys.apoq() + strAuto, tablePhyName, sbrMsg);

                                                            // isSkipProcess becomes true only after every step
                                                            // up to the strCount statement succeeded. A failure
                                                            // anywhere leaves it false, so the generic modify
                                                            // below still runs on top of whichever steps already
                                                            // went through.
                                                            isSkipProcess = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (isSkipProcess)
                        {
                            continue;
                        }
                        // Physical column nullable but requested NOT NULL (physical 1, requested
                        // 0): the first modify keeps the column nullable, the fill statement runs,
                        // and a second modify then applies NOT NULL.
                        if (oldNullCode == 0 && oldColumn.SupportNullCode == 1)
                        {
                            column.SupportNullCode = 1;
                        }

                        // For every other nullability combination this single modify applies the
                        // full new definition, nullability included.
                        sql = SqlScriptBuilder.BuildModifyColumnScript(tablePhyName, column, database.DbType, false);

                        if (!SqlExec(database, sql, tablePhyName, sbrMsg))
                        {
                            return false;
                        }
                        else
                        {
                            if (oldNullCode == 0 && oldColumn.SupportNullCode == 1)
                            {
                                string dbType = SqlScriptBuilder.GetNativeTypeName(column.ColumnDbType, column.Length, column.Precision, column.Scale, database.DbType);

                                // Same fill statement as in AlterColumnForMySql: resource text
                                // with the table, the column and the native type, then a tail that
                                // names the column a second time.
                                sql = ResourceKeys.apoj() + tablePhyName + ResourceKeys.apok() + column.PhysicalColumnName + ResourceKeys.ahyg() + dbType;
                                sql += ResourceKeys.aknd() + column.PhysicalColumnName + ResourceKeys.apou();

                                if (!SqlExec(database, sql, tablePhyName, sbrMsg))
                                {
                                    return false;
                                }
                                else
                                {
                                    // Restores the requested NOT NULL flag on column and sends the
                                    // final modify; on failure before this point column keeps
                                    // SupportNullCode 1.
                                    column.SupportNullCode = 0;
                                    sql = SqlScriptBuilder.BuildModifyColumnScript(tablePhyName, column, database.DbType, false);

                                    if (!SqlExec(database, sql, tablePhyName, sbrMsg))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Incompatible types: the physical column goes to AddColumnIfMissing,
                        // which runs its drop script only if that object's Created flag is false,
                        // and the new definition is then added. Values of the old column are not
                        // copied.
                        if (!AddColumnIfMissing(oldColumn, tablePhyName, database, sbrMsg))
                        {
                            return false;
                        }
                        else
                        {
                            if (!AddColumnWithDefault(column, tablePhyName, database, sbrMsg))
                            {
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    // Created=false: the column does not exist physically and is only added.
                    if (!AddColumnWithDefault(column, tablePhyName, database, sbrMsg))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 创建列
        /// </summary>
        /// <param name="lstColumn">列列表</param>
        /// <param name="tablePhyName">表物理名</param>
        /// <param name="database">数据库</param>
        /// <param name="sbrMsg">反馈信息</param>
        /// <returns>是否成功</returns>
        internal static bool ApplyColumnList(List<SysSetColumn> lstColumn, string tablePhyName, SysSetDatabase database, StringBuilder sbrMsg)
        {
            // Adds every column in order through AddColumnWithDefault, ignoring Created flags, and
            // stops at the first failure.
            foreach (SysSetColumn column in lstColumn)
            {
                if (!AddColumnWithDefault(column, tablePhyName, database, sbrMsg)) { return false; }
            }
            return true;
        }
        // 内封方法
        internal static bool AddColumnWithDefault(SysSetColumn column, string tablePhyName, SysSetDatabase database, StringBuilder sbrMsg)
        {
            // A NOT NULL column (0) is handled in three steps: it is added as nullable, filled by
            // a resource-built statement with the table, column and native type, and then modified
            // to NOT NULL. A nullable column (1) needs only the add.
            int oldValueHolder = column.SupportNullCode;
            // The column object is changed temporarily. On success it ends with its original 0,
            // but if the add or fill fails it is left at 1.
            if (oldValueHolder == 0) { column.SupportNullCode = 1; }
            String sql = SqlScriptBuilder.BuildAddColumnScript(tablePhyName, column, database.DbType, false);
            if (!SqlExec(database, sql, tablePhyName, sbrMsg))
            {
                return false;
            }
            if (oldValueHolder == 0)
            {
                // Native type text for the current database, rebuilt from DataType, Length,
                // Precision and Scale.
                string dbType = SqlScriptBuilder.GetNativeTypeName(column.ColumnDbType, column.Length, column.Precision, column.Scale, database.DbType);
                sql = ResourceKeys.apoj() + tablePhyName + ResourceKeys.apok() + column.PhysicalColumnName + ResourceKeys.ahyg() + dbType;
                if (!SqlExec(database, sql, tablePhyName, sbrMsg))
                {
                    return false;
                }
                column.SupportNullCode = 0;
                sql = SqlScriptBuilder.BuildModifyColumnScript(tablePhyName, column, database.DbType, false);
                if (!SqlExec(database, sql, tablePhyName, sbrMsg))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 查询数据表
        /// </summary>
        internal static DataTable QueryDataTable(SysSetDatabase database, string sql)
        {
            // Returns the first table of the result set. Provider exceptions are not caught, so
            // they leave ApplyColumnChanges as well.
            IProvider provider = ProviderFactory.CreateProvider(database);
            provider.ConnectionString = database.ConnStr;
            return provider.ExecDataSet(sql).Tables[0];
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        private static bool SqlExec(SysSetDatabase database, string sql, string tablePhyName, StringBuilder sbrMsg)
        {
            // Shared by the column helpers. An empty statement and any provider exception both
            // become a message plus a false result, so callers only chain on the bool. Each call
            // creates its own provider set to database.ConnStr, and a failure midway through a
            // multi-step change does not undo earlier steps.
            if (string.IsNullOrEmpty(sql))
            {
                sbrMsg.AppendLine(ResourceKeys.apoh());
                return false;
            }
            try
            {
                IProvider provider = ProviderFactory.CreateProvider(database);
                provider.ConnectionString = database.ConnStr;
                provider.ExecNonQuery(sql);
            }
            catch (Exception ex)
            {
                sbrMsg.AppendLine(ResourceKeys.apoi() + tablePhyName + ResourceKeys.aizp() + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 以新表结构重建表(保留旧表数据)
        /// </summary>
        /// <param name="tableNew">新表</param>
        /// <param name="tablePhy">物理表</param>
        /// <param name="database">数据库</param>
        /// <param name="sbrMsg">反馈信息</param>
        /// <returns>是否成功</returns>
        internal static bool RebuildTable(SysSetTable tableNew, SysSetTable tablePhy, SysSetDatabase database, StringBuilder sbrMsg)
        {
            // All statements are collected first and sent in one ExecNonQuery call. In order they
            // are: the opening resource statement, a statement pairing the temp name with the
            // physical name, a statement on the physical name, the CREATE for tableNew, the copy
            // into the new table from the temp table, a statement on the temp name, and the
            // closing resource statement.
            List<string> lstSql = new List<string>();
            lstSql.Add(ResourceKeys.apov());
            // The temp name is the apow resource text followed by the table's physical name.
            string tempTableName = ResourceKeys.apow() + tableNew.PhysicalTableName;
            lstSql.Add(ResourceKeys.apox() + tempTableName + ResourceKeys.apoy() + tableNew.PhysicalTableName + ResourceKeys.aiyq());
            lstSql.Add(ResourceKeys.apoz() + tableNew.PhysicalTableName + ResourceKeys.aiyq());
            // Only physical prop types are created; virtual, virtual-object, collection and
            // inherited columns are left out.
            List<SysSetColumn> columnList = BeforeToDbColumns(tableNew.ColumnList);
            string createSql = SqlScriptBuilder.BuildCreateTableStatement(tableNew.PhysicalTableName, columnList, database.DbType, false);
            lstSql.Add(createSql);

            List<string> lstTarget = new List<string>();
            List<string> lstSource = new List<string>();
            // Target and source lists are built in step. A new column found by name in the
            // physical table copies from itself. A column whose OldColumn is found there copies
            // from that old physical name. A NOT NULL column with no source gets a resource
            // expression around its native type and name. A nullable new column is left out of the
            // copy.
            foreach (SysSetColumn column in tableNew.ColumnList)
            {
                if (SysSetColumn.FindColumnByName(tablePhy.ColumnList, column.Name) != null)
                {
                    lstTarget.Add(column.PhysicalColumnName);
                    lstSource.Add(column.PhysicalColumnName);
                }
                else if (column.OldColumn != null && !string.IsNullOrEmpty(column.OldColumn.Name) && SysSetColumn.FindColumnByName(tablePhy.ColumnList, column.OldColumn.Name) != null)
                {
                    lstTarget.Add(column.PhysicalColumnName);
                    lstSource.Add(column.OldColumn.PhysicalColumnName);
                }
                else if (column.GetNotNullable())
                {
                    string dbType = SqlScriptBuilder.GetNativeTypeName(column.ColumnDbType, column.Length, column.Precision, column.Scale, database.DbType);
                    lstTarget.Add(column.PhysicalColumnName);
                    lstSource.Add(ResourceKeys.aiym() + dbType + ResourceKeys.aknl() + column.PhysicalColumnName);
                }
            }
            // Example: new columns Id, Title (OldColumn Name) and a nullable new Note give targets
            // Id and Title, and sources Id and the old Name column, with Note absent from both
            // lists.
            string insertSql = ResourceKeys.appa() + tableNew.PhysicalTableName + ResourceKeys.aiwz() + string.Join(ResourceKeys.aixa(), lstTarget) + ResourceKeys.appb() + string.Join(ResourceKeys.aixa(), lstSource) + ResourceKeys.apia() + tempTableName + ResourceKeys.aiyq();
            lstSql.Add(insertSql);
            lstSql.Add(ResourceKeys.apoz() + tempTableName + ResourceKeys.aiyq());
            lstSql.Add(ResourceKeys.appc());
            try
            {
                IProvider provider = ProviderFactory.CreateProvider(database);
                provider.ConnectionString = database.ConnStr;
                // Any failing statement in the batch is reported under tableNew.Name with the
                // exception text, and false is returned.
                provider.ExecNonQuery(lstSql.ToArray());
            }
            catch (Exception ex)
            {
                sbrMsg.AppendLine(ResourceKeys.apoi() + tableNew.Name + ResourceKeys.aizp() + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 过滤掉不对应物理列的列(虚拟、虚拟对象、集合、继承)
        /// </summary>
        /// <param name="columnList">列集合</param>
        /// <returns>物理列集合</returns>
        public static List<SysSetColumn> BeforeToDbColumns(List<SysSetColumn> columnList)
        {
            // Returns a new list holding the same column objects in their original order; an empty
            // input gives an empty list. Every PropType other than Virtual, VirtualObject,
            // Collection and Inherit is kept.
            List<SysSetColumn> lstResult = new List<SysSetColumn>();
            foreach (SysSetColumn column in columnList)
            {
                if (column.PropType != EntityPropType.Virtual && column.PropType != EntityPropType.VirtualObject && column.PropType != EntityPropType.Collection && column.PropType != EntityPropType.Inherit)
                {
                    lstResult.Add(column);
                }
            }
            return lstResult;
        }

        /// <summary>
        /// Checks CompareTable output for SQLite. Any changed column (Created) or any column with
        /// SupportNullCode 0 forces a rebuild; an empty list returns false. Example: only a new
        /// nullable column gives false, and a new NOT NULL column gives true.
        /// </summary>
        private static bool NeedsTableRebuild(List<SysSetColumn> lstColumn)
        {
            foreach (SysSetColumn column in lstColumn)
            {
                if (column.Created)
                {
                    return true;
                }
                if (column.SupportNullCode == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 以物理表为准, 将物理表中新增的列合并到表中
        /// </summary>
        internal static bool MergePhysicalColumns(SysSetTable table, SysSetDatabase database, ref StringBuilder sbrMsg)
        {
            // The physical table is diffed against the model with the physical side first. As a
            // result, only physical columns the model lacks come back with Created=false.
            SysSetTable tablePhy = new SysSetTable();
            tablePhy.Name = table.Name;
            if (!FillTableBySchema(ref tablePhy, database, null, ref sbrMsg, false, false)) { return false; }
            // Default columns from SqlScriptBuilder.ResetColumns are appended to the model before
            // the comparison, so matching physical columns are not returned as missing.
            List<SysSetColumn> lstDefault = new List<SysSetColumn>();
            SqlScriptBuilder.ResetColumns(ref lstDefault, false);
            table.ColumnList.AddRange(lstDefault);
            List<SysSetColumn> compareColumns = CompareTable(tablePhy, table, database.DbType, ref sbrMsg);
            // The model's column list is replaced, not merged. Afterwards it holds only the
            // physical-only columns, each with a new GUID SerialNo and the table's SerialNo as
            // TableSNO; columns found on both sides, changed or not, are dropped from the list.
            table.ColumnList.Clear();
            foreach (SysSetColumn column in compareColumns)
            {
                if (!column.Created)
                {
                    column.SerialNo = AppEnvironment.NewGuidString();
                    column.TableSNO = table.SerialNo;
                    table.ColumnList.Add(column);
                }
            }
            return true;
        }

        /// <summary>
        /// 对比两表, 返回新增或发生变化的列
        /// </summary>
        public static List<SysSetColumn> CompareTable(SysSetTable tableNew, SysSetTable tablePhy, DatabaseType dbType, ref StringBuilder sbrMsg)
        {
            // Checks every tableNew column against every tablePhy column by case-insensitive Name.
            // Unmatched columns are returned with Created=false. Matched columns are returned only
            // when a tracked property differs, with Created=true and OldColumn set to the physical
            // column. The returned objects are tableNew's own instances, so their Created and
            // OldColumn fields change in place.
            List<SysSetColumn> lstResult = new List<SysSetColumn>();
            foreach (SysSetColumn columnNew in tableNew.ColumnList)
            {
                bool isNew = true;
                foreach (SysSetColumn columnPhy in tablePhy.ColumnList)
                {
                    if (string.Compare(columnNew.Name, columnPhy.Name, true) == 0)
                    {
                        isNew = false;
                        // Tracked differences: DataType; SupportNullCode; MinValue and MaxValue
                        // for KeyType 1; Length, Precision and Scale for DECIMAL; and Length for
                        // VARCHAR and CHAR. Example: VARCHAR 50 against 100 counts as a change,
                        // while INT length 4 against 10 does not, since length is only compared
                        // for character and decimal types.
                        bool typeChanged = columnNew.DataType != columnPhy.DataType;
                        bool nullChanged = columnNew.SupportNullCode != columnPhy.SupportNullCode;
                        bool identityChanged = columnNew.KeyType == 1 && columnNew.KeyType == 1 && (columnNew.MinValue != columnPhy.MinValue || columnNew.MaxValue != columnPhy.MaxValue);
                        bool decimalChanged = columnNew.DataType == DbCommonDataType.DECIMAL && (columnNew.Length != columnPhy.Length || columnNew.Precision != columnPhy.Precision || columnNew.Scale != columnPhy.Scale);
                        bool lengthChanged = (columnNew.DataType == DbCommonDataType.VARCHAR || columnNew.DataType == DbCommonDataType.CHAR) && columnNew.Length != columnPhy.Length;
                        // All five flags are already computed, so the non-short-circuit | gives
                        // the same result as ||.
                        if (typeChanged | nullChanged | identityChanged | decimalChanged | lengthChanged)
                        {
                            columnNew.Created = true;
                            columnNew.OldColumn = columnPhy;
                            lstResult.Add(columnNew);
                        }
                    }
                }
                // The inner loop does not stop at the first match, so a tablePhy holding two names
                // that differ only by case can add the same columnNew to the result twice.
                if (isNew)
                {
                    columnNew.Created = false;
                    lstResult.Add(columnNew);
                }
            }
            return lstResult;
        }

        #region 创建\修改\删除表(Start)

        /// <summary>
        /// 执行sql语句
        /// </summary>
        /// <param name="database">数据库</param>
        /// <param name="sql">sql语句</param>
        /// <param name="sbrMsg">执行sql语句时可能产生的消息</param>
        /// <returns>成功 true,失败 false</returns>
        public static bool ExecSql(SysSetDatabase database, StringBuilder sql, StringBuilder sbrMsg)
        {
            // Passes the builder's current text to the string overload.
            return ExecSql(database, sql.ToString(), sbrMsg);
        }
        public static bool ExecSql(SysSetDatabase database, string sql, StringBuilder sbrMsg)
        {
            // Unlike the other helpers in this class, this overload does not assign
            // database.ConnStr to the provider and uses it as CreateProvider returns it. Errors
            // are reported with the appd prefix and a false result.
            try
            {
                IProvider provider = ProviderFactory.CreateProvider(database);
                provider.ExecNonQuery(sql);
                return true;
            }
            catch (Exception ex)
            {
                sbrMsg.AppendLine(ResourceKeys.appd() + ex.Message);
                return false;
            }
        }

        #endregion

        #region 创建表
        internal static bool CreateTable(SysSetTable table, SysSetDatabase database, bool canReady, ref StringBuilder sbrMsg)
        {
            // canReady is passed unchanged to BuildCreateTableStatement, and only physical prop
            // types become columns.
            if (database == null)
            {
                sbrMsg.AppendLine(ResourceKeys.apoe() + table.DbSNO + ResourceKeys.apof());
                return false;
            }
            if (!database.IsEnabled)
            {
                sbrMsg.AppendLine(ResourceKeys.apoe() + database.Name + ResourceKeys.apog());
                return false;
            }
            List<SysSetColumn> columnList = PhysicalFactory.BeforeToDbColumns(table.ColumnList);
            String sql = SqlScriptBuilder.BuildCreateTableStatement(table.PhysicalTableName, columnList, database.DbType, canReady);
            // An empty script is reported with appe instead of being sent.
            if (string.IsNullOrEmpty(sql))
            {
                sbrMsg.AppendLine(ResourceKeys.appe());
                return false;
            }
            try
            {
                IProvider provider = ProviderFactory.CreateProvider(database);
                provider.ConnectionString = database.ConnStr;
                provider.ExecNonQuery(sql);
                return true;
            }
            catch (Exception ex)
            {
                // Unlike the column helpers, the failure message here carries no table name.
                sbrMsg.AppendLine(ResourceKeys.apoi() + ex.Message);
                return false;
            }
        }
        #endregion

        #region 删除表
        /// <summary>
        /// Runs the script from SqlScriptBuilder.BuildDropTableScript for the given physical name.
        /// A null database (appf) and an empty script (appg) are reported before any connection is
        /// made.
        /// </summary>
        internal static bool ExecNamedStatement(string physicalTableName, SysSetDatabase database, ref StringBuilder sbrMsg)
        {
            if (database == null)
            {
                sbrMsg.AppendLine(ResourceKeys.appf());
                return false;
            }
            String sql = SqlScriptBuilder.BuildDropTableScript(database.DbType, physicalTableName);
            if (string.IsNullOrEmpty(sql))
            {
                sbrMsg.AppendLine(ResourceKeys.appg());
                return false;
            }
            try
            {
                IProvider provider = ProviderFactory.CreateProvider(database);
                provider.ConnectionString = database.ConnStr;
                provider.ExecNonQuery(sql);
            }
            catch (Exception ex)
            {
                sbrMsg.AppendLine(ResourceKeys.apoi() + ex.Message);
                return false;
            }
            return true;
        }
        #endregion

        #region 删除视图
        /// <summary>
        /// Same guard, build and execute pattern as ExecNamedStatement, but the script comes from
        /// SqlScriptBuilder.BuildPrimaryKeyScript for the table name and database type.
        /// </summary>
        internal static bool ExecNamedAlterStatement(string physicalTableName, SysSetDatabase database, ref StringBuilder sbrMsg)
        {
            if (database == null)
            {
                sbrMsg.AppendLine(ResourceKeys.appf());
                return false;
            }
            String sql = SqlScriptBuilder.BuildPrimaryKeyScript(physicalTableName, database.DbType);
            if (string.IsNullOrEmpty(sql))
            {
                sbrMsg.AppendLine(ResourceKeys.appg());
                return false;
            }
            try
            {
                IProvider provider = ProviderFactory.CreateProvider(database);
                provider.ConnectionString = database.ConnStr;
                provider.ExecNonQuery(sql);
            }
            catch (Exception ex)
            {
                sbrMsg.AppendLine(ResourceKeys.apoi() + ex.Message);
                return false;
            }
            return true;
        }
        #endregion

        #region 表,视图的存在判断

        /// <summary>
        /// 判断视图是否存在
        /// </summary>
        /// <param name="physicalTableName">物理视图名</param>
        /// <param name="database">数据库连接对象</param>
        /// <param name="sbrMsg">异常时的反馈信息</param>
        /// <returns>是或否</returns>
        internal static bool RequireViewExists(string physicalTableName, SysSetDatabase database, ref StringBuilder sbrMsg)
        {
            // Loads the full view list from the database on every call and compares names
            // case-insensitively. A missing view is reported with apph; query exceptions from
            // GetAllViews are not caught.
            if (database == null)
            {
                sbrMsg.AppendLine(ResourceKeys.appf());
                return false;
            }
            if (!PhysicalFactory.ContainsNameIgnoreCase(PhysicalFactory.GetAllViews(database), physicalTableName))
            {
                sbrMsg.AppendLine(ResourceKeys.apph());
                return false;
            }
            return true;
        }

        /// <summary>
        /// 名称是否存在于集合中(不区分大小写)
        /// </summary>
        internal static bool ContainsNameIgnoreCase(List<string> lstName, string name)
        {
            // A null or empty name is never found, and null or empty entries in the list are
            // skipped. Example: ["Orders", null] with "ORDERS" returns true.
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            string lowerName = name.ToLower();
            foreach (string item in lstName)
            {
                if (!string.IsNullOrEmpty(item) && lowerName == item.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 判断物理表名是否已经存在数据库中
        /// </summary>
        /// <param name="tablePhyName">物理表名</param>
        /// <param name="isExisted">输出的表/视图名是否存在于数据库中</param>
        /// <param name="database">数据库</param>
        /// <param name="sbrMsg">信息反馈</param>
        /// <returns>是否成功</returns>
        internal static bool CheckTableExists(string tablePhyName, out bool isExisted, SysSetDatabase database, ref StringBuilder sbrMsg)
        {
            // isExisted is cleared first, so it reads false on every false return. The return
            // value only says whether the check itself ran.
            isExisted = false;
            // Access reads the provider's schema collection named by appi and filters its
            // DefaultView with a row filter built around the table name. Exceptions on this branch
            // are not caught.
            if (database.DbType == DatabaseType.Access)
            {
                System.Data.DataTable dt = ProviderFactory.CreateProvider(database).GetSchema(ResourceKeys.appi(), null);

                dt.DefaultView.RowFilter = ResourceKeys.appj() + tablePhyName + ResourceKeys.appk();

                isExisted = dt.DefaultView.Count > 0;
                return true;
            }
            // Other databases build a scalar query from the database name in the connection string
            // and the table name; an empty script is reported with appl.
            string curDbName = PhysicalFactory.GetDatabaseNameFromConnStr(database);
            string sql = SqlScriptBuilder.BuildCommentScript(curDbName, tablePhyName, database.DbType);
            if (string.IsNullOrEmpty(sql))
            {
                sbrMsg.AppendLine(ResourceKeys.appl());
                return false;
            }
            try
            {
                // The scalar is converted to int, and any value above 0 means the object exists.
                // An exception is reported and the method falls through to return false.
                int ret = DataConvert.ToInt32(ProviderFactory.CreateProvider(database).ExecScalar(sql));
                isExisted = ret > 0;
                return true;
            }
            catch (Exception ex)
            {
                sbrMsg.AppendLine(ResourceKeys.apoi() + ex.Message);
            }
            return false;
        }
        #endregion

        #region 根据数据库表(视图)结构填写该组件所获得表的数据集

        /// <summary>
        /// 根据数据库表(视图)结构填写该组件所获得表的数据集
        /// </summary>
        /// <param name="table">被修改表的组件</param>
        /// <param name="database">表所对应的数据库</param>
        /// <param name="dictParameter">条件字典</param>
        /// <param name="sbrMsg">输出消息</param>
        /// <returns>是否成功</returns>
        public static bool FillTableBySchema(ref SysSetTable table, SysSetDatabase database, Dictionary<string, object> dictParameter, ref StringBuilder sbrMsg, bool isSqlName = false, bool isFillPyName = false)
        {
            // An empty Name returns false without a message. With isSqlName the Name is treated as
            // SQL text to describe; otherwise the physical name is PhysicalName or, when that is
            // empty, Name normalized with underscores.
            if (string.IsNullOrEmpty(table.Name)) { return false; }

            string select = ResourceKeys.ahpr();
            if (isSqlName)
            {
                select = table.Name;
            }
            else
            {
                select = string.IsNullOrEmpty(table.PhysicalName) ? CaseConverter.NormalizeWithUnderscore(table.Name) : table.PhysicalName;
            }

            // needFetchSchemaOther is true, so on SQLite and MySQL the schema table gets declared
            // sizes or type names added before column models are built.
            DataTable dt = QuerySchemaTable(database, select, dictParameter, isSqlName, true);

            //------------ 获取表信息(视图标识、别名、说明)
            bool isView = false;
            // isView is always false here, so FillTableSchema's view handling (Category and the
            // apps skip) stays off; columns are appended to the table passed in.
            if (!FillTableSchema(dt, select, table, database, isSqlName, isView, sbrMsg, isFillPyName)) { return false; }

            //------------ 获取表信息(但视图不涉及此处处理)
            if (!isSqlName)
            {
                // Descriptions are read only for named tables, not for SQL text, and this lookup
                // does not affect the return value.
                FillTableDescription(select, table, database, isView, sbrMsg);
            }

            return true;
        }
        /// <summary>
        /// 根据数据库表(视图)结构填写该组件所获得表的数据集
        /// </summary>
        /// <param name="table">被修改表的组件</param>
        /// <param name="database">表所对应的数据库</param>
        /// <param name="dictParameter">条件字典</param>
        /// <param name="sbrMsg">输出消息</param>
        /// <returns>是否成功</returns>
        public static bool FillTableBySchemaCore(ref SysSetTable table, SysSetDatabase database, Dictionary<string, object> dictParameter, ref StringBuilder sbrMsg, bool isSqlName = false, bool isFillPyName = false)
        {
            // Same flow as FillTableBySchema, but through the BaseProvider registered for the
            // database. Its FetchSchemaTable, key, identity and description methods replace the
            // SysSetDatabase-based helpers.
            if (string.IsNullOrEmpty(table.Name)) { return false; }

            string sql = ResourceKeys.ahpr();
            if (isSqlName)
            {
                sql = table.Name;
                // For SQL text, parameters matched by the appm pattern are replaced with literal
                // values, but only when the text contains the apnz marker and at least one
                // parameter is supplied. Otherwise the text is sent as it is, and dictParameter is
                // never used for named tables.
                if (sql.Contains(ResourceKeys.apnz()) && dictParameter != null && dictParameter.Count > 0)
                {
                    sql = ReplaceParameters(sql, dictParameter);
                }
            }
            else
            {
                sql = string.IsNullOrEmpty(table.PhysicalName) ? CaseConverter.NormalizeWithUnderscore(table.Name) : table.PhysicalName;
            }

            BaseProvider provider = FrameRegister.GetDatabaseProvider(database);
            DataTable dt = provider.FetchSchemaTable(sql, isSqlName, true);

            //------------ 获取表信息(视图标识、别名、说明)
            bool isView = false;
            if (!FillTableSchema(dt, sql, table, provider, isSqlName, isView, sbrMsg, isFillPyName)) { return false; }


            //------------ 获取表信息(但视图不涉及此处处理)
            if (!isSqlName)
            {
                FillTableDescription(sql, table, provider, isView, sbrMsg);
            }

            return true;
        }

        /// <summary>
        /// The regex pattern and group name come from resources. Each match's group value has
        /// leading and trailing '@' removed and is looked up in dictParameter by exact key.
        /// </summary>
        internal static string ReplaceParameters(string sql, Dictionary<string, object> dictParameter)
        {
            // 定义一个正则表达式，匹配SQL语句中的变量
            Regex regex = new Regex(ResourceKeys.appm());

            // 替换SQL语句中的变量
            if (sql.Contains(ResourceKeys.apnz()) && dictParameter != null && dictParameter.Count > 0)
            {
                return regex.Replace(sql, match =>
                {
                    // 获取变量的值
                    string variable = match.Groups[ResourceKeys.bbon()].Value;

                    variable = variable.Trim('@');

                    string v;
                    if (dictParameter.ContainsKey(variable))
                    {
                        object objv = dictParameter[variable];
                        if (objv != null)
                        {
                            // Strings and other non-numeric objects are wrapped in the aiyr
                            // resource text with single quotes doubled, so O'Neil becomes O''Neil
                            // inside the wrapper. Double, float, int, long and decimal go in
                            // through ToString without wrapping, and a null value becomes the akan
                            // resource text.
                            if (objv is string)
                            {
                                v = ResourceKeys.aiyr() + objv.ToString().Replace("'", "''") + ResourceKeys.aiyr();
                            }
                            else if (objv is double || objv is float || objv is int || objv is long || objv is decimal)
                            {
                                string vs = objv.ToString();
                                v = vs ?? ResourceKeys.ahpr();
                            }
                            else
                            {
                                v = ResourceKeys.aiyr() + (objv.ToString() ?? string.Empty).Replace("'", "''") + ResourceKeys.aiyr();
                            }
                        }
                        else
                        {
                            v = ResourceKeys.akan();
                        }
                    }
                    else
                    {
                        // An unknown key is replaced by the bare name without its '@'; for
                        // example, a match on @x with no x key becomes x.
                        v = variable;
                    }

                    // 如果变量存在，则替换为变量的值，否则保留变量
                    return v;

                });
            }
            else
            {
                // Without the marker or without parameters, the input string is returned
                // unchanged.
                return sql;
            }
        }

        /// <summary>
        /// 根据提供者获取表及列的说明
        /// </summary>
        private static void FillTableDescription(string tableName, SysSetTable table, BaseProvider provider, bool isView, StringBuilder sbrMsg)
        {
            // A non-empty table description overwrites table.Alias. Column descriptions are
            // matched by ApplyColumnAliases, on Category for views and on physical names
            // otherwise.
            string description = provider.FetchTableDescription(tableName);
            if (!string.IsNullOrEmpty(description))
                table.Alias = description;

            ApplyColumnAliases(provider.FetchColumnDescription(tableName), table, isView);
        }

        /// <summary>
        /// Turns each row of a schema table into a SysSetColumn appended to table.ColumnList,
        /// numbering RowNo 10, 20, 30 in row order. Any exception ends the loop, keeps the columns
        /// already appended, writes the message and returns false.
        /// </summary>
        private static bool FillTableSchema(DataTable dt, string tableName, SysSetTable table, BaseProvider provider, bool isSqlName, bool isView, StringBuilder sbrMsg, bool isFillPyName = false)
        {
            try
            {
                //--------------- 列出DataRow和列长度
                string str;
                string TYPENAME = string.Empty;
                string DATATYPE = string.Empty;
                // Picks the type source column. The appn column wins as soon as it is seen;
                // otherwise the aimt column, whose cells hold System.Type values, is used. With
                // neither present TYPENAME stays empty, and every type name is empty.
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    str = dt.Columns[i].ColumnName;
                    if (str == ResourceKeys.appn())
                    {
                        TYPENAME = ResourceKeys.appn();
                        break;
                    }
                    if (str == ResourceKeys.aimt())
                    {
                        DATATYPE = ResourceKeys.aimt();
                    }
                }
                if (string.IsNullOrEmpty(TYPENAME))
                {
                    TYPENAME = DATATYPE;
                }

                // Primary keys are requested from the provider only for named tables; for SQL text
                // lstKeys stays empty.
                List<string> lstKeys = new List<string>();
                if (!isSqlName)
                    lstKeys = provider.GetPrimaryKeyList(tableName);

                //--------------- 列出DataColumn和标识元数据
                int dataTypeRow = 10;
                foreach (DataRow row in dt.Rows)
                {
                    str = Convert.ToString(row[ResourceKeys.appo()]);
                    // Provider-defined system columns are skipped and do not use up a RowNo.
                    if (provider.IsSysColumn(str)) { continue; }

                    string _DataType = string.Empty;
                    if (TYPENAME == ResourceKeys.appn())
                    {
                        _DataType = Convert.ToString(row[TYPENAME]);
                    }
                    else if (TYPENAME == ResourceKeys.aimt())
                    {
                        // An aimt cell holds a Type, and its Name becomes the type text, for
                        // example Int32 for System.Int32.
                        Type t = row[TYPENAME] as Type;
                        if (t != null) { _DataType = t.Name; }
                    }

                    // Length, precision and scale come from the schema table. A precision or scale
                    // of 255 or more counts as none, and any precision above 0 clears Length.
                    // Example: L 17, P 18, S 2 becomes L 0, P 18, S 2; L 8, P 255, S 255 becomes L
                    // 8, P 0, S 0.
                    int _L = DataConvert.ToInt32(row[ResourceKeys.appp()]);
                    int _P = DataConvert.ToInt32(row[ResourceKeys.appq()]);
                    int _S = DataConvert.ToInt32(row[ResourceKeys.appr()]);
                    if (_P >= 255) { _P = 0; }
                    if (_S >= 255) { _S = 0; }
                    if (_P > 0) { _L = 0; }

                    SysSetColumn column = new SysSetColumn();
                    column.SerialNo = AppEnvironment.NewGuidString();
                    // The model name is the provider's ToEntityName with its first letter
                    // upper-cased. The raw name is kept in ColumnDbName only when isFillPyName is
                    // set.
                    column.Name = CaseConverter.UpperFirstLetter(provider.ToEntityName(str));
                    if (isFillPyName) { column.ColumnDbName = str; }
                    // For views the raw name is also kept in Category. Rows whose lower-cased type
                    // name equals apps are dropped before a RowNo is assigned.
                    if (isView)
                    {
                        column.Category = str;
                        if (_DataType != null && _DataType.ToLower() == ResourceKeys.apps())
                        {
                            continue;
                        }
                    }
                    // The type mapper's database type is derived from the provider name: appt
                    // means SQLite, amjq means MySQL, and any other name is handled as SQL Server.
                    DatabaseType dbType = DatabaseType.SqlServer;
                    string strDbType = provider.getProviderName();
                    if (strDbType == ResourceKeys.appt())
                    {
                        dbType = DatabaseType.SQLite;
                    }
                    else if (strDbType == ResourceKeys.amjq())
                    {
                        dbType = DatabaseType.MySql;
                    }
                    DbCommonDataType DbCommonType = DataTypeMapper.ParseDbType(_DataType, dbType, _L, _P, _S);

                    // On SQLite an INT mapping clears precision, so Precision is stored as 0
                    // whatever the schema reported.
                    if (DbCommonType == DbCommonDataType.INT && provider.getProviderName() == ResourceKeys.appt())
                    {
                        _P = 0;
                    }
                    column.DataType = DbCommonType;
                    column.Length = _L;
                    // A type whose lower-cased name equals appu gets a Length of at least 50; for
                    // example, a reported 10 becomes 50 and 80 stays 80.
                    if (_DataType != null && _DataType.ToLower() == ResourceKeys.appu() && column.Length < 50) { column.Length = 50; }
                    column.Precision = _P;
                    column.Scale = _S;

                    // IsKey comes from appw, or from appx when appw is false. A key column gets
                    // KeyType 1 and, for named tables, identity values in MinValue and MaxValue. A
                    // column flagged by appv or listed among the primary keys, but not a key, gets
                    // KeyType 3; all others keep the default.
                    bool IsUniqueKey = DbUtil.GetRowBoolValue(row, ResourceKeys.appv());
                    bool IsKey = DbUtil.GetRowBoolValue(row, ResourceKeys.appw());
                    if (IsKey == false)
                    {
                        IsKey = DbUtil.GetRowBoolValue(row, ResourceKeys.appx());
                    }

                    if (IsUniqueKey || IsKey || lstKeys.Contains(str))
                    {
                        if (IsKey)
                        {
                            column.KeyType = 1;

                            if (!isSqlName)
                            {
                                ZmHash zHash = provider.FetchIdentityInfo(tableName, str);

                                column.MinValue = zHash.GetLongValue(ResourceKeys.appy());
                                column.MaxValue = zHash.GetLongValue(ResourceKeys.appz());
                            }
                        }
                        else
                        {
                            column.KeyType = 3;
                        }
                    }
                    // SupportNullCode is 1 when the schema's apqa flag is true and 0 otherwise;
                    // the rest of this class treats 1 as nullable.
                    column.SupportNullCode = DbUtil.GetRowBoolValue(row, ResourceKeys.apqa()) ? 1 : 0;
                    column.RowNo = dataTypeRow;
                    dataTypeRow += 10;
                    table.ColumnList.Add(column);
                }
                return true;
            }
            catch (Exception exRead)
            {
                sbrMsg.AppendLine(ResourceKeys.apoi() + exRead.Message);
                return false;
            }
        }

        /// <summary>
        /// 按视图结构加载表
        /// </summary>
        internal static bool LoadTableSchema(SysSetTable table, SysSetDatabase database, StringBuilder sbrMsg)
        {
            // Loads a view's columns through the registered provider. Name is derived from
            // ViewName by camel-casing, isView keeps raw names in Category, and descriptions are
            // read afterwards. Columns are appended to whatever table.ColumnList already holds.
            bool isSqlName = false;
            string viewName = table.ViewName;
            table.Name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(viewName));
            bool isView = true;
            BaseProvider provider = FrameRegister.GetDatabaseProvider(database);
            if (!FillTableSchema(provider.FetchSchemaTable(viewName, isSqlName, true), viewName, table, provider, isSqlName, isView, sbrMsg, false)) { return false; }
            FillTableDescription(viewName, table, provider, isView, sbrMsg);
            return true;
        }

        /// <summary>
        /// 按视图结构加载表并判断其实体类型
        /// </summary>
        internal static bool ResolveTableEntityType(SysSetTable table, SysSetDatabase database, StringBuilder sbrMsg)
        {
            // Uses the SysSetDatabase-based schema reader with an empty parameter dictionary, so
            // no parameters are bound. Descriptions are not loaded here.
            Dictionary<string, object> dictParameter = new Dictionary<string, object>();
            bool isSqlName = false;
            string viewName = table.ViewName;
            table.Name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(viewName));
            bool isView = true;
            if (!FillTableSchema(QuerySchemaTable(database, viewName, dictParameter, isSqlName, true), viewName, table, database, isSqlName, isView, sbrMsg, false)) { return false; }

            bool isIrregular = false;
            // The object counts as irregular when its derived physical table name differs from
            // ViewName, or when ViewName is not lower-case underscore style. Each finding is
            // appended to sbrMsg with Append, not AppendLine.
            if (table.PhysicalTableName != table.ViewName || !IsValidTableName(table.ViewName))
            {
                isIrregular = true;
                sbrMsg.Append(ResourceKeys.apqb());
            }
            List<SysSetColumn> lstKeyColumns = new List<SysSetColumn>();
            foreach (SysSetColumn column in table.ColumnList)
            {
                if (column.KeyType > 0)
                {
                    lstKeyColumns.Add(column);
                }
                // Column checks stop after the first irregular column, so at most one column
                // message is written.
                if (!isIrregular)
                {
                    if (column.PhysicalColumnName != column.Category || !IsValidTableName(column.Category))
                    {
                        isIrregular = true;
                        sbrMsg.Append(ResourceKeys.apqc() + column.Category + ResourceKeys.apqd());
                    }
                }
            }
            // Exactly one key column makes the object a Table when regular or a View when
            // irregular. Zero or several key columns make it a CustomView whatever the naming.
            // Example: one key and sys_user style names give Table.
            if (lstKeyColumns.Count == 1)
            {
                if (isIrregular)
                {
                    sbrMsg.Append(ResourceKeys.apqe());
                    table.EntityType = EntityTableType.View;
                }
                else
                {
                    sbrMsg.Append(ResourceKeys.apqf());
                    table.EntityType = EntityTableType.Table;
                }
            }
            else
            {
                sbrMsg.Append(ResourceKeys.apqg());
                table.EntityType = EntityTableType.CustomView;
            }
            return true;
        }

        /// <summary>
        /// 名称是否符合规范(下划线分隔的小写单词)
        /// </summary>
        internal static bool IsValidTableName(string name)
        {
            // Names with underscores need every part to be at least two characters long and to
            // pass IsLowerCaseWord: sys_user passes, a_user fails on 'a', and sys__user or _user
            // fail on the empty part. Names without an underscore only need IsLowerCaseWord.
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            if (name.Contains('_'))
            {
                foreach (string part in name.Split('_'))
                {
                    if (part.Length < 2)
                    {
                        return false;
                    }
                    if (!IsLowerCaseWord(part))
                    {
                        return false;
                    }
                }
            }
            else
            {
                return IsLowerCaseWord(name);
            }
            return true;
        }

        /// <summary>
        /// Rejects an empty word, a word starting with a digit, and any upper-case letter after the
        /// first character. The first character is not checked for case, so User passes and sysUser
        /// fails.
        /// </summary>
        internal static bool IsLowerCaseWord(string word)
        {
            if (string.IsNullOrEmpty(word))
            {
                return false;
            }
            if (char.IsDigit(word[0]))
            {
                return false;
            }
            for (int i = 1; i < word.Length; i++)
            {
                if (char.IsUpper(word[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 根据视图结构填写自定义视图
        /// </summary>
        public static bool FillCustomViewBySchema(SysSetTable table, SysSetDatabase database, List<string> allTableAndViews, StringBuilder sbrMsg)
        {
            // The model name comes from database.ToViewName, given the list of existing tables and
            // views; the view's columns and descriptions are then loaded.
            Dictionary<string, object> dictParameter = new Dictionary<string, object>();
            bool isSqlName = false;
            string viewName = table.ViewName;
            bool isView = true;
            table.Name = database.ToViewName(viewName, allTableAndViews);
            if (!FillTableSchema(QuerySchemaTable(database, viewName, dictParameter, isSqlName, true), viewName, table, database, isSqlName, isView, sbrMsg, false)) { return false; }
            FillTableDescription(viewName, table, database, isView, sbrMsg);

            List<SysSetColumn> lstKeyColumns = new List<SysSetColumn>();
            // Every loaded column is marked Key or Common by its KeyType, and renamed through
            // database.ToColumnName from the raw view name kept in Category.
            foreach (SysSetColumn column in table.ColumnList)
            {
                if (column.KeyType > 0)
                {
                    lstKeyColumns.Add(column);
                    column.CustomType = ColumnCustomType.Key;
                }
                else
                {
                    column.CustomType = ColumnCustomType.Common;
                }
                column.Name = database.ToColumnName(column.Category);
            }
            // With exactly one key column the view is used as is. Otherwise it becomes an
            // insertable CustomView with an extra NOT NULL VARCHAR(300) column named after the
            // database's default key, with KeyType 2, marked Calc. Its parents are all key columns
            // or, when there are none, the first column in the list.
            if (lstKeyColumns.Count == 1)
            {
                table.EntityType = EntityTableType.View;
            }
            else
            {
                table.EntityType = EntityTableType.CustomView;
                table.SetCanInsert(true);
                string keyName = database.DefaultKeyName;
                string keyAlias = database.DefaultKeyAlias;
                SysSetColumn keyColumn = AddVarcharColumn(table, keyName, keyAlias, 300, false);
                keyColumn.KeyType = 2;
                keyColumn.Category = ResourceKeys.amee();
                keyColumn.CustomType = ColumnCustomType.Calc;
                if (lstKeyColumns.Count > 0)
                {
                    keyColumn.SetParentSnos(lstKeyColumns.ToArray());
                }
                else if (table.ColumnList.Count > 0)
                {
                    keyColumn.SetParentSnos(new SysSetColumn[] { table.ColumnList[0] });
                }
            }
            return true;
        }

        /// <summary>
        /// Creates the column through AddNewColumn, which already appends it to table.ColumnList,
        /// and maps nullable to SupportNullCode 1.
        /// </summary>
        internal static SysSetColumn AddVarcharColumn(SysSetTable table, string name, string alias, int length, bool nullable)
        {
            SysSetColumn column = AddNewColumn(table);
            column.Name = name;
            column.Alias = alias;
            column.DataType = DbCommonDataType.VARCHAR;
            column.Length = length;
            column.SupportNullCode = nullable ? 1 : 0;
            return column;
        }

        /// <summary>
        /// Fills base model defaults, uses the SNO.NEW serial marker instead of a GUID, links the
        /// column to table.SerialNo, and appends it to the table before returning.
        /// </summary>
        internal static SysSetColumn AddNewColumn(SysSetTable table)
        {
            SysSetColumn column = new SysSetColumn();
            SetBaseModelDefaults(column);
            column.SerialNo = QuanoTec.Util.Com.SNO.NEW;
            column.TableSNO = table.SerialNo;
            column.IsSystem = false;
            column.SupportNullCode = 0;
            column.Remark = ResourceKeys.ahpr();
            column.PropType = EntityPropType.Single;
            table.ColumnList.Add(column);
            return column;
        }

        /// <summary>
        /// Both timestamps come from separate local DateTime.Now calls. Rows start enabled, with
        /// RowNo 0 and Version 1.
        /// </summary>
        internal static void SetBaseModelDefaults(BasicModelBase model)
        {
            model.CreatedTime = DateTime.Now;
            model.IsEnabled = true;
            model.EditTime = DateTime.Now;
            model.RowNo = 0;
            model.Version = 1;
        }

        /// <summary>
        /// 根据数据库获取表及列的说明
        /// </summary>
        private static void FillTableDescription(string tableName, SysSetTable table, SysSetDatabase database, bool isView, StringBuilder sbrMsg)
        {
            // Gives the same result as the provider overload, but reads descriptions with
            // FetchTableDescription and GetColumnDescriptionMap, which only return data for SQL
            // Server and MySQL.
            string description = FetchTableDescription(tableName, database, ref sbrMsg);
            if (!string.IsNullOrEmpty(description))
                table.Alias = description;

            ApplyColumnAliases(GetColumnDescriptionMap(tableName, database, ref sbrMsg), table, isView);
        }

        /// <summary>
        /// Mirrors the provider overload with a few differences. No system columns are skipped,
        /// names come from ToCamelCase, and the type mapper gets database.DbType directly. Primary
        /// keys come from FetchPrimaryKeys (SQL Server only) and identity values from
        /// FetchIdentitySeed.
        /// </summary>
        private static bool FillTableSchema(DataTable dt, string tableName, SysSetTable table, SysSetDatabase database, bool isSqlName, bool isView, StringBuilder sbrMsg, bool isFillPyName = false)
        {
            try
            {
                string str;
                string TYPENAME = string.Empty;
                string DATATYPE = string.Empty;
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    str = dt.Columns[i].ColumnName;
                    if (str == ResourceKeys.appn())
                    {
                        TYPENAME = ResourceKeys.appn();
                        break;
                    }
                    if (str == ResourceKeys.aimt())
                    {
                        DATATYPE = ResourceKeys.aimt();
                    }
                }
                if (string.IsNullOrEmpty(TYPENAME))
                {
                    TYPENAME = DATATYPE;
                }

                // Outside SQL Server FetchPrimaryKeys returns an empty list, so KeyType then
                // depends only on the schema table's flags.
                List<string> lstKeys = new List<string>();
                if (!isSqlName)
                    lstKeys = FetchPrimaryKeys(tableName, database);

                int dataTypeRow = 10;
                foreach (DataRow row in dt.Rows)
                {
                    str = Convert.ToString(row[ResourceKeys.appo()]);

                    string _DataType = string.Empty;
                    if (TYPENAME == ResourceKeys.appn())
                    {
                        _DataType = Convert.ToString(row[TYPENAME]);
                    }
                    else if (TYPENAME == ResourceKeys.aimt())
                    {
                        Type t = row[TYPENAME] as Type;
                        if (t != null) { _DataType = t.Name; }
                    }

                    int _L = DataConvert.ToInt32(row[ResourceKeys.appp()]);
                    int _P = DataConvert.ToInt32(row[ResourceKeys.appq()]);
                    int _S = DataConvert.ToInt32(row[ResourceKeys.appr()]);
                    if (_P >= 255) { _P = 0; }
                    if (_S >= 255) { _S = 0; }
                    if (_P > 0) { _L = 0; }

                    SysSetColumn column = new SysSetColumn();
                    column.SerialNo = AppEnvironment.NewGuidString();
                    column.Name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(str));
                    if (isFillPyName) { column.ColumnDbName = str; }
                    if (isView)
                    {
                        column.Category = str;
                        if (_DataType != null && _DataType.ToLower() == ResourceKeys.apps())
                        {
                            continue;
                        }
                    }
                    // The database's own type selects the mapping here, instead of a provider
                    // name.
                    DbCommonDataType DbCommonType = DataTypeMapper.ParseDbType(_DataType, database.DbType, _L, _P, _S);
                    if (DbCommonType == DbCommonDataType.INT && database.DbType == DatabaseType.SQLite)
                    {
                        _P = 0;
                    }
                    column.DataType = DbCommonType;
                    column.Length = _L;
                    if (_DataType != null && _DataType.ToLower() == ResourceKeys.appu() && column.Length < 50) { column.Length = 50; }
                    column.Precision = _P;
                    column.Scale = _S;

                    bool IsUniqueKey = DbUtil.GetRowBoolValue(row, ResourceKeys.appv());
                    bool IsKey = DbUtil.GetRowBoolValue(row, ResourceKeys.appw());
                    if (IsKey == false)
                    {
                        IsKey = DbUtil.GetRowBoolValue(row, ResourceKeys.appx());
                    }

                    if (IsUniqueKey || IsKey || lstKeys.Contains(str))
                    {
                        if (IsKey)
                        {
                            column.KeyType = 1;

                            // For named tables the seed and increment default to 1 and 1, unless
                            // SQL Server reports an identity on this column.
                            if (!isSqlName)
                            {
                                Tuple<long, long> identity = FetchIdentitySeed(tableName, str, database, ref sbrMsg);
                                column.MinValue = identity.Item1;
                                column.MaxValue = identity.Item2;
                            }
                        }
                        else
                        {
                            column.KeyType = 3;
                        }
                    }
                    column.SupportNullCode = DbUtil.GetRowBoolValue(row, ResourceKeys.apqa()) ? 1 : 0;
                    column.RowNo = dataTypeRow;
                    dataTypeRow += 10;
                    table.ColumnList.Add(column);
                }
                return true;
            }
            catch (Exception exRead)
            {
                sbrMsg.AppendLine(ResourceKeys.apoi() + exRead.Message);
                return false;
            }
        }

        /// <summary>
        /// 查找数据库表(视图)结构表
        /// </summary>
        /// <param name="strTableOrView">表或视图名</param>
        /// <param name="database">数据库</param>
        /// <param name="dictParameter">采用sql定义的时候的条件参数集合</param>
        /// <param name="isSqlName">true 直接用sql定义信息查 flase 用当前数据库的个性化方法查</param>
        /// <returns>数据库表结构表</returns>
        internal static DataTable QuerySchemaTable(SysSetDatabase database, string strTableOrView, Dictionary<string, object> dictParameter = null, bool isSqlName = false, bool needFetchSchemaOther = false)
        {
            // Builds the query whose reader schema is read. SQL Server uses the apqh prefix and
            // others apqi. Then comes either the SQL text wrapped in aiwz and apqj or the plain
            // name, with apqk appended for SQLite and MySQL.
            StringBuilder sqlSchema = new StringBuilder();
            if (database.DbType == DatabaseType.SqlServer || database.DbType == DatabaseType.SqlServer)
            {
                sqlSchema.Append(ResourceKeys.apqh());
            }
            else
            {
                sqlSchema.Append(ResourceKeys.apqi());
            }

            if (isSqlName)
            {
                sqlSchema.Append(ResourceKeys.aiwz() + strTableOrView + ResourceKeys.apqj());
            }
            else
            {
                sqlSchema.Append(strTableOrView);
            }
            if (database.DbType == DatabaseType.SQLite || database.DbType == DatabaseType.MySql)
            {
                sqlSchema.Append(ResourceKeys.apqk());
            }
            IProvider provider = ProviderFactory.CreateProvider(database);

            // Parameters are bound to the provider instead of being substituted into the text, and
            // only the first query uses them.
            if (dictParameter != null && dictParameter.Count > 0)
            {
                foreach (var item in dictParameter)
                {
                    provider.AddParameter(item.Key, item.Value);
                }
            }

            DataTable tbl = null;
            // The reader is closed right after GetSchemaTable, so only column metadata is taken
            // from this query.
            using (IDataReader reader = provider.ExecDataReader(sqlSchema.ToString()))
            {
                tbl = reader.GetSchemaTable();
                reader.Close();
            }
            // 此处特殊处理获取数据类型在sqlite和mysql中无法获取的问题
            if (needFetchSchemaOther && !isSqlName)
            {
                // SQLite: a second resource query lists declared column types, with field 1 the
                // column name and field 2 the declared type. Two rows with the same name would
                // make Dictionary.Add throw.
                if (database.DbType == DatabaseType.SQLite)
                {
                    provider = ProviderFactory.CreateProvider(database);

                    Dictionary<string, string> dictType = new Dictionary<string, string>();
                    using (IDataReader reader = provider.ExecDataReader(ResourceKeys.apql() + strTableOrView + ResourceKeys.aixb()))
                    {
                        while (reader.Read())
                        {
                            dictType.Add(reader.GetString(1), reader.GetString(2));
                        }
                        reader.Close();
                    }

                    foreach (DataRow row in tbl.Rows)
                    {
                        string columnName = DbUtil.GetRowStringValue(row, ResourceKeys.appo());

                        if (dictType.ContainsKey(columnName))
                        {
                            string type = dictType[columnName];
                            // Sizes are parsed from the parentheses of the declared type:
                            // NUMERIC(10,2) sets precision 10 and scale 2, and VARCHAR(40) sets
                            // length 40. A type without parentheses keeps the schema values, and
                            // names are matched case-sensitively. Non-numeric text inside the
                            // parentheses makes Convert.ToInt32 throw.
                            if (type.Contains('(') && type.Contains(')'))
                            {
                                string param = type.Split('(')[1].Split(')')[0].Trim();
                                if (param.Contains(','))
                                {

                                    string[] arrParam = param.Split(',');
                                    int p = Convert.ToInt32(arrParam[0].Trim());
                                    int s = Convert.ToInt32(arrParam[1].Trim());
                                    row[ResourceKeys.appq()] = p;
                                    row[ResourceKeys.appr()] = s;
                                }
                                else
                                {
                                    int l = Convert.ToInt32(param.Trim());
                                    row[ResourceKeys.appp()] = l;
                                }
                            }
                        }
                    }

                }
                else if (database.DbType == DatabaseType.MySql)
                {
                    // MySQL: another resource query returns the column name in field 0 and the
                    // full type in field 1. A new appn column is added to the schema table holding
                    // the type name without its size (varchar(50) becomes varchar), and
                    // FillTableSchema then prefers it as the type source.
                    string sql = ResourceKeys.apqm() + strTableOrView + ResourceKeys.aiym();
                    provider = ProviderFactory.CreateProvider(database);

                    Dictionary<string, string> dictType = new Dictionary<string, string>();
                    using (IDataReader reader = provider.ExecDataReader(sql))
                    {
                        while (reader.Read())
                        {
                            dictType.Add(reader.GetString(0), reader.GetString(1));
                        }
                        reader.Close();
                    }

                    DataColumn dc_ = tbl.Columns.Add(ResourceKeys.appn(), typeof(String));

                    foreach (DataRow row in tbl.Rows)
                    {
                        string columnName = DbUtil.GetRowStringValue(row, ResourceKeys.appo());
                        if (dictType.ContainsKey(columnName))
                        {
                            string type = dictType[columnName];

                            if (type.Contains('('))
                            {//去掉之后的长度部分
                                type = type.Split('(')[0].Trim();
                            }
                            row[dc_] = type;
                        }
                    }

                }
            }
            return tbl;
        }

        /// <summary>
        /// 根据表名和列名，返回自动编号的Seed和Increment
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="column">列名</param>
        /// <param name="database">数据库</param>
        /// <param name="sbrMsg">反馈消息</param>
        /// <returns>长整型的Tuple对象Item1为Autoseed的值 Item2是Autoinc的值 如果不存在自动编号则都返回1</returns>
        private static Tuple<long, long> FetchIdentitySeed(string tableName, string column, SysSetDatabase database, ref StringBuilder sbrMsg)
        {
            // Defaults to seed 1 and increment 1. Only SQL Server queries identity data, and among
            // rows whose name field equals the column case-sensitively, the last one wins.
            long autoSeed = 1;
            long autoInc = 1;

            if (database.DbType == DatabaseType.SqlServer || database.DbType == DatabaseType.SqlServer)
            {
                DataTable tbl = ProviderFactory.CreateProvider(database).ExecDataSet(ResourceKeys.apqn() + tableName + ResourceKeys.apqo()).Tables[0];
                foreach (DataRow item in tbl.Rows)
                {
                    if (DbUtil.GetRowStringValue(item, ResourceKeys.ajsv()) == column)
                    {
                        autoSeed = Convert.ToInt64(item[ResourceKeys.apqp()]);
                        autoInc = Convert.ToInt64(item[ResourceKeys.apqq()]);
                    }
                }
            }
            return new Tuple<long, long>(autoSeed, autoInc);
        }

        /// <summary>
        /// 获得主键列表
        /// </summary>
        /// <param name="strTableName">表名(物理表名)</param>
        /// <param name="database">数据库</param>
        /// <returns>主键列表</returns>
        private static List<string> FetchPrimaryKeys(string strTableName, SysSetDatabase database)
        {
            // Only SQL Server returns key names, read from the apqs field; other databases get an
            // empty list.
            if (database.DbType == DatabaseType.SqlServer || database.DbType == DatabaseType.SqlServer)
            {
                DataTable result = ProviderFactory.CreateProvider(database).ExecDataSet(ResourceKeys.apqr() + strTableName + ResourceKeys.aiyr()).Tables[0];

                List<string> keys = new List<string>();
                foreach (DataRow rowData in result.Rows) { keys.Add((string)rowData[ResourceKeys.apqs()]); }
                return keys;
            }
            else
            {
                return new List<string>();
            }
        }
        /// <summary>
        /// Views and custom views are skipped with success. The table description is written in
        /// update mode when it differs from table.Alias and in create mode when missing. Column
        /// descriptions are synced afterwards, and the table step has no result to check.
        /// </summary>
        internal static bool SyncTableDescription(SysSetTable table, SysSetDatabase database, ref StringBuilder sbrMsg)
        {
            if (table.EntityType == EntityTableType.View || table.EntityType == EntityTableType.CustomView)
            {
                return true;
            }
            string oldTableDesc = PhysicalFactory.FetchTableDescription(table.PhysicalTableName, database, ref sbrMsg);
            if (!string.IsNullOrEmpty(oldTableDesc))
            {
                if (oldTableDesc != table.Alias)
                {
                    PhysicalFactory.ApplyDefaultConstraint(false, table.Alias, table.PhysicalTableName, database, ref sbrMsg);
                }
            }
            else
            {
                PhysicalFactory.ApplyDefaultConstraint(true, table.Alias, table.PhysicalTableName, database, ref sbrMsg);
            }
            return PhysicalFactory.FillColumnsDescription(table, database, ref sbrMsg);
        }

        private static bool FillColumnsDescription(SysSetTable table, SysSetDatabase database, ref StringBuilder sbrMsg)
        {
            // A null or empty map means no column descriptions exist yet, so every physical column
            // is written in create mode.
            Dictionary<string, string> dictColumnDesc = PhysicalFactory.GetColumnDescriptionMap(table.PhysicalTableName, database, ref sbrMsg);

            bool check = true;
            if (dictColumnDesc == null || dictColumnDesc.Count < 1)
            {
                check = false;
            }
            foreach (SysSetColumn column in table.ColumnList)
            {
                // Same exclusion as BeforeToDbColumns: virtual, virtual-object, collection and
                // inherited columns have no physical column.
                if (column.PropType == EntityPropType.Virtual || column.PropType == EntityPropType.VirtualObject || column.PropType == EntityPropType.Collection || column.PropType == EntityPropType.Inherit) { continue; }
                string oldColumnDesc = ResourceKeys.ahpr();
                if (check)
                {
                    // Found with different text means update, found with equal text means nothing,
                    // and not found means create. The method returns true in every case, and
                    // exceptions from ApplyColumnDefinition are not caught here.
                    if (PhysicalFactory.FindDescriptionByName(column.PhysicalColumnName, dictColumnDesc, ref oldColumnDesc))
                    {
                        if (column.Alias != oldColumnDesc)
                        {
                            PhysicalFactory.ApplyColumnDefinition(false, column.DataType, column.Length, column.Precision, column.Scale, column.KeyType, column.Alias, column.PhysicalColumnName, table.PhysicalTableName, database, ref sbrMsg);
                        }
                    }
                    else
                    {
                        PhysicalFactory.ApplyColumnDefinition(true, column.DataType, column.Length, column.Precision, column.Scale, column.KeyType, column.Alias, column.PhysicalColumnName, table.PhysicalTableName, database, ref sbrMsg);
                    }
                }
                else
                {
                    PhysicalFactory.ApplyColumnDefinition(true, column.DataType, column.Length, column.Precision, column.Scale, column.KeyType, column.Alias, column.PhysicalColumnName, table.PhysicalTableName, database, ref sbrMsg);
                }
            }
            return true;
        }

        internal static void ApplyColumnDefinition(bool create, DbCommonDataType columnDataType, int columnL, int columnP, int columnS, int columnKeyType, string columnDescription, string columnPhyName, string tablePhyName, SysSetDatabase database, ref StringBuilder sbrMsg)
        {
            // SQL Server: one statement built from resource pieces, choosing apqv for create and
            // apqu otherwise, with the description (single quotes doubled), the table name and the
            // column name. The type parameters are not used on this branch.
            if (database.DbType == DatabaseType.SqlServer || database.DbType == DatabaseType.SqlServer)
            {
                IProvider provider = ProviderFactory.CreateProvider(database);
                string sql = ResourceKeys.apqt() + (create ? ResourceKeys.apqv() : ResourceKeys.apqu()) + ResourceKeys.aiym();
                sql = sql + ResourceKeys.apqw() + (columnDescription ?? string.Empty).Replace("'", "''") + ResourceKeys.apqx();
                sql = sql + ResourceKeys.apqy() + tablePhyName + ResourceKeys.akhb();
                sql = sql + ResourceKeys.apqz() + columnPhyName + ResourceKeys.akhb();

                provider.ExecNonQuery(sql);
                return;
            }
            if (database.DbType == DatabaseType.MySql)
            {
                // MySQL: the statement carries the column's native type, rebuilt from DataType,
                // Length, Precision and Scale, plus the aphf text for KeyType 1, then the
                // description. Other database types do nothing.
                string typeString = SqlScriptBuilder.GetNativeTypeName(columnDataType, columnL, columnP, columnS, database.DbType);
                if (columnKeyType == 1)
                {
                    typeString += ResourceKeys.aphf();
                }

                IProvider provider = ProviderFactory.CreateProvider(database);
                string sql = ResourceKeys.apgv() + tablePhyName + ResourceKeys.apra() + columnPhyName + ResourceKeys.aiym() + typeString + ResourceKeys.aprb() + (columnDescription ?? string.Empty).Replace("'", "''") + ResourceKeys.akhb();

                provider.ExecNonQuery(sql);
            }
        }

        internal static void ApplyDefaultConstraint(bool create, string tableDesc, string tablePhyName, SysSetDatabase database, ref StringBuilder sbrMsg)
        {
            // Writes tableDesc as the table's description. SQL Server uses the same create/update
            // statement as ApplyColumnDefinition without the column part, and MySQL a table-level
            // statement. Null is sent as empty text with single quotes doubled, and other types do
            // nothing.
            if (database.DbType == DatabaseType.SqlServer || database.DbType == DatabaseType.SqlServer)
            {
                IProvider provider = ProviderFactory.CreateProvider(database);
                string sql = ResourceKeys.apqt() + (create ? ResourceKeys.apqv() : ResourceKeys.apqu()) + ResourceKeys.aiym();
                sql = sql + ResourceKeys.apqw() + (tableDesc ?? string.Empty).Replace("'", "''") + ResourceKeys.apqx();
                sql = sql + ResourceKeys.apqy() + tablePhyName + ResourceKeys.akhb();
                provider.ExecNonQuery(sql);
                return;
            }
            if (database.DbType == DatabaseType.MySql)
            {
                IProvider provider = ProviderFactory.CreateProvider(database);
                string sql = ResourceKeys.apgv() + tablePhyName + ResourceKeys.aprc() + (tableDesc ?? string.Empty).Replace("'", "''") + ResourceKeys.aiyr();
                provider.ExecNonQuery(sql);
            }
        }

        /// <summary>
        /// 按列说明填写列的别名
        /// </summary>
        internal static void ApplyColumnAliases(Dictionary<string, string> dictColumnDesc, SysSetTable table, bool isView)
        {
            // Nothing happens for a null or empty map.
            if (dictColumnDesc == null || dictColumnDesc.Count < 1)
            {
                return;
            }
            foreach (SysSetColumn column in table.ColumnList)
            {
                string columnDesc = ResourceKeys.ahpr();
                string columnName = ResourceKeys.ahpr();
                // Views match on the raw name kept in Category. Tables match on ColumnDbName, or
                // on Name normalized with underscores when ColumnDbName is empty. Matching is
                // case-insensitive, and columns without a description keep their Alias.
                if (isView)
                {
                    columnName = column.Category;
                }
                else
                {
                    columnName = string.IsNullOrEmpty(column.ColumnDbName) ? CaseConverter.NormalizeWithUnderscore(column.Name) : column.ColumnDbName;
                }
                if (FindDescriptionByName(columnName, dictColumnDesc, ref columnDesc))
                {
                    column.Alias = columnDesc;
                }
            }
        }

        /// <summary>
        /// A linear case-insensitive scan that returns the first matching key's value. columnDesc
        /// is left untouched when nothing matches.
        /// </summary>
        private static bool FindDescriptionByName(string columnName, Dictionary<string, string> dictColumnDesc, ref string columnDesc)
        {
            if (dictColumnDesc == null || dictColumnDesc.Count < 1)
                return false;

            string column = columnName.ToLower();
            foreach (string key in dictColumnDesc.Keys)
            {
                if (column == key.ToLower())
                {
                    columnDesc = dictColumnDesc[key];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keys are physical column names and values are descriptions. SQL Server reads the ajsv
        /// and aizf fields, and MySQL reuses the apqm type query with the andx and ajtp fields.
        /// Other types return an empty dictionary without a query, and a repeated name would make
        /// Dictionary.Add throw.
        /// </summary>
        internal static Dictionary<string, string> GetColumnDescriptionMap(string tablePhyName, SysSetDatabase database, ref StringBuilder sbrMsg)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();

            IProvider provider = ProviderFactory.CreateProvider(database);
            string sql = ResourceKeys.ahpr();

            string keyColumnPhyName = ResourceKeys.ahpr();
            string keyColumnDesc = ResourceKeys.ahpr();
            if (database.DbType == DatabaseType.SqlServer || database.DbType == DatabaseType.SqlServer)
            {
                sql = ResourceKeys.aprd();
                sql += ResourceKeys.apre();
                sql = sql + ResourceKeys.aprf() + tablePhyName + ResourceKeys.aiyr();

                keyColumnPhyName = ResourceKeys.ajsv();
                keyColumnDesc = ResourceKeys.aizf();
            }
            else if (database.DbType == DatabaseType.MySql)
            {
                sql = ResourceKeys.apqm() + tablePhyName + ResourceKeys.aiym();

                keyColumnPhyName = ResourceKeys.andx();
                keyColumnDesc = ResourceKeys.ajtp();
            }

            if (!string.IsNullOrEmpty(sql))
            {
                DataTable dt = provider.ExecDataSet(sql).Tables[0];
                foreach (DataRow row in dt.Rows)
                {
                    dict.Add(DbUtil.GetRowStringValue(row, keyColumnPhyName), DbUtil.GetRowStringValue(row, keyColumnDesc));
                }
            }

            return dict;
        }

        /// <summary>
        /// Returns the description from the first row. It returns null when there is no row or the
        /// database type is neither SQL Server nor MySQL. MySQL also needs the schema name taken
        /// from the connection string.
        /// </summary>
        public static string FetchTableDescription(string tableName, SysSetDatabase database, ref StringBuilder sbrMsg)
        {
            if (database.DbType == DatabaseType.SqlServer || database.DbType == DatabaseType.SqlServer)
            {
                DataTable dataTable = ProviderFactory.CreateProvider(database).ExecDataSet(ResourceKeys.aprg() + tableName + ResourceKeys.aiyr()).Tables[0];

                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    return DbUtil.GetRowStringValue(dataTable.Rows[0], ResourceKeys.aizf());
                }
            }
            else if (database.DbType == DatabaseType.MySql)
            {
                string schema = GetDatabaseNameFromConnStr(database);
                DataTable dataTable = ProviderFactory.CreateProvider(database).ExecDataSet(ResourceKeys.aprh() + schema + ResourceKeys.apjq() + tableName + ResourceKeys.aiyr()).Tables[0];

                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    return DbUtil.GetRowStringValue(dataTable.Rows[0], ResourceKeys.apri());
                }
            }

            return null;
        }

        /// <summary>
        /// Splits the connection string on ';' and then '=' into lower-cased trimmed keys and
        /// trimmed values. A value is only the text between the first and second '=', and a
        /// repeated key makes Add throw.
        /// </summary>
        internal static string GetDatabaseNameFromConnStr(SysSetDatabase database)
        {
            Dictionary<string, string> dictValue = new Dictionary<string, string>();
            string[] arrStr = database.ConnStr.Split(';');
            foreach (string item in arrStr)
            {
                if (item.Contains('='))
                {
                    string[] arrKeyValue = item.Split('=');
                    string key = arrKeyValue[0].Trim().ToLower();
                    dictValue.Add(key, arrKeyValue[1].Trim());
                }
            }

            // The apob key is preferred over apoc, and database.Name is used when neither is
            // present. Example: "Server=h; Database=shop" gives the keys server and database.
            if (dictValue.ContainsKey(ResourceKeys.apob()))
            {
                return dictValue[ResourceKeys.apob()];
            }
            else if (dictValue.ContainsKey(ResourceKeys.apoc()))
            {
                return dictValue[ResourceKeys.apoc()];
            }

            return database.Name;
        }
        #endregion

        #region 创建\删除\存在判断数据库

        /// <summary>
        /// 创建数据库
        /// </summary>
        /// <param name="database">数据库</param>
        /// <param name="dbName">物理数据库名</param>
        /// <param name="sbrMsg">消息框</param>
        /// <returns>是否创建成功</returns>
        public static bool CreateDatabase(SysSetDatabase database, string dbName, ref StringBuilder sbrMsg)
        {
            // A null database is reported with aprj before any branch runs.
            if (database == null)
            {
                sbrMsg.AppendLine(ResourceKeys.aprj()); return false;
            }
            // SQLite: the connection string is forced to ReadWriteCreate so opening creates the
            // file. The parent directory is created when missing, and the aprk statement runs on
            // the new connection. Exceptions on this branch are not caught.
            if (database.DbType == DatabaseType.SQLite)
            {
                var connectionBuilder = new SqliteConnectionStringBuilder(database.ConnStr);
                connectionBuilder.Mode = SqliteOpenMode.ReadWriteCreate;
                string physicalPath = connectionBuilder.DataSource;
                FileInfo fiPhysicalPath = new FileInfo(physicalPath);
                if (!Directory.Exists(fiPhysicalPath.DirectoryName))
                {
                    Directory.CreateDirectory(fiPhysicalPath.DirectoryName);
                }
                using (SqliteConnection conn = new SqliteConnection(connectionBuilder.ToString()))
                {
                    conn.Open();
                    string sql = ResourceKeys.aprk();
                    var cmd = conn.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    conn.Close();
                }

            }
            else
            {
                // Other databases run aprl followed by dbName, with aprm appended for MySQL, on a
                // provider using database.ConnStr.
                string sql = ResourceKeys.aprl() + dbName;

                if (database.DbType == DatabaseType.MySql)
                {
                    sql += ResourceKeys.aprm();
                }
                try
                {
                    IProvider provider = ProviderFactory.CreateProvider(database);
                    provider.ConnectionString = database.ConnStr;
                    provider.ExecNonQuery(sql);
                }
                catch (Exception ex) { sbrMsg.AppendLine(ResourceKeys.appd() + ex.Message); return false; }
            }

            return true;
        }

        /// <summary>
        /// 删除数据库
        /// </summary>
        /// <param name="database">数据库</param>
        /// <param name="dbName">物理数据库名</param>
        /// <param name="sbrMsg">消息框</param>
        /// <returns>是否删除成功</returns>
        public static bool DeleteDatabase(SysSetDatabase database, string dbName, ref StringBuilder sbrMsg)
        {
            // Chooses one of three strategies by database type; each returns true when there is
            // nothing to delete.
            if (database == null)
            {
                sbrMsg.AppendLine(ResourceKeys.aprj()); return false;
            }

            // SQLite: the file named by Data Source is deleted if it exists.
            if (database.DbType == DatabaseType.SQLite)
            {
                var connectionBuilder = new SqliteConnectionStringBuilder(database.ConnStr);
                string physicalPath = connectionBuilder.DataSource;

                if (System.IO.File.Exists(physicalPath))
                {
                    System.IO.File.Delete(physicalPath);
                }
            }
            else if (database.DbType == DatabaseType.MySql)
            {
                // MySQL: the aprn lookup must return at least one row before the apro statement is
                // sent; no row counts as success.
                try
                {
                    IProvider provider = ProviderFactory.CreateProvider(database);
                    List<Hashtable> check = provider.ExecHashtableList(ResourceKeys.aprn() + dbName + ResourceKeys.aiyr());
                    if (check == null || check.Count == 0) { return true; }

                    provider.ExecNonQuery(ResourceKeys.apro() + dbName);
                }
                catch (Exception ex)
                {
                    sbrMsg.AppendLine(ResourceKeys.aprp() + dbName);
                    sbrMsg.AppendLine(ex.Message);
                    return false;
                }
            }
            else
            {
                // The remaining types use SqlConnection directly. The file path from the aprr
                // field of the aprq lookup is kept, and a second path is derived from it by
                // replacing aprs with aprt.
                string filePath = string.Empty;
                string fileLogPath = string.Empty;
                try
                {
                    using (SqlConnection conn = new SqlConnection(database.ConnStr))
                    {
                        conn.Open();
                        SqlDataReader rd = new SqlCommand(ResourceKeys.aprq() + dbName + ResourceKeys.aiyr(), conn).ExecuteReader();
                        // When the lookup returns no row, nothing is executed and the method
                        // reports success.
                        if (rd != null && rd.Read())
                        {
                            filePath = rd[ResourceKeys.aprr()].ToString();
                            fileLogPath = filePath.Replace(ResourceKeys.aprs(), ResourceKeys.aprt());
                            rd.Close();

                            // Each value from the apru query becomes an aprv statement executed in
                            // turn. Then the aprw/aprx statement runs, followed by the apry stored
                            // procedure with dbName bound to aprz.
                            SqlCommand cmd = new SqlCommand(ResourceKeys.apru() + dbName + ResourceKeys.apqo(), conn); SqlDataReader rd_ = cmd.ExecuteReader();
                            List<string> sqlList = new List<string>();
                            while (rd_.Read())
                            {
                                sqlList.Add(ResourceKeys.aprv() + rd_[0].ToString());
                            }
                            rd_.Close();

                            if (sqlList.Count > 0)
                            {
                                foreach (string sql in sqlList)
                                {
                                    new SqlCommand(sql, conn).ExecuteNonQuery();
                                }
                            }

                            cmd = new SqlCommand(ResourceKeys.aprw() + dbName + ResourceKeys.aprx(), conn);
                            cmd.CommandType = System.Data.CommandType.Text;
                            cmd.ExecuteNonQuery();

                            cmd = new SqlCommand(ResourceKeys.apry(), conn);
                            SqlParameter prm = new SqlParameter(ResourceKeys.aprz(), SqlDbType.NVarChar);
                            prm.Value = dbName;
                            cmd.Parameters.Add(prm);
                            cmd.CommandType = System.Data.CommandType.StoredProcedure;
                            cmd.ExecuteNonQuery();
                        }
                        if (conn.State != System.Data.ConnectionState.Closed) { conn.Close(); }
                    }
                }

                catch (Exception ex)
                {
                    sbrMsg.AppendLine(ResourceKeys.apsa() + dbName);
                    sbrMsg.AppendLine(ex.Message);
                    return false;
                }

                // After the connection is closed and a 10 ms pause, both files are deleted if they
                // still exist. This part is outside the try, so IO errors escape.
                if (!string.IsNullOrEmpty(filePath))
                {
                    System.Threading.Thread.Sleep(10);
                    if (System.IO.File.Exists(filePath))
                    {
                        System.IO.File.Delete(filePath);
                    }
                    if (System.IO.File.Exists(fileLogPath))
                    {
                        System.IO.File.Delete(fileLogPath);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 判断物理数据库是否存在
        /// </summary>
        /// <param name="database">数据库</param>
        /// <param name="dbName">物理数据库名</param>
        /// <param name="sbrMsg">消息框</param>
        /// <returns>是否存在</returns>
        public static bool ExistDatabase(SysSetDatabase database, string dbName, ref StringBuilder sbrMsg)
        {
            // SQLite checks the Data Source file, MySQL the aprn lookup and other types the aprq
            // lookup, returning false when nothing matches. Query exceptions are not caught.
            if (database == null)
            {
                sbrMsg.AppendLine(ResourceKeys.aprj());
                return false;
            }
            if (database.DbType == DatabaseType.SQLite)
            {
                var connectionBuilder = new SqliteConnectionStringBuilder(database.ConnStr);
                string physicalPath = connectionBuilder.DataSource;
                if (File.Exists(physicalPath))
                {
                    return true;
                }
            }
            else if (database.DbType == DatabaseType.MySql)
            {
                List<Hashtable> check = ProviderFactory.CreateProvider(database).ExecHashtableList(ResourceKeys.aprn() + dbName + ResourceKeys.aiyr());
                if (check != null && check.Count > 0) { return true; }
            }
            else
            {
                IProvider provider = ProviderFactory.CreateProvider(database);
                provider.ConnectionString = database.ConnStr;
                List<Hashtable> check = provider.ExecHashtableList(ResourceKeys.aprq() + dbName + ResourceKeys.aiyr());
                if (check != null && check.Count > 0) { return true; }
            }
            return false;
        }

        #endregion

        #region Tool 一些辅助方法
        /// <summary>
        /// 获得默认库库名(只适用于系统库)
        /// </summary>
        /// <param name="DbType">数据库类型</param>
        /// <param name="curDbName">当前库名</param>
        /// <returns>默认库库名</returns>
        public static string GetDefaultDbName(DatabaseType DbType, string curDbName)
        {
            // SQL Server and MySQL map to fixed resource names, and any other type returns
            // curDbName unchanged.
            switch (DbType)
            {
                case DatabaseType.SqlServer: return ResourceKeys.apsb();
                case DatabaseType.MySql: return ResourceKeys.apsc();
            }
            return curDbName;
        }

        /// <summary>
        /// 获取数据库名
        /// </summary>
        /// <param name="path">sqlite文件物理路径</param>
        /// <returns></returns>
        public static string GetSqliteDbNameByPath(string path)
        {
            // Returns the file name's text before its first dot: /data/app.v2.db gives app, and a
            // name starting with a dot gives an empty string.
            return new System.IO.FileInfo(path).Name.Split('.')[0];
        }
        #endregion

        #region 数据库中的表和 视图相关方法
        /// <summary>
        /// 数据库中的所有表和视图名集合
        /// </summary>
        /// <param name="database">数据库</param>
        /// <returns>数据库中的所有表和视图名集合</returns>
        public static List<string> GetAllTableAndViews(SysSetDatabase database)
        {
            // Views are appended to the list returned for tables, so that list object is modified
            // and then returned.
            BaseProvider pvd_bas = FrameRegister.GetDatabaseProvider(database);
            var lstResult_tables = pvd_bas.GetAllTables();
            var lstResult_views = pvd_bas.GetAllViews();
            lstResult_tables.AddRange(lstResult_views);
            return lstResult_tables;
        }
        /// <summary>
        /// 数据库中的所有表名集合
        /// </summary>
        /// <param name="database">数据库</param>
        /// <returns>数据库中的所有表名集合</returns>
        public static List<string> GetAllTables(SysSetDatabase database)
        {
            // Uses one resource query per type (SQLite, MySQL, Oracle, and apsg for everything
            // else). The first field of each row is cast to string, so a null value throws.
            string sql = ResourceKeys.ahpr();
            if (database.DbType == DatabaseType.SQLite)
            {
                sql = ResourceKeys.apsd();
            }
            else if (database.DbType == DatabaseType.MySql)
            {
                sql = ResourceKeys.apse();
            }
            else if (database.DbType == DatabaseType.Oracle)
            {
                sql = ResourceKeys.apsf();
            }
            else
            {
                sql = ResourceKeys.apsg();
            }

            DataTable dataTable = ProviderFactory.CreateProvider(database).ExecDataSet(sql).Tables[0];

            List<string> lstReturn = new List<string>();
            foreach (DataRow row in dataTable.Rows)
            {
                lstReturn.Add((string)row[0]);
            }

            return lstReturn;
        }

        /// <summary>
        /// 数据库中的所有视图集合
        /// </summary>
        /// <param name="database">数据库</param>
        /// <returns>数据库中的所有视图集合</returns>
        public static List<string> GetAllViews(SysSetDatabase database)
        {
            // Same pattern as GetAllTables, using the view queries.
            string sql = ResourceKeys.ahpr();
            if (database.DbType == DatabaseType.SQLite)
            {
                sql = ResourceKeys.apsh();
            }
            else if (database.DbType == DatabaseType.MySql)
            {
                sql = ResourceKeys.apsi();
            }
            else if (database.DbType == DatabaseType.Oracle)
            {
                sql = ResourceKeys.apsj();
            }
            else
            {
                sql = ResourceKeys.apsk();
            }
            DataTable dataTable = ProviderFactory.CreateProvider(database).ExecDataSet(sql).Tables[0];

            List<string> lstReturn = new List<string>();
            foreach (DataRow row in dataTable.Rows)
            {
                lstReturn.Add((string)row[0]);
            }

            return lstReturn;
        }

        /// <summary>
        /// 重命名列
        /// </summary>
        /// <param name="database">数据库</param>
        /// <param name="oldName">原名</param>
        /// <param name="newName">新名</param>
        /// <param name="sbrMsg">输出文本对象</param>
        /// <returns>是否成功</returns>
        internal static bool ExecDefaultStatement(SysSetDatabase database, string oldName, string newName, StringBuilder sbrMsg)
        {
            // Runs the rename script built from oldName and newName. It returns true whenever no
            // exception is thrown, and exceptions reach the caller.
            string sql = SqlScriptBuilder.BuildRenameColumnForDbScript(oldName, newName, database.DbType);
            ProviderFactory.CreateProvider(database).ExecNonQuery(sql);
            return true;
        }

        /// <summary>
        /// 加载数据库表的结构
        /// </summary>
        /// <param name="database">数据库</param>
        /// <param name="physicalTableName">物理表名</param>
        /// <returns>数据库表结构表 有反馈信息</returns>
        internal static ZmReturnMsg QueryToReturnMsg(SysSetDatabase database, string physicalTableName)
        {
            // Starts from an OK message and adds the provider's result under the apsl key; any
            // exception returns an error message instead.
            var returnMsg = ZmReturnMsg.OkMsg();
            var provider = FrameRegister.GetDatabaseProvider(database);
            try
            {
                provider.CurOpen();
                var result = provider.CurExecHsHashList(physicalTableName);
                returnMsg.Add(ResourceKeys.apsl(), result);
            }
            catch (Exception e) { return ZmReturnMsg.ErrorMsg(e.Message); }
            finally
            {
                // CurClose runs in every case, including after the catch block returns.
                provider.CurClose();
            }
            return returnMsg;
        }
        #endregion
    }
}
