/*
 * Moves form-setting records between the database and SysSetForm objects. Reads run the shared
 * select in selectTsql, which left-joins each form to its category and to that category's app.
 * Each resulting row becomes a model through CreateModel, and the column-to-property mapping lives
 * in CurrentCreateModel. Writes go the other way: AddInsertParameters binds one named parameter
 * per model column, and PathUpdateInfo binds SNO and the path columns. The SET text built from
 * ModelColumns and ExtraColumns names those same columns, so a column added in one place must also
 * be added to the read, the parameters and the matching column list.
 */
using QuanoTec.Sys.Model;
using QuanoTec.Sys.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Core2;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;
namespace DataAccess2
{

    /// <summary>
    /// 一般的设置表
    /// </summary>
    internal class SysSetFormDAL : BasicDALBase<SysSetForm>
    { 
        /// <summary>
        /// 查询语句
        /// </summary>
        string selectTsql = @"Sel ect  a.*,c.name CategoryName,c.Alias CategoryAlias,d.name AppName,d.Alias AppAlias,d.IgnoreName AppIgnoreName,c.IgnoreName CategoryIgnoreName from  TableName() A left Join tatculadeab c on a.Category=c.SNO 
    left Join tatscifaaas d on  c.AppNO =d.SNO ";
        /// <summary>
        /// 构建CreateModel方法
        /// </summary>
        /// <param name="dr">数据行</param>
        protected override SysSetForm CurrentCreateModel(DataRow dr)
        {
            // Most columns are copied into properties whose names differ from the column, for
            // example DataUrl into QueryScript and IsNoSqlForm into AllowAdd. AddInsertParameters
            // writes each property back under the same column, so a mapping changed here must
            // change there too. Columns read without a Contains check must be present, because
            // DataRow's indexer throws ArgumentException for an unknown column. The guarded ones
            // (the joined category and app names and flags, and NativeScript) fall back to an
            // empty string or false when a row comes from a query without them.
            SysSetForm modelTemp = new SysSetForm
            {
                 QueryScript = DataConvert.ToString(dr["DataUrl"]),
                 Category = DataConvert.ToString(dr["Category"]),
                 AllowAdd = DataConvert.ToBoolean(dr["IsNoSqlForm"]),
                 DealRequest = DataConvert.ToString(dr["DealRequest"]),
                 DefaultFilter = DataConvert.ToString(dr["TreeRefColumn"]),
                 Remark = DataConvert.ToString(dr["Remark"]),
                 Alias = DataConvert.ToString(dr["Alias"]),
                 SubmitAlias = DataConvert.ToString(dr["FontStyle"]),
                 SubmitHandler = DataConvert.ToString(dr["FontColor"]),
                 ExportTemplate = DataConvert.ToString(dr[ResourceKeys.arit()]),
                 CssClass = DataConvert.ToString(dr[ResourceKeys.ares()]),
                 RunAt = DataConvert.ToInt32(dr["RunAt"]),
                 ListWidth = DataConvert.ToInt32(dr["LimitSaveType"]),
                 ListFooter = DataConvert.ToString(dr["FileJson"]),
                 CategoryName = dr.Table.Columns.Contains("CategoryName") ?
                 DataConvert.ToString(dr["CategoryName"]) : string.Empty,
                 CategoryAlias = dr.Table.Columns.Contains("CategoryAlias") ?
                 DataConvert.ToString(dr["CategoryAlias"]) : string.Empty,
                 AppName = dr.Table.Columns.Contains("AppName") ?
                 DataConvert.ToString(dr["AppName"]) : string.Empty,
                 AppAlias = dr.Table.Columns.Contains("AppAlias") ?
                 DataConvert.ToString(dr["AppAlias"]) : string.Empty,
                 AppIgnoreName = dr.Table.Columns.Contains("AppIgnoreName") ?
                 DataConvert.ToBoolean(dr["AppIgnoreName"]) : false,
                 CategoryIgnoreName = dr.Table.Columns.Contains("CategoryIgnoreName") ?
                 DataConvert.ToBoolean(dr["CategoryIgnoreName"]) : false,
                 AppNO = DataConvert.ToString(dr["AppNO"]),
                 BeforeQueryParams = DataConvert.ToString(dr["CodeHead"]),
                 AfterQueryParams = DataConvert.ToString(dr["CodeColumnList"]),
                 ExtraQueryOne = DataConvert.ToString(dr["CodeColumnType"]),
                 ExtraQueryTwo = DataConvert.ToString(dr["CodeColumnLength"]),
                 PageAfterLoadData = DataConvert.ToString(dr["PageAfterLoadData"]),
                 BeforeQueryScript = DataConvert.ToString(dr["CreateFormCode"]),
                 PageLoadStart = DataConvert.ToString(dr["PageLoadStart"]),
                 PageLoadEnd = DataConvert.ToString(dr["PageLoadEnd"]),
                 ExtraOnLoad = DataConvert.ToString(dr["PageInitParas"]),
                 ExtraOnDelete = DataConvert.ToString(dr["PageDesign"]),
                 ExtraOnSave = DataConvert.ToString(dr["PageSaveData"]),
                 ExtraOnCancel = DataConvert.ToString(dr["PageViewCode"]),
                 ExtraOnExport = DataConvert.ToString(dr["PageViewHtml"]),
                 ExtraOnImport = DataConvert.ToString(dr["AppendBodyScript"]),
                 CustomButtonsTwo = DataConvert.ToString(dr["PageSaveFun"]),
                 AfterLoadFilter = DataConvert.ToString(dr["EditPath"]),
                 HeaderHtml = DataConvert.ToString(dr["PageSaveCheck"]),
                 FooterHtml = DataConvert.ToString(dr["PageSaveBeginScript"]),
                 QueryParamRule = DataConvert.ToString(dr["PageFormDataDefinitionFounce"]),
                 ExtraQueryParams = DataConvert.ToString(dr["PageFormStaticFounce"]),
                 SubmitParams = DataConvert.ToString(dr["PageFormScriptOther"]),
                 ExtraListParams = DataConvert.ToString(dr["PageFormLoadBeginScript"]),
                 ColumnWidthRule = DataConvert.ToString(dr["PageLoadData"]),
                 RowStyleRule = DataConvert.ToString(dr["PageUpdSql"]),
                 ListExtraScript = DataConvert.ToString(dr["PageSaveOkOrCancelFounce"]),
                 ListExtraHtml = DataConvert.ToString(dr["PageSaveCheckFounce"]),
                 ListPageExtraOne = DataConvert.ToString(dr["PageSaveBeginFounce"]),
                 ListPageExtraThree = DataConvert.ToString(dr["PageSaveEndFounce"]),
                 ListPageExtraTwo = DataConvert.ToString(dr["PageSaveScriptOther"]),
                 ListPageExtraFour = DataConvert.ToString(dr["PageReturnRunScript"]),
                 ListPageExtraFive = DataConvert.ToString(dr["PageReturnRunCheckedScript"]),
                 ListPageExtraSix = DataConvert.ToString(dr["PageReturnRunOtherScript"]),
                 ListPageExtraEight = DataConvert.ToString(dr["PageReportDataDefinition"]),
                 ColumnAlignRule = DataConvert.ToString(dr["PageReportOtherScript"]),
                 ListPageEditStart = DataConvert.ToString(dr["ListPageEditStart"]),
                 ListPageEdit = DataConvert.ToString(dr["ListPageEdit"]),
                 ListPageDeleteStart = DataConvert.ToString(dr["ListPageDeleteStart"]),
                 ListPageDeleteEnd = DataConvert.ToString(dr["ListPageDeleteEnd"]),
                 ListPageMutiDeleteStart = DataConvert.ToString(dr["ListPageMutiDeleteStart"]),
                 ListPageMutiDeleteEnd = DataConvert.ToString(dr["ListPageMutiDeleteEnd"]),
                 ListLevel = DataConvert.ToInt32(dr["ListPageWidth"]),
                 ListName = DataConvert.ToString(dr["ListPageOrderBy"]),
                 ViewScript = DataConvert.ToString(dr["ListWhere"]),
                 PathSpaceType = (PathSpaceTypeEnum)DataConvert.ToInt32(dr["PathSpaceType"]),
                 ExportScript = DataConvert.ToString(dr["AppendWhere"]),
                 DesignType = (DesignTypeEnum)DataConvert.ToInt32(dr["DesignType"]),
                 ViewCodeType = (ViewCodeTypeEnum)DataConvert.ToInt32(dr["ViewCodeType"]),
                 ViewHtml = DataConvert.ToString(dr["TreeSql"]),
                 ExportHtml = DataConvert.ToString(dr["TreeLoadAfterOpreate"]),
                 GenerateType = (GenerateTypeEnum)DataConvert.ToInt32(dr["GenerateType"]),
                 SearchFilter = DataConvert.ToString(dr["PageClearDataStart"]),
                 HelpUrl = DataConvert.ToString(dr["PageClearInitParaStart"]),
                 RowCssRule = DataConvert.ToString(dr["PageGenerateSqlColumns"]),
                 ToolbarHtml = DataConvert.ToString(dr["PageUpdSqlAppend"]),
                 OnRowBound = DataConvert.ToString(dr["PagePostScriptRowCheck"]),
                 OnRowClick = DataConvert.ToString(dr["PagePostScriptBegin"]),
                 ColumnCssRule = DataConvert.ToString(dr["PagePostScriptRow"]),
                 ExtraScriptThree = DataConvert.ToString(dr["PagePostScriptEnd"]),
                 FooterScript = DataConvert.ToString(dr["PageCheckScriptBegin"]),
                 OnRowDoubleClick = DataConvert.ToString(dr["PageCheckScriptRow"]),
                 OnLoadScript = DataConvert.ToString(dr["PageCheckScriptEnd"]),
                 PageFinishLoadData = DataConvert.ToString(dr["PageFinishLoadData"]),
                 SubSetDefaultScript = DataConvert.ToString(dr["PageSaveCheckScript"]),
                 ExtraScriptTwo = DataConvert.ToString(dr["PageOnPageLoadSetValue"]),
                 ExtraScriptOne = DataConvert.ToString(dr["PageOnPageLoadPanelControlLoading"]),
                 OnPageLoadSetData = DataConvert.ToString(dr["OnPageLoadSetData"]),
                 SubSetLoadScript = DataConvert.ToString(dr["OnPageSaveScript"]),
                 SubSetSaveScript = DataConvert.ToString(dr["PageViewHtmlDesign"]),
                 SubSetDeleteScript = DataConvert.ToString(dr["OnPageSaveOkOrCancelShow"]),
                 OnPageSaveOkOrCancel = DataConvert.ToString(dr["OnPageSaveOkOrCancel"]),
                 OnPageBeforeSave = DataConvert.ToString(dr["OnPageBeforeSave"]),
                 OnPageSaveBeforePostData = DataConvert.ToString(dr["OnPageSaveBeforePostData"]),
                 OnPageSaveCheckData = DataConvert.ToString(dr["OnPageSaveCheckData"]),
                 OnPageAfterSave = DataConvert.ToString(dr["OnPageAfterSave"]),
                 IsMultiSelect = DataConvert.ToBoolean(dr["HasViewHtmlDesign"]),
                 AutoRowCellEdit = DataConvert.ToBoolean(dr["AutoRowCellEdit"]),
                 UseMutiSelectOperates = DataConvert.ToBoolean(dr["UseMutiSelectOperates"]),
                 RefColSno = DataConvert.ToString(dr["RefColSno"]),
                 RefColValue = DataConvert.ToString(dr["RefColValue"]),
                 ListLayoutHtml = DataConvert.ToString(dr["ListLayoutHtml"]),
                 IsHidden = DataConvert.ToBoolean(dr["ListPageRefSearchButton"]),
                 OrderType = DataConvert.ToInt32(dr["OrderType"]),
                 AllowEdit = DataConvert.ToBoolean(dr["OpenRowNumber"]),
                 RowNumberField = DataConvert.ToString(dr["RowNumberField"]),
                 ViewTemplate = DataConvert.ToString(dr["ListDataUrl"]),
                 IsSearchable = DataConvert.ToBoolean(dr["IsLoadDataUrlRight"]),
                 ReportTemplate = DataConvert.ToString(dr["ListDataUrlParam"]),
                 PrintTemplate = DataConvert.ToString(dr["ListModelControlFinishLoadData"]),

                 NativeScript=  dr.Table.Columns.Contains("NativeScript")?
                 DataConvert.ToString(dr["NativeScript"]):string.Empty
                 ,
            };
            // ViewCode and everything below are set after construction through the model's own
            // setters. Each setter pairs with a getter that AddInsertParameters passes back under
            // the same column; for example, dataUrlDAL is read here through SetPageSize and
            // written from GetPageSize.
            modelTemp.ViewCode = DataConvert.ToInt32(dr["ListSaveType"]);
            modelTemp.SetPageSize(DataConvert.ToInt32(dr["dataUrlDAL"]));
            modelTemp.SetDetailTitle(DataConvert.ToString(dr["dataUrlCurrentBLL"]));
            modelTemp.SetDetailHeader(DataConvert.ToString(dr["dataUrlCurrentDAL"]));
            modelTemp.SetDetailFooter(DataConvert.ToString(dr["dataUrlParentBLL"]));
            modelTemp.SetLayout(DataConvert.ToInt(dr["ListSynCurrentData"]));
            modelTemp.SetTitle(DataConvert.ToString(dr["ListSynCurrentDataEntry"]));
            modelTemp.SetCaption(DataConvert.ToString(dr["ListSynParentData"]));
            modelTemp.SetFilter(DataConvert.ToString(dr["ListSynCurrentDataEntryButtonOpen"]));
            modelTemp.SetSort(DataConvert.ToString(dr["ListDealUrlData"]));
            modelTemp.SetGroupBy(DataConvert.ToString(dr["ListDealPackage"]));
            modelTemp.SetSummary(DataConvert.ToString(dr["ListDealClassBLL"]));
            modelTemp.SetTemplate(DataConvert.ToString(dr["ListDealClassDAL"]));
            modelTemp.SetScript(DataConvert.ToString(dr["ListDealMethod"]));
            modelTemp.SetRows(DataConvert.ToInt(dr["ListDealClassModel"]));
            modelTemp.SetHeader(DataConvert.ToString(dr["PageFormLoadCall"]));
            modelTemp.SetFooter(DataConvert.ToString(dr["PageDesignCoding"]));
            modelTemp.SetStyle(DataConvert.ToString(dr["DataEntyScriptBegin"]));
            modelTemp.SetDetailFilter(DataConvert.ToString(dr["PageHead"]));
            modelTemp.SetDetailScript(DataConvert.ToString(dr["PageInput"]));
            modelTemp.SetDetailStyle(DataConvert.ToString(dr["PageAppendStyle"]));
            modelTemp.SetDetailClass(DataConvert.ToString(dr["PageAppendJs"]));
            modelTemp.SetDetailDepth(DataConvert.ToInt(dr["PageOutputExpireSecond"]));
            // Url and PageLoadJs are optional in the row: when absent, the change script and
            // handler become empty strings. AddInsertParameters still binds them, so an update of
            // such a model writes those empty strings to Url and PageLoadJs.
            modelTemp.SetChangeScript(dr.Table.Columns.Contains("Url") ?
                DataConvert.ToString(dr["Url"]) : string.Empty);
            modelTemp.SetChangeHandler(dr.Table.Columns.Contains("PageLoadJs") ?
                DataConvert.ToString(dr["PageLoadJs"]) : string.Empty);
            modelTemp.SetDetailLimit(DataConvert.ToInt(dr["ReDisLoadingMilli"]));
            modelTemp.SetDetailOrder(DataConvert.ToString(dr["UrlDataServerBLL"]));
            // FillFromRow2 receives the partly built model and the row. The object it returns (c)
            // is the one finished and returned below, so every later setter works on c rather than
            // on modelTemp.
            var c= PageModelBase.FillFromRow2<SysSetForm>(modelTemp, dr);
            // PageScriptBottom and PageEnableDataSQL are each applied only when the row has that
            // column; otherwise the change count and change limit keep whatever value the model
            // already holds when it reaches this point.
            if (dr.Table.Columns.Contains("PageScriptBottom"))
            {
                c.SetChangeCount(DataConvert.ToInt(dr["PageScriptBottom"]));
            }
            if (dr.Table.Columns.Contains("PageEnableDataSQL"))
            {
                c.SetChangeLimit(DataConvert.ToInt(dr["PageEnableDataSQL"]));
            }
            // The presence of otj alone gates this whole group. When otj exists, every other
            // column in the block, from otr through ListSqlType, is read unguarded, so a result
            // holding otj but missing any of the others throws.
            if (dr.Table.Columns.Contains("otj"))
            {
                c.SetPosition(DataConvert.ToInt(dr["otj"]));
                c.SetUrl(DataConvert.ToString(dr["otr"]));
                c.SetTarget(DataConvert.ToString(dr["ots"]));
                c.SetFormula(DataConvert.ToString(dr["ott"]));
                c.SetTooltip(DataConvert.ToString(dr["otu"]));
                c.SetChangeFilter(DataConvert.ToString(dr["PageScriptLoad"]));
                c.SetChangeStyle(DataConvert.ToString(dr["PageScriptLoadPara"]));
                c.SetChangeClass(DataConvert.ToString(dr["PageScriptSave"]));
                c.SetScriptMode(DataConvert.ToInt(dr["ListOperateFontStyle"]));
                c.SetValidateScript(DataConvert.ToString(dr["ListOperateButtonAuth"]));
                c.SetReadOnlyFilter(DataConvert.ToString(dr["ListOperateFontColor"]));
                c.SetChangeDepth(DataConvert.ToInt(dr["ListPageMutiSelect"]));
                // The stored integers are cast straight to ListCommonSysOperateType and
                // ListCommonMutiSelectType. A C# enum cast accepts any int, so a stored value with
                // no named member still passes through unchanged, and AddInsertParameters casts it
                // back to int on write.
                c.SetOperateType((ListCommonSysOperateType)DataConvert.ToInt(dr["ListPageMutiSelectTargetType"]));
                c.SetPaging(DataConvert.ToInt(dr["ListOperateShowType"]));
                c.SetMultiSelectMode((ListCommonMutiSelectType)DataConvert.ToInt(dr["ListMutiShowSelectType"]));
                c.SetSelectedValues(DataConvert.ToString(dr["ListCurrentOperateAndAuthPageUrl"]));
                c.SetDisplayFormat(DataConvert.ToString(dr["ListCurrentOperateMore"]));
                // These three list-page-changed scripts are plain properties rather than setter
                // calls, matching the direct property reads used for the same columns in
                // AddInsertParameters.
                c.ListPageChangedBegin = DataConvert.ToString(dr["ListPageChangedBegin"]);
                c.ListPageChangedRow = DataConvert.ToString(dr["ListPageChangedRow"]);
                c.ListPageChangedEnd = DataConvert.ToString(dr["ListPageChangedEnd"]);
                c.SetGroup(DataConvert.ToString(dr["Script"]));
                c.SetExtra(DataConvert.ToString(dr["ValueDefineJson"]));
                c.SetColumns(DataConvert.ToInt(dr["ListSqlType"]));
            }
            // PageStyle gates its block the same way otj does: whenever PageStyle is present,
            // PageFormMarin and DataGridMarin must be present as well.
            if(dr.Table.Columns.Contains("PageStyle"))
            {
                c.SetOperateScript(DataConvert.ToString(dr["PageStyle"]));
                c.SetOperateHandler(DataConvert.ToString(dr["PageFormMarin"]));
                c.SetOperateFilter(DataConvert.ToString(dr["DataGridMarin"]));
            }
            // ListActiveMore gates the five ListActive columns. When it is absent, height, order,
            // limit, category and footnote stay as the model already holds them.
            if(dr.Table.Columns.Contains("ListActiveMore"))
            {
                c.SetHeight(DataConvert.ToInt(dr["ListActiveMore"]));
                c.SetOrder(DataConvert.ToInt(dr["ListActiveDtl"]));
                c.SetLimit(DataConvert.ToInt(dr["ListActiveMgr"]));
                c.SetCategory(DataConvert.ToString(dr["ListActiveEdit"]));
                c.SetFootnote(DataConvert.ToString(dr["ListActiveDel"]));
            }
            // The result is the object produced by FillFromRow2, carrying every value set in the
            // optional blocks above.
            return c;
        }

        /// <summary>
        /// 构造参数
        /// </summary>
        /// <param name="db">数据库</param>
        /// <param name="obj">数据实体</param>
        protected override void CurrentInsertPara(IProvider db, SysSetForm obj)
        {
            // Inserts need both parameter sets. AddInsertParameters covers the model columns, and
            // PathUpdateInfo covers SNO plus the eight ExtraColumns; together these match the two
            // lists from which CurrentColumns is built.
            AddInsertParameters(db, obj);           
            // The parameter names bound by the two shown methods do not overlap, so calling
            // PathUpdateInfo second does not replace any value AddInsertParameters bound.
            PathUpdateInfo(db,  obj);
        }


        /// <summary>
        /// 创建插入参数
        /// </summary>
        /// <param name="db"></param>
        /// <param name="e"></param>
        protected void AddInsertParameters(IProvider db, SysSetForm e)
        {
                    // Each parameter name is a table column and must match its entry in
                    // ModelColumns, because CurrentSetColumns writes one assignment per entry
                    // there. The values are the same properties that CurrentCreateModel fills from
                    // those columns.
                    db.AddParameter("DataUrl", e.QueryScript);
                    db.AddParameter("Category", e.Category);
                    // Flags are stored as integers through DataConvert.ToInt32 and read back with
                    // DataConvert.ToBoolean. The other flag columns below (HasViewHtmlDesign,
                    // UseMutiSelectOperates, AutoRowCellEdit, ListPageRefSearchButton,
                    // OpenRowNumber, IsLoadDataUrlRight) follow the same pairing.
                    db.AddParameter("IsNoSqlForm", DataConvert.ToInt32(e.AllowAdd) );
                    db.AddParameter("DealRequest", e.DealRequest);
                    db.AddParameter("TreeRefColumn", e.DefaultFilter);
                    db.AddParameter("PageClearDataStart", e.SearchFilter);
                    db.AddParameter("PageClearInitParaStart", e.HelpUrl);
                    db.AddParameter("PageGenerateSqlColumns", e.RowCssRule);
                    db.AddParameter("Remark", e.Remark);
                    // The two columns named by ResourceKeys.arit() and ResourceKeys.ares() come
                    // from the same calls used in CurrentCreateModel and ModelColumns, so all
                    // three places resolve to the same column names.
                    db.AddParameter(ResourceKeys.arit(), e.ExportTemplate);
                    db.AddParameter(ResourceKeys.ares(), e.CssClass);
                    db.AddParameter("NativeScript", e.NativeScript);
                    db.AddParameter("Alias", e.Alias);
                    db.AddParameter("FontStyle", e.SubmitAlias);
                    db.AddParameter("FontColor", e.SubmitHandler);
                    db.AddParameter("RunAt", e.RunAt);
                    db.AddParameter("FileJson", e.ListFooter);
                    db.AddParameter("LimitSaveType", e.ListWidth);
                    // ListSaveType carries ViewCode, which CurrentCreateModel assigns after the
                    // object initializer rather than inside it.
                    db.AddParameter("ListSaveType", e.ViewCode);
                    db.AddParameter("AppNO", e.AppNO);
                    db.AddParameter("CodeHead", e.BeforeQueryParams);
                    db.AddParameter("CodeColumnList", e.AfterQueryParams);
                    db.AddParameter("CodeColumnType", e.ExtraQueryOne);
                    db.AddParameter("CodeColumnLength", e.ExtraQueryTwo);
                    db.AddParameter("PageAfterLoadData", e.PageAfterLoadData);
                    db.AddParameter("CreateFormCode", e.BeforeQueryScript);
                    db.AddParameter("PageLoadStart", e.PageLoadStart);
                    db.AddParameter("PageLoadEnd", e.PageLoadEnd);
                    db.AddParameter("PageInitParas", e.ExtraOnLoad);
                    db.AddParameter("PageDesign", e.ExtraOnDelete);
                    db.AddParameter("PageSaveData", e.ExtraOnSave);
                    db.AddParameter("PageViewCode", e.ExtraOnCancel);
                    db.AddParameter("PageViewHtml", e.ExtraOnExport);
                    db.AddParameter("AppendBodyScript", e.ExtraOnImport);
                    db.AddParameter("PageSaveFun", e.CustomButtonsTwo);
                    db.AddParameter("EditPath", e.AfterLoadFilter);
                    db.AddParameter("PageSaveCheck", e.HeaderHtml);
                    db.AddParameter("PageSaveBeginScript", e.FooterHtml);
                    db.AddParameter("PageFormDataDefinitionFounce", e.QueryParamRule);
                    db.AddParameter("PageFormStaticFounce", e.ExtraQueryParams);
                    db.AddParameter("PageFormScriptOther", e.SubmitParams);
                    db.AddParameter("PageFormLoadBeginScript", e.ExtraListParams);
                    db.AddParameter("PageLoadData", e.ColumnWidthRule);
                    db.AddParameter("PageUpdSql", e.RowStyleRule);
                    db.AddParameter("PageSaveOkOrCancelFounce", e.ListExtraScript);
                    db.AddParameter("PageSaveCheckFounce", e.ListExtraHtml);
                    db.AddParameter("PageSaveBeginFounce", e.ListPageExtraOne);
                    db.AddParameter("PageSaveEndFounce", e.ListPageExtraThree);
                    db.AddParameter("PageSaveScriptOther", e.ListPageExtraTwo);
                    db.AddParameter("PageReturnRunScript", e.ListPageExtraFour);
                    db.AddParameter("PageReturnRunCheckedScript", e.ListPageExtraFive);
                    db.AddParameter("PageReturnRunOtherScript", e.ListPageExtraSix);
                    db.AddParameter("PageReportDataDefinition", e.ListPageExtraEight);
                    db.AddParameter("PageReportOtherScript", e.ColumnAlignRule);
                    db.AddParameter("ListPageEditStart", e.ListPageEditStart);
                    db.AddParameter("ListPageEdit", e.ListPageEdit);
                    db.AddParameter("ListPageDeleteStart", e.ListPageDeleteStart);
                    db.AddParameter("ListPageDeleteEnd", e.ListPageDeleteEnd);
                    db.AddParameter("ListPageMutiDeleteStart", e.ListPageMutiDeleteStart);
                    db.AddParameter("ListPageMutiDeleteEnd", e.ListPageMutiDeleteEnd);
                    db.AddParameter("ListPageWidth", e.ListLevel);
                    db.AddParameter("ListPageOrderBy", e.ListName);
                    // GenerateType is passed as the enum value itself, as are the enums in
                    // PathUpdateInfo. The two list enums further down are cast to int first;
                    // CurrentCreateModel reads all of them back as integers through ToInt32 or
                    // ToInt.
                    db.AddParameter("GenerateType", e.GenerateType);
                    db.AddParameter("PageUpdSqlAppend", e.ToolbarHtml);
                    db.AddParameter("PagePostScriptRowCheck", e.OnRowBound);
                    db.AddParameter("PagePostScriptBegin", e.OnRowClick);
                    db.AddParameter("PagePostScriptEnd", e.ExtraScriptThree);
                    db.AddParameter("PageCheckScriptRow", e.OnRowDoubleClick);
                    db.AddParameter("PageFinishLoadData", e.PageFinishLoadData);
                    db.AddParameter("PageCheckScriptBegin", e.FooterScript);
                    db.AddParameter("PageCheckScriptEnd", e.OnLoadScript);
                    db.AddParameter("PageOnPageLoadSetValue", e.ExtraScriptTwo);
                    db.AddParameter("PageSaveCheckScript", e.SubSetDefaultScript);
                    db.AddParameter("PageOnPageLoadPanelControlLoading", e.ExtraScriptOne);
                    db.AddParameter("PagePostScriptRow", e.ColumnCssRule);
                    db.AddParameter("OnPageBeforeSave", e.OnPageBeforeSave);
                    db.AddParameter("OnPageAfterSave", e.OnPageAfterSave);
                    db.AddParameter("OnPageLoadSetData", e.OnPageLoadSetData);
                    db.AddParameter("OnPageSaveOkOrCancel", e.OnPageSaveOkOrCancel);
                    db.AddParameter("OnPageSaveCheckData", e.OnPageSaveCheckData);
                    db.AddParameter("PageViewHtmlDesign", e.SubSetSaveScript);
                    db.AddParameter("OnPageSaveScript", e.SubSetLoadScript);
                    db.AddParameter("OnPageSaveOkOrCancelShow", e.SubSetDeleteScript);
                    db.AddParameter("OnPageSaveBeforePostData", e.OnPageSaveBeforePostData);
                    db.AddParameter("HasViewHtmlDesign", DataConvert.ToInt32(e.IsMultiSelect));
                    db.AddParameter("UseMutiSelectOperates", DataConvert.ToInt32(e.UseMutiSelectOperates));
                    db.AddParameter("AutoRowCellEdit", DataConvert.ToInt32(e.AutoRowCellEdit));
                    db.AddParameter("IsTreeView", DataConvert.ToInt32(e.IsTreeView));
                    db.AddParameter("RefColSno", e.RefColSno);
                    db.AddParameter("RefColValue", e.RefColValue);
                    db.AddParameter("ListDataUrlParam", e.ReportTemplate);
                    db.AddParameter("ListModelControlFinishLoadData", e.PrintTemplate);
                    db.AddParameter("ListPageRefSearchButton", DataConvert.ToInt32(e.IsHidden));
                    db.AddParameter("OrderType", e.OrderType);
                    db.AddParameter("OpenRowNumber", DataConvert.ToInt32(e.AllowEdit));
                    db.AddParameter("RowNumberField", e.RowNumberField);
                    db.AddParameter("ListDataUrl", e.ViewTemplate);
                    db.AddParameter("IsLoadDataUrlRight", DataConvert.ToInt32(e.IsSearchable));
                    // The getter values from here on pair with the setters CurrentCreateModel
                    // calls after the initializer; for example, ListSynCurrentData is read through
                    // SetLayout and written from GetLayout.
                    db.AddParameter("ListSynCurrentData", e.GetLayout());
                    db.AddParameter("ListSynCurrentDataEntry", e.GetTitle());
                    db.AddParameter("ListSynParentData", e.GetCaption());
                    db.AddParameter("ListSynCurrentDataEntryButtonOpen", e.GetFilter());
                    db.AddParameter("ListDealUrlData", e.GetSort());
                    db.AddParameter("ListDealPackage", e.GetGroupBy());
                    db.AddParameter("ListDealClassBLL", e.GetSummary());
                    db.AddParameter("ListDealClassDAL", e.GetTemplate());
                    db.AddParameter("ListDealMethod", e.GetScript());
                    db.AddParameter("ListDealClassModel", e.GetRows());
                    db.AddParameter("PageFormLoadCall", e.GetHeader());
                    db.AddParameter("PageDesignCoding", e.GetFooter());
                    db.AddParameter("DataEntyScriptBegin", e.GetStyle());
                    // PageModelBase.AddParameters adds whatever parameters that class supplies for
                    // this model, in the middle of the list bound here. The same class also takes
                    // part in ModelColumns (AppendColumns2) and in CurrentCreateModel
                    // (FillFromRow2).
                    PageModelBase.AddParameters(db, e);
                    db.AddParameter("dataUrlDAL", e.GetPageSize());
                    db.AddParameter("dataUrlCurrentBLL", e.GetDetailTitle());
                    db.AddParameter("dataUrlCurrentDAL", e.GetDetailHeader());
                    db.AddParameter("dataUrlParentBLL", e.GetDetailFooter());
                    db.AddParameter("ReDisLoadingMilli", e.GetDetailLimit());
                    db.AddParameter("UrlDataServerBLL", e.GetDetailOrder());
                    db.AddParameter("PageHead", e.GetDetailFilter());
                    db.AddParameter("PageInput", e.GetDetailScript());
                    db.AddParameter("PageAppendStyle", e.GetDetailStyle());
                    db.AddParameter("PageAppendJs", e.GetDetailClass());
                    db.AddParameter("PageOutputExpireSecond", e.GetDetailDepth());
                    db.AddParameter("Url", e.GetChangeScript());
                    db.AddParameter("PageLoadJs", e.GetChangeHandler());
                    // From PageScriptBottom on, the values come from setters that
                    // CurrentCreateModel applies only when their guard column exists. For a model
                    // read without those columns, the getters return whatever the model held, and
                    // that value is still bound and written.
                    db.AddParameter("PageScriptBottom", e.GetChangeCount());
                    db.AddParameter("PageEnableDataSQL", e.GetChangeLimit());
                    db.AddParameter("otj", e.GetPosition());
                    db.AddParameter("otr", e.GetUrl());
                    db.AddParameter("ots", e.GetTarget());
                    db.AddParameter("ott", e.GetFormula());
                    db.AddParameter("otu", e.GetTooltip());
                    db.AddParameter("PageScriptLoad", e.GetChangeFilter());
                    db.AddParameter("PageScriptLoadPara", e.GetChangeStyle());
                    db.AddParameter("PageScriptSave", e.GetChangeClass());
                    db.AddParameter("ListOperateFontStyle", e.GetScriptMode());
                    db.AddParameter("ListOperateButtonAuth", e.GetValidateScript());
                    db.AddParameter("ListOperateFontColor", e.GetReadOnlyFilter());
                    db.AddParameter("ListPageMutiSelect", e.GetChangeDepth());
                    // Enum getters are cast to int so the column receives the same integer that
                    // CurrentCreateModel cast from when the row was read.
                    db.AddParameter("ListPageMutiSelectTargetType", (int)e.GetOperateType());
                    db.AddParameter("ListOperateShowType", e.GetPaging());
                    db.AddParameter("ListMutiShowSelectType", (int)e.GetMultiSelectMode());
                    db.AddParameter("ListCurrentOperateAndAuthPageUrl", e.GetSelectedValues());
                    db.AddParameter("ListCurrentOperateMore", e.GetDisplayFormat());
                    // The three ListPageChanged columns are bound from plain properties, mirroring
                    // the direct assignments in the otj block of CurrentCreateModel.
                    db.AddParameter("ListPageChangedBegin",e.ListPageChangedBegin);
                    db.AddParameter("ListPageChangedRow", e.ListPageChangedRow);
                    db.AddParameter("ListPageChangedEnd", e.ListPageChangedEnd); 
                    db.AddParameter("Script", e.GetGroup());
                    db.AddParameter("ValueDefineJson", e.GetExtra());
                    db.AddParameter("ListSqlType", e.GetColumns());
                    db.AddParameter("PageStyle", e.GetOperateScript());
                    db.AddParameter("PageFormMarin", e.GetOperateHandler());
                    db.AddParameter("DataGridMarin", e.GetOperateFilter());
                    db.AddParameter("ListActiveMore", e.GetHeight());
                    db.AddParameter("ListActiveDtl", e.GetOrder());
                    db.AddParameter("ListActiveMgr", e.GetLimit());
                    db.AddParameter("ListActiveEdit", e.GetCategory());
                    // Last parameter. The names bound here plus those from
                    // PageModelBase.AddParameters must cover every entry of CurrentSetColumns,
                    // because Update relies on this method alone for the model columns.
                    db.AddParameter("ListActiveDel", e.GetFootnote());
        }



        #region 区分字段



        /// <summary>
        /// 组合本对象查询SQL
        /// </summary>
        /// <param name="wheres">查询条件语句</param>
        /// <param name="outList">类列表</param>
        /// <param name="sbrMsg">提示信息</param>
        /// <returns>是否成功</returns>
        public override bool SelectListByWheres(string wheres, out List<SysSetForm> outList, ref StringBuilder sbrMsg)
        {
            // outList is created before the query, so the caller gets an empty list rather than
            // null when nothing matches; true is returned in that case too.
            outList = new List<SysSetForm>();
            try
            {
                StringBuilder sbr = new StringBuilder();
                sbr.Append(selectTsql);
                if (!string.IsNullOrEmpty(wheres))
                {
                    // wheres is appended as SQL text after "where" with no parameters, so the
                    // caller must pass a complete condition that can use the aliases a, c and d.
                    // Null or empty wheres returns every form.
                    sbr.Append(@" where  " + wheres);
                }
            // Rows come back ordered by category and then by alias, both ascending; this ordering
            // clause is added whether or not a filter was given.
            sbr.Append(@" Order by a.Category Asc,a.Alias Asc ");
                // A provider is created for AppEnvironment.PRIMARY_DB on each call, and only the
                // first table of the returned DataSet is read.
                DataSet ds = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB).ExecDataSet(sbr.ToString());
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SysSetForm modelTemp = CreateModel(dr);
                    outList.Add(modelTemp);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any failure while building or running the query reaches the caller as an
                // exception. sbrMsg is never written, so it carries no message back.
                throw ex;
            }
        }


        /// <summary>
        /// Lists forms for one app. With a non-empty appNO, forms are kept only if their category
        /// row has that AppNO, has no parentNodeSno and has IgnoreName null or 0, and forms whose
        /// Category is 'web_category_delete' are dropped. With null or empty appNO, neither the
        /// filter nor the parameter is added, so every form is returned in the same
        /// category-then-alias order.
        /// </summary>
        internal bool SelectListByAppNO(string Category, string appNO, out List<SysSetForm> outList, ref StringBuilder sbrMsg)
        {
            outList = new List<SysSetForm>();
            try
            {
                StringBuilder sbr = new StringBuilder();
                sbr.Append(selectTsql);
                if (!string.IsNullOrEmpty(appNO))
                {
                    // Because c.AppNO is tested in the WHERE clause, a form with no matching
                    // category row is dropped here even though the join is a left join: its null
                    // AppNO fails the comparison.
                    sbr.Append(@" where a.Category <> 'web_category_delete' and c.AppNO = @appNo and c.parentNodeSno is null and   (c.IgnoreName is null or c.IgnoreName = 0) ");
                }
                sbr.Append(@" Order by a.Category Asc,a.Alias Asc ");

                IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
                // The parameter is added only under the same appNO check that added the filter
                // referencing it, so the statement and its parameters stay in step.
                if (!string.IsNullOrEmpty(appNO))
                {
                    db.AddParameter("AppNO", appNO);
                }

                DataSet ds = db.ExecDataSet(sbr.ToString());
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SysSetForm modelTemp = CreateModel(dr);
                    outList.Add(modelTemp);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Failures are rethrown to the caller; as in SelectListByWheres, sbrMsg is left as
                // passed in.
                throw ex;
            }
        }

        /// <summary>
        /// 根据唯一号查询本对象
        /// </summary>
        /// <param name="SNO">唯一号</param>
        /// <param name="outObj">类</param>
        /// <param name="sbrMsg">提示信息</param>
        /// <returns>是否成功</returns>
        public override bool SelectBySNO(string SNO, out SysSetForm outObj, ref StringBuilder sbrMsg)
        {
            // The shared select is narrowed to a single form by a parameterised SNO condition on
            // the form table alias a.
            StringBuilder sbr = new StringBuilder();
            sbr.Append(selectTsql);
            sbr.Append("  where a.SNO=@SNO ");

            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            db.AddParameter("SNO", SNO);

            try
            {
                // Only the first row is mapped. The method returns from inside the loop, so any
                // further rows with the same SNO are ignored.
                DataSet ds = db.ExecDataSet(sbr.ToString());
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    outObj = CreateModel(dr);
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // When no row matches, outObj is a new, empty SysSetForm rather than null and the
            // result is false, so callers must test the return value instead of outObj.
            outObj = new SysSetForm();
            return false;
        }

        /// <summary>
        /// 根据名称查询本对象
        /// </summary>
        /// <param name="Name">名称</param>
        /// <param name="outObj">类</param>
        /// <param name="sbrMsg">提示信息</param>
        /// <returns>是否成功</returns>
        public override bool SelectByName(string Name, out SysSetForm outObj, ref StringBuilder sbrMsg)
        {
            // Looks up by a.Name with a parameter; as in SelectBySNO, the first matching row wins
            // and later matches are ignored.
            StringBuilder sbr = new StringBuilder();
            sbr.Append(selectTsql);
            sbr.Append(" where a.Name=@Name ");

            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            db.AddParameter("Name", Name);

            try
            {
                DataSet ds = db.ExecDataSet(sbr.ToString());
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    outObj = CreateModel(dr);
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // No match gives false together with a new, empty SysSetForm, never a null out value.
            outObj = new SysSetForm();
            return false;
        }

        /// <summary>
        /// 重载更新语句
        /// </summary>
        /// <param name="obj">数据实体</param>
        /// <param name="sbrMsg">提示信息</param>
        /// <returns>是否成功</returns>
        public override bool Update(SysSetForm obj, ref StringBuilder sbrMsg)
        {
            StringBuilder sbrUpdate;
            // baseTemp is the same object viewed as BasicModelBase. It supplies the base-column
            // parameters and the SerialNo used for the cache refresh.
            BasicModelBase baseTemp = obj;
            // The SET text is BASE_SET_COLUMNS followed by CurrentSetColumns, keyed on SNO. The
            // eight ExtraColumns are not part of it, so Update leaves the path columns unchanged;
            // UpdateFields writes those.
            IProvider db = BaseUpdate(BASE_SET_COLUMNS  + CurrentSetColumns, "SNO", out sbrUpdate, ref sbrMsg);
            // BaseUpdatePara binds the base-class parameters first. AddInsertParameters then binds
            // the model columns, the same parameter set used for an insert.
            BaseUpdatePara(db, baseTemp);
            AddInsertParameters(db, obj);
            try
            {
                // Result is true only when at least one row was changed by the statement.
                bool Result = db.ExecNonQuery(sbrUpdate.ToString()) > 0;
                // The cache refresh for this table and SerialNo runs after the statement whether
                // or not a row changed, and before the result is returned. An exception from
                // ExecNonQuery skips it.
                GlobalCacheDataUtil.RefreshCachesAfterDelete(TableName, baseTemp.SerialNo,
                        baseTemp);

                return Result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新页面路径相关字段
        /// </summary>
        /// <param name="obj">数据实体</param>
        /// <param name="isPageTypeChange">页面类型是否变化</param>
        /// <param name="sbrMsg">提示信息</param>
        /// <returns>是否成功</returns>
        internal virtual bool UpdateFields(SysSetForm obj, bool isPageTypeChange, ref StringBuilder sbrMsg)
        {
            StringBuilder sbrUpdate;
            // The clause starts from the path columns alone; ExtraSetClause gives its first column
            // the ResourceKeys.aiym() prefix rather than aixa().
            string updateColumns = ExtraSetClause();
            if (isPageTypeChange)
            {
                // On a page-type change, PageGenerateSqlColumns is appended with the same aixa()
                // and aswp() pieces ExtraSetClause uses between columns, so it joins the same
                // clause as a ninth column.
                updateColumns += ResourceKeys.aixa() + "PageGenerateSqlColumns" + ResourceKeys.aswp() + "PageGenerateSqlColumns";
            }
            // The statement is keyed on SNO, which PathUpdateInfo binds from obj.SerialNo just
            // below.
            IProvider db = BaseUpdate(updateColumns,
                "SNO", out sbrUpdate, ref sbrMsg);
            // PathUpdateInfo binds SNO plus exactly the eight ExtraColumns, matching the clause
            // built above.
            PathUpdateInfo(db, obj);
            if (isPageTypeChange)
            {
                // The extra parameter is bound only when the clause names PageGenerateSqlColumns,
                // keeping the parameters and the statement in step.
                db.AddParameter("PageGenerateSqlColumns", obj.RowCssRule);
            }
            try
            {
                // True when at least one row changed. Unlike Update, no cache refresh follows this
                // statement.
                bool Result = db.ExecNonQuery(sbrUpdate.ToString()) > 0;

                return Result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        ///     更新代码信息
        /// </summary>
        /// <param name="e">参数</param>
        private void PathUpdateInfo(IProvider c, SysSetForm e)
        {
            // SNO comes from SerialNo; in UpdateFields it is the key the update is matched on.
            c.AddParameter("SNO", e.SerialNo);
            c.AddParameter("AppendWhere", e.ExportScript);
            // PathSpaceType, DesignType and ViewCodeType are bound as enum values.
            // CurrentCreateModel reads each back with DataConvert.ToInt32 and casts it to its
            // enum.
            c.AddParameter("PathSpaceType", e.PathSpaceType);
            c.AddParameter("DesignType", e.DesignType);
            c.AddParameter("ListWhere", e.ViewScript);
            c.AddParameter("ViewCodeType", e.ViewCodeType);
            c.AddParameter("TreeSql", e.ViewHtml);
            c.AddParameter("TreeLoadAfterOpreate", e.ExportHtml);
            // ListLayoutHtml belongs to ExtraColumns, so it is written here and by UpdateFields
            // but not through CurrentSetColumns in Update.
            c.AddParameter("ListLayoutHtml", e.ListLayoutHtml);
        }

        /// <summary>
        /// 路径相关字段
        /// </summary>
        protected string[] ExtraColumns()
        {
            // The eight path columns. Keeping them out of ModelColumns means the SET text in
            // Update skips them, UpdateFields writes only these, and CurrentColumns joins both
            // lists.
            return new string[] { "AppendWhere", "PathSpaceType", "DesignType", "ListWhere", "ViewCodeType", "ListLayoutHtml", "TreeSql", "TreeLoadAfterOpreate" };
        }

        /// <summary>
        /// 路径相关字段的更新语句
        /// </summary>
        protected string ExtraSetClause()
        {
            // Builds the SET text for ExtraColumns. For the first two columns the text is aiym() +
            // AppendWhere + aswp() + AppendWhere, then aixa() + PathSpaceType + aswp() +
            // PathSpaceType, and so on for the remaining six.
            StringBuilder sbr = new StringBuilder();
            // isFirst gives the aiym() prefix to the first column only; every later column is
            // prefixed with aixa().
            bool isFirst = true;
            foreach (string column in ExtraColumns())
            {
                if (isFirst)
                {
                    sbr.Append(ResourceKeys.aiym());
                    isFirst = false;
                }
                else
                {
                    sbr.Append(ResourceKeys.aixa());
                }
                sbr.Append(column);
                sbr.Append(ResourceKeys.aswp());
                sbr.Append(column);
            }
            return sbr.ToString();
        }

        /// <summary>
        /// 实体字段
        /// </summary>
        protected string[] ModelColumns()
        {
            // Every name here becomes one entry in CurrentSetColumns, so AddInsertParameters or
            // PageModelBase.AddParameters must bind a parameter for each. The array is passed
            // through PageModelBase.AppendColumns2, and its return value is the final list.
            return PageModelBase.AppendColumns2(new string[] {
                "DataUrl", "Category", "IsNoSqlForm", "DealRequest", "TreeRefColumn", "Remark", ResourceKeys.arit(), ResourceKeys.ares(),
                "Alias", "FontStyle", "FontColor", "NativeScript", "RunAt", "FileJson", "LimitSaveType", "ListSaveType", "AppNO",
                "CodeHead", "CodeColumnList", "CodeColumnType", "ListDataUrlParam", "CodeColumnLength", "PageAfterLoadData",
                "CreateFormCode", "PageLoadStart", "PageLoadEnd", "PageInitParas", "PageDesign", "PageSaveData", "PageViewCode",
                "PageViewHtml", "AppendBodyScript", "PageSaveFun", "EditPath", "ListPageEditStart", "ListPageEdit",
                "ListPageDeleteStart", "ListPageDeleteEnd", "ListPageMutiDeleteStart", "ListPageMutiDeleteEnd", "PageSaveCheck",
                "PageSaveBeginScript", "PageFormDataDefinitionFounce", "PageFormStaticFounce", "PageFormScriptOther",
                "ListModelControlFinishLoadData", "PageFormLoadBeginScript", "PageLoadData", "PageUpdSql",
                "PageSaveOkOrCancelFounce", "PageSaveCheckFounce", "PageSaveBeginFounce", "PageSaveEndFounce",
                "PageSaveScriptOther", "PageReturnRunScript", "PageReturnRunCheckedScript", "PageReturnRunOtherScript",
                "PageReportDataDefinition", "PageReportOtherScript", "ListPageWidth", "ListPageOrderBy", "GenerateType",
                "PageClearDataStart", "PageClearInitParaStart", "PageGenerateSqlColumns", "PageUpdSqlAppend",
                "PagePostScriptRowCheck", "PagePostScriptBegin", "PagePostScriptRow", "PagePostScriptEnd",
                "PageCheckScriptBegin", "PageCheckScriptRow", "PageCheckScriptEnd", "PageFinishLoadData",
                "PageSaveCheckScript", "PageOnPageLoadSetValue", "PageOnPageLoadPanelControlLoading", "OnPageSaveScript",
                "OnPageSaveOkOrCancelShow", "OnPageSaveBeforePostData", "OnPageBeforeSave", "OnPageAfterSave",
                "OnPageLoadSetData", "OnPageSaveOkOrCancel", "OnPageSaveCheckData", "PageViewHtmlDesign", "IsTreeView",
                "RefColSno", "RefColValue", "AutoRowCellEdit", "UseMutiSelectOperates", "HasViewHtmlDesign",
                "ReDisLoadingMilli", "UrlDataServerBLL", "PageHead", "PageInput", "PageAppendStyle", "PageAppendJs",
                "PageOutputExpireSecond", "OrderType", "ListPageRefSearchButton", "OpenRowNumber", "IsLoadDataUrlRight",
                "dataUrlDAL", "ListSynCurrentData", "ListSynCurrentDataEntry", "ListSynParentData",
                "ListSynCurrentDataEntryButtonOpen", "ListDealUrlData", "ListDealPackage", "ListDealClassBLL",
                "ListDealClassDAL", "ListDealMethod", "ListDealClassModel", "PageFormLoadCall", "PageDesignCoding",
                "DataEntyScriptBegin", "dataUrlCurrentBLL", "dataUrlCurrentDAL", "dataUrlParentBLL", "RowNumberField",
                "ListDataUrl", "Url", "PageEnableDataSQL", "PageLoadJs", "PageScriptBottom", "otj", "otr", "ots", "ott",
                "otu", "PageScriptLoad", "PageScriptLoadPara", "PageScriptSave", "ListOperateFontStyle",
                "ListOperateButtonAuth", "ListOperateFontColor", "ListPageMutiSelect", "ListPageMutiSelectTargetType",
                "ListOperateShowType", "ListMutiShowSelectType", "ListCurrentOperateAndAuthPageUrl", "ListPageChangedBegin",
                "ListPageChangedRow", "ListPageChangedEnd", "Script", "ValueDefineJson", "ListSqlType",
                "ListCurrentOperateMore", "PageStyle", "PageFormMarin", "DataGridMarin", "ListActiveMore", "ListActiveDtl",
                "ListActiveMgr", "ListActiveEdit", "ListActiveDel" });
        }

        /// <summary>
        /// 全部字段
        /// </summary>
        protected override string[] CurrentColumns
        {
            // Built anew on each get: ModelColumns first, then ExtraColumns. No name appears in
            // both shown lists, so the path columns are not repeated.
            get
            {
                List<string> columns = new List<string>();
                columns.AddRange(ModelColumns());
                columns.AddRange(ExtraColumns());
                return columns.ToArray();
            }
        }

        /// <summary>
        /// 更新字段语句
        /// </summary>
        protected override string CurrentSetColumns
        {
            get
            {
                // _SetColumns holds the built text after the first get and is reused afterwards.
                // ModelColumns returns the same names each time, so the cached text stays valid
                // for the life of the instance.
                if (string.IsNullOrEmpty(_SetColumns))
                {
                    StringBuilder sbr = new StringBuilder();
                    foreach (string column in ModelColumns())
                    {
                        // Unlike ExtraSetClause, every column, including the first, is prefixed
                        // with aixa(), so the text can follow BASE_SET_COLUMNS directly in Update.
                        sbr.Append(ResourceKeys.aixa());
                        sbr.Append(column);
                        sbr.Append(ResourceKeys.aswp());
                        sbr.Append(column);
                    }
                    _SetColumns = sbr.ToString();
                }
                return _SetColumns;
            }
        }

        /// <summary>
        /// 表名
        /// </summary>
        protected override string TableName
        {
            get
            {
                // The name comes from ResourceKeys.anca(). It is also the key passed to
                // GlobalCacheDataUtil in Update and the table that BaseUpdate builds statements
                // for.
                return ResourceKeys.anca();
            }
        }

        #endregion



    }
}
