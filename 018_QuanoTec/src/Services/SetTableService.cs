/*
 * Maintains table-definition records and the column records that belong to them, and keeps the
 * physical database in line with them. AddRecord and UpdateRecord check the name, reject duplicate
 * names, write the table row through SysSetTableDal and then add or update each column through
 * ColumnService, linking each one by TableSNO. The Sync, Alter, Rename and Create methods resolve
 * the table's database through DatabaseService and pass the DDL work to PhysicalFactory, with
 * views and custom views handled by script instead of column changes. FetchRecord and FetchByName
 * load the table and then its columns. RemoveRecord refuses tables still used by forms or pick
 * lists, then deletes the metadata and the physical object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DataAccess2;
using Storage;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Service;
using ResourceKeys = Core2.ResourceKeys;

namespace Services
{
    internal class SetTableService : BasicCoreBase<SysSetTable, SetTableService, SysSetTableDal>
    {
        #region "Override Method"
        /// <summary>
        /// Works the same way as SaveSubForms. A null or empty list succeeds trivially, the first
        /// failing entity stops the loop without undoing earlier saves, and unknown change types
        /// are skipped.
        /// </summary>
        internal bool SaveTables(string userGuid, List<SysSetTable> BModelList, ref StringBuilder Msg)
        {
            if (BModelList != null && BModelList.Count > 0)
            {
                foreach (SysSetTable entity in BModelList)
                {
                    if (entity.GetChangeType() == DataChangeType.create)
                    {
                        if (string.IsNullOrEmpty(entity.SerialNo))
                            entity.SerialNo = QuanoTec.Util.Com.SNO.NEW;
                        if (AddRecord(userGuid, entity, ref Msg) == false)
                        {
                            return false;
                        }
                    }
                    else if (entity.GetChangeType() == DataChangeType.modify)
                    {
                        if (UpdateRecord(userGuid, entity, ref Msg) == false)
                        {
                            return false;
                        }
                    }
                    else if (entity.GetChangeType() == DataChangeType.delete)
                    {
                        if (RemoveRecord(userGuid, entity, ref Msg) == false)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 添加表结构信息
        /// </summary>
        /// <param name="userGuid">用户ID</param>
        /// <param name="model">表结构信息</param>
        /// <returns></returns>
        internal override bool AddRecord(string userGuid, SysSetTable model, ref StringBuilder msg)
        {
            
            // Name must pass both the value check and the identifier check, in that order, before
            // the skip-list and duplicate checks run.
            if (!InputValidator.RequireNotNull(userGuid, model, ResourceKeys.SysSetTable_id(), ref msg)
                || !InputValidator.RequireNonEmpty(userGuid, model.SerialNo, ResourceKeys.SysSetTable_SNO(), ref msg)
                || !InputValidator.RequireValue(userGuid, model.Name, ResourceKeys.SysSetTable_Name(), ref msg)
                || !InputValidator.ValidateIdentifier(userGuid, model.Name, ResourceKeys.SysSetTable_Name(), ref msg))
            {
                return false;
            }
            // A name matched by AllowList.ShouldSkip is rejected with the localized SpaceError
            // message, which is formatted with the name.
            if (AllowList.ShouldSkip(model.Name))
            {
                var r = Lang.GetString(userGuid, ResourceKeys.SysSetTable_Name_SpaceError());
                msg.AppendLine(String.Format(r, model.Name));
                return false;
            }

            // 1.2、确认该表结构名称是否已经被引入到平台内
            SysSetTable t;
            // A true result means another table definition already uses this name, so the insert
            // is refused. The lookup's own Msg output stays in msg.
            if (DALInstance.SelectByName(model, out t, ref msg))
            {
                var r = Lang.GetString(userGuid, ResourceKeys.SysSetTable_Name_BeenAdded());
                msg.AppendLine(String.Format(r, model.Name));
                return false;
            }

            // 1.3、数据库中
            //新增数据库表时，如果表结构和数据库相同的话，把数据物理库信息去掉
            if (model.DbSNO == model.ExtraCode)
                model.ExtraCode = string.Empty;
            model.EditTime = DateTime.Now;
            model.CreatedTime = DateTime.Now;
            if (DALInstance.Add(model, ref msg))
            {
                #region "创建表索引结构"
                // Columns are written only after the table row is inserted, so each can be given
                // the new table's SerialNo. Columns without a SerialNo get a fresh GUID. The
                // per-column results do not affect the return value, which is true once the table
                // row is added.
                foreach (SysSetColumn col in model.ColumnList)
                {
                    col.TableSNO = model.SerialNo;
                    // 如果列的SNO为空，则生成新的SNO
                    if (String.IsNullOrEmpty(col.SerialNo))
                        col.SerialNo = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
                    ColumnService.Instance.AddRecord(userGuid, col, ref msg);
                }
               
                #endregion
                return true;
            }
            return false;
        }


        /// <summary>
        /// 添加表结构信息
        /// </summary>
        /// <param name="userGuid">用户ID</param>
        /// <param name="model">数据库物理表结构信息结构信息</param>
        /// <returns></returns>
        internal bool CreatePhysicalColumns(string userGuid, SysSetDatabase dsmodel, SysSetTable model, ref StringBuilder msg)
        {
            #region "创建数据物理表结构"
            // Nothing is written unless MergePhysicalColumns succeeds. The columns written are the
            // ones in model.ColumnList after that call.
            if (QuanoTec.Framework.ETL.PhysicalFactory.MergePhysicalColumns(model, dsmodel, ref msg))
            {
                foreach (SysSetColumn col in model.ColumnList)
                {
                    // Alias is filled only when it is empty or equal to Name. For example, a
                    // column named Price with alias Price takes the alias of a stored column found
                    // by name; if none is found, the alias stays Price. An empty alias with no
                    // stored match becomes the Name.
                    if (String.IsNullOrEmpty(col.Alias) || col.Alias == col.Name)
                    {
                        SysSetColumn _col = new SysSetColumn();
                        if (ColumnService.DALInstance.SelectByName(col, out _col, ref msg))
                        {
                            col.Alias = _col.Alias;
                        }
                        else
                        {
                            if (String.IsNullOrEmpty(col.Alias))
                                col.Alias = col.Name;
                        }
                    }
                    // Every column is added whether or not its alias was changed, and the add
                    // results do not change the true return.
                    ColumnService.Instance.AddRecord(userGuid, col, ref msg);
                }
                return true;
            }
            #endregion
            return false;
        }

        /// <summary>
        /// 同步物理表结构信息
        /// </summary>
        /// <param name="userGuid">用户ID</param>
        /// <param name="model">表结构信息</param>
        /// <returns></returns>
        internal bool ValidatePhysicalTable(string userGuid, SysSetDatabase dsmodel, SysSetTable model, ref StringBuilder msg)
        {
            // Returns the result of SyncTableDescription unchanged; userGuid is not used.
            if (QuanoTec.Framework.ETL.PhysicalFactory.SyncTableDescription(model, dsmodel, ref msg))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 同步表结构信息
        /// </summary>
        /// <param name="userGuid">用户ID</param>
        /// <param name="model">表结构信息</param>
        /// <returns></returns>
        internal bool SyncPhysicalTable(string userGuid, SysSetTable model, ref StringBuilder msg)
        {
            // Delegates with alterColumns false and createTableIfNotExist true, plus three empty
            // column lists. This skips all in-place column changes, and a missing physical table
            // is created from the stored columns.
            return SyncPhysicalTableWithColumns(userGuid, model, false, true, new List<SysSetColumn>(), new List<SysSetColumn>(), new List<SysSetColumn>(), ref msg);
        }

        /// <summary>
        /// 更新表结构信息
        /// </summary>
        /// <param name="userGuid">用户ID</param>
        /// <param name="oldTable">表结构信息</param>
        /// <param name="alterColumns">是否先对已存在的物理表进行增列、改列</param>
        /// <param name="createTableIfNotExist">物理结构不存在时，是否新建表</param>
        /// <param name="newColumns">新信息列</param>
        /// <param name="oldColumns">旧信息列</param>
        /// <param name="ignoreColumns">忽略的信息列</param>
        /// <returns></returns>
        internal bool SyncPhysicalTableWithColumns(string userGuid, SysSetTable oldTable, bool alterColumns, bool createTableIfNotExist, List<SysSetColumn> newColumns, List<SysSetColumn> oldColumns, List<SysSetColumn> ignoreColumns, ref StringBuilder msg)
        {
            // 检查结构信息
            if (!InputValidator.RequireNotNull(userGuid, oldTable, ResourceKeys.SysSetTable_id(), ref msg)
                || !InputValidator.RequireNonEmpty(userGuid, oldTable.SerialNo, ResourceKeys.SysSetTable_SNO(), ref msg)
                || !InputValidator.RequireValue(userGuid, oldTable.Name, ResourceKeys.SysSetTable_Name(), ref msg))
            {
                return false;
            }
            bool isExist;
            List<SysSetColumn> cols;
            SysSetDatabase database = null;
            var srcDb = new SysSetDatabase() { SerialNo = oldTable.DbSNO };
            if (!DatabaseService.Instance.FetchRecord(userGuid, srcDb, out database, ref msg))
            {
                return false;
            }

            // Views and custom views are rebuilt from a script and never reach the column alter or
            // create logic below.
            if (oldTable.EntityType == QuanoTec.Sys.Model.EntityTableType.View || oldTable.EntityType == QuanoTec.Sys.Model.EntityTableType.CustomView)
            {
                var oldViews = QuanoTec.Framework.ETL.PhysicalFactory.GetAllViews(database);
                string script = ResourceKeys.SysSetTable_ViewScript();

                var newCols = QuanoTec.Framework.ETL.PhysicalFactory.BeforeToDbColumns(oldTable.ColumnList);
                // The view list decides which builder is used: an existing view gets
                // BuildTempTableScript and a missing one gets BuildTableScript. Both receive the
                // columns converted by BeforeToDbColumns.
                if (oldViews.Contains(oldTable.PhysicalTableName))
                {
                    script = SqlScriptBuilder.BuildTempTableScript(database.DbType, oldTable.PhysicalTableName, oldTable.ViewName, newCols);
                }
                else
                {
                    script = SqlScriptBuilder.BuildTableScript(database.DbType, oldTable.PhysicalTableName, oldTable.ViewName, newCols);
                }

                if (!QuanoTec.Framework.ETL.PhysicalFactory.ExecSql(database, script, msg))
                {
                    return false;
                }
                return true;
            }
            else
            {
                // The existence check must succeed, because isExist decides both the alter step
                // and whether the table is altered or created later.
                if (!QuanoTec.Framework.ETL.PhysicalFactory.CheckTableExists(oldTable.PhysicalTableName, out isExist, database, ref msg))
                {
                    return false;
                }

                if (alterColumns)
                {
                    //表存在且数据库不是SQLite的话，则先在物理表上增列、改列
                    if (isExist && database.DbType != QuanoTec.Sys.Model.DatabaseType.SQLite)
                    {
                        //新增一列
                        if (ignoreColumns.Count > 0 && !QuanoTec.Framework.ETL.PhysicalFactory.ExecColumnStatements(ignoreColumns, oldTable.PhysicalTableName, database, msg))
                            return false;

                        //修改列
                        if (oldColumns.Count > 0)
                        {
                            int index = 0;
                            foreach (var oldCol in oldColumns)
                            {
                                var newCol = newColumns[index];
                                if (newCol.Name != oldCol.Name && !QuanoTec.Framework.ETL.PhysicalFactory.AlterColumnForMySql(newCol, oldCol, oldTable.PhysicalTableName, database, msg))
                                    return false;
                                index++;
                            }
                        }
                    }
                    // This early exit sits inside the alterColumns block, so it applies only when
                    // alterColumns is true; with alterColumns false, a missing table goes on to
                    // CreateTable even when createTableIfNotExist is false.
                    if (!isExist && !createTableIfNotExist)//表不存在并且该方法配置不会去重新创建一张表，则不允许更新表
                    {
                        return true;
                    }
                }
                bool sucsess = false;
                SysSetColumn colForSearch = new SysSetColumn() { TableSNO = oldTable.SerialNo };
                // The stored columns replace oldTable.ColumnList, so the physical table is built
                // from the saved definitions, not from whatever the caller passed in. A failed
                // column lookup returns false.
                if (ColumnService.Instance.FetchRecord(userGuid, colForSearch, out cols, ref msg))
                {
                    List<SysSetColumn> _cols = cols;
                    //表不存在则新建，否则重建该表（根据sys_set_table + sys_set_column）
                    if (isExist)
                    {
                        oldTable.ColumnList = _cols;
                        // AlterTableWithFlag and CreateTable both receive false as their flag;
                        // their result becomes the method's result.
                        sucsess = QuanoTec.Framework.ETL.PhysicalFactory.AlterTableWithFlag(oldTable, database, false, ref msg);
                    }
                    else
                    {
                        oldTable.ColumnList = _cols;
                        sucsess = QuanoTec.Framework.ETL.PhysicalFactory.CreateTable(oldTable, database, false, ref msg);
                    }
                    return sucsess;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 更新表结构信息
        /// </summary>
        /// <param name="userGuid">用户ID</param>
        /// <param name="orignTable">表结构信息</param>
        /// <returns></returns>
        internal bool AlterPhysicalTable(string userGuid, SysSetTable orignTable, ref StringBuilder msg)
        {
            // 检查结构信息
            if (!InputValidator.RequireNotNull(userGuid, orignTable, ResourceKeys.SysSetTable_id(), ref msg)
                || !InputValidator.RequireNonEmpty(userGuid, orignTable.SerialNo, ResourceKeys.SysSetTable_SNO(), ref msg)
                || !InputValidator.RequireValue(userGuid, orignTable.Name, ResourceKeys.SysSetTable_Name(), ref msg))
            {
                return false;
            }

            bool isExist;
            List<SysSetColumn> cols;
            SysSetDatabase ds = null;
            var srcDb = new SysSetDatabase() { SerialNo = orignTable.DbSNO };
            // Resolves the table's database from DbSNO, then confirms the existence check runs
            // without error before altering.
            if (!DatabaseService.Instance.FetchRecord(userGuid, srcDb, out ds, ref msg))
            {
                return false;
            }
            if (!QuanoTec.Framework.ETL.PhysicalFactory.CheckTableExists(orignTable.PhysicalTableName, out isExist, ds, ref msg))
            {
                return false;
            }

            bool sucsess = false;
            SysSetColumn colForSearch = new SysSetColumn() { TableSNO = orignTable.SerialNo };
            // AlterTable runs only when the column lookup succeeds, and it receives orignTable as
            // passed in. Any other path returns false.
            if (ColumnService.Instance.FetchRecord(userGuid, colForSearch, out cols, ref msg))
            {
                sucsess = QuanoTec.Framework.ETL.PhysicalFactory.AlterTable(orignTable, ds, ref msg);
            }
            return sucsess;
        }

        /// <summary>
        /// 重命名物理表
        /// </summary>
        /// <param name="userGuid">用户ID</param>
        /// <param name="newTable">重构表结构</param>
        /// <returns></returns>
        internal bool RenamePhysicalTable(string userGuid, SysSetTable orignTable, SysSetTable newTable, ref StringBuilder msg)
        {
            SysSetDatabase newDS = null;
            var deDb = new SysSetDatabase() { SerialNo = newTable.DbSNO };
            // The database is resolved from newTable.DbSNO, so the old and new definitions are
            // assumed to be in the same database.
            if (!DatabaseService.Instance.FetchRecord(userGuid, deDb, out newDS, ref msg))
            {
                return false;
            }

            if (newTable.EntityType == QuanoTec.Sys.Model.EntityTableType.View || newTable.EntityType == QuanoTec.Sys.Model.EntityTableType.CustomView)
            {
                // Views are not renamed in place; SyncPhysicalTable rebuilds the view script from
                // newTable, fetching the database again itself.
                return this.SyncPhysicalTable(userGuid, newTable, ref msg);
            }
            else
            {
                // Tables are renamed from the old physical name to the new one through
                // ExecDefaultStatement on newTable's database.
                return QuanoTec.Framework.ETL.PhysicalFactory.ExecDefaultStatement(newDS, orignTable.PhysicalTableName, newTable.PhysicalTableName, msg);
            }
        }


        /// <summary>
        /// 添加表结构及其中字段信息
        /// </summary>
        /// <param name="userGuid">用户ID</param>
        /// <param name="newTable">新建表结构</param>
        /// <returns></returns>
        internal bool CopyTable(string userGuid, SysSetTable newTable, out SysSetTable outtab, ref StringBuilder msg)
        {
            // 检查结构信息
            if (!InputValidator.RequireNotNull(userGuid, newTable, ResourceKeys.SysSetTable_id(), ref msg)
                || !InputValidator.RequireNonEmpty(userGuid, newTable.SerialNo, ResourceKeys.SysSetTable_SNO(), ref msg)
                || !InputValidator.RequireValue(userGuid, newTable.Name, ResourceKeys.SysSetTable_Name(), ref msg))
            {
                outtab = null;
                return false;
            }

            //检查是否已经引入
            if (FetchByName(userGuid, newTable, out outtab, ref msg) && outtab != null)
            {
                var r = Lang.GetString(userGuid, ResourceKeys.SysSetTable_Name_BeenImported());
                msg.AppendLine(String.Format(r, newTable.Name));
                return false;
            }

            //检查表是否已经创建
            if (FetchRecord(userGuid, newTable, out outtab, ref msg))
            {
                // The copy gets a new GUID, and every column gets a new GUID and the copy's
                // SerialNo, so the add below inserts new rows rather than colliding with the
                // source.
                outtab.SerialNo = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
                outtab.Name = newTable.Name;
                outtab.Alias = newTable.Alias;
                foreach (var col in outtab.ColumnList)
                {
                    col.SerialNo = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
                    col.TableSNO = outtab.SerialNo;
                }
                //引入
                if (AddRecord(userGuid, outtab, ref msg))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 加载表结构及其中字段信息
        /// </summary>
        /// <param name="userGuid">用户ID</param>
        /// <param name="model">表结构信息</param>
        /// <returns></returns>
        internal override bool FetchRecord(string userGuid, SysSetTable model, out SysSetTable outModel, ref StringBuilder msg)
        {
            // A null model returns false with outModel null and nothing written to msg.
            if (model == null)
            {
                outModel = null;
                return false;
            }

            // 1、查询表结构
            if (base.FetchRecord(userGuid, model, out outModel, ref msg))
            {
                #region "2、查询列结构"

                // The result of LoadColumns is ignored, so true is returned even if the column
                // lookup fails, and ColumnList then stays as the base fetch left it.
                LoadColumns(userGuid, outModel, ref msg);
                #endregion
                return true;
            }
            return false;
        }

        /// <summary>
        /// 加载表列信息
        /// </summary>
        /// <param name="userGuid">用户ID</param>
        /// <param name="outModel">表信息</param>
        /// <param name="msg">返回消息</param>
        /// <returns>成败标志</returns>
        internal bool LoadColumns(string userGuid, SysSetTable outModel, ref StringBuilder msg)
        {

            List<SysSetColumn> cols = null;
            // 根据表的SNO查询列信息
            SysSetColumn colForSearch = new SysSetColumn() { TableSNO = outModel.SerialNo };
            // outModel must not be null. ColumnList is replaced only when the lookup succeeds.
            if (ColumnService.Instance.FetchRecord(userGuid, colForSearch, out cols, ref msg))
            {
                outModel.ColumnList = cols;
                return true;
            }
            else
            {
                return false;

            }
        }

        /// <summary>
        /// 按名称加载表结构及其中字段信息
        /// </summary>
        /// <param name="userGuid">用户ID</param>
        /// <param name="model">表结构信息</param>
        /// <returns></returns>
        internal override bool FetchByName(string userGuid, SysSetTable model, out SysSetTable outModel, ref StringBuilder msg)
        {
            if (model == null)
            {
                outModel = null;
                return false;
            }

            // Same pattern as FetchRecord, with the column lookup inlined. A failed column lookup
            // still returns true.
            if (base.FetchByName(userGuid, model, out outModel, ref msg))
            {
                List<SysSetColumn> cols = null;
                SysSetColumn colForSearch = new SysSetColumn() { TableSNO = outModel.SerialNo };
                if (ColumnService.Instance.FetchRecord(userGuid, colForSearch, out cols, ref msg))
                {
                    outModel.ColumnList = cols;
                }
                return true;
            }
            return false;
        }


        /// <summary>
        /// 更新表结构信息
        /// </summary>
        /// <param name="userGuid">用户ID</param>
        /// <param name="outModel">表结构信息</param>
        /// <returns></returns>
        internal void InsertColumns(string userGuid, SysSetTable outModel, ref StringBuilder msg)
        {
            // Despite its name, this only calls ColumnService.LoadReferences for each column with
            // the owning table; it does not add columns here.
            foreach (SysSetColumn col in outModel.ColumnList)
            {
                ColumnService.Instance.LoadReferences(userGuid, col, outModel, ref msg);
            }
        }

        /// <summary>
        /// 修改表结构信息
        /// </summary>
        /// <param name="userGuid">用户ID</param>
        /// <param name="model">表结构信息</param>
        /// <returns></returns>
        internal override bool UpdateRecord(string userGuid, SysSetTable model, ref StringBuilder msg)
        {
            // The value check uses the NewName resource key, while the identifier check uses the
            // Name key.
            if (!InputValidator.RequireNotNull(userGuid, model, ResourceKeys.SysSetTable_id(), ref msg)
                || !InputValidator.RequireNonEmpty(userGuid, model.SerialNo, ResourceKeys.SysSetTable_SNO(), ref msg)
                || !InputValidator.RequireValue(userGuid, model.Name, ResourceKeys.SysSetTable_NewName(), ref msg)
                || !InputValidator.ValidateIdentifier(userGuid, model.Name, ResourceKeys.SysSetTable_Name(), ref msg))
            {
                return false;
            }
            if (AllowList.ShouldSkip(model.Name))
            {
                var r = Lang.GetString(userGuid, ResourceKeys.SysSetTable_Name_SpaceError());
                msg.AppendLine(String.Format(r, model.Name));
                return false;
            }

            // 确认该表结构名称是否已被其他表结构使用
            SysSetTable t = null;
            // A name match counts as a conflict only when it belongs to a different SerialNo, so
            // saving a table under its own current name is allowed.
            if (DALInstance.SelectByName(model, out t, ref msg) && !model.SerialNo.Equals(t.SerialNo))
            {
                var r = Lang.GetString(userGuid, ResourceKeys.SysSetTable_Name_BeenAdded());
                msg.AppendLine(String.Format(r, model.Name));
                return false;
            }

            model.EditTime = DateTime.Now;
            if (DALInstance.Update(model, ref msg))
            {
                // Columns with no SerialNo are added as-is; no GUID is generated here as it is in
                // AddRecord. All others are updated, and the per-column results do not change the
                // true return.
                foreach (SysSetColumn col in model.ColumnList)
                {
                    col.TableSNO = model.SerialNo;
                    if (String.IsNullOrEmpty(col.SerialNo))
                        ColumnService.Instance.AddRecord(userGuid, col, ref msg);
                    else
                        ColumnService.Instance.UpdateRecord(userGuid, col, ref msg);
                }
                return true;
            }
            return false;
        }

        #region  "表删除"

        /// <summary>
        /// 删除表操作中是否走物理库删除模式判断点
        /// </summary>
        internal bool ExistsTable(string UserGuid, SysSetTable model, ref StringBuilder Msg)
        {

            // After the model and SerialNo checks, the result of DALInstance.Update9 is returned
            // unchanged.
            if (!InputValidator.RequireNotNull(UserGuid, model, ResourceKeys.SysSetTable_id(), ref Msg)
                || !InputValidator.RequireNonEmpty(UserGuid, model.SerialNo, ResourceKeys.SysSetTable_SNO(), ref Msg))
            {
                return false;
            }
            return DALInstance.Update9(model, ref Msg);
        }

        /// <summary>
        /// 删除表操作
        /// </summary>
        override internal bool RemoveRecord(string UserGuid, SysSetTable model, ref StringBuilder Msg)
        {
            if (!InputValidator.RequireNotNull(UserGuid, model, ResourceKeys.SysSetTable_id(), ref Msg)
                || !InputValidator.RequireNonEmpty(UserGuid, model.SerialNo, ResourceKeys.SysSetTable_SNO(), ref Msg))
            {
                return false;
            }

            //检查字段在表格中是否被引用
            List<SysSetForm> forms = null;
            // Any form linked to this table blocks the delete. Only the first form's name is
            // reported, appended to the resource key text without going through Lang.GetString.
            SetFormService.Instance.LoadListByRawField(UserGuid, ResourceKeys.SysSetColumn_TableSNO(), model.SerialNo, out forms, ref Msg);
            if (forms != null && forms.Count > 0)
            {
                Msg.AppendLine(ResourceKeys.SysSetTable_Table_BeenUsed() + forms[0].Name);
                return false;
            }
            //检查字段在下拉列表中是否被引用
            List<SysPickList> plists = null;
            // Pick lists are checked the same way after forms, so a table used by both reports
            // only the form.
            PickListService.Instance.LoadListByRawField(UserGuid, ResourceKeys.SysSetColumn_TableSNO(), model.SerialNo, out plists, ref Msg);
            if (plists != null && plists.Count > 0)
            {
                Msg.AppendLine(ResourceKeys.SysSetTable_Table_UsedByPickList() + plists[0].Name);
                return false;
            }

            SysSetTable oldTable = null;
            // The stored row, not the caller's model, supplies DbSNO, EntityType and
            // PhysicalTableName for the steps below.
            if (!DALInstance.SelectBySNO(model, out oldTable, ref Msg))
            {
                Msg.AppendLine(ResourceKeys.SysSetTable_TableObj_NotExist());
                return false;
            }

            // The table row and its columns are deleted before the database is resolved, so a
            // false return from this point on leaves those deletions in place.
            DALInstance.DeleteCore(oldTable, ref Msg);
            var colQuery = new SysSetColumn() { TableSNO = oldTable.SerialNo };
            ColumnService.Instance.Remove(UserGuid, colQuery, ref Msg);

            SysSetDatabase database = null;
            var srcDb = new SysSetDatabase() { SerialNo = oldTable.DbSNO };
            if (!DatabaseService.Instance.FetchRecord(UserGuid, srcDb, out database, ref Msg))
            {
                Msg.AppendLine(ResourceKeys.SysSetDatabase_DbObj_NotExist());
                return false;
            }

            // Views are dropped through ExecNamedStatement without an existence check; tables go
            // through ExecNamedAlterStatement only when CheckTableExists finds them.
            if (oldTable.EntityType == QuanoTec.Sys.Model.EntityTableType.View || oldTable.EntityType == QuanoTec.Sys.Model.EntityTableType.CustomView)
            {
                QuanoTec.Framework.ETL.PhysicalFactory.ExecNamedStatement(oldTable.PhysicalTableName, database, ref Msg);
            }
            else
            {
                //检查看是否存在这个表，如果存在的话，那么要删除物理表
                bool isExist = false;
                if (!QuanoTec.Framework.ETL.PhysicalFactory.CheckTableExists(oldTable.PhysicalTableName, out isExist, database, ref Msg))
                {
                    Msg.AppendLine(ResourceKeys.SysSetTable_TableObj_NotExist());
                    return false;
                }
                if (isExist)
                {
                    QuanoTec.Framework.ETL.PhysicalFactory.ExecNamedAlterStatement(oldTable.PhysicalTableName, database, ref Msg);
                }
            }

            // Once the metadata is gone and the physical step has been attempted, true is
            // returned; the results of the Exec calls are not checked.
            return true;
        }
        #endregion

        #endregion
    }
}
