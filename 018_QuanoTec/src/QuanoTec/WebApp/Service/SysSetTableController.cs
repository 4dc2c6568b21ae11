/*
 * Serves HTTP actions that manage table definitions (SysSetTable records) and their columns. They
 * create, copy, update and delete definitions, sync or drop the physical tables and views behind
 * them, list database objects, build pick lists and report which forms, pick lists and menus refer
 * to a table. Most actions follow one shape: a StringBuilder errMsg goes by ref through service
 * singletons reached via BasicInstance<T>.Instance under CurrentSession.GetSessionTag(), and a
 * failing call leaves its text there for a single JSON failure reply. Success paths write one JSON
 * response and return at once, so the trailing failure write runs only when an earlier branch fell
 * through. DoQueryReference and BuildResponseTableData are shared helpers, and a group of static
 * helpers turns text into code identifiers through a Baidu translation request or pinyin initials.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.WebStart.Controllers;
using QuanoTec.Util.Com;
using static com.jalvanix.ixritec.appcom.common.framework.HttpUtil;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Framework.ETL;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Toolkit.Test;
using Services;
using Utilities;
using Storage;
using Core;

namespace QuanoTec.WebApp.Service
{
    /// <summary>
    /// Each public void method writes its reply through Context instead of returning a value, so a
    /// caller sees only what the JSON helpers emit.
    /// </summary>
    [DesignRoute("SysSetTable/[action].aspx")]
    public class SysSetTableController : WebAppServiceBase
    {
        #region RW

        /// <summary>
        /// Binds the posted form into a new SysSetTable, checks its SourceCode/SourceName pair with
        /// PageBuilder.IsDebugOrDefined, then stores it under a fresh GUID, overwriting any
        /// SerialNo that came with the post. The add log is written only after AddRecord succeeds,
        /// so a failed insert leaves no log entry.
        /// </summary>
        public void addData()
        {
            StringBuilder errMsg = new StringBuilder();
            SysSetTable table = new SysSetTable();

            if (ModelFromPostData(table, ref errMsg))
            {
                // This check runs before the GUID is assigned, so a rejected request never
                // allocates a key or reaches storage.
                if (!PageBuilder.IsDebugOrDefined(table.SourceCode, table.SourceName, ref errMsg))
                {
                    JSON.WriteResponseWithBuilder(Context, false, errMsg);
                    return;
                }
                table.SerialNo = AppEnvironment.NewGuidString();
                if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.GetSessionTag(), table, ref errMsg))
                {
                    WriteModelAddLog(table, KeyValue.XAdd);
                    QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// CopyTable builds the duplicate from the posted item and hands it back through copyItem,
        /// and the log records that new record rather than the request. The reply carries only the
        /// success flag, so a caller must reload to learn the copy's key.
        /// </summary>
        public void copyData()
        {
            StringBuilder errMsg = new StringBuilder();
            SysSetTable reqItem = new SysSetTable();

            if (ModelFromPostData(reqItem, ref errMsg))
            {
                SysSetTable copyItem = null;
                if (BasicInstance<SetTableService>.Instance.CopyTable(CurrentSession.GetSessionTag(), reqItem, out copyItem, ref errMsg))
                {
                    WriteModelAddLog(copyItem, KeyValue.XAdd);
                    JSON.WriteResponse(Context, true);
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// Loads the definition by id and calls AlterPhysicalTable only for a non-system
        /// definition. The &amp;&amp; chain short-circuits: a failed fetch never reaches IsSystem,
        /// and a system definition skips the alter call and falls through to the failure reply,
        /// whose errMsg may then be empty because nothing appended to it.
        /// </summary>
        public void deletePyTableOtherColumn(string id)
        {
            StringBuilder errMsg = new StringBuilder();
            SysSetTable table = new SysSetTable
            {
                SerialNo = id
            };
            SysSetTable entity = null;
            if (BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), table, out entity, ref errMsg)
                && !entity.IsSystem && BasicInstance<SetTableService>.Instance.AlterPhysicalTable(CurrentSession.GetSessionTag(), entity, ref errMsg))
            {
                // The success text is the raw KeyValue.SOperatorSuccess, whereas buildTable passes
                // its success key through Lang.GetString for the session.
                errMsg.AppendLine(KeyValue.SOperatorSuccess);
                JSON.WriteResponseWithBuilder(Context, true, errMsg);
                return;
            }
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// Same fetch-and-guard shape as deletePyTableOtherColumn, but calls SyncPhysicalTable on
        /// the loaded definition. System definitions are refused by falling through to the failure
        /// write, possibly with an empty message.
        /// </summary>
        public void buildTable(string id)
        {
            StringBuilder errMsg = new StringBuilder();
            SysSetTable table = new SysSetTable
            {
                SerialNo = id
            };
            SysSetTable entity = null;
            if (BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), table, out entity, ref errMsg)
                && !entity.IsSystem && BasicInstance<SetTableService>.Instance.SyncPhysicalTable(CurrentSession.GetSessionTag(), entity, ref errMsg))
            {
                // Any text the sync already put in errMsg stays in front of the localized success
                // line, and the whole builder goes back with a true flag.
                errMsg.AppendLine(Lang.GetString(CurrentSession.GetSessionTag(), KeyValue.BBuildSuccess));
               
                JSON.WriteResponseWithBuilder(Context, true, errMsg);
                return;
            }
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// Fills entityList through the AddRecord overload that has an out list, then syncs each
        /// non-system entry in turn. Sync failures neither stop the loop nor change the flag: their
        /// messages pile up in errMsg and the reply still reports success. Example: with three
        /// entries where the second fails, the third is still synced and the reply is true,
        /// carrying the second one's error text.
        /// </summary>
        public void buildAllTable()
        {
            List<SysSetTable> entityList;
            StringBuilder errMsg = new StringBuilder();
            if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.GetSessionTag(), out entityList, ref errMsg))
            {
                foreach (SysSetTable table in entityList)
                {
                    if (!table.IsSystem)
                    {
                        BasicInstance<SetTableService>.Instance.SyncPhysicalTable(CurrentSession.GetSessionTag(), table, ref errMsg);
                    }
                }
                // The done message is added only when no sync wrote anything, so any other reply
                // text means at least one table failed.
                if(errMsg.Length == 0)
                {
                    errMsg.AppendLine(Lang.GetString(CurrentSession.GetSessionTag(), KeyValue.BBuildDone));
                }
                JSON.WriteResponseWithBuilder(Context, true, errMsg);
                return;
            }
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// An empty id is refused before any service call, which gives a failure reply with an
        /// empty message. TakeRecord hands back the removed record, so the delete log describes
        /// what was removed and not just its key.
        /// </summary>
        public void deleteData(string id)
        {
            StringBuilder errMsg = new StringBuilder();
            SysSetTable entity = new SysSetTable
            {
                SerialNo = id
            };
            SysSetTable item = null;
            if (!string.IsNullOrEmpty(id) && BasicInstance<SetTableService>.Instance.TakeRecord(CurrentSession.GetSessionTag(), entity, out item, ref errMsg))
            {
                WriteModelDeleteLog(item, KeyValue.XAdd);
                JSON.WriteResponse(Context, true);
                return;
            }
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// Drops the physical object behind a definition while the definition record stays. Views
        /// and custom views are checked against the view list of the database named by DbSNO, and
        /// other entity types go through the table check. Each branch sends its named statement
        /// only after the object is known to exist.
        /// </summary>
        public void doPyDelete(string id)
        {
            StringBuilder errMsg = new StringBuilder();

            SysSetTable entity = new SysSetTable { SerialNo = id };
            SysSetTable item = null;
            if (BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), entity, out item, ref errMsg))
            {
                string tablename = item.PhysicalTableName;
                bool isExist = false;
                SysSetDatabase db = null;
                // Each PhysicalFactory call below runs against this database record, so a failed
                // lookup ends the action with the service's message.
                if (!BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), item.DbSNO, out db, ref errMsg))
                {
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
                    return;
                }
                if (item.EntityType == EntityTableType.View || item.EntityType == EntityTableType.CustomView)
                {
                    // List.Contains compares strings exactly, so a view whose listed name differs
                    // from PhysicalTableName only in letter case counts as missing.
                    if (!PhysicalFactory.GetAllViews(db).Contains(item.PhysicalTableName))
                    {
                        errMsg.Append("删除失败，物理视图表不存在!");
                        QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
                        return;
                    }
                    // When ExecNamedStatement returns false the code leaves both ifs and reaches
                    // the last line, which sends whatever errMsg holds.
                    if (PhysicalFactory.ExecNamedStatement(tablename,db,ref errMsg))
                    {
                        QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
                        return;
                    }
                }
                else
                {
                    // CheckTableExists reports two things: its return value says whether the check
                    // itself ran, and isExist says whether the table is there. Only a false return
                    // is treated as an error here.
                    if(!PhysicalFactory.CheckTableExists(tablename,out isExist,db,ref errMsg))
                    {
                        QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
                        return;
                    }
                    if (!isExist)
                    {
                        errMsg.Append("删除失败，物理数据表不存在!");
                        QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
                        return;
                    }
                    if (PhysicalFactory.ExecNamedAlterStatement(tablename, db, ref errMsg))
                    {
                        QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
                        return;
                    }
                }
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }


        /// <summary>
        /// Reports whether the physical object behind a definition exists, wrapped as an XIsExist
        /// flag in WriteResponseWithData. A table hit answers at once. Otherwise RequireViewExists
        /// must succeed before isExist is set, and if it fails the error text goes out instead of a
        /// flag.
        /// </summary>
        public void pyExist(string id)
        {
            StringBuilder errMsg = new StringBuilder();

            SysSetTable entity = new SysSetTable { SerialNo = id };
            SysSetTable item = null;
            if (BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), entity, out item, ref errMsg))
            {
                string tablename = item.PhysicalTableName;
                bool isExist = false;
                SysSetDatabase db = null;
                if (!BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), item.DbSNO, out db, ref errMsg))
                {
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
                    return;
                }
                if (!QuanoTec.Framework.ETL.PhysicalFactory.CheckTableExists(tablename, out isExist, db, ref errMsg))
                {
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
                    return;
                }
                if (!isExist)
                {
                    if (!PhysicalFactory.RequireViewExists(tablename, db, ref errMsg))
                    {
                        QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
                        return;
                    }
                    // Reaching this line means the name resolved as a view, which the reply
                    // reports the same way as a table.
                    isExist = true;
                }
                QuanoTec.Util.Com.JSON json = new QuanoTec.Util.Com.JSON();
                json.AddBool(KeyValue.XIsExist, isExist);
                QuanoTec.Util.Com.JSON.WriteResponseWithData(Context, true, json);
                return;
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        #endregion

        /// <summary>
        /// Passes ColumnService.Remove a column that carries only TableSNO set from pid; which rows
        /// that matches is up to the service. The table definition itself is not touched here.
        /// </summary>
        public void deleteDataByTableId(string pid)
        {
            StringBuilder errMsg = new StringBuilder();
            SysSetColumn column = new SysSetColumn
            {
                TableSNO = pid
            };
            if (BasicInstance<ColumnService>.Instance.Remove(CurrentSession.GetSessionTag(), column, ref errMsg))
            {
                QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
                return;
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// Serialises the loaded definition through WriteData into a ZmHash.
        /// PackageFunService.AddRecord is called with the loaded data first and its return value is
        /// not checked, so its failure text can sit in errMsg while the reply still reports
        /// success.
        /// </summary>
        public void getDataInfo(string id)
        {
            StringBuilder errMsg = new StringBuilder();
            SysSetTable item = new SysSetTable
            {
                SerialNo = id
            };
            if (!string.IsNullOrEmpty(id))
            {
                SysSetTable data = null;

                if (BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), item, out data, ref errMsg))
                {
                    BasicInstance<PackageFunService>.Instance.AddRecord(CurrentSession.GetSessionTag(), data, ref errMsg);
                    ZmHash result = new ZmHash();
                    data.WriteData(result);

                    QuanoTec.Util.Com.JSON.WriteResponseWithHash(Context, true, result);
                    return;
                }
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        #region 数据实体选择器相关


        //将数据实体表定义增加列表选择器
        public void addPickListByTable(string id)
        {
            // Creates a read-only, table-type pick list for the definition id. It needs at least
            // one column and at least one key column from ListKeyColumns. The first key column
            // becomes Caption and the column chosen by FindDefaultTitleColumn becomes TargetTable.
            // On success the new pick list's SerialNo is returned as MsgContent of an OK
            // ZmReturnMsg.
            StringBuilder errMsg = new StringBuilder();
            SysSetTable item = new SysSetTable
            {
                SerialNo = id
            };
            if (!string.IsNullOrEmpty(id))
            {
                SysSetTable data = null;

                if (BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), item, out data, ref errMsg))
                {
                    List<SysSetColumn> cols = data.ColumnList;
                    // A null or empty column list is refused with ETableHavNoField before key
                    // columns are sought, so ListKeyColumns is never handed null.
                    if (cols == null || cols.Count == 0)
                    {
                        errMsg.Append(KeyValue.ETableHavNoField);
                        QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
                        return;
                    }

                    List<SysSetColumn> showColumns = SysSetColumn.ListKeyColumns(cols);

                    if (showColumns.Count == 0)
                    {
                        errMsg.Append(KeyValue.ETableHavNoShowField);
                        QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
                        return;
                    }

                    // Only the first key column is used; if there are several, the rest play no
                    // part in this action.
                    SysSetColumn show = showColumns[0];
                    SysSetColumn valueCol = SysSetColumn.FindDefaultTitleColumn(cols, show);

                    ZmReturnMsg re = ZmReturnMsg.OkMsg();
                    SysPickList pickList = new SysPickList();
                    SysSetupBuilder.InitBasicFields(pickList);
                    pickList.SerialNo = AppEnvironment.NewGuidString();
                    List<string> pickNameList = new List<string>();

                    List<SysPickList> pickList1 = null;
                    // If listing existing pick lists fails, pickNameList stays empty and the new
                    // name is made unique against nothing. errMsg keeps the listing failure text,
                    // which would also appear in a later failure reply.
                    if (BasicInstance<PickListService>.Instance.AddRecord(CurrentSession.GetSessionTag(), out pickList1, ref errMsg))
                    {
                        pickNameList = BasicModelBase.GetNames<SysPickList>(pickList1);
                    }

                    // The name is built from KeyValue.BListFor plus the table name, and
                    // XPickListNameSuffix and pickNameList go to MakeUniqueNameFromChars so the
                    // result can differ from names already in use.
                    pickList.Name = DocDataContent.MakeUniqueNameFromChars(KeyValue.BListFor + data.Name
                        , KeyValue.XPickListNameSuffix, pickNameList);
                    pickList.PickListType = PickListType.Table;
                    pickList.SourceTable = data.SerialNo;
                    pickList.PrimaryCategory = StringUtil.Empty;
                    pickList.TargetTable = valueCol.SerialNo;
                    pickList.IsReadOnly = true;
                    pickList.Caption = show.SerialNo;
                    pickList.IsCategoryEnabled = false;
                    pickList.GroupKey = StringUtil.Empty;
                    pickList.SecondaryCategory = StringUtil.Empty;
                    // Among these setters only SetExtSplitType (whiteSpace), SetPyKeyName,
                    // SetDynamicType (Table), SetFilterValue, SetSortField and the two VARCHAR
                    // data types get non-empty values; the rest are empty, zero or none.
                    pickList.SetViewType(PickListViewType.none);
                    pickList.SetExtTextColumnType(PickListExtTextColumnType.none);
                    pickList.SetExtStartText(StringUtil.Empty);
                    pickList.SetExtEndText(StringUtil.Empty);
                    pickList.SetExtPrefix(StringUtil.Empty);
                    pickList.SetExtSuffix(StringUtil.Empty);
                    pickList.SetExtSplitType(PickListExtTextColumnSplitType.whiteSpace);
                    pickList.SetCustomText(StringUtil.Empty);
                    pickList.SetDisplayWidth(0);
                    pickList.SetExtraInfo(StringUtil.Empty);
                    // The pick list records the table's database key through
                    // SetPyKeyName(data.DbSNO) and leaves SetPyTableName empty; the table itself
                    // is referenced by SourceTable, which holds the definition's SerialNo.
                    pickList.SetPyKeyName(data.DbSNO);
                    pickList.SetPyTableName(StringUtil.Empty);
                    pickList.SetDescription(StringUtil.Empty);
                    pickList.SetCode(StringUtil.Empty);
                    pickList.SetDynamicType(PickListDynamicType.Table);
                    pickList.SetDynamicOrder(0);
                    pickList.SetFilterField(StringUtil.Empty);
                    pickList.SetFilterValue(KeyValue.XValue);
                    pickList.SetSortField(KeyValue.RefName);
                    pickList.SetGroupField(StringUtil.Empty);
                    pickList.SetValueField(StringUtil.Empty);
                    pickList.SetTextField(StringUtil.Empty);
                    pickList.SetParentField(StringUtil.Empty);
                    pickList.SetKeyField(StringUtil.Empty);
                    pickList.SetExtraField(StringUtil.Empty);
                    pickList.SetTableName(StringUtil.Empty);
                    pickList.SetWhereClause(StringUtil.Empty);
                    pickList.SetPrimaryDataType(DbCommonDataType.VARCHAR);
                    pickList.SetSecondaryDataType(DbCommonDataType.VARCHAR);
                    pickList.SetRemark(StringUtil.Empty);
                    pickList.SetAuxText(StringUtil.Empty);
                    pickList.Alias = data.Alias;
                    pickList.IsEnabled = true;
                    pickList.Remark = StringUtil.Empty;
                    // PackageNo and Alias are copied from the source table, so the pick list sits
                    // in the same package as the table it lists.
                    pickList.PackageNo = data.PackageNo;
                    if (BasicInstance<PickListService>.Instance.AddRecord(CurrentSession.GetSessionTag(), pickList, ref errMsg))
                    {
                        re.MsgContent = pickList.SerialNo;
                        QuanoTec.Util.Com.JSON.WriteResponseWithHash(Context, true, re);
                        return;
                    }
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        #endregion

        #region Write



        /// <summary>
        /// Moves the forms, pick lists and menus that DoQueryReference finds for the table into
        /// packageNo. Rows already on that package are skipped, and each other row gets one
        /// UpdateRawField call on APackageNo. Update failures add to errMsg but neither stop the
        /// loops nor turn the reply into a failure. The reply is the reference listing re, read
        /// before the updates, with MsgContent replaced by XSyncSucceed.
        /// </summary>
        public void doSyncPackageNO(string id, string packageNo)
        {
            StringBuilder errMsg = new StringBuilder();
            SysSetTable item = new SysSetTable
            {
                SerialNo = id
            };
            if (!string.IsNullOrEmpty(id))
            {
                SysSetTable data = null;

                if (BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), item, out data, ref errMsg))
                {
                    ZmReturnMsg re = DoQueryReference(data, errMsg);
                    if (re.IsStatusOk())
                    {
                        // DoQueryReference adds all three lists on its success path, empty or not,
                        // so these reads find a list each time.
                        ZmHashList formnew = re.GetHashListValue(KeyValue.SysSetForm);
                        ZmHashList picklistnew = re.GetHashListValue(KeyValue.SysPickList);
                        ZmHashList menunew = re.GetHashListValue(KeyValue.SysMenu);

                        //更新窗体需要的包编号
                        if (formnew.Count > 0)
                        {
                            foreach (ZmHash row in formnew)
                            {
                                string rowSNO = row.GetStringValue(KeyValue.RefSNO);

                                // The != comparison is ordinal; a row whose stored package is null
                                // counts as different from any non-null packageNo and is updated.
                                if (row.GetStringValue(KeyValue.RefPackageNo) != packageNo)
                                    BasicInstance<SetFormService>.Instance.UpdateRawField(CurrentSession.GetSessionTag(), rowSNO, KeyValue.APackageNo, packageNo, ref errMsg);
                            }
                        }

                        if (picklistnew.Count > 0)
                        {
                            foreach (ZmHash row in picklistnew)
                            {
                                string rowSNO = row.GetStringValue(KeyValue.RefSNO);

                                if (row.GetStringValue(KeyValue.RefPackageNo) != packageNo)
                                    BasicInstance<PickListService>.Instance.UpdateRawField(CurrentSession.GetSessionTag(), rowSNO, KeyValue.APackageNo, packageNo, ref errMsg);
                            }
                        }

                        if (menunew.Count > 0)
                        {
                            foreach (ZmHash row in menunew)
                            {
                                string rowSNO = row.GetStringValue(KeyValue.RefSNO);

                                if (row.GetStringValue(KeyValue.RefPackageNo) != packageNo)
                                    BasicInstance<MenuService>.Instance.UpdateRawField(CurrentSession.GetSessionTag(), rowSNO, KeyValue.APackageNo, packageNo, ref errMsg);
                            }
                        }

                        // Overwriting MsgContent drops the warning text DoQueryReference built,
                        // while the three lists still show the package numbers read before this
                        // sync.
                        re.MsgContent = KeyValue.XSyncSucceed;
                        QuanoTec.Util.Com.JSON.WriteResponseWithHash(Context, true, re);
                        return;
                    }
                }
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }


        /// <summary>
        /// Loads the definition and returns DoQueryReference's result unchanged. A non-OK result,
        /// which comes from a failed package listing, is answered with errMsg rather than with re's
        /// own error message.
        /// </summary>
        public void doQueryReference(string id)
        {
            StringBuilder errMsg = new StringBuilder();
            SysSetTable item = new SysSetTable
            {
                SerialNo = id
            };
            if (!string.IsNullOrEmpty(id))
            {
                SysSetTable data = null;

                if (BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), item, out data, ref errMsg))
                {
                    ZmReturnMsg re = DoQueryReference(data, errMsg);
                    if (re.IsStatusOk())
                    {
                        QuanoTec.Util.Com.JSON.WriteResponseWithHash(Context, true, re);
                        return;
                    }
                }
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// Gathers the objects that point at a table definition: forms and pick lists whose
        /// SelectedTableSNO raw field equals the table's SerialNo, and menus mapped to those forms
        /// through Sys_SetFormMap. Each hit becomes a ZmHash with RefSNO, RefName, RefAlias,
        /// RefPackageNo and a package display name, grouped under SysSetForm, SysPickList and
        /// SysMenu. MsgContent is either XNotReference or a warning string naming the hits.
        /// </summary>
        private ZmReturnMsg DoQueryReference(SysSetTable item, StringBuilder errMsg)
        {
            ZmReturnMsg re = ZmReturnMsg.OkMsg();
            List<SysAppPackage> packageList = null;
            // The package list only feeds display names, yet its failure ends the whole query with
            // an error message. The per-type loads below ignore their own return values and rely
            // on the null and count checks instead.
            if (!BasicInstance<SysAppPackageService>.Instance.AddRecord(CurrentSession.GetSessionTag(), out packageList, ref errMsg))
            {
                return ZmReturnMsg.ErrorMsg(KeyValue.PackageNotListTip);
            }

            // warnContent gets one header for each non-empty group, then separator, name,
            // separator and alias for each row. For one form named A with alias B it becomes
            // XFormRefTable + sep + A + sep + B.
            string warnContent = StringUtil.Empty;

            //查询窗体引用
            List<SysSetForm> list1 = null;
            BasicInstance<SetFormService>.Instance.LoadListByRawField(CurrentSession.GetSessionTag(), KeyValue.SelectedTableSNO, item.SerialNo, out list1, ref errMsg);
            ZmHashList list1v = new ZmHashList();
            // formSNOList collects form keys for the menu query, so menus are searched only when
            // at least one form refers to the table.
            List<string> formSNOList = new List<string>();
            if (list1 != null && list1.Count > 0)
            {
                warnContent += KeyValue.XFormRefTable;
                foreach (SysSetForm delEntity in list1)
                {
                    warnContent += KeyValue.XSeparator + delEntity.Name + KeyValue.XSeparator + delEntity.Alias;

                    ZmHash itemd = new ZmHash();
                    itemd.Add(KeyValue.RefSNO, delEntity.SerialNo);
                    formSNOList.Add(delEntity.SerialNo);

                    itemd.Add(KeyValue.RefName, delEntity.Name);
                    itemd.Add(KeyValue.RefAlias, delEntity.Alias);
                    itemd.Add(KeyValue.RefPackageNo, delEntity.PackageNo);

                    string packageName = SysAppPackage.BuildDisplayName(packageList, delEntity.PackageNo);

                    itemd.Add(KeyValue.XPackageName, packageName);

                    list1v.Add(itemd);
                }
            }
            re.Add(KeyValue.SysSetForm, list1v);

            //查询列表选择器引用
            List<SysPickList> list2 = null;
            BasicInstance<PickListService>.Instance.LoadListByRawField(CurrentSession.GetSessionTag(), KeyValue.SelectedTableSNO, item.SerialNo, out list2, ref errMsg);
            ZmHashList list2v = new ZmHashList();
            if (list2 != null && list2.Count > 0)
            {
                warnContent += KeyValue.ListPickListRefTable;
                foreach (SysPickList delEntity in list2)
                {
                    warnContent += KeyValue.XSeparator + delEntity.Name + KeyValue.XSeparator + delEntity.Alias;

                    ZmHash itemd = new ZmHash();
                    itemd.Add(KeyValue.RefSNO, delEntity.SerialNo);

                    itemd.Add(KeyValue.RefName, delEntity.Name);
                    itemd.Add(KeyValue.RefAlias, delEntity.Alias);
                    itemd.Add(KeyValue.RefPackageNo, delEntity.PackageNo);

                    string packageName = SysAppPackage.BuildDisplayName(packageList, delEntity.PackageNo);

                    itemd.Add(KeyValue.XPackageName, packageName);

                    list2v.Add(itemd);
                }
            }
            re.Add(KeyValue.SysPickList, list2v);

            ZmHashList list3v = new ZmHashList();
            if (formSNOList.Count > 0)
            {
                List<SysMenu> list3 = null;
                // Each form key is quoted after EscapeSqlValue doubles its single quotes, then
                // joined with XSqlInSeparator; keys f1 and x'y become 'f1' and 'x''y' inside IN
                // (...). coalesce turns a null FormSNO into an empty string. DISTINCT applies to
                // the whole selected row, so a menu mapped to two matching forms collapses to one
                // row.
                string sql4 = $@" 
SELECT distinct(a.SNO),a.Name,a.Remark,a.PackageNo
FROM Sys_Menu a
INNER JOIN Sys_SetFormMap b
on a.SNO = b.MenuSNO
WHERE coalesce(b.FormSNO,'') in ({string.Join(KeyValue.XSqlInSeparator, formSNOList.Select(s => "'" + EscapeSqlValue(s) + "'"))}) ";
                BasicInstance<MenuService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), sql4, out list3, ref errMsg);
                
                if (list3 != null && list3.Count > 0)
                {
                    warnContent += KeyValue.XListMenuRef;
               
                    foreach (SysMenu delEntity in list3)
                    {
                        warnContent += KeyValue.XSeparator + delEntity.Name;

                        ZmHash itemd = new ZmHash();
                        itemd.Add(KeyValue.RefSNO, delEntity.SerialNo);
                        itemd.Add(KeyValue.RefName, delEntity.Name);
                        // Menus are given Remark as RefAlias, which keeps their rows the same
                        // shape as the form and pick list rows.
                        itemd.Add(KeyValue.RefAlias, delEntity.Remark);
                        itemd.Add(KeyValue.RefPackageNo, delEntity.PackageNo);

                        string packageName = SysAppPackage.BuildDisplayName(packageList, delEntity.PackageNo);

                        itemd.Add(KeyValue.XPackageName, packageName);

                        list3v.Add(itemd);
                    }
                }
            }

            re.Add(KeyValue.SysMenu, list3v);
            // An empty warnContent means none of the three groups had a hit.
            if (StringUtil.IsNullOrEmpty(warnContent))
            {
                re.MsgContent = KeyValue.XNotReference;
            }
            else
            {
                re.MsgContent = warnContent;
            }

            return re;
        }

        /// <summary>
        /// Returns the full definition through BuildResponseTableData, with names resolved for its
        /// main database (DbSNO) and its outer one (ExtraCode). An empty DbSNO is replaced on the
        /// loaded object by MainBusinessDbSNO before the lookup, so the reply reports that key. A
        /// failed database lookup leaves the name empty, but the reply is still a success.
        /// </summary>
        public void getData(string id)
        {
            StringBuilder errMsg = new StringBuilder();
            SysSetTable item = new SysSetTable
            {
                SerialNo = id
            };
            if (!string.IsNullOrEmpty(id))
            {
                SysSetTable data = null;

                if (BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), item, out data, ref errMsg))
                {
                    string dbname = StringUtil.Empty;
                    if (StringUtil.IsNullOrEmpty(data.DbSNO))
                    {
                        data.DbSNO = KeyValue.MainBusinessDbSNO;
                    }
                    if (BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), data.DbSNO, out SysSetDatabase db, ref errMsg))
                    {
                        dbname = db.Name;
                    }

                    string outdbname = StringUtil.Empty;
                    // ExtraCode is used as a database key; when it is empty no lookup runs and
                    // OOutDbName goes out empty.
                    if (!StringUtil.IsNullOrEmpty(data.ExtraCode))
                    {
                        if (BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), data.ExtraCode, out SysSetDatabase db2, ref errMsg))
                        {
                            outdbname = db2.Name;
                        }
                    }

                    QuanoTec.Util.Com.JSON json = BuildResponseTableData(data, dbname,outdbname);
                    QuanoTec.Util.Com.JSON.WriteResponseWithData(Context, true, json);
                    return;
                }
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }


        /// <summary>
        /// Resolves a column id to its owning table through TableSNO, then answers as getData does
        /// for that table. The id check comes after the column fetch, so an empty id still reaches
        /// ColumnService first.
        /// </summary>
        public void getDataByCol(string id)
        {
            StringBuilder errMsg = new StringBuilder();
            SysSetColumn colitem = new SysSetColumn { SerialNo = id };

            SysSetColumn col = null;

            if (BasicInstance<ColumnService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), colitem, out col, ref errMsg))
            {
                SysSetTable item = new SysSetTable { SerialNo = col.TableSNO };
                if (!string.IsNullOrEmpty(id))
                {
                    SysSetTable data = null;

                    if (BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), item, out data, ref errMsg))
                    {
                        string dbname = StringUtil.Empty;
                        if (StringUtil.IsNullOrEmpty(data.DbSNO))
                        {
                            data.DbSNO = KeyValue.MainBusinessDbSNO;
                        }
                        if (BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), data.DbSNO, out SysSetDatabase db, ref errMsg))
                        {
                            dbname = db.Name;
                        }

                        string outdbname = StringUtil.Empty;
                        if (!StringUtil.IsNullOrEmpty(data.ExtraCode))
                        {
                            if (BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), data.ExtraCode, out SysSetDatabase db2, ref errMsg))
                            {
                                outdbname = db2.Name;
                            }
                        }

                        QuanoTec.Util.Com.JSON json = BuildResponseTableData(data, dbname, outdbname);
                        QuanoTec.Util.Com.JSON.WriteResponseWithData(Context, true, json);
                        return;
                    }
                }
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// Describes a physical table or view by name without a stored definition: a blank
        /// SysSetTable carrying only ViewName is filled by LoadTableSchema from the chosen
        /// database. An empty dbsno means the main business database; otherwise dbsno is a database
        /// key. Errors from either step stay in errMsg, which is not sent. With datatype empty the
        /// reply uses BuildResponseTableData with the database name as both inner and outer name;
        /// otherwise the raw WriteData hash is sent.
        /// </summary>
        public void getDataByPyName(string pyname,string dbsno = "",string datatype="")
        {
            StringBuilder errMsg = new StringBuilder();

            SysSetDatabase db = null;
            if (string.IsNullOrEmpty(dbsno))
            {
                db = QuanoTec.Sys.Global.AppEnvironment.MainBusinessDb;
            }
            else
            {
                BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), dbsno, out db, ref errMsg);
            }
            SysSetTable item = new SysSetTable { ViewName = pyname };
            PhysicalFactory.LoadTableSchema(item, db, errMsg);

            if (string.IsNullOrEmpty(datatype))
            {
                QuanoTec.Util.Com.JSON json = BuildResponseTableData(item,db.Name, db.Name);
                QuanoTec.Util.Com.JSON.WriteResponseWithData(Context, true, json);
            }
            else
            {
                ZmHash json = new ZmHash();
                item.WriteData(json);
                QuanoTec.Util.Com.JSON.WriteResponseWithHash(Context, true, json);
            }
         }


        /// <summary>
        /// Same as getDataByPyName, except that a non-empty dbsno is looked up as a database name
        /// through FetchByName rather than as a key.
        /// </summary>
        public void getDataByPyNameDbName(string pyname, string dbsno = "", string datatype = "")
        {
            StringBuilder errMsg = new StringBuilder();

            SysSetDatabase db = null;
            if (string.IsNullOrEmpty(dbsno))
            {
                db = QuanoTec.Sys.Global.AppEnvironment.MainBusinessDb;
            }
            else
            {
                BasicInstance<DatabaseService>.Instance.FetchByName(CurrentSession.GetSessionTag(), dbsno, out db, ref errMsg);
            }
            SysSetTable item = new SysSetTable { ViewName = pyname };
            PhysicalFactory.LoadTableSchema(item, db, errMsg);

            if (string.IsNullOrEmpty(datatype))
            {
                QuanoTec.Util.Com.JSON json = BuildResponseTableData(item,db.Name, db.Name);
                QuanoTec.Util.Com.JSON.WriteResponseWithData(Context, true, json);
            }
            else
            {
                ZmHash json = new ZmHash();
                item.WriteData(json);
                QuanoTec.Util.Com.JSON.WriteResponseWithHash(Context, true, json);
            }
        }

        /// <summary>
        /// Flattens a definition into one JSON object: table-level fields first, then an array
        /// under CurrentNewFieldsValue with one object per column. The caller passes dbname and
        /// outdbname because the definition holds only database keys. data.ColumnList must not be
        /// null here, since foreach over null throws a NullReferenceException.
        /// </summary>
        private QuanoTec.Util.Com.JSON BuildResponseTableData(SysSetTable data, string dbname,string outdbname)
        {
            QuanoTec.Util.Com.JSON json = new QuanoTec.Util.Com.JSON()
                 .AddString(KeyValue.XSNO, data.SerialNo)
                 .AddString(KeyValue.XName, data.Name)
                 .AddString(KeyValue.XAlias, data.Alias)
                 .AddString(KeyValue.ODbSNO, data.DbSNO)
                 .AddString(KeyValue.ODbName, dbname)
                 .AddString(KeyValue.XPhysicalName, data.PhysicalName)
                 .AddEnum(KeyValue.ItemHaveSubItem, data.EntityType)
                 .AddString(KeyValue.XSourceSchema, data.SourceSchema)
                 .AddString(KeyValue.XSourceKind, data.SourceKind)
                 .AddString(KeyValue.XSourceOwner, data.SourceOwner)
                 .AddString(KeyValue.XSourceRegion, data.SourceRegion)
                 .AddString(KeyValue.XSourceScope, data.SourceScope)
                 .AddString(KeyValue.XSourceCode, data.SourceCode)
                 .AddString(KeyValue.XSourceName, data.SourceName)
                 .AddString(KeyValue.XViewOwner, data.ViewOwner)
                 .AddString(KeyValue.XViewSchema, data.ViewSchema)
                 .AddString(KeyValue.XViewName, data.ViewName)
                 .AddBool(KeyValue.XCanInsert, data.CanInsert())
                 .AddBool(KeyValue.XCanUpdate, data.CanUpdate())
                 .AddBool(KeyValue.XCanDelete, data.CanDelete())
                 .AddString(KeyValue.XInsertScript, data.GetInsertScript())
                 .AddString(KeyValue.XUpdateScript, data.GetUpdateScript())
                 .AddString(KeyValue.XDeleteScript, data.GetDeleteScript())
                 .AddString(KeyValue.XSelectScript, data.GetSelectScript())
                 .AddString(KeyValue.XDataScript, data.GetDataScript())
                 .AddString(KeyValue.XPageTitle, data.GetPageTitle())
                 .AddString(KeyValue.XPageHeader, data.GetPageHeader())
                 .AddString(KeyValue.XPageFooter, data.GetPageFooter())
                 .AddString(KeyValue.XSqlText, data.GetSqlText())
                 .AddString(KeyValue.XSqlFilter, data.GetSqlFilter())
                 .AddString(KeyValue.XSqlOrder, data.GetSqlOrder())
                 .AddInt(KeyValue.XTableVersion, data.GetVersion())
                 .AddString(KeyValue.XConnectionName, data.GetConnectionName())
                 .AddString(KeyValue.XConnectionKey, data.GetConnectionKey())
                 .AddString(KeyValue.XConnectionUrl, data.GetConnectionUrl())
                 .AddString(KeyValue.XListLabel, data.ListLabel)
                 .AddString(KeyValue.XListTitle, data.ListTitle)
                 .AddString(KeyValue.XListHint, data.ListHint)
                 .AddString(KeyValue.XFormLabel, data.FormLabel)
                 .AddString(KeyValue.XFormTitle, data.FormTitle)
                 .AddString(KeyValue.XFormHint, data.FormHint)
                 .AddString(KeyValue.XDetailLabel, data.DetailLabel)
                 .AddString(KeyValue.XDetailTitle, data.DetailTitle)
                 .AddString(KeyValue.XDetailHint, data.DetailHint)
                 .AddString(KeyValue.XHelpText, data.HelpText)
                 .AddString(KeyValue.XPackageNo, data.PackageNo)
                 .AddInt(KeyValue.XProviderType, data.GetProviderType())
                 .AddBool(KeyValue.XIsLocked, data.IsEnabled)
                 .AddString(KeyValue.XRemark, data.Remark)
                 .AddString(KeyValue.OOutDbSNO, data.ExtraCode)
                 .AddString(KeyValue.OOutDbName, outdbname)
                 .AddInt(KeyValue.XRNO, data.RowNo)
                 .AddNullableDate(KeyValue.XIDT, data.CreatedTime)
                 .AddNullableDate(KeyValue.XEDT, data.EditTime)
                 .AddInt(KeyValue.XVersion, data.Version);
            List<QuanoTec.Util.Com.JSON> fieldlist = new List<QuanoTec.Util.Com.JSON>();
            foreach (SysSetColumn row in data.ColumnList)
            {
                // Size fields depend on the data type: VARCHAR and CHAR send Length, NUMERIC sends
                // Precision and Scale, and each other type sends zeros. A NUMERIC column with
                // precision 10 and scale 2 goes out as length 0, precision 10, decimal places 2,
                // and a VARCHAR of length 50 as 50, 0, 0.
                int l_size = 0;
                int p = 0;
                int s = 0;
                switch (row.DataType)
                {
                    case DbCommonDataType.VARCHAR:
                    case DbCommonDataType.CHAR:
                        l_size = row.Length;
                        break;
                    case DbCommonDataType.NUMERIC:
                        p = row.Precision;
                        s = row.Scale;
                        break;
                    default:
                        break;
                }

                // PropType and SupportNullCode are sent as strings through ToString, while KeyType
                // is sent as an int; SupportNullCode goes under the DevCol_IsShow key.
                QuanoTec.Util.Com.JSON field = new QuanoTec.Util.Com.JSON()
                   .AddString(KeyValue.TempId, row.SerialNo)
                   .AddString(KeyValue.ZName, row.Name)
                   .AddString(KeyValue.ZAlias, row.Alias)
                   .AddEnum(KeyValue.ZDBType, row.DataType)
                   .AddInt(KeyValue.ZDBLength, l_size)
                   .AddInt(KeyValue.ZDBPrecision, p)
                   .AddInt(KeyValue.ZDBDecimalPlaces, s)
                   .AddString(KeyValue.ZRemark, row.Remark)
                   .AddString(KeyValue.ZCategory, row.Category)
                   .AddInt(KeyValue.ZKeyType, row.KeyType)
                   .AddString(KeyValue.ZPropType, row.PropType.ToString())
                   .AddString(KeyValue.DevCol_IsShow, row.SupportNullCode.ToString())
                   .AddString(KeyValue.ZRefSno, row.RefSno);

                fieldlist.Add(field);
            }

            json.AddArray(KeyValue.CurrentNewFieldsValue, fieldlist);
            return json;
        }

        /// <summary>
        /// Sends only the key and a display name for each definition that the out-list AddRecord
        /// overload returns, under MData.
        /// </summary>
        public void getDataList()
        {
            List<SysSetTable> list;
            StringBuilder errMsg = new StringBuilder();
            if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.GetSessionTag(), out list, ref errMsg))
            {
                List<QuanoTec.Util.Com.JSON> rows = new List<QuanoTec.Util.Com.JSON>();

                foreach (SysSetTable row in list)
                {
                    string rname = row.Name;
                    //如果有别名
                    if (!StringUtil.IsNullOrEmpty(row.Alias))
                    {
                        // With Name Order and Alias Orders the display text becomes "Order /
                        // Orders(" followed by the XAlias text and ")".
                        rname += " / " + row.Alias + "(" + KeyValue.XAlias + ")";
                    }
                    QuanoTec.Util.Com.JSON rowObj = new QuanoTec.Util.Com.JSON();
                    rowObj.AddString(KeyValue.XSNO, row.SerialNo);
                    rowObj.AddString(KeyValue.XName, rname);
                    rows.Add(rowObj);
                }

                QuanoTec.Util.Com.JSON json = new QuanoTec.Util.Com.JSON();
                json.AddArray(KeyValue.MData, rows);
                QuanoTec.Util.Com.JSON.WriteResponseWithData(Context, true, json);
                return;
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        //根据数据库获取表视图列表
        public void getAllTableAndViewsByDb(string db)
        {
            // An empty db means the main business database; otherwise db is a database key, and a
            // failed lookup ends the action with the service's error. The listing itself comes
            // from GetAllTableAndViews.
            SysSetDatabase dbitem = null;
            StringBuilder errMsg = new StringBuilder();
            if (string.IsNullOrEmpty(db))
            {
                dbitem = QuanoTec.Sys.Global.AppEnvironment.MainBusinessDb;
            }
            else
            {
                if (!BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetSessionTag(),
                    new SysSetDatabase { SerialNo = db }, out dbitem, ref errMsg))
                {
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
                    return;
                }
            }

            ZmHash data = GetAllTableAndViews(dbitem);
            QuanoTec.Util.Com.JSON.WriteResponseWithHash(Context, true, data);
        }

        /// <summary>
        /// Builds suggested extra columns from system settings. A setting qualifies when its rank
        /// is above zero and it has both a label and an AppKey, and its label is used as a table
        /// key. That table must have exactly one key column and a pick list with IsLocked = 1 whose
        /// CsSourceTable and CsColumn match it. Each match yields one unsaved column named after
        /// the AppKey and typed like the key column. If settings cannot be read, the reply is a
        /// success with an empty list.
        /// </summary>
        public void getDefaultDyFields()
        {
            StringBuilder errMsg = new StringBuilder();
            List<SysSetColumn> list = new List<SysSetColumn>();
            List<SysSetting> settings = null;

            if (BasicInstance<SysSettingService>.Instance.AddRecord(CurrentSession.GetSessionTag(), out settings, ref errMsg))
            {
                foreach (SysSetting s in settings)
                {
                    if (s.GetRank() > 0 && !StringUtil.IsNullOrEmpty(s.GetLabel()) && !StringUtil.IsNullOrEmpty(s.AppKey))
                    {
                        List<SysSetColumn> fields = new List<SysSetColumn>();
                        SysSetColumn query = new SysSetColumn { TableSNO = s.GetLabel() };
                        if (BasicInstance<ColumnService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), query, out fields, ref errMsg) && fields.Count > 0)
                        {
                            List<SysSetColumn> showColumns = SysSetColumn.ListKeyColumns(fields);

                            // A table with zero key columns, or with two or more, is skipped for
                            // this setting.
                            if (showColumns.Count == 1)
                            {
                                SysSetColumn valueField = showColumns[0];

                                List<SysPickList> lists = new List<SysPickList>();
                                // Both values go through EscapeSqlValue, and coalesce(IsLocked,0)
                                // = 1 keeps only rows whose IsLocked is 1, treating null as 0.
                                string sql = $@" select * from Sys_PickList where CsSourceTable = '{EscapeSqlValue(s.GetLabel())}' and CsColumn = '{EscapeSqlValue(valueField.SerialNo)}' and coalesce(IsLocked,0)= 1 ";
                                if (BasicInstance<PickListService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), sql, out lists, ref errMsg) && lists.Count > 0)
                                {
                                    // The new column has empty SerialNo and TableSNO and IsDirty
                                    // set, which is the shape batchSaveData adds as a new column.
                                    // RefSno points at the first matching pick list, and RowNo is
                                    // fixed at 50.
                                    SysSetColumn f1 = new SysSetColumn();
                                    f1.SerialNo = StringUtil.Empty;
                                    f1.TableSNO = StringUtil.Empty;
                                    f1.Name = s.AppKey;
                                    f1.Alias = s.Title + KeyValue.XInitNoteDesc;
                                    f1.DataType = valueField.DataType;
                                    f1.Length = valueField.Length;
                                    f1.Precision = valueField.Precision;
                                    f1.Scale = valueField.Scale;
                                    f1.RowNo = 50;
                                    f1.SupportNullCode = 0;
                                    f1.CustomType = ColumnCustomType.None;
                                    f1.SetExtraText(KeyValue.XDefaultExtraText);
                                    f1.RefSno = lists[0].SerialNo;
                                    f1.PropType = EntityPropType.RefNameValues;
                                    f1.SetFieldShowType(FieldShowType.yes);
                                    f1.SetFieldDisabledType(FieldDisabledType.no);
                                    f1.SetFieldOperatorType(FieldOperatorType.none);
                                    f1.SetFieldFormat(StringUtil.Empty);
                                    f1.SetDefaultYesNo(DefaultYesNo.No);
                                    f1.IsDirty = true;
                                    list.Add(f1);
                                }
                            }
                        }
                    }
                }
            }
            ZmHash issData = new ZmHash();
            ZmHashList itemList = new ZmHashList();

            foreach (SysSetColumn row in list)
            {
                ZmHash item = new ZmHash();
                row.WriteData(item);
                itemList.Add(item);
            }
            issData.Add(KeyValue.XData, itemList);
            QuanoTec.Util.Com.JSON.WriteResponseWithHash(Context, true, issData);
        }

        public void getAllTableAndViewsByDbName(string dbName)
        {
            // Works like getAllTableAndViewsByDb, but a non-empty dbName is resolved through
            // FetchByName with a SysSetDatabase that carries only Name.
            SysSetDatabase dbitem = null;
            StringBuilder errMsg = new StringBuilder();
            if (string.IsNullOrEmpty(dbName))
            {
                dbitem = QuanoTec.Sys.Global.AppEnvironment.MainBusinessDb;
            }
            else
            {
                if (!BasicInstance<DatabaseService>.Instance.FetchByName(CurrentSession.GetSessionTag(),
                    new SysSetDatabase { Name = dbName }, out dbitem, ref errMsg))
                {
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
                    return;
                }
            }

            ZmHash data = GetAllTableAndViews(dbitem);
            QuanoTec.Util.Com.JSON.WriteResponseWithHash(Context, true, data);
        }

        /// <summary>
        /// 获得可用的表名
        /// </summary>
        private ZmHash GetAllTableAndViews(SysSetDatabase dbitem)
        {
            // Each physical table or view name becomes an item with the same string as value and
            // text, placed under XData, and XType is fixed to "0". Names A and B give two items,
            // {A, A} and {B, B}.
            List<string> dbs = PhysicalFactory.GetAllTableAndViews(dbitem);
            ZmHash ret = new ZmHash();
            ret.Add(KeyValue.XType, "0");
            ZmHashList items = new ZmHashList();

            foreach (string row in dbs)
            {
                ZmHash item = new ZmHash();
                item.Add(KeyValue.XValue, row);
                item.Add(KeyValue.XVText, row);
                items.Add(item);
            }

            ret.Add(KeyValue.XData, items);
            return ret;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, turning O'Neil
        /// into O''Neil. Null is returned as is, and string interpolation then writes it as an
        /// empty string.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Lists the main business database only; unlike the other listings it takes no database
        /// parameter.
        /// </summary>
        public void getAllDataSource()
        {
            ZmHash ret = GetAllTableAndViews(QuanoTec.Sys.Global.AppEnvironment.MainBusinessDb);
            QuanoTec.Util.Com.JSON.WriteResponseWithHash(Context, true, ret);
        }

        #endregion

        #region Search


        /// <summary>
        /// Loads definitions whose XName field matches name and sends them through
        /// ModelListToHashList; how matching works is up to LoadListByField.
        /// </summary>
        public void getDataListByName(string name)
        {
            List<SysSetTable> list;
            StringBuilder errMsg = new StringBuilder();
            if (BasicInstance<SetTableService>.Instance.LoadListByField(CurrentSession.GetSessionTag(), KeyValue.XName, name, out list, ref errMsg))
            {
                ZmHashList rows = ModelListToHashList(list);
                QuanoTec.Util.Com.JSON.WriteResponseWithList(Context, true, rows);
                return;
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        #endregion

        #region Update

        /// <summary>
        /// Saves only the package functions attached to a posted definition, after ExistsTable
        /// confirms the table. SaveChildren's result is not checked, so its failure text is not
        /// sent and the reply still reports success.
        /// </summary>
        public void updateExtendData()
        {
            StringBuilder errMsg = new StringBuilder();
            SysSetTable table = new SysSetTable();

            if (ModelFromPostData(table, ref errMsg) && BasicInstance<SetTableService>.Instance.ExistsTable(CurrentSession.GetSessionTag(), table, ref errMsg))
            {
                BasicInstance<PackageFunService>.Instance.SaveChildren(CurrentSession.GetSessionTag(), table, table.PackageFuns, ref errMsg);

                QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
                return;
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// Loads the definition, fills an empty DbSNO with the main business key on the loaded
        /// object, and runs ValidatePhysicalTable against that database. The database fetch result
        /// is ignored, and db is passed on with whatever the fetch left in it.
        /// </summary>
        public void updateDescription(string id)
        {
            StringBuilder errMsg = new StringBuilder();
            SysSetTable en = new SysSetTable
            {
                SerialNo = id
            };
            SysSetTable item = null;

            if (BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), en, out item, ref errMsg))
            {
                if (StringUtil.IsNullOrEmpty(item.DbSNO))
                {
                    item.DbSNO = KeyValue.MainBusinessDbSNO;
                }
                SysSetDatabase db = null;
                BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), item.DbSNO, out db, ref errMsg);
                if (BasicInstance<SetTableService>.Instance.ValidatePhysicalTable(CurrentSession.GetSessionTag(), db, item, ref errMsg))
                {
                    QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
                    return;
                }
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        #region Table


        /// <summary>
        /// Reads the physical table's columns back into the definition with CreatePhysicalColumns,
        /// removes the timestamp column with RemoveTimestampColumn, and returns the table in a form
        /// close to BuildResponseTableData. Its column objects carry only key, name, alias, type,
        /// sizes and remark, without category, key type, prop type, nullability or reference key.
        /// </summary>
        public void fetchColumnFromDb(string pid)
        {
            StringBuilder errMsg = new StringBuilder();
            SysSetTable entity = new SysSetTable
            {
                SerialNo = pid
            };
            SysSetTable item = null;
            if (BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), entity, out item, ref errMsg))
            {
                string dbname = StringUtil.Empty;
                if (StringUtil.IsNullOrEmpty(item.DbSNO))
                {
                    item.DbSNO = KeyValue.MainBusinessDbSNO;
                }
                SysSetDatabase db = null;

                // The database names are resolved before the column read so the reply can show
                // them; a failed lookup leaves an empty name and does not stop
                // CreatePhysicalColumns.
                if (BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), item.DbSNO, out db, ref errMsg))
                {
                    dbname = db.Name;
                }


                string dbname1 = string.Empty;
                if (!StringUtil.IsNullOrEmpty(item.ExtraCode))
                {
                    if (BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), item.ExtraCode, out SysSetDatabase db1, ref errMsg))
                    {
                        dbname1 = db1.Name;
                    }
                }

                if (BasicInstance<SetTableService>.Instance.CreatePhysicalColumns(CurrentSession.GetSessionTag(), db, item, ref errMsg))
                {
                    item.ColumnList = SysSetColumn.RemoveTimestampColumn(item.ColumnList);

                    QuanoTec.Util.Com.JSON json = new QuanoTec.Util.Com.JSON()
                       .AddString(KeyValue.XSNO, item.SerialNo)
                       .AddString(KeyValue.XName, item.Name)
                       .AddString(KeyValue.XAlias, item.Alias)
                       .AddString(KeyValue.ODbSNO, item.DbSNO)
                       .AddString(KeyValue.ODbName, dbname)
                       .AddBool(KeyValue.XIsLocked, item.IsEnabled)
                       .AddString(KeyValue.XPhysicalName, item.PhysicalName)
                       .AddEnum(KeyValue.ItemHaveSubItem, item.EntityType)
                       .AddString(KeyValue.XSourceSchema, item.SourceSchema)
                       .AddString(KeyValue.XSourceKind, item.SourceKind)
                       .AddString(KeyValue.XSourceOwner, item.SourceOwner)
                       .AddString(KeyValue.XSourceRegion, item.SourceRegion)
                       .AddString(KeyValue.XSourceScope, item.SourceScope)
                       .AddString(KeyValue.XRemark, item.Remark)
                       .AddString(KeyValue.OOutDbSNO, item.ExtraCode)
                       .AddString(KeyValue.OOutDbName, dbname1)
                       .AddInt(KeyValue.XRNO, item.RowNo)
                       .AddNullableDate(KeyValue.XIDT, item.CreatedTime)
                       .AddString(KeyValue.XSourceCode, item.SourceCode)
                       .AddString(KeyValue.XSourceName, item.SourceName)
                       .AddString(KeyValue.XListLabel, item.ListLabel)
                       .AddString(KeyValue.XListTitle, item.ListTitle)
                       .AddString(KeyValue.XListHint, item.ListHint)
                       .AddString(KeyValue.XFormLabel, item.FormLabel)
                       .AddString(KeyValue.XFormTitle, item.FormTitle)
                       .AddString(KeyValue.XInsertScript, item.GetInsertScript())
                       .AddString(KeyValue.XUpdateScript, item.GetUpdateScript())
                       .AddString(KeyValue.XDeleteScript, item.GetDeleteScript())
                       .AddString(KeyValue.XSelectScript, item.GetSelectScript())
                       .AddString(KeyValue.XDataScript, item.GetDataScript())
                       .AddString(KeyValue.XViewOwner, item.ViewOwner)
                       .AddString(KeyValue.XViewSchema, item.ViewSchema)
                       .AddString(KeyValue.XViewName, item.ViewName)
                       .AddBool(KeyValue.XCanInsert, item.CanInsert())
                       .AddBool(KeyValue.XCanUpdate, item.CanUpdate())
                       .AddBool(KeyValue.XCanDelete, item.CanDelete())
                       .AddInt(KeyValue.XProviderType, item.GetProviderType())
                       .AddString(KeyValue.XFormHint, item.FormHint)
                       .AddString(KeyValue.XDetailLabel, item.DetailLabel)
                       .AddString(KeyValue.XDetailTitle, item.DetailTitle)
                       .AddString(KeyValue.XDetailHint, item.DetailHint)
                       .AddString(KeyValue.XHelpText, item.HelpText)
                       .AddNullableDate(KeyValue.XEDT, item.EditTime)
                       .AddInt(KeyValue.XVersion, item.Version);

                    List<QuanoTec.Util.Com.JSON> fieldlist = new List<QuanoTec.Util.Com.JSON>();
                    foreach (SysSetColumn row in item.ColumnList)
                    {
                        // Same size rule as in BuildResponseTableData: length for VARCHAR and
                        // CHAR, precision and scale for NUMERIC, zeros for every other type.
                        int l_size = 0;
                        int p = 0;
                        int s = 0;
                        switch (row.DataType)
                        {
                            case DbCommonDataType.VARCHAR:
                            case DbCommonDataType.CHAR:
                                l_size = row.Length;
                                break;
                            case DbCommonDataType.NUMERIC:
                                p = row.Precision;
                                s = row.Scale;
                                break;
                            default:
                                break;
                        }

                        QuanoTec.Util.Com.JSON field = new QuanoTec.Util.Com.JSON()
                           .AddString(KeyValue.TempId, row.SerialNo)
                           .AddString(KeyValue.ZName, row.Name)
                           .AddString(KeyValue.ZAlias, row.Alias)
                           .AddEnum(KeyValue.ZDBType, row.DataType)
                           .AddInt(KeyValue.ZDBLength, l_size)
                           .AddInt(KeyValue.ZDBPrecision, p)
                           .AddInt(KeyValue.ZDBDecimalPlaces, s)
                           .AddString(KeyValue.ZRemark, row.Remark);

                        fieldlist.Add(field);
                    }

                    json.AddArray(KeyValue.CurrentNewFieldsValue, fieldlist);


                    QuanoTec.Util.Com.JSON.WriteResponseWithData(Context, true, json);
                    return;
                }
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }


        /// <summary>
        /// Updates a definition from posted data after the same IsDebugOrDefined check as addData.
        /// If the name changed, RenamePhysicalTable receives both the old and the new record. The
        /// rename result is not checked, and the update log records olditem.
        /// </summary>
        public void updateData()
        {
            StringBuilder errMsg = new StringBuilder();
            SysSetTable east = new SysSetTable();
            if (ModelFromPostData(east, ref errMsg))
            {
                if (!PageBuilder.IsDebugOrDefined(east.SourceCode, east.SourceName, ref errMsg))
                {
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
                    return;
                }

                SysSetTable olditem = null;
                // The old record is fetched before UpdateRecord so it still holds the previous
                // Name; fetching after the update would return the new name, and the rename test
                // below would never see a change.
                if (BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), east, out olditem, ref errMsg) &&
                    BasicInstance<SetTableService>.Instance.UpdateRecord(CurrentSession.GetSessionTag(), east, ref errMsg))
                {
                    if (olditem.Name != east.Name)
                    {
                        BasicInstance<SetTableService>.Instance.RenamePhysicalTable(CurrentSession.GetSessionTag(), olditem, east, ref errMsg);
                    }
                    WriteModelUpdateLog(olditem, KeyValue.XAdd);
                    QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
                    return;
                }
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
            }
            else
            {
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
            }
        }

        #endregion

        #endregion


        #region 键盘精灵相关

        /// <summary>
        /// Tries translation first and shapes the result into an identifier with ResultToName,
        /// putting XCodePrefix in front when ValidateIdentifier rejects it under the application
        /// culture. Returns true only on that path. Any exception, including one from ResultToName
        /// on an empty translation, sets result to pinyin initials but still returns false. A plain
        /// translation failure returns false and leaves result as it was passed in.
        /// </summary>
        public static bool BaiduFanyiOrPingYin(string txt, ref string result)
        {
            StringBuilder errMsg = new StringBuilder();
            try
            {
                if (BaiduFanyi(txt, ref result))
                {
                    string cstext = ResultToName(result);

                    if (!InputValidator.ValidateIdentifier(QuanoTec.Sys.Global.AppEnvironment.CultureTag, cstext, KeyValue.XCodeKind, ref errMsg))
                    {
                        cstext = KeyValue.XCodePrefix + cstext;
                    }

                    result = cstext;
                    return true;
                }
            }
            catch (System.Exception)
            {
                result = PinyinConverter.ToInitials(txt);
            }
            return false;
        }


        /// <summary>
        /// 翻译
        /// </summary>
        public static bool BaiduFanyi(string q, ref string result)
        {
            // Calls the Baidu translation endpoint with target language en. The sign parameter is
            // the MD5 hex of app id + query + salt + secret key, lowercased, with the salt taken
            // from KeyValue.BaiduTranslateSalt.
            string appid = "YOUR_BAIDU_APP_ID";//获取自己的百度翻译API提供的APP ID
            string secretKey = "YOUR_BAIDU_SECRET_KEY";//获取自己的百度翻译API提供的密钥
            string e = "UTF-8";
            string url = "https://api.fanyi.baidu.com/api/trans/vip/translate";
            string from = appid;
            string to = "en"; //百度翻译api中的目标语言
            string from1 = secretKey;
            string salt = KeyValue.BaiduTranslateSalt;
            string sign = CryptUtil.Md5Hex(from + q + salt + from1);
            sign = StringUtil.ToLower(sign);
            ZmReturnMsg zr = RequestByConfig(ConfigGet(url + "?q=" + q + "&from=" + e + "&to=" + to
                + "&appid=" + from + "&salt=" + salt + "&sign=" + sign, new ZmHash()));

            // Success needs an OK transport status, no error_code in the JSON and at least one
            // trans_result entry, and only the first entry's dst text is used. Any other outcome
            // returns false with result untouched.
            if (zr.IsStatusOk())
            {
                ZmHash result1 = GetResponseJsonHash(zr);
                if (StringUtil.IsNullOrEmpty(result1.GetStringValue("error_code")))
                {
                    ZmHashList listlist = result1.GetHashListValue("trans_result");
                    if (listlist.CountItems() > 0)
                    {
                        ZmHash dst = listlist.GetItemAt(0);
                        result = dst.GetStringValue("dst");
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Suggests a code name for a caption. An existing column whose alias matches txt wins, and
        /// its Name is returned with type FReplaceVariable. Otherwise type 1 gives pinyin initials,
        /// and any other type tries translation, prefixing XCodePrefix when ValidateIdentifier
        /// rejects the text under the session, with pinyin as fallback.
        /// </summary>
        public void textToCode(string txt, int type, string pid)
        {
            StringBuilder errMsg = new StringBuilder();

            SysSetColumn col = null;
            ZmHash jo = new ZmHash();

            if (BasicInstance<ColumnService>.Instance.SelectByAlias(CurrentSession.GetSessionTag(), txt, out col, ref errMsg))
            {
                jo.Add(KeyValue.XType, KeyValue.FReplaceVariable);
                jo.Add(KeyValue.XName, col.Name);
            }
            else
            {
                if (type == 1)
                {
                    string code = PinyinConverter.ToInitials(txt);

                    jo.Add(KeyValue.XType, KeyValue.APinyin);

                    jo.Add(KeyValue.XName, code);
                }
                else
                {
                    try
                    {

                        string result = StringUtil.Empty;

                        if (BaiduFanyi(txt, ref result))
                        {
                            string cstext = ResultToName(result);


                            if (!InputValidator.ValidateIdentifier(CurrentSession.GetSessionTag(), cstext, KeyValue.XCodeKind, ref errMsg))
                            {
                                cstext = KeyValue.XCodePrefix + cstext;
                            }

                            jo.Add(KeyValue.XType, KeyValue.AEn);

                            jo.Add(KeyValue.XName, cstext);
                        }

                    }
                    catch (System.Exception ex)
                    {
                        jo.Add(KeyValue.ZText, ex.Message);
                    }

                    // jo.Count is the number of entries added so far: 2 after a successful
                    // translation, 0 when BaiduFanyi returned false, and 1 when an exception
                    // stored its message under ZText. In the last two cases pinyin is added, so an
                    // exception reply carries ZText next to the pinyin type and name.
                    if (jo.Count < 2)
                    {
                        string code = PinyinConverter.ToInitials(txt);

                        jo.Add(KeyValue.XType, KeyValue.APinyin);
                        jo.Add(KeyValue.XName, code);
                    }
                }
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithHash(Context, true, jo);
        }


        /// <summary>
        /// Turns translated words into one identifier. The text is split on single spaces, empty
        /// pieces are dropped, characters other than letters and digits are stripped, and each
        /// piece goes through UpperFirstLetter before the pieces are joined. A second pass
        /// lowercases any uppercase letter that follows an uppercase output letter. Example: a
        /// joined ABCTest becomes AbCtest, because B follows A, C follows the lowered b, and T
        /// follows C.
        /// </summary>
        public static string ResultToName(string tgt)
        {
            string[] fs = tgt.Split(' ');

            List<string> nl = new List<string>();

            foreach (string rf in fs)
            {
                if (!StringUtil.IsNullOrEmpty(rf))
                {
                    string nn = StringUtil.Empty;

                    foreach (char c in rf)
                    {
                        if (System.Char.IsLetterOrDigit(c))
                        {
                            nn = nn + c.ToString();
                        }
                    }
                    nl.Add(CaseConverter.UpperFirstLetter(nn));
                }
            }
            string beforetgt = string.Join(StringUtil.Empty, nl);

            StringBuilder result = new StringBuilder();
            // beforetgt[0] throws IndexOutOfRangeException when nothing survives the filter, for
            // example a translation made only of punctuation; both callers wrap this call in a
            // try.
            char firstChar = beforetgt[0];

            result.Append(firstChar);

            for (int i = 1; i < beforetgt.Length; i++)
            {
                char c = beforetgt[i];

                // Despite its name, firstChar holds the last character appended, so each test
                // compares against the output already written.
                if (char.IsUpper(firstChar) && char.IsUpper(c))
                {
                    char lc = c.ToString().ToLower()[0];
                    result.Append(lc);
                    firstChar = lc;
                }
                else
                {
                    result.Append(c);
                    firstChar = c;
                }
            }

            return result.ToString();
        }

        #endregion

        #region 数据实体管理树操作相关

        /// <summary>
        /// Creates one definition per physical object named in the posted table's ColumnList: each
        /// column's Name is an object name, and its Remark says whether it is a view or custom
        /// view. Views are filled by FillCustomViewBySchema using the database's full table and
        /// view list. Other names become table definitions named through ToCamelCase and
        /// UpperFirstLetter and filled by FillTableBySchema. Objects that fail to fill are skipped,
        /// and AddRecord's result is not checked, so the reply is a success either way.
        /// </summary>
        public void batchAddData()
        {
            StringBuilder errMsg = new StringBuilder();
            SysSetTable table = new SysSetTable();
            
            if (ModelFromPostData(table, ref errMsg))
            {
                List<SysSetColumn> cols = table.ColumnList;

                SysSetDatabase db = null;
                // Each object below is read from this database, so a failed lookup is the only
                // early failure after binding.
                if (!BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), table.DbSNO, out db, ref errMsg))
                {
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
                    return;
                }


                List<string> alltablelist = PhysicalFactory.GetAllTableAndViews(db);

                foreach (SysSetColumn col in cols)
                {
                    string name = col.Name;

                    SysSetTable atable = new SysSetTable();

                    if (col.Remark == KeyValue.XViewRemark || col.Remark == KeyValue.XCustomViewRemark)
                    {
                        atable.ViewName = name;

                        if (!PhysicalFactory.FillCustomViewBySchema(atable, db, alltablelist, errMsg))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        string cname = name;

                        atable.Name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(cname));

                        if (!PhysicalFactory.FillTableBySchema(ref atable, db, null, ref errMsg, false,false))
                        {
                            continue;
                        }

                        atable.EntityType = EntityTableType.Table;
                    }

                    // This reassigns the posted table's ColumnList on each pass, and that posted
                    // table is what WriteData echoes at the end.
                    table.ColumnList = SysSetColumn.RemoveTimestampColumn(table.ColumnList);

                    atable.SerialNo = AppEnvironment.NewGuidString();

                    atable.DbSNO = table.DbSNO;
                    atable.SourceCode = table.SourceCode;
                    atable.SourceName = table.SourceName;

                    // When the schema gave no alias, the definition's Name is used as its alias.
                    if (StringUtil.IsNullOrEmpty(atable.Alias))
                    {
                        atable.Alias = atable.Name;
                    }

                    // Schema columns get a fresh GUID when they have none and are tied to the new
                    // definition's SerialNo, which has to be assigned above before this loop.
                    foreach (SysSetColumn c in atable.ColumnList)
                    {
                        if (StringUtil.IsNullOrEmpty(c.SerialNo))
                        {
                            c.SerialNo = AppEnvironment.NewGuidString();
                        }

                        c.TableSNO = atable.SerialNo;

                        // An empty alias is taken from an existing column found by FetchByName;
                        // when none is found, the alias falls back to the column name.
                        if (StringUtil.IsNullOrEmpty(c.Alias))
                        {
                            SysSetColumn cx = new SysSetColumn();
                            if (BasicInstance<ColumnService>.Instance.FetchByName(CurrentSession.GetSessionTag(), c, out cx, ref errMsg))
                            {
                                c.Alias = cx.Alias;
                            }
                            else //如果不存在，则使中文名等于英文名
                            {
                                c.Alias = c.Name;
                            }
                        }
                    }

                    BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.GetSessionTag(), atable, ref errMsg);
                }

                ZmHash re = new ZmHash();

                table.WriteData(re);

                QuanoTec.Util.Com.JSON.WriteResponseWithHash(Context, true, re);
                return;
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// Adds posted columns to an existing definition, which must load from the posted key. The
        /// posted PagePickList is added next, and then each posted column name is checked against
        /// the stored columns. A single clash rejects the request with repeatNameTip and the name
        /// before any column is written, though after the pick list add. Each accepted column gets
        /// a new GUID and the posted table's SerialNo.
        /// </summary>
        public void copySaveData()
        {
            StringBuilder errMsg = new StringBuilder();
            SysSetTable table = new SysSetTable();

            if (ModelFromPostData(table, ref errMsg))
            {
                SysSetTable orgTable = null;
                if (!BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), table, out orgTable, ref errMsg))
                {
                    errMsg.Append(KeyValue.OrgTableNotExist);
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
                    return;
                }

                BasicInstance<PickListService>.Instance.AddRecord(CurrentSession.GetSessionTag(), table.PagePickList, ref errMsg);

                foreach (SysSetColumn col in table.ColumnList)
                {
                    if (SysSetColumn.FindColumnByName(orgTable.ColumnList, col.Name) != null)
                    {
                        errMsg.Append(KeyValue.repeatNameTip + col.Name);
                        QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
                        return;
                    }
                }

                // AddRecord results are not checked here, and the reply is an empty hash with
                // success.
                foreach (SysSetColumn col in table.ColumnList)
                {
                    col.SerialNo = AppEnvironment.NewGuidString();
                    col.TableSNO = table.SerialNo;
                    BasicInstance<ColumnService>.Instance.AddRecord(CurrentSession.GetSessionTag(), col, ref errMsg);
                }

                ZmHash ret = new ZmHash();

                QuanoTec.Util.Com.JSON.WriteResponseWithHash(Context, true, ret);
                return;
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        #endregion


        /// <summary>
        /// Applies an edited column grid to a definition. Each posted row is routed by its flags:
        /// IsDelete removes it, IsDirty with no SerialNo adds it under a new GUID, IsDirty with a
        /// key updates it, and a row with neither flag is left alone. Rows that need structural
        /// handling are collected on the way and handed to SaveColumnChanges after the pick list is
        /// saved.
        /// </summary>
        public void batchSaveData()
        {
            StringBuilder errMsg = new StringBuilder();
            SysSetTable table = new SysSetTable();
            if (ModelFromPostData(table, ref errMsg))
            {
                SysSetTable olditem = null;
                if (!BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetSessionTag(), table, out olditem, ref errMsg))
                {
                    errMsg.Append(KeyValue.OrgTableNotExist);
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
                    return;
                }

                // ed1updateList and ed2updateList run in parallel: entry i of the first is the
                // stored column and entry i of the second is the posted version of that column.
                // delList holds deleted rows other than collections.
                List<SysSetColumn> delList = new List<SysSetColumn>();
                List<SysSetColumn> ed1updateList = new List<SysSetColumn>();
                List<SysSetColumn> ed2updateList = new List<SysSetColumn>();

                foreach (SysSetColumn row in table.ColumnList)
                {
                    if (row.IsDelete)
                    {
                        // Collection-type rows are removed as records but kept out of delList, so
                        // CanSaveTables never receives them; updates below exclude collections the
                        // same way.
                        if (row.PropType != EntityPropType.Collection)
                        {
                            delList.Add(row);
                        }
                        BasicInstance<ColumnService>.Instance.RemoveRecord(CurrentSession.GetSessionTag(), row, ref errMsg);
                    }
                    else if (row.IsDirty)
                    {
                        if (StringUtil.IsNullOrEmpty(row.SerialNo))
                        {
                            row.SerialNo = AppEnvironment.NewGuidString();
                            row.TableSNO = table.SerialNo;
                            BasicInstance<ColumnService>.Instance.AddRecord(CurrentSession.GetSessionTag(), row, ref errMsg);
                        }
                        else
                        {
                            SysSetColumn nootrow = SysSetColumn.FindColumnBySNO(olditem.ColumnList, row.SerialNo);
                            // A pair is collected only when neither side is a collection and
                            // HasStructuralChange reports a difference; any other edit is saved by
                            // UpdateRecord alone.
                            if (nootrow.PropType != EntityPropType.Collection && row.PropType != EntityPropType.Collection &&
                                SysSetColumn.HasStructuralChange(nootrow, row))
                            {
                                ed1updateList.Add(nootrow);
                                ed2updateList.Add(row);
                            }

                            BasicInstance<ColumnService>.Instance.UpdateRecord(CurrentSession.GetSessionTag(), row, ref errMsg);
                        }
                    }
                }

                BasicInstance<PickListService>.Instance.AddRecord(CurrentSession.GetSessionTag(), table.PagePickList, ref errMsg);

                // SaveColumnChanges has already written the failure reply when it returns false,
                // so this path returns without writing again, which would add a second response
                // write.
                if (!SaveColumnChanges(CurrentSession.GetSessionTag(), this.Context, table.SerialNo, ed1updateList, ed2updateList, delList, errMsg))
                {
                    return;
                }

                ZmHash ret = new ZmHash();

                QuanoTec.Util.Com.JSON.WriteResponseWithHash(Context, true, ret);
                return;
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// Returns true when PageBuilder.CanSaveTables accepts the collected changes. On false it
        /// writes the failure JSON with errMsg to context itself, so callers must stop without
        /// replying again. The record-level saves done earlier in batchSaveData are not undone by a
        /// false result.
        /// </summary>
        internal static bool SaveColumnChanges(string session, ZmActiveContext context, string tableSNO, List<SysSetColumn> oldColumns, List<SysSetColumn> newColumns, List<SysSetColumn> deletedColumns, StringBuilder errMsg)
        {
            if (PageBuilder.CanSaveTables(session, tableSNO, oldColumns, newColumns, deletedColumns, errMsg))
            {
                return true;
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(context, false, errMsg);
            return false;
        }

    }
}
