/*
 * Adds columns to a project's business database that metadata rows in the primary database expect
 * but the project database lacks. UpgradeSchema first adds any missing columns on one fixed table.
 * It then collects column names from the primary database's metadata. For every name absent from a
 * second fixed table, it resolves related tables through a chain of lookups, adds the column, and
 * backfills its values with a select-then-update pass keyed by that table's first column.
 * NeedsUpgrade runs the same two checks without changing anything, and CreateUpgradeContext builds
 * the context both paths use.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using App.Export;
using com.jalvanix.ixritec.appcom.common.framework;
using Core;
using DataAccess2;
using Services;
using Utilities;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Upgrade;
using QuanoTec.Util.Com;

namespace App.Layouts
{
    internal class DbDataUpgrade : UpgradeBase
    {
        /// <summary>
        /// When true, UpgradeForeignKeyColumns also registers each new column in the table and form
        /// designer metadata and saves the form with those columns.
        /// </summary>
        bool syncFormDesign;

        internal override bool HasProjectFlag()
        {
            return false;
        }

        /// <summary>
        /// GetUpgradeList in UpgradeTool compares each registered step's GetBaseTitle result with
        /// the current configuration version, so this value is what would place this step in such a
        /// chain.
        /// </summary>
        internal override string GetBaseTitle()
        {
            return Core2.ResourceKeys.bnpu();
        }

        /// <summary>
        /// Carries what was resolved for one missing column from the lookup loop to the backfill
        /// and form-design passes: the column name, the three metadata rows found for it, and the
        /// alias and pick-list value for its designer entry.
        /// </summary>
        private class ColumnUpgradeInfo
        {
            private string columnName;
            public string GetColumnName()//  正常字段  order_id
            {
                return this.columnName;
            }
            public void SetColumnName(string value)
            {
                this.columnName = value;
            }

            private DataRow columnRow;
            private DataRow typeRow;
            private DataRow refRow;

            /// <summary>
            /// The normalized name is both the column's SQL name in the backfill statements and the
            /// field read from each result row, so both uses depend on the same normalization.
            /// </summary>
            public string GetColumnKey()//  正常字段缓冲  order_id
            {
                return CaseConverter.NormalizeWithUnderscore(this.GetColumnName());
            }

            /// <summary>
            /// Source, target and ref keys all read the same resource-keyed field, from the column,
            /// type and ref rows respectively, so they are only meaningful after the lookup loop
            /// has set all three rows.
            /// </summary>
            public string GetSourceKey()//  关联父表名称
            {
                return CaseConverter.NormalizeWithUnderscore(DbUtil.GetRowStringValue(this.GetColumnRow(), Core2.ResourceKeys.ajsv()));
            }

            public string GetTargetKey()//  子表引用对应哪个表
            {
                return CaseConverter.NormalizeWithUnderscore(DbUtil.GetRowStringValue(this.GetTypeRow(), Core2.ResourceKeys.ajsv()));
            }

            public string GetRefKey()//  新表名
            {
                return CaseConverter.NormalizeWithUnderscore(DbUtil.GetRowStringValue(this.GetRefRow(), Core2.ResourceKeys.ajsv()));
            }
            /// <summary>
            /// Holds the first row found by QueryTableByTag for the metadata's table reference, not
            /// a column definition.
            /// </summary>
            public DataRow GetColumnRow()//info
            {
                return this.columnRow;
            }

            internal void SetColumnRow(DataRow value)
            {
                this.columnRow = value;
            }
            /// <summary>
            /// Holds the first row returned by QueryTableByCode for the relation's 'from' name.
            /// </summary>
            public DataRow GetTypeRow()//infoTable
            {
                return this.typeRow;
            }

            internal void SetTypeRow(DataRow value)
            {
                this.typeRow = value;
            }
            /// <summary>
            /// Holds the first row returned by QueryTableByTag for the relation's 'to' name.
            /// </summary>
            public DataRow GetRefRow()//newInfoTable
            {
                return this.refRow;
            }

            internal void SetRefRow(DataRow value)
            {
                this.refRow = value;
            }

            private string alias;
            public string GetAlias()
            {
                return this.alias;
            }

            internal void SetAlias(string value)
            {
                this.alias = value;
            }
            /// <summary>
            /// Metadata value later used to look up the pick list whose serial becomes the designer
            /// column's RefSno.
            /// </summary>
            private string pickValue;
            public string GetPickValue()
            {
                return this.pickValue;
            }

            internal void SetPickValue(string value)
            {
                this.pickValue = value;
            }

        }

        /// <summary>
        /// The fixed-table columns are added first, then missing columns are collected and added,
        /// and only after both does base.UpgradeSchema run. Neither check here is version-gated,
        /// unlike NeedsUpgrade.
        /// </summary>
        internal override void UpgradeSchema(InstallContext context)
        {
            if (this.NeedsTableColumns(context))
            {
                this.AddMissingTableColumns(context);
            }

            // CollectMissingColumns fills this with column name to metadata row, and the same
            // dictionary is handed on so the primary database is not queried twice.
            var dicOldCol = new Dictionary<string, DataRow>();
            if (this.CollectMissingColumns(context, dicOldCol))
            {
                this.UpgradeForeignKeyColumns(context, dicOldCol);
            }
            base.UpgradeSchema(context);
        }
        /// <summary>
        /// Resolves and adds each collected column that the fixed table still lacks, then copies
        /// values into it. A column is dropped without notice if any lookup in the chain returns
        /// null or no rows, so only fully resolved columns reach the schema change and backfill.
        /// </summary>
        void UpgradeForeignKeyColumns(InstallContext context, Dictionary<string, DataRow> dicOldCol)
        {
            var columns = new List<SysSetColumn>();
            var tableInfoName = Core2.ResourceKeys.alfq();
            var table = this.FillTableBySchema(tableInfoName, context.ThemeDatabase, context.LogBuilder);
            // The first entry of BuildSqlTypeText's list is treated as the table's key column, and
            // its physical name keys both the backfill select and every update; an empty list ends
            // the method before any change.
            var model_tableInfo_colList = SysSetColumn.BuildSqlTypeText(table.ColumnList);

            if (model_tableInfo_colList.Count < 1)
            {
                return;
            }

            var model_tableInfo_keyCol = model_tableInfo_colList[0];

            var lstFkRefData = new List<ColumnUpgradeInfo>();
            bool applyChanges = true;
            foreach (string key_columnName in dicOldCol.Keys)
            {
                var info =dicOldCol[key_columnName];
                // The table reference here is read through a different resource key (aucy) than
                // the one CollectMissingColumns required to be non-empty (aucx), so this value is
                // not guaranteed to be set.
                var infoTable = DbUtil.GetRowStringValue(info, Core2.ResourceKeys.aucy());
                var model_tableInfo_columnInfo = SysSetColumn.FindColumnByName(table.ColumnList, key_columnName);
                var refData = new ColumnUpgradeInfo();
                refData.SetColumnName(key_columnName);
                // Only columns absent from the freshly loaded schema go on; existing ones are
                // neither added nor backfilled.
                if (model_tableInfo_columnInfo == null)
                {
                    var dt_table_table = this.QueryTableByTag(infoTable, context.Database);
                    if (dt_table_table == null)
                    {
                        continue;
                    }

                    if (dt_table_table.Rows.Count == 0)
                    {
                        continue;
                    }

                    var infoTable_table = dt_table_table.Rows[0];
                    var tableName = DbUtil.GetRowStringValue(infoTable_table, Core2.ResourceKeys.aqlm());
                    if (string.IsNullOrEmpty(tableName))
                    {
                        continue;
                    }

                    refData.SetColumnRow(infoTable_table);
                    // The resolved table name is wrapped between two resource strings to form a
                    // query against the primary database; its first row supplies the relation's
                    // 'from' and 'to' names.
                    var newInfoTable = Core2.ResourceKeys.bnpv() + tableName + Core2.ResourceKeys.aiyr();
                    var dt_table_newInfoTable = this.QueryDataTable(newInfoTable, context.Database);
                    if (dt_table_newInfoTable == null)
                    {
                        continue;
                    }

                    if (dt_table_newInfoTable.Rows.Count == 0)
                    {
                        continue;
                    }

                    var info_newInfoTable = dt_table_newInfoTable.Rows[0];
                    var refFrom = DbUtil.GetRowStringValue(info_newInfoTable, Core2.ResourceKeys.aqmm()); //外表名
                    var refTo = DbUtil.GetRowStringValue(info_newInfoTable, Core2.ResourceKeys.atph()); //本表名
                    // Both lookups run before either result is checked; a missing result or an
                    // empty result on either side skips the column.
                    var dt_column_refFrom = this.QueryTableByCode(refFrom, context.Database);
                    var dt_column_refTo = this.QueryTableByTag(refTo, context.Database);
                    if (dt_column_refFrom == null)
                    {
                        continue;
                    }

                    if (dt_column_refFrom.Rows.Count == 0)
                    {
                        continue;
                    }

                    if (dt_column_refTo == null)
                    {
                        continue;
                    }

                    if (dt_column_refTo.Rows.Count == 0)
                    {
                        continue;
                    }

                    refData.SetTypeRow(dt_column_refFrom.Rows[0]);
                    refData.SetRefRow(dt_column_refTo.Rows[0]);

                    // The column is typed from the global primary-key setting, the same setting
                    // FormatKeyValue receives in the updates below.
                    this.AddPrimaryKeyColumn(columns, key_columnName, context.Global.PrimaryKeytype);
                    refData.SetPickValue(DbUtil.GetRowStringValue(info, Core2.ResourceKeys.auda()));
                    // The alias is the metadata value plus a fixed resource suffix.
                    refData.SetAlias(DbUtil.GetRowStringValue(info, Core2.ResourceKeys.ajwu()) + Core2.ResourceKeys.ancl());
                  
                    lstFkRefData.Add(refData);
                }
            }

           
            // Nothing is altered or backfilled unless at least one column was fully resolved.
            if (columns.Count > 0)
            {
                if (applyChanges)
                {
                    // The new columns must exist before the updates below write into them, so the
                    // sync comes first.
                    this.SyncTableColumns(Core2.ResourceKeys.alfq(), columns, context.ThemeDatabase, context.LogBuilder);
                }

                var pkName = model_tableInfo_keyCol.PhysicalColumnName;
                foreach (var data in lstFkRefData)
                {
                    // The select is built by concatenating resource strings with the key names,
                    // with the source key used twice. Each result row must carry both the key
                    // column and the new column under their normalized names, because the updates
                    // read them by exactly those names.
                    var sql = Core2.ResourceKeys.bnpw()
                              + pkName
                              + Core2.ResourceKeys.bnpx()
                              + data.GetSourceKey()
                              + Core2.ResourceKeys.bnpy()
                              + data.GetColumnKey()
                              + Core2.ResourceKeys.bnpz()
                              + data.GetTargetKey()
                              + Core2.ResourceKeys.bnqa()
                              + data.GetSourceKey()
                              + Core2.ResourceKeys.bnqb()
                              + data.GetRefKey();

                    var dt_relationInfo = this.QueryDataTable(sql, context.ThemeDatabase);
                    if (dt_relationInfo == null)
                    {
                        // A null result skips only this column's backfill; the remaining columns
                        // still run.
                        continue;
                    }

                    if (dt_relationInfo.Rows.Count > 0)
                    {
                        foreach (DataRow info_1 in dt_relationInfo.Rows)
                        {
                            // One update per result row sets the new column to the row's value
                            // where the key column equals the row's key, with both values passed
                            // through FormatKeyValue with the global key type.
                            var updateSql = Core2.ResourceKeys.bnqc() + data.GetColumnKey() + Core2.ResourceKeys.ahyg() +
                                            this.FormatKeyValue(DbUtil.GetRowValue(info_1, data.GetColumnKey()),
                                                context.Global.PrimaryKeytype) + Core2.ResourceKeys.aknd() + pkName + Core2.ResourceKeys.ahyg() +
                                            this.FormatKeyValue(
                                                DbUtil.GetRowValue(info_1, pkName), context.Global.PrimaryKeytype);

                            if (applyChanges)
                            {
                                this.RunNonQuery(updateSql, context.ThemeDatabase);
                            }
                        }
                    }
                }


                // Mirrors the new columns into the designer metadata. It fetches the table and
                // form definitions by the fixed table's name, adds one column definition per
                // resolved column, and saves the form with the collected column hashes.
                if (this.syncFormDesign)
                {
                    var sbMsg = context.LogBuilder;
                    SysSetTable dbTable;
                    BasicInstance<SetTableService>.Instance.FetchByName(AppEnvironment.CultureTag,
                        new SysSetTable() { Name = Core2.ResourceKeys.alfq() }, out dbTable, ref sbMsg);

                    SysSetForm dbForm = null;
                    BasicInstance<SetFormService>.Instance.FetchByName(AppEnvironment.CultureTag,
                        new SysSetForm() { Name = Core2.ResourceKeys.alfq() }, out dbForm, ref sbMsg);

                    var lstCol = new ZmHashList();


                    foreach (var data in lstFkRefData)
                    {
                        var tableSno = data.GetPickValue();
                        var d = new Dictionary<string, object>();
                        d.Add(Core2.ResourceKeys.aqmm(), tableSno);
                        List<SysPickList> lstPickList = null;
                        new PickListDal().SelectListByRawFields(d, out lstPickList, ref sbMsg);
                        // If a column's pick list is missing, the whole method returns at once.
                        // Columns already passed to ColumnDAL.Add are not rolled back here, and
                        // SaveFormWithColumns is not reached.
                        if (lstPickList.Count < 1)
                        {
                            return;
                        }

                        var pickListSno = lstPickList[0].SerialNo;

                        // AddColumn also appends to dbTable.ColumnList, so the in-memory table
                        // definition grows with each pass.
                        var dbColumn = this.AddColumn(dbTable, data.GetColumnName());
                        dbColumn.CustomType = ColumnCustomType.None;
                        dbColumn.Alias = data.GetAlias();
                        // Overrides the 0 that AddColumn sets; rows not matched by the backfill
                        // have no value in this column.
                        dbColumn.SupportNullCode = 1;

                        // Guid keys give VARCHAR(50), LongIdentity gives BIGINT, and any other key
                        // type gives INT; for example, an integer-identity project gets INT.
                        if (context.Global.PrimaryKeytype == PrimaryKeyType.Guid)
                        {
                            dbColumn.DataType = DbCommonDataType.VARCHAR;
                            dbColumn.Length = 50;
                        }
                        else
                        {
                            dbColumn.DataType = (context.Global.PrimaryKeytype == PrimaryKeyType.LongIdentity)
                                ? DbCommonDataType.BIGINT
                                : DbCommonDataType.INT;
                        }


                        dbColumn.PropType = EntityPropType.RefNameValues;
                        dbColumn.RefSno = pickListSno;

                        if (applyChanges)
                        {
                            new ColumnDAL().Add(dbColumn, ref sbMsg);
                        }


                        // Built after ColumnDAL.Add, so it reads dbColumn.SerialNo as it stands
                        // after the add, together with the alias, a fixed resource value and the
                        // pick-list serial.
                        var dataCol = new ZmHash();
                        dataCol.Add(Core2.ResourceKeys.akez(), dbColumn.SerialNo);
                        dataCol.Add(Core2.ResourceKeys.ajtx(), data.GetAlias());
                        dataCol.Add(Core2.ResourceKeys.ahqd(), Core2.ResourceKeys.alhp());
                        dataCol.Add(Core2.ResourceKeys.alho(), pickListSno);
                        lstCol.Add(dataCol);
                    }

                    if (applyChanges)
                    {
                        PageBuilder.SaveFormWithColumns(AppEnvironment.CultureTag, dbTable, dbForm, lstCol,
                            sbMsg);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a non-system, single-valued, non-nullable column definition with a new serial
        /// marker and a fixed remark, and links it to the table's serial. It is appended to
        /// table.ColumnList before being returned, so changes the caller makes afterward change the
        /// listed entry.
        /// </summary>
        internal virtual SysSetColumn AddColumn(SysSetTable table, string columnName)
        {
            var value = new SysSetColumn();
            SysSetupBuilder.InitBasicFields(value);
            value.Name = columnName;
            value.SerialNo = SNO.NEW;
            value.TableSNO = table.SerialNo;
            value.IsSystem = false;
            value.SupportNullCode = 0;
            value.Remark = Core2.ResourceKeys.ahpr();
            value.PropType = EntityPropType.Single;
            table.ColumnList.Add(value);
            return value;
        }

        /// <summary>
        /// Read-only counterpart of UpgradeSchema. The two checks run only when the stored global
        /// title compares below a fixed resource version; at or above it, false is returned without
        /// querying either database.
        /// </summary>
        internal bool NeedsUpgrade(InstallContext context)
        {
            if (Config.CompareVersion(context.Global.GetTitle(), Core2.ResourceKeys.bnqd()) < 0)
            {
                if (this.NeedsTableColumns(context))
                {
                    return true;
                }

                var dicOldCol = new Dictionary<string, DataRow>();
                if (this.CollectMissingColumns(context, dicOldCol))
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Fills dicOldCol, keyed by column name, from every metadata row in the primary database
        /// whose table reference and column name are both non-empty; a repeated column name makes
        /// Dictionary.Add throw ArgumentException. The dictionary is fully filled before the check.
        /// The check returns true at the first collected name missing from the fixed table, and
        /// false when nothing was collected or all names exist.
        /// </summary>
        bool CollectMissingColumns(InstallContext context, Dictionary<string, DataRow> dicOldCol)
        {
            var dt_oldSql = this.QueryAllTables(context.Database);

            if (dt_oldSql.Rows.Count > 0)
            {
                foreach (DataRow dataRow in dt_oldSql.Rows)
                {
                    var infoTable = DbUtil.GetRowStringValue(dataRow, Core2.ResourceKeys.aucx());
                    var key_columnName = DbUtil.GetRowStringValue(dataRow, Core2.ResourceKeys.astt());
                    if (!string.IsNullOrEmpty(infoTable) && !string.IsNullOrEmpty(key_columnName))
                    {
                        dicOldCol.Add(key_columnName, dataRow);
                    }
                }

                if (dicOldCol.Count > 0)
                {
                    var tableInfoName = Core2.ResourceKeys.alfq();
                    var table = this.FillTableBySchema(tableInfoName, context.ThemeDatabase, context.LogBuilder);
                    var arr_columnName = dicOldCol.Keys.ToArray();
                    foreach (var columnName in arr_columnName)
                    {
                        var model_tableInfo_columnInfo =
                            SysSetColumn.FindColumnByName(table.ColumnList, columnName);
                        if (model_tableInfo_columnInfo != null)
                        {
                            continue;
                        }

                        return true;
                    }
                }
            }


            return false;
        }


        /// <summary>
        /// Only one column's presence is tested; the other two columns that AddMissingTableColumns
        /// can add do not trigger it on their own.
        /// </summary>
        bool NeedsTableColumns(InstallContext context)
        {
            var tableInfoName = Core2.ResourceKeys.bnqe();
            var table = this.FillTableBySchema(tableInfoName, context.ThemeDatabase, context.LogBuilder);
            var model_tableInfo_columnInfo =
                SysSetColumn.FindColumnByName(table.ColumnList, Core2.ResourceKeys.bnqf());
            if (model_tableInfo_columnInfo == null)
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// Adds whichever of three columns the table lacks, then runs one statement built from a
        /// fixed prefix and the remarks of just the added columns, comma-joined in the order added.
        /// For example, if only the second and third are missing, the statement ends with their two
        /// remarks joined by a comma.
        /// </summary>
        void AddMissingTableColumns(InstallContext context)
        {
            var tableName = Core2.ResourceKeys.bnqe();
            var columns = new List<SysSetColumn>();
            var arr_remark = new List<string>();
            var table = this.FillTableBySchema(tableName, context.ThemeDatabase, context.LogBuilder);
            if (SysSetColumn.FindColumnByName(table.ColumnList, Core2.ResourceKeys.bmws()) == null)
            {
                this.AddIntColumn(columns, Core2.ResourceKeys.bmws());
                arr_remark.Add(Core2.ResourceKeys.bnqg());
            }

            if (SysSetColumn.FindColumnByName(table.ColumnList, Core2.ResourceKeys.bnqh()) == null)
            {
                this.AddNumericAssignment(columns, Core2.ResourceKeys.bnqh(), 50);
                arr_remark.Add(Core2.ResourceKeys.bnqi());
            }

            if (SysSetColumn.FindColumnByName(table.ColumnList, Core2.ResourceKeys.bnqf()) == null)
            {
                this.AddIntColumn(columns, Core2.ResourceKeys.bnqf());
                arr_remark.Add(Core2.ResourceKeys.bnqj());
            }

            if (columns.Count > 0)
            {
                this.SyncTableColumns(Core2.ResourceKeys.bnqe(), columns, context.ThemeDatabase, context.LogBuilder);
                this.ExecuteNonQuery(Core2.ResourceKeys.bnqk() + string.Join(',', arr_remark), context.ThemeDatabase);
            }
        }

        /// <summary>
        /// Metadata lookups go to the primary database and schema changes go to the project's
        /// business database. The caller's StringBuilder becomes the log sink, and IsReady is
        /// false, unlike project-mode contexts in UpgradeConfigDb.
        /// </summary>
        internal InstallContext CreateUpgradeContext(SysProject project, StringBuilder sbMsg)
        {
            this.SetUpgradeTag(Core2.ResourceKeys.bnql());
            var value = new InstallContext();
            value.IsReady = false;
            value.ConnectionName = Core2.ResourceKeys.bcrt();
            value.LogBuilder = sbMsg;
            value.Global = AppEnvironment.CurGlobal;
            value.Database = AppEnvironment.PRIMARY_DB;
            value.ThemeDatabase = AppEnvironment.MainBusinessDbOf(project);
            return value;
        }

    }
}
