/*
 * Runs one schema upgrade pass over the databases in an InstallContext. UpgradeSchema calls its
 * own steps in a fixed order and then the base upgrade. Most steps check first whether their table
 * or column already exists and return if it does. AddTableLinkColumns does the most work: it
 * builds new column definitions by deep-copying existing ones, saves them onto forms, copies
 * values from the package table into linked tables row by row, then deletes the source columns and
 * adds four new package columns. All steps append messages to the shared dbLocal.LogBuilder and
 * make service calls with AppEnvironment.CultureTag.
 */
#pragma warning disable CS8618, CS0219, CS8625, CS8600, CS8602, CS8604, CS8629, CS8618, CS8632

using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using App.Export;
using App.Layouts;
using Core;
using DataAccess2;
using Services;
using Utilities;
using QuanoTec.AppTools;
using QuanoTec.Framework;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Toolkit.Test;
using QuanoTec.Util.Com;
using DallaRen;
using ResourceKeys = Core2.ResourceKeys;

namespace CodeGen.Pages
{
    /// <summary>
    /// Upgrade step built on InstanceRecordUpgrade; its work runs through the UpgradeSchema
    /// override.
    /// </summary>
    internal class SchemaUpgradeStep : InstanceRecordUpgrade
    {
        /// <summary>
        /// The title comes from the resource table and is the same text TextColumnUpgradeStep
        /// returns.
        /// </summary>
        internal override string GetBaseTitle()
        {
            return ResourceKeys.UpgradeTitle();
        }

        /// <summary>
        /// The steps run in the order listed and base.UpgradeSchema runs last.
        /// InstallInstanceFlags, the three Install* table steps and AddTableLinkColumns return
        /// early when their target already exists. AddStatusColumns acts only on status columns
        /// that are still INT. CreateLogTable and RegisterServerScriptFunctions have no guard in
        /// this class, so their statements and inserts run on every call.
        /// </summary>
        internal override void UpgradeSchema(InstallContext dbLocal)
        {
            InstallInstanceFlags(dbLocal);
            InstallTableKeyFile(dbLocal);
            InstallTableKeyIndex(dbLocal);
            InstallTableKeyColumn(dbLocal);
            CreateLogTable(dbLocal);
            AddStatusColumns(dbLocal);
            RegisterServerScriptFunctions(dbLocal);
            AddTableLinkColumns(dbLocal);
            base.UpgradeSchema(dbLocal);
        }


        /// <summary>
        /// Builds a table-type pick list with the given SNO and saves it through PickListService.
        /// Source table, target, caption, key name, alias and package number come from the
        /// arguments, and every other text field is set to ResourceKeys.NoEmpty().
        /// AddTableLinkColumns calls it with the package table, its first SQL-typed column and its
        /// primary-key column when no existing pick list is found.
        /// </summary>
        internal void CreatePickList(InstallContext dbLocal, string sno, SysSetTable table, SysSetColumn columnKey, SysSetColumn columntext)
        {
            StringBuilder builder = dbLocal.LogBuilder;
            string cultureTag = AppEnvironment.CultureTag;
            SysPickList pickList = new SysPickList();
            SysSetupBuilder.InitBasicFields(pickList);
            pickList.SNO = sno;
            List<string> list = new List<string>();
            List<SysPickList> sysPicks;
            // This overload returns the existing pick lists for the culture. Their names are
            // collected so the new name does not clash with them. If the call returns false, the
            // list stays empty and the name is made without any taken names to avoid.
            if (BasicInstance<PickListService>.Instance.AddRecord(cultureTag, out sysPicks, ref builder))
            {
                list = BasicModelBase.GetNames<SysPickList>(sysPicks);
            }
            // Builds the unique name from a prefix and a seed, checked against the names collected
            // above.
            pickList.Name = DocDataContent.MakeUniqueNameFromChars(ResourceKeys.PickListNamePrefix(), ResourceKeys.PickListNameSeed(), list);
            // The Table type here and the Table dynamic type below both make the list read from
            // pickList.SourceTable, which is the package table's SNO.
            pickList.PickListType = PickListType.Table;
            pickList.SourceTable = table.SNO;
            pickList.PrimaryCategory = ResourceKeys.NoEmpty();
            pickList.TargetTable = columntext.SNO;
            pickList.IsReadOnly = true;
            pickList.Caption = columnKey.SNO;
            pickList.IsCategoryEnabled = false;
            pickList.GroupKey = ResourceKeys.NoEmpty();
            pickList.SecondaryCategory = ResourceKeys.NoEmpty();
            pickList.SetViewType(PickListViewType.none);
            pickList.SetExtTextColumnType(PickListExtTextColumnType.none);
            pickList.SetExtStartText(ResourceKeys.NoEmpty());
            pickList.SetExtEndText(ResourceKeys.NoEmpty());
            pickList.SetExtPrefix(ResourceKeys.NoEmpty());
            pickList.SetExtSuffix(ResourceKeys.NoEmpty());
            pickList.SetExtSplitType(PickListExtTextColumnSplitType.whiteSpace);
            pickList.SetCustomText(ResourceKeys.NoEmpty());
            pickList.SetDisplayWidth(0);
            pickList.SetExtraInfo(ResourceKeys.NoEmpty());
            // The key name is the table's DbSNO, not its SNO.
            pickList.SetPyKeyName(table.DbSNO);
            pickList.SetPyTableName(ResourceKeys.NoEmpty());
            pickList.SetDescription(ResourceKeys.NoEmpty());
            pickList.SetCode(ResourceKeys.NoEmpty());
            pickList.SetDynamicType(PickListDynamicType.Table);
            pickList.SetDynamicOrder(0);
            pickList.SetFilterField(ResourceKeys.NoEmpty());
            pickList.SetFilterValue(ResourceKeys.PickListFilterValue());
            pickList.SetSortField(ResourceKeys.NameField());
            pickList.SetGroupField(ResourceKeys.NoEmpty());
            pickList.SetValueField(ResourceKeys.NoEmpty());
            pickList.SetTextField(ResourceKeys.NoEmpty());
            pickList.SetParentField(ResourceKeys.NoEmpty());
            pickList.SetKeyField(ResourceKeys.NoEmpty());
            pickList.SetExtraField(ResourceKeys.NoEmpty());
            pickList.SetTableName(ResourceKeys.NoEmpty());
            pickList.SetWhereClause(ResourceKeys.NoEmpty());
            pickList.SetPrimaryDataType(DbCommonDataType.VARCHAR);
            pickList.SetSecondaryDataType(DbCommonDataType.VARCHAR);
            pickList.SetRemark(ResourceKeys.NoEmpty());
            pickList.SetAuxText(ResourceKeys.NoEmpty());
            pickList.Alias = table.Alias;
            pickList.IsEnabled = true;
            pickList.Remark = ResourceKeys.NoEmpty();
            pickList.PackageNo = table.PackageNo;
            // The result of the insert is not checked here; any message from the service is
            // written to the shared log builder.
            BasicInstance<PickListService>.Instance.AddRecord(cultureTag, pickList, ref builder);
        }


        /// <summary>
        /// Moves link data from package columns into two new columns on each linked table. It then
        /// deletes the package columns it moved and adds four new columns to the package table. The
        /// step returns before any change if there is no package row, the sys table is missing from
        /// the theme database, the PackageIsIndepend column already exists, or the package has no
        /// primary-key column. Because of the third check, a second run does nothing once the first
        /// has added that column.
        /// </summary>
        internal void AddTableLinkColumns(InstallContext dbLocal)
        {
            StringBuilder stringBuilder = dbLocal.LogBuilder;
            string cultureTag = AppEnvironment.CultureTag;
            // The flag is never changed in this method, so every branch it guards runs.
            bool applyChanges = true;
            // Package rows are read from the main database, but the sys table checks below and the
            // data copy run against ThemeDatabase.
            DataTable queryResPackage = QueryDataTable(ResourceKeys.PackageQuerySql(), dbLocal.Database);

            if (queryResPackage.Rows.Count < 1)
            {
                return;
            }
            if (!base.ExistTable(ResourceKeys.SysTableName(), dbLocal.ThemeDatabase, stringBuilder))
            {
                return;
            }
            // This column is one of the four added at the end of this method, so its presence
            // marks the step as already done.
            if (HasTableColumn(ResourceKeys.SysTableName(), ResourceKeys.PackageIsIndepend(), dbLocal.ThemeDatabase, stringBuilder))
            {
                return;
            }
            // Only the first package row is used; any further rows are ignored.
            string packageNo = DbUtil.GetRowStringValue(queryResPackage.Rows[0], ResourceKeys.PackageNoField());
            // Throws if the package table definition cannot be fetched, so nothing after this
            // point runs.
            SysSetTable sysPackage = SelectSysSetTable(packageNo, dbLocal, stringBuilder);


            List<SysSetColumn> colunmList = new List<SysSetColumn>();
            // The primary-key column is the template for all four new package columns. Each copy
            // keeps whatever this column sets and the code does not override.
            SysSetColumn colFirst = SysSetColumn.FindColumnByName(sysPackage.ColumnList, ResourceKeys.ColumnSNOPrimaryKey());
            if (colFirst == null)
            {
                return;
            }
            SysSetColumn sysSetColumn = new SysSetColumn();
            colFirst.DeepCopy(sysSetColumn);

            // Each new package column gets an SNO of the form BuildInitKey(S, package name, column
            // name). Two packages therefore never share a key for the same column name.
            sysSetColumn.SupportNullCode = 1;
            sysSetColumn.Name = ResourceKeys.PackageIsIndepend();
            sysSetColumn.Alias = ResourceKeys.PackageIsIndependName();
            sysSetColumn.SNO = KeyMigrator.BuildInitKey(InitSnoKey.S, new string[] { sysPackage.Name, sysSetColumn.Name });
            // The first two columns are INT name-value columns bound to the yes/no name values,
            // shown on the form, and default to No.
            sysSetColumn.DataType = DbCommonDataType.INT;
            sysSetColumn.Length = 0;
            sysSetColumn.PropType = EntityPropType.NameValues;
            sysSetColumn.RefSno = ResourceKeys.YesNoNameValues();
            sysSetColumn.SetExtraText(ResourceKeys.NameValuesDisplayType());
            sysSetColumn.SetFieldShowType(FieldShowType.yes);
            sysSetColumn.SetFieldDisabledType(FieldDisabledType.no);
            sysSetColumn.SetFieldOperatorType(FieldOperatorType.none);
            sysSetColumn.SetFieldFormat(ResourceKeys.NoEmpty());
            sysSetColumn.SetDefaultYesNo(DefaultYesNo.No);
            sysSetColumn.IsDirty = true;
            colunmList.Add(sysSetColumn);

            // Second yes/no column, built in the same way as the first with a different name and
            // alias.
            SysSetColumn sys_table_for = new SysSetColumn();
            colFirst.DeepCopy(sys_table_for);
            sys_table_for.SupportNullCode = 1;
            sys_table_for.Name = ResourceKeys.PackageIsPhysicalTable();
            sys_table_for.Alias = ResourceKeys.PackageIsPhysicalTableName();
            sys_table_for.SNO = KeyMigrator.BuildInitKey(InitSnoKey.S, new string[] { sysPackage.Name, sys_table_for.Name });
            sys_table_for.DataType = DbCommonDataType.INT;
            sys_table_for.Length = 0;
            sys_table_for.PropType = EntityPropType.NameValues;
            sys_table_for.RefSno = ResourceKeys.YesNoNameValues();
            sys_table_for.SetExtraText(ResourceKeys.NameValuesDisplayType());
            sys_table_for.SetFieldShowType(FieldShowType.yes);
            sys_table_for.SetFieldDisabledType(FieldDisabledType.no);
            sys_table_for.SetFieldOperatorType(FieldOperatorType.none);
            sys_table_for.SetFieldFormat(ResourceKeys.NoEmpty());
            sys_table_for.SetDefaultYesNo(DefaultYesNo.No);
            sys_table_for.IsDirty = true;
            colunmList.Add(sys_table_for);

            // Hidden VARCHAR(300) text column. PropType is reset to Single because the copied
            // primary key may carry a different type.
            SysSetColumn sys_pk_for = new SysSetColumn();
            colFirst.DeepCopy(sys_pk_for);
            sys_pk_for.PropType = EntityPropType.Single;
            sys_pk_for.SupportNullCode = 1;
            sys_pk_for.Name = ResourceKeys.PackageEntityAreaCodePre();
            sys_pk_for.Alias = ResourceKeys.PackageEntityAreaCodePreName();
            sys_pk_for.SNO = KeyMigrator.BuildInitKey(InitSnoKey.S, new string[] { sysPackage.Name, sys_pk_for.Name });
            sys_pk_for.DataType = DbCommonDataType.VARCHAR;
            sys_pk_for.Length = 300;
            sys_pk_for.RefSno = ResourceKeys.NoEmpty();
            sys_pk_for.SetExtraText(ResourceKeys.TextDisplayType());
            sys_pk_for.SetFieldShowType(FieldShowType.no);
            sys_pk_for.SetFieldDisabledType(FieldDisabledType.no);
            sys_pk_for.SetFieldOperatorType(FieldOperatorType.none);
            sys_pk_for.SetFieldFormat(ResourceKeys.NoEmpty());
            sys_pk_for.SetDefaultYesNo(DefaultYesNo.No);
            sys_pk_for.IsDirty = true;
            colunmList.Add(sys_pk_for);

            // Hidden DATETIME column. Length is 0, as for the INT columns above.
            SysSetColumn sys_fk_code_for = new SysSetColumn();
            colFirst.DeepCopy(sys_fk_code_for);
            sys_fk_code_for.PropType = EntityPropType.Single;
            sys_fk_code_for.SupportNullCode = 1;
            sys_fk_code_for.Name = ResourceKeys.PackageUpdateTime();
            sys_fk_code_for.Alias = ResourceKeys.PackageUpdateTimeName();
            sys_fk_code_for.SNO = KeyMigrator.BuildInitKey(InitSnoKey.S, new string[] { sysPackage.Name, sys_fk_code_for.Name });
            sys_fk_code_for.DataType = DbCommonDataType.DATETIME;
            sys_fk_code_for.Length = 0;
            sys_fk_code_for.RefSno = ResourceKeys.NoEmpty();
            sys_fk_code_for.SetExtraText(ResourceKeys.TextDisplayType());
            sys_fk_code_for.SetFieldShowType(FieldShowType.no);
            sys_fk_code_for.SetFieldDisabledType(FieldDisabledType.no);
            sys_fk_code_for.SetFieldOperatorType(FieldOperatorType.none);
            sys_fk_code_for.SetFieldFormat(ResourceKeys.NoEmpty());
            sys_fk_code_for.SetDefaultYesNo(DefaultYesNo.No);
            sys_fk_code_for.IsDirty = true;
            colunmList.Add(sys_fk_code_for);

            // The first column from BuildSqlTypeText on the package's columns. Its value is
            // written into the linked tables below, and it is also the caption column of a pick
            // list created here.
            SysSetColumn column_key = SysSetColumn.BuildSqlTypeText(sysPackage.ColumnList)[0];
            // Every row of the package's physical table is loaded once and reused for every link
            // setting in the loop below.
            DataTable tableList = QueryDataTable(ResourceKeys.SelectFromPrefix() + sysPackage.PhysicalTableName + ResourceKeys.SelectFromSuffix(), dbLocal.ThemeDatabase);

            List<SysSetColumn> allCols = new List<SysSetColumn>();

            // Finding the status pick list takes up to three steps: the general query, then the
            // query filtered by this package number, and finally a default SNO with a newly
            // created pick list. The SNO found becomes the RefSno of every status column created
            // below.
            DataTable addTypeColumn = QueryDataTable(ResourceKeys.PickListQuerySql(), dbLocal.Database);
            if (addTypeColumn.Rows.Count < 1)
            {
                // The package number is quote-escaped before being joined into the SQL text.
                addTypeColumn = QueryDataTable(ResourceKeys.PickListByPackageSql() + EscapeSqlText(packageNo) + ResourceKeys.PackageFilterEnd(), dbLocal.Database);
            }
            string text = ResourceKeys.NoEmpty();
            if (addTypeColumn.Rows.Count < 1)
            {
                text = ResourceKeys.DefaultPickListSno();
                if (applyChanges)
                {
                    CreatePickList(dbLocal, text, sysPackage, column_key, colFirst);
                }
            }
            else
            {
                text = DbUtil.GetRowStringValue(addTypeColumn.Rows[0], ResourceKeys.SnoField());
            }
            // One row per link setting; each names a linked table and two package columns, by SNO,
            // whose data moves onto that table.
            DataTable queryResTable = QueryDataTable(ResourceKeys.LinkSettingQuerySql(), dbLocal.Database);
            foreach (DataRow dataRow in queryResTable.Rows)
            {
                string signSNO = DbUtil.GetRowStringValue(dataRow, ResourceKeys.SnoField());
                DbUtil.GetRowStringValue(dataRow, ResourceKeys.NameField());
                DbUtil.GetRowStringValue(dataRow, ResourceKeys.AliasField());
                string tableSNO = DbUtil.GetRowStringValue(dataRow, ResourceKeys.TableSnoField());
                string idSNO = DbUtil.GetRowStringValue(dataRow, ResourceKeys.IdSnoField());
                string keySNO = DbUtil.GetRowStringValue(dataRow, ResourceKeys.KeySnoField());
                string nameSNO = DbUtil.GetRowStringValue(dataRow, ResourceKeys.NameSnoField());
                // Throws if the linked table is not found, which ends the whole step. Link
                // settings handled in earlier loop passes keep their changes.
                SysSetTable table = SelectSysSetTable(tableSNO, dbLocal, stringBuilder);
                List<SysSetColumn> allCols2 = new List<SysSetColumn>();
                // fk is the package column named by the setting's id SNO. If it is missing the
                // step throws, and earlier loop passes are not undone.
                SysSetColumn fk = SysSetColumn.FindColumnBySNO(sysPackage.ColumnList, idSNO);
                if (fk == null)
                {
                    throw new Exception(ResourceKeys.PackageToolError());
                }
                // allCols collects the package columns deleted after the loop. fk and childk are
                // taken out again below if their form save fails.
                allCols.Add(fk);
                // The new column on the linked table copies fk's definition. It gets a new name,
                // an SNO keyed by the linked table's name, and TableSNO pointing at the linked
                // table.
                SysSetColumn sys_table_detail = new SysSetColumn();
                fk.DeepCopy(sys_table_detail);
                sys_table_detail.Name = ResourceKeys.SysFormSNO();
                sys_table_detail.Alias = ResourceKeys.SysFormSNOName();
                sys_table_detail.SNO = KeyMigrator.BuildInitKey(InitSnoKey.S, new string[] { table.Name, sys_table_detail.Name });
                sys_table_detail.TableSNO = table.SNO;
                sys_table_detail.SetExtraText(ResourceKeys.NameValuesDisplayType());
                sys_table_detail.SetFieldShowType(FieldShowType.yes);
                sys_table_detail.SetFieldDisabledType(FieldDisabledType.no);
                sys_table_detail.SetFieldOperatorType(FieldOperatorType.none);
                sys_table_detail.SetFieldFormat(ResourceKeys.NoEmpty());
                sys_table_detail.SetDefaultYesNo(DefaultYesNo.No);
                sys_table_detail.IsDirty = true;
                allCols2.Add(sys_table_detail);
                SysSetColumn childk = SysSetColumn.FindColumnBySNO(sysPackage.ColumnList, keySNO);
                if (childk == null)
                {
                    throw new Exception(ResourceKeys.PackageToolError());
                }
                allCols.Add(childk);
                // The status column copies childk's definition. Its name goes through the
                // database's ToColumnName, and it uses the pick list found above as a list.
                SysSetColumn sys_table_detail_status = new SysSetColumn();
                childk.DeepCopy(sys_table_detail_status);
                sys_table_detail_status.Name = dbLocal.Database.ToColumnName(ResourceKeys.DeleteStatus());
                sys_table_detail_status.Alias = ResourceKeys.DeleteStatusName();
                sys_table_detail_status.RefSno = text;
                sys_table_detail_status.SetExtraText(ResourceKeys.ListDisplayType());
                sys_table_detail_status.SetFieldShowType(FieldShowType.yes);
                sys_table_detail_status.SetFieldDisabledType(FieldDisabledType.no);
                sys_table_detail_status.SetFieldOperatorType(FieldOperatorType.none);
                sys_table_detail_status.SetFieldFormat(ResourceKeys.NoEmpty());
                sys_table_detail_status.SetDefaultYesNo(DefaultYesNo.No);
                sys_table_detail_status.IsDirty = true;
                sys_table_detail_status.SNO = KeyMigrator.BuildInitKey(InitSnoKey.S, new string[] { table.Name, sys_table_detail_status.Name });
                sys_table_detail_status.TableSNO = table.SNO;
                allCols2.Add(sys_table_detail_status);
                // The optional name column is looked up by name, not SNO, and is added for
                // deletion only if found. A later save failure does not take it back out of
                // allCols, so it is still deleted.
                if (!string.IsNullOrEmpty(nameSNO))
                {
                    SysSetColumn fcol = SysSetColumn.FindColumnByName(sysPackage.ColumnList, nameSNO);
                    if (fcol != null)
                    {
                        allCols.Add(fcol);
                    }
                }
                if (applyChanges)
                {
                    // The linked table's sub-forms; only the first receives the new columns.
                    List<SysSetForm> formDesc = PageBuilder.FindSubForms(cultureTag, table.SNO, stringBuilder);
                    SysSetTable dtable = new SysSetTable();
                    table.DeepCopy(dtable);
                    // The copy carries only the two new columns, so the form save sees just these
                    // and not the table's existing ones.
                    dtable.ColumnList = allCols2;
                    // Only the first sub-form of the linked table receives the two columns. A save
                    // failure is logged, the data copy and link update are skipped for this
                    // setting, and its key source columns are kept.
                    bool saved = true;
                    // With no sub-form there is no save to fail, saved stays true, and the data
                    // copy still runs.
                    if (formDesc.Count > 0)
                    {
                        try
                        {
                            saved = PageBuilder.SaveFormTableColumns(cultureTag, dtable, formDesc[0], stringBuilder).IsStatusOk();
                        }
                        catch (Exception e)
                        {
                            saved = false;
                            stringBuilder.Append(e.Message);
                        }
                    }
                    if (!saved)
                    {
                        allCols.RemoveAll(col => col == fk || col == childk);
                        continue;
                    }
                    // The first SQL-typed column of the linked table is the match column in the
                    // update filter.
                    SysSetColumn firstcol = SysSetColumn.BuildSqlTypeText(table.ColumnList)[0];
                    foreach (DataRow dataRow2 in tableList.Rows)
                    {
                        // Package rows whose fk value reads as 0 or less are skipped, so unlinked
                        // rows leave the linked table untouched.
                        if (DbUtil.GetRowIntValue(dataRow2, fk.PhysicalColumnName) <= 0)
                        {
                            continue;
                        }
                        try
                        {
                            // The update is assembled from resource fragments. The package row's
                            // column_key value goes into the two new columns, and the filter
                            // matches firstcol against the row's childk value, both through
                            // GetColumnValues. A failure on one row is logged and the loop moves
                            // on to the next row.
                            ExecuteNonQuery(ResourceKeys.SqlUpdate() + table.PhysicalTableName + ResourceKeys.SqlSet() + sys_table_detail.PhysicalColumnName + ResourceKeys.SqlSetNext() + sys_table_detail_status.PhysicalColumnName + ResourceKeys.SqlEquals() + GetColumnValues(column_key, dataRow2) + ResourceKeys.SqlWhere() + firstcol.PhysicalColumnName + ResourceKeys.SqlEquals() + GetColumnValues(childk, dataRow2), dbLocal.ThemeDatabase);
                        }
                        catch (Exception e)
                        {
                            stringBuilder.Append(e.Message);
                        }

                    }
                    // Writes the two new column SNOs back onto the link setting found by signSNO,
                    // with every value quote-escaped. This call is not wrapped in a try, so an
                    // error here ends the step.
                    ExecuteNonQuery(ResourceKeys.LinkUpdateSql() + EscapeSqlText(sys_table_detail.SNO) + ResourceKeys.LinkUpdateNext() + EscapeSqlText(sys_table_detail_status.SNO) + ResourceKeys.LinkUpdateWhere() + EscapeSqlText(signSNO) + ResourceKeys.QuoteClose(), dbLocal.Database);
                }
            }
            if (applyChanges)
            {
                // Deletes each collected package column through ColumnDAL. A column added twice is
                // passed to the delete twice.
                foreach (SysSetColumn item in allCols)
                {
                    new ColumnDAL().DeleteCore(item, ref stringBuilder);
                }
                // Passes two empty lists and then the deleted columns for the package table.
                PageBuilder.CanSaveTables(cultureTag, sysPackage.SNO, new List<SysSetColumn>(), new List<SysSetColumn>(), allCols, stringBuilder);
                List<SysSetForm> formDescBase = PageBuilder.FindSubForms(cultureTag, sysPackage.SNO, stringBuilder);
                SysSetTable newte = new SysSetTable();
                // The package table copy is given only the four new columns, so the form save adds
                // just these.
                sysPackage.DeepCopy(newte);
                newte.ColumnList = colunmList;
                if (formDescBase.Count > 0)
                {
                    // Prefers the sub-form whose name equals the package table's name and falls
                    // back to the first one.
                    SysSetForm form = formDescBase[0];
                    foreach (SysSetForm item in formDescBase)
                    {
                        if (item.Name == sysPackage.Name)
                        {
                            form = item;
                            break;
                        }
                    }
                    try
                    {
                        // The theme-database statement runs only after a successful save. A failed
                        // save or an exception leaves only a log entry.
                        if (PageBuilder.SaveFormTableColumns(cultureTag, newte, form, stringBuilder).IsStatusOk())
                        {
                            ExecuteNonQuery(ResourceKeys.PackageFormUpdateSql(), dbLocal.ThemeDatabase);
                        }
                    }
                    catch (Exception e)
                    {
                        stringBuilder.Append(e.Message);
                    }

                    // Each package sub-form gets an update in the main database, whether or not
                    // the save above succeeded.
                    foreach (SysSetForm item in formDescBase)
                    {
                        ExecuteNonQuery(ResourceKeys.FormUpdateSql() + EscapeSqlText(item.SNO) + ResourceKeys.QuoteClose(), dbLocal.Database);
                    }
                }
            }
        }
        /// <summary>
        /// Formats a row value as a SQL literal for the column's type. INT and BIGINT values are
        /// read as numbers and written bare; for example, 42 becomes 42. Any other type is read as
        /// text, quote-escaped, and wrapped on both sides in the column's GetSqlDot() delimiter, so
        /// it's becomes it''s between the delimiters.
        /// </summary>
        private string GetColumnValues(SysSetColumn column, DataRow row)
        {
            if (column.ColumnDbType == DbCommonDataType.INT)
            {
                return DbUtil.GetRowIntValue(row, column.PhysicalColumnName).ToString() ?? ResourceKeys.NoEmpty();
            }

            if (column.ColumnDbType == DbCommonDataType.BIGINT)
            {
                return DbUtil.GetRowLongValue(row, column.PhysicalColumnName).ToString() ?? ResourceKeys.NoEmpty();
            }

            return column.GetSqlDot() + EscapeSqlText(DbUtil.GetRowStringValue(row, column.PhysicalColumnName)) + column.GetSqlDot();
        }
        /// <summary>
        /// Doubles each single quote, so a'b becomes a''b. Null input gives null back.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value?.Replace("'", "''");
        }
        /// <summary>
        /// Fetches a table definition by SNO for the current culture. Unlike the other lookups, it
        /// throws with the TableNotFound text instead of returning null.
        /// </summary>
        private SysSetTable SelectSysSetTable(string sno, InstallContext dbLocal, StringBuilder builder)
        {
            SysSetTable table = null;
            if (BasicInstance<SetTableService>.Instance.FetchRecord(AppEnvironment.CultureTag, new SysSetTable { SNO = sno }, out table, ref builder))
            {
                return table;
            }
            throw new Exception(ResourceKeys.TableNotFound());
        }

        /// <summary>
        /// For each row of the script query, builds a ZmScript function from a fixed six-parameter
        /// list and a description ending in the row's alias. It then stores the function as a
        /// server-script method of the row's package, under the name packageNo plus the on-load
        /// suffix.
        /// </summary>
        internal void RegisterServerScriptFunctions(InstallContext dbLocal)
        {
            StringBuilder builder = dbLocal.LogBuilder;

            foreach (DataRow dataRow in QueryDataTable(ResourceKeys.ScriptQuerySql(), dbLocal.Database).Rows)
            {
                string sno = DbUtil.GetRowStringValue(dataRow, ResourceKeys.SnoField());
                DbUtil.GetRowStringValue(dataRow, ResourceKeys.NameField());
                string aliasName = DbUtil.GetRowStringValue(dataRow, ResourceKeys.ScriptAliasField());
                string packageNo = DbUtil.GetRowStringValue(dataRow, ResourceKeys.ScriptPackageField());
                string newMethodName = DbUtil.GetRowStringValue(dataRow, ResourceKeys.MethodNameField());

                string str = ScriptHelper.BuildScript(dbLocal.Global, LanguageType.ZmScript, ResourceKeys.ScriptFunctionTitle(), ResourceKeys.SummaryText(), ResourceKeys.ScriptDescriptionPrefix() + aliasName, new string[]
                {
                    ResourceKeys.SolutionParam(),
                    ResourceKeys.SnoParam(),
                    ResourceKeys.MessageParam(),
                    ResourceKeys.SqlParam(),
                    ResourceKeys.PackageNoParam(),
                    ResourceKeys.ContextParam()
                });
                // The record carries the row's SNO and method name, so each row gives one separate
                // record.
                SysPackageFun sysPackageFun = SysSetupBuilder.CreateScriptPackageFun(packageNo + ResourceKeys.OnLoadEventSuffix(), BillFunctionType.freePage, str, PackageSubFunType.ServerScriptMethods, sno, newMethodName);
                // The insert's outcome is not checked; any message goes to the shared log builder.
                new SysPackageFunDAL().Add(sysPackageFun, ref builder);
            }
        }

        /// <summary>
        /// Passes a five-column definition for the log table to SyncTableColumns, then runs the log
        /// table's setup SQL, which runs on every call.
        /// </summary>
        internal void CreateLogTable(InstallContext dbLocal)
        {
            List<SysSetColumn> list = new List<SysSetColumn>();
            AddIntColumn(list, ResourceKeys.LogLevel());
            AddTextColumn(list, ResourceKeys.LogMessage());
            AddTextColumn(list, ResourceKeys.LogDetail());
            AddNumericAssignment(list, ResourceKeys.FontLength(), 50);
            AddTextColumn(list, ResourceKeys.LogSource());
            SyncTableColumns(ResourceKeys.LogTableName(), list, dbLocal.Database, dbLocal.LogBuilder);
            ExecuteNonQuery(ResourceKeys.LogTableInitSql(), dbLocal.Database);
        }

        /// <summary>
        /// Applies the same status-column change to three fixed tables, one after another.
        /// </summary>
        internal void AddStatusColumns(InstallContext dbLocal)
        {
            ConvertStatusColumn(dbLocal, ResourceKeys.FirstStatusTable());
            ConvertStatusColumn(dbLocal, ResourceKeys.SecondStatusTable());
            ConvertStatusColumn(dbLocal, ResourceKeys.ThirdStatusTable());
        }

        /// <summary>
        /// Acts only when the status column exists and is INT. It then issues statements for a TEXT
        /// status column and an INT status-code column on the table's underscore-normalised
        /// physical name. Once the status column is no longer INT, later runs skip that table.
        /// </summary>
        private void ConvertStatusColumn(InstallContext dbLocal, string tableName)
        {
            string physicalName = CaseConverter.NormalizeWithUnderscore(tableName);
            SysSetColumn column = GetTableColumn(tableName, ResourceKeys.StatusColumn(), dbLocal.Database, dbLocal.LogBuilder);
            if (column != null && column.ColumnDbType == DbCommonDataType.INT)
            {
                List<SysSetColumn> list = new List<SysSetColumn>
                {
                    new SysSetColumn { Name = ResourceKeys.StatusColumn(), DataType = DbCommonDataType.TEXT, SupportNullCode = 1 },
                    new SysSetColumn { Name = ResourceKeys.StatusCodeColumn(), DataType = DbCommonDataType.INT, SupportNullCode = 1 }
                };
                PhysicalFactory.ExecColumnStatements(list, physicalName, dbLocal.Database, dbLocal.LogBuilder);
                PhysicalFactory.ApplyColumnList(list, physicalName, dbLocal.Database, dbLocal.LogBuilder);
            }
        }

        /// <summary>
        /// Creates the field key table with the common columns followed by its own columns. If the
        /// table already exists nothing is checked or added, so columns added to this list later
        /// never reach a database that already has the table.
        /// </summary>
        private void InstallTableKeyColumn(InstallContext dbLocal)
        {
            if (TableExists(ResourceKeys.PackageFieldKey(), dbLocal.Database, dbLocal.LogBuilder))
            {
                return;
            }
            List<SysSetColumn> list = new List<SysSetColumn>();
            AddCommonColumns(list);
            AddNumericAssignment(list, ResourceKeys.DBSNO(), 50);
            AddNumericAssignment(list, ResourceKeys.AreaCode(), 50);
            AddNumericAssignment(list, ResourceKeys.TableTypeSNO(), 50);
            AddNumericAssignment(list, ResourceKeys.ColTableAliasName(), 50);
            AddIntColumn(list, ResourceKeys.IsPDM());
            AddNumericAssignment(list, ResourceKeys.ColumnTypeSNO(), 50);
            AddIntColumn(list, ResourceKeys.FieldType());
            AddNumericAssignment(list, ResourceKeys.IsColumn(), 500);
            AddIntColumn(list, ResourceKeys.IsColumnNameValues());
            AddNumericAssignment(list, ResourceKeys.FontSize(), 1500);
            AddNumericAssignment(list, ResourceKeys.FontLength(), 100);
            AddNumericAssignment(list, ResourceKeys.ColumnLength(), 100);
            AddNumericAssignment(list, ResourceKeys.ColumnName(), 50);
            AddNumericAssignment(list, ResourceKeys.SingleNamevalues(), 50);
            AddNumericAssignment(list, ResourceKeys.RemarkText(), 3600);
            AddNumericAssignment(list, ResourceKeys.ColumnCaption(), 100);
            AddTextColumn(list, ResourceKeys.PackageEntityAreaCodePre());
            AddIntColumn(list, ResourceKeys.ColName2());
            AddIntColumn(list, ResourceKeys.IsKeyColumn());
            AddIntColumn(list, ResourceKeys.ColSheetName());
            AddNumericAssignment(list, ResourceKeys.CaseText(), 200);
            AddNumericAssignment(list, ResourceKeys.BefText(), 1024);
            AddTextColumn(list, ResourceKeys.ShowType());
            CreateTable(ResourceKeys.PackageFieldKey(), list, dbLocal.Database, dbLocal.LogBuilder);
        }

        /// <summary>
        /// Creates the field index table in the same way. An existing table is left as it is,
        /// whatever columns it has.
        /// </summary>
        private void InstallTableKeyIndex(InstallContext dbLocal)
        {
            if (TableExists(ResourceKeys.PackageFieldIndex(), dbLocal.Database, dbLocal.LogBuilder))
            {
                return;
            }
            List<SysSetColumn> list = new List<SysSetColumn>();
            AddCommonColumns(list);
            AddNumericAssignment(list, ResourceKeys.AreaCode(), 50);
            AddNumericAssignment(list, ResourceKeys.DBSNO(), 50);
            AddIntColumn(list, ResourceKeys.IsPDM());
            AddIntColumn(list, ResourceKeys.IsKeyColumn());
            AddIntColumn(list, ResourceKeys.IsUnique());
            AddNumericAssignment(list, ResourceKeys.IndexField(), 500);
            AddNumericAssignment(list, ResourceKeys.IndexFieldNames(), 1500);
            AddIntColumn(list, ResourceKeys.SortNo());
            AddTextColumn(list, ResourceKeys.TableAffiliation());
            AddIntColumn(list, ResourceKeys.FieldCount());
            AddNumericAssignment(list, ResourceKeys.IsColumn(), 500);
            AddIntColumn(list, ResourceKeys.IsUniqueNameValues());
            AddNumericAssignment(list, ResourceKeys.FontSize(), 1500);
            AddTextColumn(list, ResourceKeys.IndexType());
            AddTextColumn(list, ResourceKeys.IndexTypeNameValues());
            AddTextColumn(list, ResourceKeys.IndexSequence());
            AddTextColumn(list, ResourceKeys.LibraryAssignment());
            AddNumericAssignment(list, ResourceKeys.FontLength(), 200);
            AddTextColumn(list, ResourceKeys.IndexText());
            AddTextColumn(list, ResourceKeys.IndexFilter());
            AddTextColumn(list, ResourceKeys.IndexInclude());
            AddTextColumn(list, ResourceKeys.IndexComment());
            AddNumericAssignment(list, ResourceKeys.RemarkText(), 3600);
            CreateTable(ResourceKeys.PackageFieldIndex(), list, dbLocal.Database, dbLocal.LogBuilder);
        }


        /// <summary>
        /// Creates the document file table in the same way; an existing table is left unchanged.
        /// </summary>
        private void InstallTableKeyFile(InstallContext dbLocal)
        {
            if (TableExists(ResourceKeys.DocFileTable(), dbLocal.Database, dbLocal.LogBuilder))
            {
                return;
            }
            List<SysSetColumn> list = new List<SysSetColumn>();
            AddCommonColumns(list);
            AddNumericAssignment(list, ResourceKeys.DocFileColumn01(), 50);
            AddNumericAssignment(list, ResourceKeys.ColumnCaption(), 50);
            AddIntColumn(list, ResourceKeys.DocFileColumn02());
            AddNumericAssignment(list, ResourceKeys.DBSNO(), 200);
            AddIntColumn(list, ResourceKeys.SortNo());
            AddIntColumn(list, ResourceKeys.DocFileColumn03());
            AddIntColumn(list, ResourceKeys.DocFileColumn04());
            AddIntColumn(list, ResourceKeys.IsKeyColumn());
            AddNumericAssignment(list, ResourceKeys.DocFileColumn05(), 50);
            AddIntColumn(list, ResourceKeys.DocFileColumn06());
            AddTextColumn(list, ResourceKeys.DocFileColumn07());
            AddTextColumn(list, ResourceKeys.DocFileColumn08());
            AddTextColumn(list, ResourceKeys.DocFileColumn09());
            AddIntColumn(list, ResourceKeys.DocFileColumn10());
            AddIntColumn(list, ResourceKeys.DocFileColumn11());
            AddNumericAssignment(list, ResourceKeys.DocFileColumn12(), 150);
            AddNumericAssignment(list, ResourceKeys.DocFileColumn13(), 150);
            AddTextColumn(list, ResourceKeys.DocFileColumn14());
            AddNumericAssignment(list, ResourceKeys.DocFileColumn15(), 150);
            AddNumericAssignment(list, ResourceKeys.DocFileColumn16(), 150);
            AddNumericAssignment(list, ResourceKeys.DocFileColumn17(), 150);
            AddNumericAssignment(list, ResourceKeys.DocFileColumn18(), 150);
            AddIntColumn(list, ResourceKeys.DocFileColumn19());
            AddIntColumn(list, ResourceKeys.DocFileColumn20());
            AddIntColumn(list, ResourceKeys.DocFileColumn21());
            AddNumericAssignment(list, ResourceKeys.DocFileColumn22(), 150);
            AddNumericAssignment(list, ResourceKeys.DocFileColumn23(), 150);
            AddIntColumn(list, ResourceKeys.DocFileColumn24());
            AddNumericAssignment(list, ResourceKeys.DocFileColumn25(), 150);
            AddTextColumn(list, ResourceKeys.DocFileColumn26());
            AddTextColumn(list, ResourceKeys.DocFileColumn27());
            AddTextColumn(list, ResourceKeys.BefText());
            AddNumericAssignment(list, ResourceKeys.DocFileColumn28(), 200);
            AddNumericAssignment(list, ResourceKeys.DocFileColumn29(), 200);
            AddNumericAssignment(list, ResourceKeys.RemarkText(), 3600);
            CreateTable(ResourceKeys.DocFileTable(), list, dbLocal.Database, dbLocal.LogBuilder);
        }

        /// <summary>
        /// Adds eight INT flag columns to the instance table and runs their setup SQL. The guard
        /// checks only the eighth flag, so once that column exists the whole step is skipped.
        /// </summary>
        private void InstallInstanceFlags(InstallContext dbLocal)
        {
            if (HasTableColumn(ResourceKeys.InstanceTable(), ResourceKeys.InstanceFlag8(), dbLocal.Database, dbLocal.LogBuilder))
            {
                return;
            }
            List<SysSetColumn> list = new List<SysSetColumn>();
            AddIntColumn(list, ResourceKeys.InstanceFlag1());
            AddIntColumn(list, ResourceKeys.InstanceFlag2());
            AddIntColumn(list, ResourceKeys.InstanceFlag3());
            AddIntColumn(list, ResourceKeys.InstanceFlag4());
            AddIntColumn(list, ResourceKeys.InstanceFlag5());
            AddIntColumn(list, ResourceKeys.InstanceFlag6());
            AddIntColumn(list, ResourceKeys.InstanceFlag7());
            AddIntColumn(list, ResourceKeys.InstanceFlag8());
            SyncTableColumns(ResourceKeys.InstanceTable(), list, dbLocal.Database, dbLocal.LogBuilder);
            // Runs only when the eighth flag was missing, so the setup SQL is not repeated on
            // later runs.
            ExecuteNonQuery(ResourceKeys.InstanceFlagInitSql(), dbLocal.Database);
        }


        /// <summary>
        /// Saves the PackageLastError value for the global SNO through
        /// InstanceRecordUpgrade.SaveInstanceValue. Derived steps can override it because it is
        /// virtual.
        /// </summary>
        internal virtual void setAddColumn_2_4_0(InstallContext dbLocal)
        {
            InstanceRecordUpgrade.SaveInstanceValue(ResourceKeys.PackageLastError(), dbLocal.Global.SNO, dbLocal.LogBuilder);
        }
    }
}
