/*
 * Manages report definitions and the records that hang off them. It saves and updates a report
 * header and then runs a formula check, copies a report together with its fields, fixed parameters
 * and group-by rows, and cascades deletes to those child records. PrepareReportData builds a
 * report's column schema, either by reading it from a database with the fixed parameters bound or,
 * for script sources, by running the generated script and sampling its rows. It then reconciles
 * that schema with the stored field list. AddRecord(ZmHash) turns a query script into SQL and,
 * when converting, reports which of three dialects produce SQL that differs from the current one.
 * Sibling services are reached through BasicInstance<T>.Instance, and every step appends its
 * messages to the shared sbLogTmp builder.
 */
using System;
using System.Collections.Generic;
using System.Text;

using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.util;

using QuanoTec.Sys.Service;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Resources;
using QuanoTec.Framework.ETL;
using QuanoTec.AppTools;
using DallaRen.Native;

using Core2;
using Storage;
using DataAccess2;
using Utilities;
using Nodes;
using ActionModels;
using App.Caching;
using App.Wrappers;
using App.Scripting;
using Containers;
using Annotations;
using Binding;

namespace Services
{
    /// <summary>
    /// Report-header service built on BasicCoreBase, parameterised with the model type, this
    /// service type and the DAL type; it overrides the base add, update, fetch and remove to add
    /// trimming, formula checks and child-record handling.
    /// </summary>
    internal class SysReportService : BasicCoreBase<SysReportMain, SysReportService, SysReportMainDal>
    {
        /// <summary>
        /// Trims the four text fields, inserts through base.Add and, only if the insert succeeded,
        /// runs the formula list check for the new SerialNo; the check's result becomes the return
        /// value, so a stored record can still yield false.
        /// </summary>
        internal override bool AddRecord(string langTag, SysReportMain reportModel, ref StringBuilder sbLogTmp)
        {
            reportModel.Remark6 = Storage.TextHelper.TrimSuffix(reportModel.Remark6);
            reportModel.HelpUrl = Storage.TextHelper.TrimSuffix(reportModel.HelpUrl);
            reportModel.ChartUrl = Storage.TextHelper.TrimSuffix(reportModel.ChartUrl);
            reportModel.ExportUrl = Storage.TextHelper.TrimSuffix(reportModel.ExportUrl);

            // The true argument and the ref log are passed straight to the base insert; a false
            // here skips the formula check entirely.
            bool bl = base.Add(langTag, reportModel, true, ref sbLogTmp);
            if (bl)
            {
                bl = FormularForm.RunFormulaListCheck(ResourceKeys.aiij(), reportModel.SerialNo, sbLogTmp);
            }
            return bl;
        }
        /// <summary>
        /// Copies the report whose SerialNo is in reportModel; from reportModel only SerialNo (the
        /// source), Name and Alias are used. The copy gets a new SerialNo, and its child rows are
        /// re-keyed to that SerialNo.
        /// </summary>
        internal bool CopyReport(string langTag, SysReportMain reportModel, ref StringBuilder sbLogTmp)
        {
            // The null check runs first so reportModel.SerialNo is never read on a null model;
            // each failure logs and returns false before anything is written.
            if (!InputValidator.RequireNotNull(langTag, reportModel, GetTName(), ref sbLogTmp)
                || !InputValidator.RequireNonEmpty(langTag, reportModel.SerialNo, GetTName() + ResourceKeys.aqjr(), ref sbLogTmp))
            { return false; }

            SysReportMain report2;
            // Loads the source report; the fetched object itself is mutated into the copy, so no
            // fields need copying by hand.
            if (!BasicInstance<SysReportService>.Instance.FetchRecord(langTag, reportModel.SerialNo, out report2, ref sbLogTmp))
            { return false; }
            // A fresh GUID gives the copy its own identity; oldName is kept for the rename step
            // near the end.
            report2.SerialNo = AppEnvironment.NewGuidString();
            string oldName = report2.Name;
            report2.Name = reportModel.Name;
            report2.Alias = reportModel.Alias;
            report2.CreatedTime = DateTime.Now;
            report2.EditTime = DateTime.Now;
            // Goes through the overridden AddRecord above, so the copy is trimmed and
            // formula-checked like a normal insert; a failure here stops before any child rows are
            // copied.
            if (!BasicInstance<SysReportService>.Instance.AddRecord(langTag, report2, ref sbLogTmp))
            { return false; }

            //报表字段
            Dictionary<string, string> hash = new Dictionary<string, string>();
            // Fields are found by CodeText holding the source report's SerialNo.
            SysReportField report_field = new SysReportField() { CodeText = reportModel.SerialNo };
            List<SysReportField> listSysReportField;
            // If the fetch fails, no fields are copied and the map stays empty, which in turn
            // causes every group-by row below to be skipped.
            if (BasicInstance<ReportFieldService>.Instance.FetchRecord(langTag, report_field, out listSysReportField, ref sbLogTmp))
            {
                foreach (SysReportField tmpReportField2 in listSysReportField)
                {
                    string tmpGuid = AppEnvironment.NewGuidString();
                    // Records old field SerialNo to new GUID so group-by rows can be re-pointed at
                    // the copied fields; Dictionary.Add throws if two fetched fields share a
                    // SerialNo.
                    hash.Add(tmpReportField2.SerialNo, tmpGuid);

                    tmpReportField2.CodeText = report2.SerialNo;
                    tmpReportField2.SerialNo = tmpGuid;
                    tmpReportField2.CreatedTime = DateTime.Now;
                    tmpReportField2.EditTime = DateTime.Now;
                    // The result of each child insert is not checked; a failed field insert does
                    // not stop the copy or change the return value.
                    BasicInstance<ReportFieldService>.Instance.AddRecord(langTag, tmpReportField2, ref sbLogTmp);
                }
            }
            
            //报表参数
            List<SysFixParam> listSysFixParam = null;
            // Fixed parameters are linked to a report through Target rather than CodeText, and are
            // re-targeted to the copy with new SerialNos.
            if (BasicInstance<FixParamService>.Instance.FetchRecord(langTag, new SysFixParam() { Target = reportModel.SerialNo }, out listSysFixParam, ref sbLogTmp))
            {
                foreach (SysFixParam fixParam2 in listSysFixParam)
                {
                    string fixParamNewSNO = AppEnvironment.NewGuidString();
                    fixParam2.Target = report2.SerialNo;
                    fixParam2.SerialNo = fixParamNewSNO;
                    fixParam2.CreatedTime = DateTime.Now;
                    fixParam2.EditTime = DateTime.Now;
                    BasicInstance<FixParamService>.Instance.AddRecord(langTag, fixParam2, ref sbLogTmp);
                }
            }
            

            //表格统计
            var reportGroupBy = new SysReportGroupBy() { GroupSortCode = reportModel.SerialNo };
            List<SysReportGroupBy> reportGroupBys;
            // Group-by rows are linked through GroupSortCode; each gets a new SerialNo, and its
            // GroupCode (an old field SerialNo) is translated through the map.
            if (BasicInstance<ReportGroupByService>.Instance.FetchRecord(langTag, reportGroupBy, out reportGroupBys, ref sbLogTmp))
            {
                foreach (SysReportGroupBy reportGroup in reportGroupBys)
                {
                    reportGroup.GroupSortCode = report2.SerialNo;
                    reportGroup.SerialNo = AppEnvironment.NewGuidString();
                    // A group-by row whose GroupCode is not among the copied fields is not
                    // inserted. For example, if the source had fields A and B and a group row
                    // pointing to C, only rows for A and B are copied.
                    if (hash.ContainsKey(reportGroup.GroupCode))
                    {
                        reportGroup.GroupCode = hash[reportGroup.GroupCode];
                        reportGroup.CreatedTime = DateTime.Now;
                        reportGroup.EditTime = DateTime.Now;
                        BasicInstance<ReportGroupByService>.Instance.AddRecord(langTag, reportGroup, ref sbLogTmp);
                    }
                }
            }

            //更改名称
            ReNameTool.UpdateReportMainFields(report2, oldName, report2.Name, sbLogTmp);

            // The final formula check on the copy decides the return value; child-copy failures
            // only show up in sbLogTmp.
            return FormularForm.RunFormulaListCheck(ResourceKeys.aiij(), report2.SerialNo, sbLogTmp);
        }
        /// <summary>
        /// Deletes a report by SerialNo and then its dependent rows. The formula lookup is taken
        /// before the base delete, and validation runs afterwards only if something was found.
        /// </summary>
        internal override bool RemoveRecord(string langTag, string reportSNO, ref StringBuilder sbLogTmp)
        {
            // Captured before base.RemoveRecord runs, so it reflects the state while the report
            // still exists.
            ZmHashList innerCode = FormularForm.QueryFormulaByKey(reportSNO);

            // Child cleanup runs only when the header delete succeeded; none of the child call
            // results are checked or alter bl.
            bool bl = base.RemoveRecord(langTag, reportSNO, ref sbLogTmp);
            if (bl)
            {
                //删除该报表的所有字段
                var report_field = new SysReportField() { CodeText = reportSNO };
                // Fields are removed by matching CodeText to the report SerialNo, the same key
                // CopyReport uses to find them.
                BasicInstance<ReportFieldService>.Instance.Remove(langTag, report_field, ref sbLogTmp);
                //删除报表参数
                BasicInstance<FixParamService>.Instance.ExistsFixParam(langTag, new SysFixParam() { Target = reportSNO }, ref sbLogTmp);
                //删除报表快速分组
                var reportGroupBy = new SysReportGroupBy() { GroupSortCode = reportSNO };
                // Group-by rows are matched on GroupSortCode, as in CopyReport.
                BasicInstance<ReportGroupByService>.Instance.RemoveGroupBy(langTag, reportGroupBy, ref sbLogTmp);
                //删除报表操作
                var operateInner = new SysOperate();
                // Operate rows are keyed through SetCode rather than an initialiser property.
                operateInner.SetCode(reportSNO);
                BasicInstance<OperateService>.Instance.RemoveOperate(langTag, operateInner, ref sbLogTmp);
                //删除报表条件
                var queryInner = new SysSetCondition() { Code = reportSNO };
                BasicInstance<ConditionService>.Instance.Delete(langTag, queryInner, ref sbLogTmp);
                BasicInstance<MenuService>.Instance.AddRecord(langTag, reportSNO, ref sbLogTmp);
            }
            if (bl && innerCode.Count > 0)
            {
                // Runs only when the delete succeeded and the earlier lookup returned entries; its
                // result replaces bl.
                bl = FormularForm.ValidateFormulaList(innerCode, sbLogTmp);
            }

            return bl;
        }
        /// <summary>
        /// Builds the column schema for a report and reconciles it with its field list. With
        /// isReplace the stored fields are re-read and changes are written to storage. Without it,
        /// nothing is written and the caller's fieldList is rewritten in place to the columns that
        /// still exist, ordered as unchanged, then retyped, then new.
        /// </summary>
        internal bool PrepareReportData(UserSession user, ListModelBase reportModel, bool isReplace, bool isOtherDb, List<SysReportField> fieldList, DataSourceTypeEnum dsType, string sql, string groupBySql, List<SysFixParam> fixParamList, ref StringBuilder sbLogTmp)
        {
            // Without isReplace, fieldCurList is the caller's own list object, so the removals
            // FillFieldList makes on it also act on fieldList until it is cleared below.
            List<SysReportField> fieldCurList = fieldList;
            
            // The user is checked with the server culture tag because user.GetCultureId() cannot
            // be called until user is known to be non-null; the later checks then use the user's
            // culture.
            if (!InputValidator.RequireNotNull(Lang.ServerCultureTag, user, ResourceKeys.alyf(), ref sbLogTmp)
                || !InputValidator.RequireNotNull(user.GetCultureId(), reportModel, ResourceKeys.aqne(), ref sbLogTmp)
                || !InputValidator.RequireNonEmpty(user.GetCultureId(), reportModel.SerialNo, ResourceKeys.aluc(), ref sbLogTmp)
                || !InputValidator.RequireValue(user.GetCultureId(), sql, ResourceKeys.aqnf(), ref sbLogTmp)
                )
            { return false; }

            if (isReplace)
            {
                SysReportField report_field = new SysReportField() { CodeText = reportModel.SerialNo };
                // Replaces fieldCurList with the stored fields; the fieldList argument is then not
                // touched for the rest of the method.
                BasicInstance<ReportFieldService>.Instance.FetchRecord(user.GetCultureId(), report_field, out fieldCurList, ref sbLogTmp);
            }

            SysSetDatabase dbModel = null;
            if (isOtherDb)
            {
                // Only reached with isOtherDb; the cast throws if reportModel is not a
                // SysReportMain. SourceTable is used as the SerialNo of the database record to
                // read from.
                string sysReportMainSNO = ((SysReportMain)reportModel).SourceTable;
                SysSetDatabase model = new SysSetDatabase() { SerialNo = sysReportMainSNO };
                if (!BasicInstance<DatabaseService>.Instance.FetchRecord(user.GetCultureId(), model, out dbModel, ref sbLogTmp))
                {
                    return false;
                }
            }
            else
            {
                // Without isOtherDb, the schema comes from the application's main business
                // database.
                dbModel = AppEnvironment.MainBusinessDb;
            }

            TalreViaParamList listTalreViaParam = new TalreViaParamList();

            //多个固定参数的支持
            if (fixParamList != null && fixParamList.Count > 0)
            {
                foreach (SysFixParam item in fixParamList)
                {
                    // Only parameters with SqlParam output become SQL parameters. A range parameter
                    // adds a second key and value, both taken with the true flag.
                    if (item.OutputType == ParamOutPutType.SqlParam)
                    {
                        string key = item.GetEncodedName(false);
                        // Encoded names are keys in listTalreViaParam, so two fixed parameters
                        // with the same encoded name leave a single entry holding the later value.
                        SetListTalreViaParam(item, key, listTalreViaParam, item.GetFixValue(false));
                        if (item.IsRange())
                        {
                            string key2 = item.GetEncodedName(true);
                            SetListTalreViaParam(item, key2, listTalreViaParam, item.GetFixValue(true));
                        }
                    }
                }
            }
            // table.Name carries the SQL text to FillTableBySchemaCore, not a table name.
            SysSetTable table = new SysSetTable();
            table.Name = sql;

            // Script-type sources cannot be described by the database, so the schema is inferred
            // from up to three rows the script returns; dbModel is not used on this path.
            if (dsType == DataSourceTypeEnum.flow || dsType == DataSourceTypeEnum.code || dsType == DataSourceTypeEnum.dbscript)
            {
                var colHash = GetColumn(user, reportModel, isReplace, isOtherDb, listTalreViaParam, ref sbLogTmp);
                List<SysSetColumn> colListSchema = new List<SysSetColumn>();

                foreach (string key in colHash.Keys)
                {
                    SysSetColumn col = new SysSetColumn();
                    // Column names from the script rows pass through UpperFirstLetter before being
                    // stored, and FillFieldList matches stored field names against the result
                    // case-sensitively.
                    col.Name = CaseConverter.UpperFirstLetter(key);
                    col.DataType = colHash[key];
                    colListSchema.Add(col);
                }
                table.ColumnList = colListSchema;
            }
            else
            {
                // Copies the parameters into a plain dictionary; because SetListTalreViaParam
                // keeps names unique, Add will not meet a duplicate key here.
                Dictionary<string, object> dbParams = new Dictionary<string, object>();
                if (listTalreViaParam.Count > 0)
                {
                    foreach (TalreViaParam pm in listTalreViaParam)
                    {
                        dbParams.Add(pm.ParamName, pm.ParamValue);
                    }
                }
                if (dsType == DataSourceTypeEnum.dbquery)
                {
                    // Only dbquery sources have their SQL passed through StripMethodScript; other
                    // database types use sql unchanged.
                    table.Name = SheetCodeGenerator.StripMethodScript(sql);
                }
                // Fills table.ColumnList from the database; on failure the method returns false
                // before any field is added, updated or removed.
                if (!PhysicalFactory.FillTableBySchemaCore(ref table, dbModel, dbParams, ref sbLogTmp, true, false))
                {
                    return false;
                }
            }

            List<SysReportField> fieldUpdateList = new List<SysReportField>();
            List<SysReportField> fieldUselessList = new List<SysReportField>();
            List<SysReportField> fieldAddList = new List<SysReportField>();
            List<SysReportField> fieldChangeTypeList = new List<SysReportField>();
            // Sorts the schema columns and stored fields into four lists: unchanged, new, retyped,
            // and stored fields with no matching column.
            FillFieldList(user, reportModel.SerialNo, fieldCurList, table, fieldAddList, fieldUpdateList, fieldChangeTypeList, fieldUselessList, ref sbLogTmp);

            // In replace mode only new, retyped and unmatched fields are written; unchanged fields
            // need no storage call. Each result is ignored, and the method still returns true.
            if (isReplace)
            {
                foreach (SysReportField reportField in fieldAddList)
                {
                    BasicInstance<ReportFieldService>.Instance.AddRecord(user.GetCultureId(), reportField, ref sbLogTmp);
                }
                foreach (SysReportField reportField in fieldChangeTypeList)
                {
                    BasicInstance<ReportFieldService>.Instance.UpdateRecord(user.GetCultureId(), reportField, ref sbLogTmp);
                }
                foreach (SysReportField reportField in fieldUselessList)
                {
                    BasicInstance<ReportFieldService>.Instance.RemoveRecord(user.GetCultureId(), reportField.SerialNo, ref sbLogTmp);
                }
            }
            else
            {
                // Clearing drops whatever FillFieldList left in the shared list (the unmatched
                // fields) before the three result lists are appended.
                fieldList.Clear();
                fieldList.AddRange(fieldUpdateList);
                fieldList.AddRange(fieldChangeTypeList);
                fieldList.AddRange(fieldAddList);
            }
            
            return true;
        }
        /// <summary>
        /// Adds the value under key, or overwrites the value if key is already present, so a
        /// repeated key keeps the last value given.
        /// </summary>
        private void SetListTalreViaParam(SysFixParam fParam, string key, TalreViaParamList sqlParams, object DS_ValueX)
        {//多个固定参数的支持
            if (sqlParams.HasParam(key))
            {
                sqlParams.SetParamValue(key, DS_ValueX);
            }
            else
            {
                fParam.AddSqlParam(sqlParams, key, DS_ValueX);
            }
        }
        /// <summary>
        /// For each schema column, in order, finds the stored field with the same Name using ==,
        /// which is case-sensitive. Found fields go to the update or change-type list and are
        /// removed from fieldCurList; missing ones are created as new fields. Whatever remains in
        /// fieldCurList at the end has no column and becomes useless.
        /// </summary>
        private void FillFieldList(UserSession user, string reportModelSNO, List<SysReportField> fieldCurList, SysSetTable schemaTable, List<SysReportField> fieldAddList, List<SysReportField> fieldUpdateList, List<SysReportField> fieldChangeTypeList, List<SysReportField> fieldUselessList, ref StringBuilder sbLogTmp)
        {
            for (int j = 0; j < schemaTable.ColumnList.Count; j++)
            {
                bool blContinue = false;
                SysReportField fieldChg = null;
                int i = 0;
                for (i = 0; i < fieldCurList.Count; i++)
                {
                    // At most one stored field is consumed per column: the first match is removed
                    // and the search breaks. If a second stored field has the same name, it can
                    // only match a later column with that name.
                    if (schemaTable.ColumnList[j].Name == fieldCurList[i].Name)
                    {
                        if (schemaTable.ColumnList[j].DataType == fieldCurList[i].DataType)
                        {
                            fieldUpdateList.Add(fieldCurList[i]);
                        }
                        else
                        {
                            fieldChg = fieldCurList[i];
                            fieldChangeTypeList.Add(fieldCurList[i]);
                        }

                        // Removing the match is what leaves only unmatched fields in fieldCurList
                        // for the final AddRange; it mutates the list that was passed in.
                        fieldCurList.RemoveAt(i);
                        blContinue = true;
                        break;
                    }
                }
                if (!blContinue)
                {
                    string strAlias = schemaTable.ColumnList[j].Name;
                    string strFieldAlias = strAlias;
                    SysSetColumn col = null;
                    // The alias is taken from a column definition with the same name if one
                    // exists; otherwise it is the column name itself.
                    if (ColumnService.DALInstance.SelectByName(new SysSetColumn() { Name = strAlias }, out col, ref sbLogTmp))
                    {
                        strFieldAlias = col.Alias;
                    }
                    // New fields start hidden, enabled, 200 wide and without quick search. RowNo
                    // is the 1-based column position, so the third schema column gets RowNo 3.
                    SysReportField reportField =
                        new SysReportField()
                        {
                            SerialNo = AppEnvironment.NewGuidString(),
                            IsVisible = false,
                            CodeText = reportModelSNO,
                            Name = strAlias,
                            Alias = strFieldAlias,
                            IsEnabled = true,
                            DataType = schemaTable.ColumnList[j].DataType,
                            Width = 200,
                            QuickSearch = false,
                            RowNo = j + 1
                        };
                    fieldAddList.Add(reportField);
                }
                else if (fieldChg != null)
                {
                    // Retyped fields take the schema's data type, so an update written in replace
                    // mode stores the new type.
                    fieldChg.DataType = schemaTable.ColumnList[j].DataType;
                }
            }
            fieldUselessList.AddRange(fieldCurList);
        }
        /// <summary>
        /// Infers column names and types for a script-based report. It loads the report's generated
        /// code units, runs them with the state objects exposed to the script through
        /// ConfigureRenderer, and samples the rows the script places in ResultList.
        /// </summary>
        private Dictionary<string, DbCommonDataType> GetColumn(UserSession user, ListModelBase model, bool isReplace, bool isOtherDb, TalreViaParamList listTalreViaParam, ref StringBuilder sbLogTmp)
        {
            ReportRequestState inner = new ReportRequestState();
            inner.ReportModel = model;
            inner.SqlParams = listTalreViaParam;
            var lang = user.GetCultureId();
            LoadGenData listGen = new LoadGenData();
            // Loads code units of the Report kind keyed by the report's SerialNo; its Name is
            // passed for two separate arguments.
            var localList = listGen.LoadByType(lang, false, LoadGenDataType.Report, GenUIType.ZmCode, 
                MenuTargetType.Report, null, 
                inner.ReportModel.SerialNo, inner.ReportModel.Name, inner.ReportModel.Name, sbLogTmp);

            // The cache is read from the current request's items with an as-cast, so it is null
            // when the item is missing or of another type.
            SystemDataCache jTmp = HttpContextStatic.GetCurrentItem(ResourceKeys.akjo()) as SystemDataCache;
            inner.ResultList = new PagedResult<object>();

            inner.QueryBinder = new QueryParameters();
            inner.QueryConditions = new ZmQueryConditionList();
            inner.Pager = new ZmPager();
            // QueryBinder is given the same conditions, pager and sorter instances that are stored
            // on the state object, so the script sees one shared set of objects, whether it
            // reaches them through the binder or directly.
            inner.QueryBinder.QueryConditions = inner.QueryConditions;
            inner.QueryBinder.Pager = inner.Pager;
            inner.Sorters = new ZmSorterList();
            inner.QueryBinder.Sorters = inner.Sorters;

            // ConfigureRenderer is passed as a delegate and runs with the script's parser and
            // binding, before the script can use those objects.
            FormularForm.ScriptInitializer initializer = new FormularForm.ScriptInitializer(inner.ConfigureRenderer);
            FormularForm.RunScriptUnit(jTmp, localList, initializer);

            // Whatever rows the script added to ResultList are read after RunScriptUnit returns;
            // with no rows, the schema is empty and no columns come out.
            ZmModelList<object> dataList = inner.ResultList.Models;
            return GetDataSchemaFromDictionaryList(dataList);
        }

        /// <summary>
        /// Derives a name-to-type map from at most the first three rows; each row is cast to
        /// ZmHash. A key seen in several rows gets the merged type of its values.
        /// </summary>
        private Dictionary<string, DbCommonDataType> GetDataSchemaFromDictionaryList(ZmModelList<object> list)
        {
            int i = 0;
            Dictionary<string, DbCommonDataType> hashTable = new Dictionary<string, DbCommonDataType>();

            foreach (ZmHash item in list)
            {
                foreach (string key in item.Keys)
                {
                    object value = item[key];
                    DbCommonDataType type = GetDbCommonDataType(value);
                    if (hashTable.ContainsKey(key))
                    {
                        hashTable[key] = GetDbCommonDataType(hashTable[key], type);
                    }
                    else
                    {
                        hashTable.Add(key, type);
                    }
                }
                i++;
                // i counts rows already processed: after the third row i is 3 and the loop stops,
                // so later rows never affect the types.
                if (i > 2)
                {
                    break;
                }
            }
            return hashTable;
        }
        /// <summary>
        /// Merges two inferred types: equal types stay the same, NA gives way to the other type,
        /// and any other mix becomes VARCHAR. For example, INT with NA gives INT, and INT with
        /// BIGINT gives VARCHAR.
        /// </summary>
        private DbCommonDataType GetDbCommonDataType(DbCommonDataType a, DbCommonDataType b)
        {
            if (a == b)
            {
                return a;
            }
            if (a == DbCommonDataType.NA)
            {
                return b;
            }
            if (b == DbCommonDataType.NA)
            {
                return a;
            }

            return DbCommonDataType.VARCHAR;
        }
        /// <summary>
        /// Maps a value's exact runtime type: null gives NA, int and short give INT, long BIGINT,
        /// DateTime DATETIME, float and double NUMERIC, decimal DECIMAL. Everything else, such as
        /// string, bool or byte, gives VARCHAR.
        /// </summary>
        private DbCommonDataType GetDbCommonDataType(object o)
        {
            if (o == null)
            {
                return DbCommonDataType.NA;
            }
            Type type = o.GetType();
            if (object.Equals(type, typeof(int)) || object.Equals(type, typeof(short)))
            {
                return DbCommonDataType.INT;
            }
            if (object.Equals(type, typeof(long)))
            {
                return DbCommonDataType.BIGINT;
            }
            if (object.Equals(type, typeof(DateTime)))
            {
                return DbCommonDataType.DATETIME;
            }
            if (object.Equals(type, typeof(float)) || object.Equals(type, typeof(double)))
            {
                return DbCommonDataType.NUMERIC;
            }
            if (object.Equals(type, typeof(decimal)))
            {
                return DbCommonDataType.DECIMAL;
            }
            return DbCommonDataType.VARCHAR;
        }

        /// <summary>
        /// 获取报表设置列表
        /// </summary>
        internal bool FetchRecord(string langTag, string ModelSNO, out List<SysReportMain> reportModels, ref StringBuilder sbLogTmp)
        {
            // Chosen over the FetchRecord(SysReportMain) overload by parameter types; ModelSNO
            // goes to the DAL's SelectListByAppNo.
            return DALInstance.SelectListByAppNo(langTag, ModelSNO, out reportModels, ref sbLogTmp);
        }
        /// <summary>
        /// Trims the same four fields as AddRecord, then writes through both base.Update and
        /// DALInstance.UpdateRecord. A rename, or a change of Timeout, also triggers formula
        /// checks. It returns false when the stored report cannot be read or either write fails.
        /// </summary>
        internal override bool UpdateRecord(string langTag, SysReportMain reportModel, ref StringBuilder sbLogTmp)
        {
            reportModel.Remark6 = Storage.TextHelper.TrimSuffix(reportModel.Remark6);
            reportModel.HelpUrl = Storage.TextHelper.TrimSuffix(reportModel.HelpUrl);
            reportModel.ChartUrl = Storage.TextHelper.TrimSuffix(reportModel.ChartUrl);
            reportModel.ExportUrl = Storage.TextHelper.TrimSuffix(reportModel.ExportUrl);

            SysReportMain modelOld;
            SysReportMain oldReport = null;

            // Reads the stored version first so Name and Timeout can be compared with the incoming
            // values.
            if (FetchRecord(langTag, reportModel, out oldReport, ref sbLogTmp))
            {
                ZmHashList chk_old = null;
                bool blRename = (oldReport.Name != reportModel.Name || oldReport.Timeout != reportModel.Timeout);
                if (blRename)
                {
                    // Formula items are queried before the update is written, so they reflect the
                    // stored state before this change.
                    chk_old = FormularForm.QueryFormulaItems(reportModel.SerialNo);
                }

                // The && short-circuits, so the DAL update runs only after base.Update succeeds;
                // modelOld is received but not used afterwards.
                if (base.Update(langTag, reportModel, out modelOld, true, ref sbLogTmp)
                    && DALInstance.UpdateRecord(reportModel, ref sbLogTmp))
                {
                    if (blRename)
                    {
                        // The check call gets two empty lists and the items captured before the
                        // update; its result is not used, and the return value comes from
                        // RunFormulaListCheck alone.
                        FormularForm.CheckFormulaCall(ResourceKeys.ahvg(), new ZmHashList(), new ZmHashList(), chk_old, sbLogTmp);

                        return FormularForm.RunFormulaListCheck(ResourceKeys.aiij(), reportModel.SerialNo, sbLogTmp);
                    }
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Declared with new, so it hides the base RemoveRecord of the same signature: only calls
        /// made through a SysReportService reference reach it, and calls through the base type
        /// still go to the base method.
        /// </summary>
        internal new bool RemoveRecord(string langTag, SysReportMain reportModel, ref StringBuilder sbLogTmp)
        {
            // The checks short-circuit in order, so SerialNo is never read on a null model and the
            // DAL is not called when validation fails.
            if (InputValidator.RequireNotNull(langTag, reportModel, ResourceKeys.apxy(), ref sbLogTmp)
                && InputValidator.RequireNonEmpty(langTag, reportModel.SerialNo, ResourceKeys.aiky(), ref sbLogTmp)
                && DALInstance.UpdateRecord(reportModel, ref sbLogTmp))
            {
                return true;
            }
            return false;
        }
        internal override bool FetchRecord(string langTag, SysReportMain reportModel, out SysReportMain reportModel2, ref StringBuilder sbLogTmp)
        {
            // Delegates unchanged to the base fetch; UpdateRecord depends on it to load the stored
            // version.
            return base.FetchRecord(langTag, reportModel, out reportModel2, ref sbLogTmp);
        }
        /// <summary>
        /// Turns a query script from dataHash into SQL text and returns it in a ZmReturnMsg. The
        /// database type comes either from the main business database, optionally overridden, or
        /// from a database record chosen by dataHash. The script is then either written for that
        /// type or converted for three dialects, and the differences between dialects are reported.
        /// </summary>
        internal ZmReturnMsg AddRecord(string langTag, ZmHash dataHash, ref StringBuilder sbLogTmp)
        {
            ZmReturnMsg rtn = ZmReturnMsg.OkMsg();
            string queryScriptJson = dataHash.GetStringValue("queryScriptJson");
            // The MySql default is replaced in both branches below, so it never reaches the
            // writers.
            DatabaseType dbType = DatabaseType.MySql;
            String dbSource = dataHash.GetStringValue("database");
            String tabType = dataHash.GetStringValue("rqlScript");
            string unionTabs;
            // For this literal value, the main business database type applies. A switchType that
            // is non-empty, is not the default literal and parses case-insensitively as a
            // DatabaseType overrides it; any other value keeps the main type.
            if (queryScriptJson == "方案库")
            {
                dbType = AppEnvironment.MainBusinessDb.DbType;
                var switchType = dataHash.GetStringValue("switchType");
                DatabaseType tType;
                if (!string.IsNullOrEmpty(switchType) && switchType != "默认" && Enum.TryParse(switchType, true, out tType))
                {
                    dbType = tType;
                }
            }
            else
            {
                string dbSNO = dataHash.GetStringValue("dataDB");
                var model = new SysSetDatabase() { SerialNo = dbSNO };
                SysSetDatabase model2 = null;
                // Otherwise dataDB holds a database SerialNo; if that record cannot be fetched, an
                // error message is returned at once.
                if (!BasicInstance<DatabaseService>.Instance.FetchRecord(langTag, model, out model2, ref sbLogTmp))
                {
                    return ZmReturnMsg.ErrorMsg("获取数据库错误!");
                }
                dbType = model2.DbType;
            }
            unionTabs = dataHash.GetStringValue("unionIDs");
            string unionWheres = dataHash.GetStringValue("whereIDs");
            if (dataHash.GetIntValue("canSwitch") == 1)
            {
                // With canSwitch equal to 1, dbSource is split on SplitMethodScript and its fourth
                // segment is read as JSON, so it needs at least four segments. This branch is
                // outside the try below, so exceptions raised here are not turned into an error
                // message.
                var _strs = dbSource.Split(AppEnvironment.SplitMethodScript, StringSplitOptions.None);
                var _hash2 = JsonHelper.JsonToHash(_strs[3]);
                if (tabType == ResourceKeys.alth())
                {
                    rtn = SelectQueryWriter.RunQueryWriter(ResourceKeys.aqnq(), unionTabs, unionWheres, _hash2, sbLogTmp, null);
                }
                else if (tabType == ResourceKeys.alti())
                {
                    // Each dialect is produced by TestSql with that dialect's provider; the three
                    // results go to CovertSql for comparison.
                    string strSQL = TestSql(DatabaseType.SqlServer, unionTabs, unionWheres, _hash2, sbLogTmp);
                    string strMySql = TestSql(DatabaseType.MySql, unionTabs, unionWheres, _hash2, sbLogTmp);
                    string strSQLite = TestSql(DatabaseType.SQLite, unionTabs, unionWheres, _hash2, sbLogTmp);
                    CovertSql(rtn, dbType, strSQL, strMySql, strSQLite);
                }
                else
                {
                    // Any tabType other than the two resource keys is rejected with an error
                    // message.
                    return ZmReturnMsg.ErrorMsg("解释选项!");
                }
            }
            else
            {
                try
                {
                    // Without canSwitch, the script is parsed directly. The try turns parse and
                    // write exceptions into an error message that includes ex.Message.
                    TalreVia.Expressions.QueryStatement queryStatement = ProviderFactory.ParseSql(dbSource);
                    if (tabType == ResourceKeys.alth())
                    {
                        // For generation, the source and target dialect are both dbType.
                        rtn.MsgContent = ProviderFactory.WriteSql(queryStatement, TalreVia.SqlVisitorType.GenScript, dbType, dbType, unionTabs, unionWheres, TalreVia.RequiredClause.All);
                    }
                    else if (tabType == ResourceKeys.alti())
                    {
                        // For conversion, the same parsed statement is written from dbType into
                        // each of the three dialects.
                        string strSQL = ProviderFactory.WriteSql(queryStatement, TalreVia.SqlVisitorType.ConvertSql, dbType, DatabaseType.SqlServer, unionTabs, unionWheres, TalreVia.RequiredClause.All);
                        string strMySql = ProviderFactory.WriteSql(queryStatement, TalreVia.SqlVisitorType.ConvertSql, dbType, DatabaseType.MySql, unionTabs, unionWheres, TalreVia.RequiredClause.All);
                        string strSQLite = ProviderFactory.WriteSql(queryStatement, TalreVia.SqlVisitorType.ConvertSql, dbType, DatabaseType.SQLite, unionTabs, unionWheres, TalreVia.RequiredClause.All);
                        CovertSql(rtn, dbType, strSQL, strMySql, strSQLite);
                    }
                    else
                    {
                        return ZmReturnMsg.ErrorMsg("解释选项!");
                    }
                }
                catch (Exception ex)
                {
                    return ZmReturnMsg.ErrorMsg("脚本错误" + ex.Message);
                }
            }
            return rtn;
        }
        /// <summary>
        /// Gets the provider for dbType and runs the query writer with it, returning only the
        /// message text; an error inside the writer therefore shows up as whatever text it returns.
        /// </summary>
        private string TestSql(DatabaseType dbType, string unionIDs, string whereIDs, ZmHash dataHash, StringBuilder sbLogTmp)
        {
            BaseProvider db = AppEnvironment.GetCurDbByDb(dbType, ResourceKeys.ahpr());
            return SelectQueryWriter.RunQueryWriter(ResourceKeys.aqnt(), unionIDs, whereIDs, dataHash, sbLogTmp, db).MsgContent;
        }
        /// <summary>
        /// Compares the three dialect outputs with the SQL for dbType and records each dialect
        /// whose SQL differs. Dialects that share identical SQL are grouped into one entry, and the
        /// entries are handed to a SelectNode together with rtn.
        /// </summary>
        private void CovertSql(ZmReturnMsg rtn, DatabaseType dbType, string strSQL, string strMySql, string strSQLite)
        {

            Dictionary<DatabaseType, string> testSqlHash = new Dictionary<DatabaseType, string>();
            testSqlHash.Add(DatabaseType.SqlServer, strSQL);
            testSqlHash.Add(DatabaseType.MySql, strMySql);
            testSqlHash.Add(DatabaseType.SQLite, strSQLite);

            // If dbType is none of the three dialects, strCurrent keeps this resource value and
            // all three outputs are compared against it.
            var strCurrent = ResourceKeys.ahpr();
            if (testSqlHash.ContainsKey(dbType))
            {
                strCurrent = testSqlHash[dbType];
                // The current dialect is removed, so only the other dialects can appear in the
                // result.
                testSqlHash.Remove(dbType);
            }
            List<TypeFilterSettings> warningSet = new List<TypeFilterSettings>();
            foreach (DatabaseType db in testSqlHash.Keys)
            {
                var s = testSqlHash[db];
                // SQL equal to a non-empty current SQL is skipped. If the current SQL is empty,
                // nothing is skipped, even outputs that are also empty.
                if (!string.IsNullOrEmpty(strCurrent) && (strCurrent == s))
                {
                    continue;
                }
                var sWarning = new TypeFilterSettings();
                sWarning.SetDatabaseTypes(new List<DatabaseType>());
                sWarning.SetClientKind(ResourceKeys.ahvm());
                // The SQL text itself is stored as the owner name; CombineWarningList groups
                // entries by that value.
                sWarning.SetOwnerName(s);
                sWarning.GetDatabaseTypes().Add(db);
                warningSet.Add(sWarning);
            }
            if (warningSet.Count > 1)
            {
                // Count is re-read on every pass because merging removes entries. For example,
                // with dbType MySql, if SqlServer and SQLite both give X and MySql gives Y, the
                // two X entries become one entry listing SqlServer and SQLite.
                for (int i = 0; i < warningSet.Count - 1; i++)
                {
                    CombineWarningList(warningSet, i);
                }
            }
            if (warningSet.Count > 0)
            {
                foreach (var w in warningSet)
                {
                    w.BuildJoinedTypes();
                }
            }
            SelectNode h2 = new SelectNode() { Children = warningSet };
            h2.OnSave(rtn);
        }
        /// <summary>
        /// Folds every later entry whose owner name equals entry i's into entry i. It walks j
        /// backwards so RemoveAt(j) never shifts an index still waiting to be checked.
        /// </summary>
        private void CombineWarningList(List<TypeFilterSettings> warningSet, int i)
        {
            var sw1 = warningSet[i];
            var key = sw1.GetOwnerName();
            for (int j = warningSet.Count - 1; j > i; j--)
            {

                var sw2 = warningSet[j];
                if (key == sw2.GetOwnerName())
                {
                    sw1.GetDatabaseTypes().AddRange(sw2.GetDatabaseTypes());
                    warningSet.RemoveAt(j);
                }
            }
        }

        /// <summary>
        /// Holds the objects one script run shares with GetColumn. The script fills ResultList, and
        /// the query, condition, pager, parameter and sorter objects are the ones wired together in
        /// GetColumn.
        /// </summary>
        private sealed class ReportRequestState
        {
            public ListModelBase ReportModel;
            public PagedResult<object> ResultList;
            public QueryParameters QueryBinder;
            public ZmQueryConditionList QueryConditions;
            public ZmPager Pager;
            public TalreViaParamList SqlParams;
            public ZmSorterList Sorters;

            /// <summary>
            /// Used as the script initializer: it sets the binding's name from the report name and
            /// a resource suffix, disables the binding, and wraps each state object for the
            /// script's global scope. The wrapped objects become binding.Members in the order list,
            /// query, conditions, params, pager, sorters.
            /// </summary>
            internal void ConfigureRenderer(ScriptParser parser, ScriptBinding binding)
            {
                binding.Name = string.Concat(ReportModel.Name, ResourceKeys.apvz());
                binding.Path = ResourceKeys.bepm();
                binding.IsEnabled = false;
                // ResultList is wrapped rather than copied into the script, which is why GetColumn
                // can read the rows from inner.ResultList after the run.
                ScriptHost listObject = Annotations.ListConstructor.GetListFromSource(parser.GetGlobal(), ResultList);
                QueryParametersObject queryObject = Constructors.ListConstructor.CreateFromGlobal(parser.GetGlobal(), QueryBinder);
                ConditionListObject conditionObject = ConditionListClass.WrapConditionList(parser.GetGlobal(), QueryConditions);
                PagerObject pagerObject = PagerConstructor.WrapPager(parser.GetGlobal(), Pager);
                ParamListObject paramObject = SqlParamClass.Wrap(parser.GetGlobal(), SqlParams);
                SorterListWrapper sorterObject = SorterListConstructor.CreateFromList(parser.GetGlobal(), Sorters);
                binding.Members = new JsInstance[] { listObject, queryObject, conditionObject, paramObject, pagerObject, sorterObject };
            }
        }
    }
}
