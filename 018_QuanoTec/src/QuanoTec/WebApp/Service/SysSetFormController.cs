/*
 * Serves form-designer requests under the SysSetForm route. Each public action takes posted data,
 * a query value or method arguments, calls a singleton service through BasicInstance with the
 * current session key, and ends by writing a JSON response with a success flag. Error text is
 * collected in a StringBuilder that the service calls append to, and that builder becomes the
 * failure payload. Updates first fetch the stored record and copy one of two groups of posted
 * properties onto it. They then validate the embedded scripts with CheckModel before saving the
 * record, its package functions and its fields. Other actions list, copy, delete, render or
 * script-check a form, and visualCreateBoth creates a table together with its list form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Util.Com;
using DallaRen;
using DallaRen.Native;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Formula;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.WebStart.Controllers;
using Core2;
using Core;
using Binding;
using Storage;
using DataAccess2;
using CodeGen.Pages;
using Services;

namespace QuanoTec.WebApp.Service
{

    /// <summary>
    /// 表单产生器
    /// </summary>
    [DesignRoute("SysSetForm/[action].aspx")]
    public class SysSetFormController : WebAppServiceBase
    {
        /// <summary>
        /// 增加数据
        /// </summary>
        public void addData()
        {
            // strMsg is passed by ref to every step below. Whatever text the failing step appended
            // is what the client receives in the false response at the end.
            StringBuilder strMsg = new StringBuilder();

            var model = new QuanoTec.Sys.Model.SysSetForm();
            // ModelFromPostData fills the empty model from the request. When it returns false,
            // nothing is saved and control drops straight to the failure response.
            if (ModelFromPostData(model, ref strMsg))
            {
                // The serial number is generated before AddRecord, so any SerialNo in the posted
                // data is replaced. The same value is returned to the client under SnoKey so it
                // can address the new record.
                model.SerialNo = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
                if (BasicInstance<SetFormService>.Instance.AddRecord(CurrentSession.GetSessionKey(), model, ref strMsg))
                {
                    // Package functions are saved only after the form row exists, using the model
                    // that now carries the new serial number. This call's return value is not
                    // checked, so the action reports success once AddRecord has succeeded.
                    BasicInstance<PackageFunService>.Instance.SaveChildren(CurrentSession.GetSessionKey(), model, model.PackageFuns, ref strMsg);
                    WriteModelAddLog(model, ResourceKeys.DataUpdate());
                    JSON.WriteResponseWithData(Context, true, new JSON().AddString(ResourceKeys.SnoKey(), model.SerialNo));
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }

        /// <summary>
        /// Looks up forms whose NameKey column equals the given name and returns the matches as a
        /// hash list. Whether no match counts as failure is decided by LoadListByField, not here.
        /// </summary>
        public void getDataListByName(string name)
        {
            List<SysSetForm> lst;
            StringBuilder strMsg = new StringBuilder();

            if (BasicInstance<SetFormService>.Instance.LoadListByField(CurrentSession.GetSessionKey(), ResourceKeys.NameKey(), name, out lst, ref strMsg))
            {
                // ModelListToHashList converts the typed models into the generic list shape that
                // WriteResponseWithList writes out.
                ZmHashList hl = ModelListToHashList(lst);
                JSON.WriteResponseWithList(Context, true, hl);
            }
            else
            {
                JSON.WriteResponseWithBuilder(Context, false, strMsg);
            }
        }

        /// <summary>
        /// 拷贝数据
        /// </summary>
        public void copyData()
        {
            StringBuilder strMsg = new StringBuilder();

            var model = new SysSetForm();
            // Only the posted model is used to identify the source form. CopyForm hands back the
            // new record through newmodel, and the add log is written for the copy rather than the
            // source. Unlike addData, the client receives a bare success flag with no serial
            // number.
            if (ModelFromPostData(model, ref strMsg))
            {
                SysSetForm newmodel;
                if (BasicInstance<SetFormService>.Instance.CopyForm(CurrentSession.GetSessionKey(), model, out newmodel, ref strMsg))
                {
                    WriteModelAddLog(newmodel, ResourceKeys.DataUpdate());
                    JSON.WriteResponse(Context, true);
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, strMsg);

        }

        /// <summary>
        /// 删除
        /// </summary>
        public void deleteData(string id)
        {
            StringBuilder strMsg = new StringBuilder();

            // The model carries only the id. TakeRecord returns the record it found in newmodel,
            // and that record, not the id-only model, goes to the delete log.
            var model = new SysSetForm { SerialNo = id };
            SysSetForm newmodel;
            // The empty-id test comes first, so TakeRecord is never called without a key. In that
            // case strMsg stays empty and the client gets a failure with no message text.
            if (!string.IsNullOrEmpty(id) && BasicInstance<SetFormService>.Instance.TakeRecord(CurrentSession.GetSessionKey(), model, out newmodel, ref strMsg))
            {
                WriteModelDeleteLog(newmodel, ResourceKeys.DataUpdate());
                JSON.WriteResponse(Context, true);
            }
            else
            {
                JSON.WriteResponseWithBuilder(Context, false, strMsg);
            }
        }

        /// <summary>
        /// Returns the fields of one form as two parallel lists, serial numbers and names, for a
        /// picker control. The form is identified by the SerialNo in the posted data. Fields come
        /// from LoadFieldsOrdered, and their order is kept in both lists.
        /// </summary>
        public void getFieldList()
        {
            StringBuilder strMsg = new StringBuilder();

            var model = new QuanoTec.Sys.Model.SysSetForm();
            if (!ModelFromPostData(model, ref strMsg))
            {
                JSON.WriteResponseWithBuilder(Context, false, strMsg);
                return;
            }

            List<SysSetFormField> lst;
            // Only FormSNO is set on this query model, so the field service selects by the owning
            // form.
            var m = new SysSetFormField { FormSNO = model.SerialNo };
            if (BasicInstance<FormFieldService>.Instance.LoadFieldsOrdered(CurrentSession.GetSessionKey(), m, out lst, ref strMsg))
            {
                StringBuilder sbWare = new StringBuilder();
                StringBuilder sbWareCode = new StringBuilder();
                sbWare.Append(ResourceKeys.ArrayOpen());
                sbWareCode.Append(ResourceKeys.ArrayOpen());
                // isFirst puts a Comma before every entry except the first, in both builders at
                // the same time. This keeps the two lists the same length and aligned by index.
                bool isFirst = true;

                foreach (SysSetFormField wr in lst)
                {
                    // Only the seven listed tag types fall through to the append code. Any other
                    // type hits continue and is left out of both lists. Example: fields typed
                    // inputtext, an unlisted type, then Select produce two entries, the first and
                    // third fields.
                    switch (wr.TagType)
                    {
                        case TagType.inputtext:
                        case TagType.ctrdate:
                        case TagType.inputnumber:
                        case TagType.picklist:
                        case TagType.textarea:
                        case TagType.Select:
                        case TagType.ctrdatetime:
                            break;
                        default:
                            continue;
                    }


                    if (!isFirst)
                    {
                        sbWare.Append(ResourceKeys.Comma());
                        sbWareCode.Append(ResourceKeys.Comma());
                    }
                    isFirst = false;
                    string name = wr.Name;
                    sbWare.Append(ResourceKeys.Quote());
                    // Each Quote inside a name or serial number gets a backslash in front of it,
                    // so it cannot end the surrounding quoted item early.
                    sbWare.Append(name.Replace(ResourceKeys.Quote(), "\\" + ResourceKeys.Quote()));
                    sbWare.Append(ResourceKeys.Quote());
                    sbWareCode.Append(ResourceKeys.Quote());
                    sbWareCode.Append(wr.SerialNo.Replace(ResourceKeys.Quote(), "\\" + ResourceKeys.Quote()));
                    sbWareCode.Append(ResourceKeys.Quote());
                }
                sbWare.Append(ResourceKeys.ArrayClose());
                sbWareCode.Append(ResourceKeys.ArrayClose());
                // The payload is ArrayOpen, the serial-number list, Comma, the name list, then
                // ArrayClose. For fields f1 named Amount and f2 named Date, that gives an outer
                // list holding f1, f2 followed by Amount, Date, each item wrapped in Quote.
                var controlJson = new JSON().AddStringFlag(ResourceKeys.ControlDataKey(),
                   ResourceKeys.ArrayOpen() + sbWareCode + ResourceKeys.Comma() + sbWare + ResourceKeys.ArrayClose(), false);
                // On success strMsg may still hold notes the service appended, and it is sent as
                // the message text alongside the control data.
                JSON.WriteResponseJson(Context, true, strMsg.ToString(), controlJson, string.Empty);
            }
            else
            {
                JSON.WriteResponseWithBuilder(Context, false, strMsg);
            }

        }

        /// <summary>
        /// Loads one form by id and returns its properties plus three extras: the rendered column
        /// text, the name of a linked database record, and the form's field list.
        /// </summary>
        public void getData(string id)
        {
            StringBuilder strMsg = new StringBuilder();

            SysSetForm model = new SysSetForm { SerialNo = id };
            // An empty id skips every lookup and falls through to the failure response with an
            // empty message.
            if (!string.IsNullOrEmpty(id))
            {
                SysSetForm returnModel;
                if (BasicInstance<SetFormService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), model, out returnModel, ref strMsg))
                {
                    StringBuilder strfield = new StringBuilder();
                    // RenderFields writes into strfield using the form's serial number and
                    // RowCssRule. Its result is not checked, and whatever strfield holds
                    // afterwards is sent under ListColumnAliasStr.
                    BasicInstance<SetFormService>.Instance.RenderFields(CurrentSession.GetSessionKey(), returnModel.SerialNo, returnModel.RowCssRule, ref strfield, ref strMsg);
                    string dataSourceName = string.Empty;
                    // The value stored in SubSetSaveScript is used as the lookup key for a
                    // SysSetDatabase record. If it is empty or the lookup fails, dataSourceName
                    // stays empty and the response still succeeds. A failed lookup may still have
                    // appended text to strMsg.
                    if (!string.IsNullOrEmpty(returnModel.SubSetSaveScript))
                    {
                        SysSetDatabase sysSetDatabase;
                        if (BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), returnModel.SubSetSaveScript, out sysSetDatabase, ref strMsg))
                        {
                            dataSourceName = sysSetDatabase.Name;
                        }
                    }

                    // The result of this call is not checked, so it cannot stop the response.
                    BasicInstance<PackageFunService>.Instance.AddRecord(CurrentSession.GetSessionKey(), returnModel, ref strMsg);

                    SysSetFormField myModelc = new SysSetFormField { FormSNO = model.SerialNo };
                    List<SysSetFormField> lstc;
                    // Fields are attached before WriteData so they are written into the hash with
                    // the other properties. If the load fails, Fields keeps whatever FetchRecord
                    // left in it.
                    if (BasicInstance<FormFieldService>.Instance.LoadAllForForm(CurrentSession.GetSessionKey(), myModelc, out lstc, ref strMsg))
                    {
                        returnModel.Fields = lstc;
                    }

                    // WriteData copies the model into sc first, and the extras are added
                    // afterwards. SetValue is used for the column text and Add for the database
                    // name.
                    var sc = new ZmHash();
                    returnModel.WriteData(sc);
                    sc.SetValue(ResourceKeys.ListColumnAliasStr(), strfield.ToString());
                    sc.Add(ResourceKeys.DataSourceName(), dataSourceName);
                    JSON.WriteResponseWithHash(Context, true, sc);
                    return;
                }

            }

            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }

        /// <summary>
        /// Fetches a form by id and asks LoadGenData to render it as a Form-type page. The response
        /// carries the serial number, name and markup. There is no empty-id test here, so an empty
        /// id goes straight to FetchRecord.
        /// </summary>
        public void genListHtml(string id)
        {
            StringBuilder strMsg = new StringBuilder();

            SysSetForm model = new SysSetForm { SerialNo = id };
            SysSetForm returnModel;
            if (BasicInstance<SetFormService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), model, out returnModel, ref strMsg))
            {
                StringBuilder strfield = new StringBuilder();
                BasicInstance<SetFormService>.Instance.RenderFields(CurrentSession.GetSessionKey(), returnModel.SerialNo, returnModel.RowCssRule, ref strfield, ref strMsg);
                string dataSourceName = string.Empty;
                if (!string.IsNullOrEmpty(returnModel.SubSetSaveScript))
                {
                    SysSetDatabase sysSetDatabase;
                    if (BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), returnModel.SubSetSaveScript, out sysSetDatabase, ref strMsg))
                    {
                        dataSourceName = sysSetDatabase.Name;
                    }
                }
                string html = ResourceKeys.EmptyText();
                // html starts as EmptyText and is passed by ref for TryRenderHtml to fill.
                if (new QuanoTec.Sys.Core.LoadGenData().TryRenderHtml(CurrentSession.GetSessionKey(), LoadGenDataType.Form, returnModel.SerialNo, ref html, strMsg))
                {
                    // Only a successful render reaches this point. On render failure, the text
                    // TryRenderHtml appended to strMsg is returned instead.
                    var sc = new JSON().AddString(ResourceKeys.SnoKey(), returnModel.SerialNo)
                        .AddString(ResourceKeys.NameKey(), returnModel.Name).AddString(ResourceKeys.HtmlContentKey(), html);
                    JSON.WriteResponseWithData(Context, true, sc);
                }
                else
                {
                    JSON.WriteResponseWithBuilder(Context, false, strMsg);
                }


            }
            else
            {
                JSON.WriteResponseWithBuilder(Context, false, strMsg);
            }
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public void getDataList()
        {
            StringBuilder strMsg = new StringBuilder();

            List<SysSetForm> lst = new List<SysSetForm>();
            // The filter comes from the query string, not from the posted body used by most other
            // actions.
            string filter = Request.QueryString(ResourceKeys.FilterQueryKey());

            // With no filter, the AddRecord overload with an out list runs first. If it fails, or
            // if a filter was given, LoadFormList runs with the filter value, which may be empty.
            // When a filter is present, && stops at the empty test, so AddRecord is never called.
            // lst ends up holding the list from whichever call ran last.
            if ((string.IsNullOrEmpty(filter) && BasicInstance<SetFormService>.Instance.AddRecord(CurrentSession.GetSessionKey(), out lst, ref strMsg))
                || BasicInstance<SetFormService>.Instance.LoadFormList(CurrentSession.GetSessionKey(), filter, out lst, ref strMsg))
            {

                StringBuilder sbWare = new StringBuilder();
                StringBuilder sbWareCode = new StringBuilder();
                sbWare.Append(ResourceKeys.ArrayOpen());
                sbWareCode.Append(ResourceKeys.ArrayOpen());
                bool isFirst = true;

                // Uses the same two-list layout as getFieldList, but every returned form is
                // included because there is no type filter.
                foreach (SysSetForm wr in lst)
                {

                    if (!isFirst)
                    {
                        sbWare.Append(ResourceKeys.Comma());
                        sbWareCode.Append(ResourceKeys.Comma());
                    }
                    isFirst = false;
                    string name = wr.Name;
                    // A form with an alias is shown as Name, then AliasOpen, the alias and
                    // AliasClose. A form named Order with alias Sales appears as Order + AliasOpen
                    // + Sales + AliasClose, and its serial number entry is unchanged.
                    if (!string.IsNullOrEmpty(wr.Alias))
                    {
                        name = name + ResourceKeys.AliasOpen() + wr.Alias + ResourceKeys.AliasClose();
                    }
                    sbWare.Append(ResourceKeys.Quote());
                    sbWare.Append(name.Replace(ResourceKeys.Quote(), "\\" + ResourceKeys.Quote()));
                    sbWare.Append(ResourceKeys.Quote());
                    sbWareCode.Append(ResourceKeys.Quote());
                    sbWareCode.Append(wr.SerialNo.Replace(ResourceKeys.Quote(), "\\" + ResourceKeys.Quote()));
                    sbWareCode.Append(ResourceKeys.Quote());
                }
                sbWare.Append(ResourceKeys.ArrayClose());
                sbWareCode.Append(ResourceKeys.ArrayClose());
                var controlJson = new JSON().AddStringFlag(ResourceKeys.ControlDataKey(),
                   ResourceKeys.ArrayOpen() + sbWareCode + ResourceKeys.Comma() + sbWare + ResourceKeys.ArrayClose(), false);
                JSON.WriteResponseJson(Context, true, strMsg.ToString(), controlJson, string.Empty);

            }
            else
            {
                JSON.WriteResponseWithBuilder(Context, false, strMsg);
            }


        }

        /// <summary>
        /// 获取名称
        /// </summary>
        public void getDataName()
        {
            StringBuilder strMsg = new StringBuilder();

            var model = new SysSetForm();
            // The posted model only needs to identify the record. The stored name is returned
            // under ClassNameKey, not NameKey.
            if (ModelFromPostData(model, ref strMsg))
            {
                SysSetForm returnModel;
                if (BasicInstance<SetFormService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), model, out returnModel, ref strMsg))
                {
                    JSON.WriteResponseWithData(Context, true, new JSON().AddString(ResourceKeys.ClassNameKey(), returnModel.Name));
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }
        /// <summary>
        /// 更新表格编辑数据
        /// </summary>
        public void updateExtendData()
        {
            // Passing true selects the list-view property group and the header, footer and CSS
            // checks in CheckModel.
            updateDataCore(true);
        }
        /// <summary>
        /// 更新基本信息数据
        /// </summary>
        public void updateData(bool isupdatalistview)
        {

            // Passes false, which selects the basic-information property group and that group's
            // script checks.
            updateDataCore(false);

        }
        /// <summary>
        /// Applies a partial update. The posted model is used to locate the stored record and as
        /// the source of one property group; properties outside that group keep their stored
        /// values. The flag chooses the group and the matching validation. Saving package functions
        /// and fields happens in both cases.
        /// </summary>
        public void updateDataCore(bool isupdatalistview)
        {
            StringBuilder strMsg = new StringBuilder();
            var model = new SysSetForm();
            if (ModelFromPostData(model, ref strMsg))
            {
                SysSetForm realModel;
                // FetchRecord finds the stored record from the posted model. The posted values are
                // never saved directly, only copied onto realModel.
                if (BasicInstance<SetFormService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), model, out realModel, ref strMsg))
                {
                    if (isupdatalistview)
                    {
                        // Only these list-view properties are taken from the post. RefColSno,
                        // RefColValue and several setter pairs, such as SetPaging, SetGroup and
                        // SetColumns, also appear in the other branch, so both actions can change
                        // them.
                        realModel.ListFooter = model.ListFooter;
                        realModel.ViewCode = model.ViewCode;
                        realModel.RefColSno = model.RefColSno;
                        realModel.RefColValue = model.RefColValue;
                        realModel.HeaderHtml = model.HeaderHtml;
                        realModel.FooterHtml = model.FooterHtml;
                        realModel.QueryParamRule = model.QueryParamRule;
                        realModel.ExtraQueryParams = model.ExtraQueryParams;
                        realModel.SubmitParams = model.SubmitParams;
                        realModel.ExtraListParams = model.ExtraListParams;
                        realModel.ColumnWidthRule = model.ColumnWidthRule;
                        realModel.RowStyleRule = model.RowStyleRule;
                        realModel.ListExtraScript = model.ListExtraScript;
                        realModel.ListExtraHtml = model.ListExtraHtml;
                        realModel.ListPageEditStart = model.ListPageEditStart;
                        realModel.ListPageEdit = model.ListPageEdit;
                        realModel.ListPageDeleteStart = model.ListPageDeleteStart;
                        realModel.ListPageDeleteEnd = model.ListPageDeleteEnd;
                        realModel.ListPageMutiDeleteStart = model.ListPageMutiDeleteStart;
                        realModel.ListPageMutiDeleteEnd = model.ListPageMutiDeleteEnd;
                        realModel.ListPageExtraOne = model.ListPageExtraOne;
                        realModel.ListPageExtraThree = model.ListPageExtraThree;
                        realModel.ListPageExtraTwo = model.ListPageExtraTwo;
                        realModel.ListPageExtraFour = model.ListPageExtraFour;
                        realModel.ListPageExtraFive = model.ListPageExtraFive;
                        realModel.ListPageExtraSix = model.ListPageExtraSix;
                        realModel.ListPageExtraEight = model.ListPageExtraEight;
                        realModel.ColumnAlignRule = model.ColumnAlignRule;
                        realModel.ListLayoutHtml = model.ListLayoutHtml;
                        realModel.PageSummary = model.PageSummary;
                        realModel.SubmitHandler = model.SubmitHandler;
                        realModel.SetChangeHandler(model.GetChangeHandler());
                        realModel.PageFlag = model.PageFlag;
                        realModel.SetPosition(model.GetPosition());
                        realModel.SetUrl(model.GetUrl());
                        realModel.SetTarget(model.GetTarget());
                        realModel.SetFormula(model.GetFormula());
                        realModel.SetTooltip(model.GetTooltip());
                        realModel.SetValidateScript(model.GetValidateScript());
                        realModel.SetReadOnlyFilter(model.GetReadOnlyFilter());
                        realModel.SetChangeDepth(model.GetChangeDepth());
                        realModel.SetOperateType(model.GetOperateType());
                        realModel.SetPaging(model.GetPaging());
                        realModel.SetMultiSelectMode(model.GetMultiSelectMode());
                        realModel.SetSelectedValues(model.GetSelectedValues());
                        realModel.SetDisplayFormat(model.GetDisplayFormat());
                        realModel.ListPageChangedBegin = model.ListPageChangedBegin;
                        realModel.ListPageChangedRow = model.ListPageChangedRow;
                        realModel.ListPageChangedEnd = model.ListPageChangedEnd;
                        realModel.SetGroup(model.GetGroup());
                        realModel.SetExtra(model.GetExtra());
                        realModel.SetColumns(model.GetColumns());
                        realModel.SetHeight(model.GetHeight());
                        realModel.SetOrder(model.GetOrder());
                        realModel.SetLimit(model.GetLimit());
                        realModel.SetCategory(model.GetCategory());
                        realModel.SetFootnote(model.GetFootnote());
                    }
                    else
                    {
                        // This is the basic-information group. EditTime is refreshed only in this
                        // branch, so a list-view update leaves the stored edit time as it was.
                        realModel.Name = model.Name;
                        realModel.QueryScript = model.QueryScript;
                        realModel.IsEnabled = model.IsEnabled;
                        realModel.DealRequest = model.DealRequest;
                        realModel.Remark = model.Remark;
                        realModel.ExportTemplate = model.ExportTemplate;
                        realModel.CssClass = model.CssClass;
                        realModel.NativeScript = model.NativeScript;
                        realModel.SubmitAlias = model.SubmitAlias;
                        realModel.Alias = model.Alias;
                        realModel.RunAt = model.RunAt;
                        realModel.ListWidth = model.ListWidth;
                        realModel.AppNO = model.AppNO;
                        realModel.Category = model.Category;
                        realModel.BeforeQueryParams = model.BeforeQueryParams;
                        realModel.AfterQueryParams = model.AfterQueryParams;
                        realModel.ExtraQueryOne = model.ExtraQueryOne;
                        realModel.ExtraQueryTwo = model.ExtraQueryTwo;
                        realModel.PageAfterLoadData = model.PageAfterLoadData;
                        realModel.BeforeQueryScript = model.BeforeQueryScript;
                        realModel.PageLoadStart = model.PageLoadStart;
                        realModel.PageLoadEnd = model.PageLoadEnd;
                        realModel.ExtraOnLoad = model.ExtraOnLoad;
                        realModel.ExtraOnDelete = model.ExtraOnDelete;
                        realModel.ExtraOnSave = model.ExtraOnSave;
                        realModel.ExtraOnCancel = model.ExtraOnCancel;
                        realModel.ExtraOnExport = model.ExtraOnExport;
                        realModel.ExtraOnImport = model.ExtraOnImport;
                        realModel.CustomButtonsTwo = model.CustomButtonsTwo;
                        realModel.AfterLoadFilter = model.AfterLoadFilter;
                        realModel.SetExportExcel(model.HasExportExcel());
                        realModel.IsTreeView = model.IsTreeView;
                        realModel.IsMultiSelect = model.IsMultiSelect;
                        realModel.AutoRowCellEdit = model.AutoRowCellEdit;
                        realModel.UseMutiSelectOperates = model.UseMutiSelectOperates;
                        realModel.RefColSno = model.RefColSno;
                        realModel.RefColValue = model.RefColValue;
                        realModel.ListLevel = model.ListLevel;
                        realModel.ListName = model.ListName;
                        realModel.GenerateType = model.GenerateType;
                        realModel.ViewCodeType = model.ViewCodeType;
                        realModel.DesignType = model.DesignType;
                        realModel.SetDetailClass(model.GetDetailClass());
                        realModel.SetDetailScript(model.GetDetailScript());
                        realModel.SetDetailFilter(model.GetDetailFilter());
                        realModel.SetDetailStyle(model.GetDetailStyle());
                        realModel.SetDetailDepth(model.GetDetailDepth());
                        realModel.SearchFilter = model.SearchFilter;
                        realModel.RowCssRule = model.RowCssRule;
                        realModel.ToolbarHtml = model.ToolbarHtml;
                        realModel.OnRowBound = model.OnRowBound;
                        realModel.OnRowClick = model.OnRowClick;
                        realModel.ColumnCssRule = model.ColumnCssRule;
                        realModel.ExtraScriptThree = model.ExtraScriptThree;
                        realModel.FooterScript = model.FooterScript;
                        realModel.OnRowDoubleClick = model.OnRowDoubleClick;
                        realModel.OnLoadScript = model.OnLoadScript;
                        realModel.PageFinishLoadData = model.PageFinishLoadData;
                        realModel.OnPageBeforeSave = model.OnPageBeforeSave;
                        realModel.OnPageAfterSave = model.OnPageAfterSave;
                        realModel.SubSetDefaultScript = model.SubSetDefaultScript;
                        realModel.OnPageLoadSetData = model.OnPageLoadSetData;
                        realModel.ExtraScriptTwo = model.ExtraScriptTwo;
                        realModel.OnPageSaveOkOrCancel = model.OnPageSaveOkOrCancel;
                        realModel.ExtraScriptOne = model.ExtraScriptOne;
                        realModel.OnPageSaveCheckData = model.OnPageSaveCheckData;
                        realModel.PageOrder = model.PageOrder;
                        realModel.PageCode = model.PageCode;
                        realModel.PageGroup = model.PageGroup;
                        realModel.IsHidden = model.IsHidden;
                        realModel.OrderType = model.OrderType;
                        realModel.AllowEdit = model.AllowEdit;
                        realModel.IsSearchable = model.IsSearchable;
                        realModel.SubSetSaveScript = model.SubSetSaveScript;
                        realModel.SubSetLoadScript = model.SubSetLoadScript;
                        realModel.SubSetDeleteScript = model.SubSetDeleteScript;
                        realModel.OnPageSaveBeforePostData = model.OnPageSaveBeforePostData;
                        realModel.RowNumberField = model.RowNumberField;
                        realModel.ViewTemplate = model.ViewTemplate;
                        realModel.SetPageSize(model.GetPageSize());
                        realModel.SetDetailTitle(model.GetDetailTitle());
                        realModel.SetDetailHeader(model.GetDetailHeader());
                        realModel.SetDetailFooter(model.GetDetailFooter());
                        realModel.PageRoute = model.PageRoute;
                        realModel.PageLevel = model.PageLevel;
                        realModel.PageIcon = model.PageIcon;
                        realModel.PackageNo = model.PackageNo;
                        realModel.SetDetailLimit(model.GetDetailLimit());
                        realModel.SetDetailOrder(model.GetDetailOrder());
                        realModel.SetChangeScript(model.GetChangeScript());
                        realModel.SetChangeCount(model.GetChangeCount());
                        realModel.SetChangeLimit(model.GetChangeLimit());
                        realModel.EditTime = DateTime.Now;
                        realModel.SetChangeFilter(model.GetChangeFilter());
                        realModel.SetChangeStyle(model.GetChangeStyle());
                        realModel.SetChangeClass(model.GetChangeClass());
                        realModel.SetScriptMode(model.GetScriptMode());
                        realModel.SetChangeDepth(model.GetChangeDepth());
                        realModel.SetOperateType(model.GetOperateType());
                        realModel.SetPaging(model.GetPaging());
                        realModel.SetMultiSelectMode(model.GetMultiSelectMode());
                        realModel.SetSelectedValues(model.GetSelectedValues());
                        realModel.SetDisplayFormat(model.GetDisplayFormat());
                        realModel.ListPageChangedBegin = model.ListPageChangedBegin;
                        realModel.ListPageChangedRow = model.ListPageChangedRow;
                        realModel.ListPageChangedEnd = model.ListPageChangedEnd;
                        realModel.SetGroup(model.GetGroup());
                        realModel.SetExtra(model.GetExtra());
                        realModel.SetColumns(model.GetColumns());
                        realModel.SetOperateScript(model.GetOperateScript());
                        realModel.SetOperateHandler(model.GetOperateHandler());
                        realModel.SetOperateFilter(model.GetOperateFilter());
                    }


                    // Validation runs on realModel after the copy. It therefore checks the merged
                    // values that will be saved, including stored scripts the client did not send.
                    if (CheckModel(isupdatalistview, realModel, strMsg))
                    {
                        if (BasicInstance<SetFormService>.Instance.UpdateRecord(CurrentSession.GetSessionKey(), realModel, ref strMsg))
                        {
                            // Children are saved only after the main update succeeds. The
                            // package-function result is not checked. A SaveFields failure returns
                            // an error, but by then the form row and package functions have
                            // already been written.
                            BasicInstance<PackageFunService>.Instance.SaveChildren(CurrentSession.GetSessionKey(), realModel, model.PackageFuns, ref strMsg);
                            if (!BasicInstance<FormFieldService>.Instance.SaveFields(CurrentSession.GetSessionKey(), realModel.SerialNo, model.Fields, ref strMsg))
                            {
                                JSON.WriteResponseWithBuilder(Context, false, strMsg);
                                return;
                            }
                            WriteModelUpdateLog(realModel, ResourceKeys.DataUpdate());
                            JSON.WriteResponse(Context, true);
                            return;
                        }
                    }
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }

        /// <summary>
        /// Compiles and checks the scripts of one form. It builds a generation context for the
        /// given page, builds the form's view model, compiles the runtime script and registers its
        /// module methods. When ui is above zero, it also regenerates the target tree and parses
        /// label text as JavaScript. The response reports whether that parse succeeded and what it
        /// produced.
        /// </summary>
        public void checkScript(string id, int ui, string page)
        {
            StringBuilder strMsg = new StringBuilder();
            SysSetForm model = new SysSetForm { SerialNo = id };
            if (!string.IsNullOrEmpty(id))
            {
                SysSetForm returnModel;
                if (BasicInstance<SetFormService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), model, out returnModel, ref strMsg))
                {
                    LoadGenData ld = new LoadGenData();
                    var hash_func = new Dictionary<string, string>();
                    try
                    {
                        // The context object hashrun is shared by every later step. It feeds the
                        // form build, supplies LabelTexts to the compiler and to method
                        // registration, and is reset before the UI pass.
                        SystemDataCache hashrun = ld.CreateContext(CurrentSession.GetSessionKey(), GenUIType.ZmCode, page, strMsg);
                        PageViewModel env = ld.BuildFormWithOptions(CurrentSession.GetSessionKey(), hashrun, true, returnModel.SerialNo, false, strMsg);

                        CompiledScript prog = LoadGenData.CompileScriptRuntime(LanguageType.WinCSharp, hashrun.LabelTexts, AppEnvironment.AppDomainPath, returnModel.AppName, hashrun, hash_func);

                        var ctx = new ZmHash();

                        FrameRegister.AddModuleMethods(ctx, prog, hashrun.LabelTexts);

                        // evenRunSuccess stays 0 unless a parse succeeds. It and evenResult are
                        // returned even when ui is zero or below, as 0 and an empty hash.
                        int evenRunSuccess = 0;
                        ZmHash evenResult = new ZmHash();
                        if (ui > 0)
                        {
                            // ResetContext switches the shared context to Script before
                            // generating. The tree is therefore built in Script mode rather than
                            // the ZmCode mode used when the context was created.
                            ld.ResetContext(CurrentSession.GetSessionKey(), hashrun, GenUIType.Script, strMsg);
                            new CodeGenerator().GenerateTargetTree(CurrentSession.GetSessionKey(), env, ref strMsg);
                            // Every path through this loop body ends in break, so at most the
                            // first label text is parsed. A parse failure leaves evenRunSuccess at
                            // 0. Once the parse succeeds, the flag is 1 even if AppendMenuBindings
                            // then fails, and the response is still a success.
                            foreach (var eventKey in hashrun.LabelTexts.Keys)
                            {
                                if (!ScriptValidator.ParserJs(hashrun.LabelTexts[eventKey], evenResult, strMsg))
                                    break;
                                evenRunSuccess = 1;
                                env.Form(returnModel);
                                if (!PageCodeGenerator.AppendMenuBindings(env, hashrun, evenResult, MenuTargetType.Form, page, strMsg))
                                    break;

                                break;
                            }
                        }
                        ctx.Add(ResourceKeys.IsEventKey(), evenRunSuccess);
                        ctx.Add(ResourceKeys.DataListKey(), evenResult);
                        JSON.WriteResponseWithHash(Context, true, ctx);
                    }
                    catch (JsException ex)
                    {
                        strMsg.Append(ResourceKeys.ScriptError() + ex.Value?.ToString()
                            + ResourceKeys.LineBreak() + ex.Message.ToString());
                        JSON.WriteResponseWithBuilder(Context, false, strMsg);
                    }
                    catch (System.Exception ex)
                    {
                        strMsg.Append(ResourceKeys.ScriptError() + ex.Message.ToString());
                        JSON.WriteResponseWithBuilder(Context, false, strMsg);
                    }
                    // This return runs after either the success response or an error response. The
                    // failure write below is reached only when id is empty or the fetch fails.
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }


        /// <summary>
        /// Validates the scripts and CSS of a merged form model and stops at the first check that
        /// fails. strMsg is passed to each validator, and the caller sends it back as the failure
        /// message.
        /// </summary>
        private bool CheckModel(bool isupdatalistview, SysSetForm realModel, StringBuilder strMsg)
        {
            // 检查脚本是否正确
            if (isupdatalistview)
            {
                // The list-view group parses HeaderHtml and FooterHtml with ParserJs and checks
                // ListPageExtraEight as CSS.
                if (!ScriptValidator.ParserJs(realModel.HeaderHtml, realModel.Name, 2, ResourceKeys.EmptyText(), strMsg))
                    return false;

                if (!ScriptValidator.ParserJs(realModel.FooterHtml, realModel.Name, 2, ResourceKeys.EmptyText(), strMsg))
                    return false;

                if (!CssParserHelper.TryProcessCss(realModel.ListPageExtraEight, strMsg))
                    return false;
            }
            else
            {
                // The basic group parses eleven script fields with the same arguments, then
                // DealRequest with 1 in place of 2, and finally checks CustomButtonsTwo as CSS.
                if (!ScriptValidator.ParserJs(realModel.SubSetSaveScript, realModel.Name, 2, ResourceKeys.EmptyText(), strMsg))
                    return false;
                if (!ScriptValidator.ParserJs(realModel.SubSetLoadScript, realModel.Name, 2, ResourceKeys.EmptyText(), strMsg))
                    return false;
                if (!ScriptValidator.ParserJs(realModel.SubSetDeleteScript, realModel.Name, 2, ResourceKeys.EmptyText(), strMsg))
                    return false;
                if (!ScriptValidator.ParserJs(realModel.ToolbarHtml, realModel.Name, 2, ResourceKeys.EmptyText(), strMsg))
                    return false;
                if (!ScriptValidator.ParserJs(realModel.OnRowBound, realModel.Name, 2, ResourceKeys.EmptyText(), strMsg))
                    return false;
                if (!ScriptValidator.ParserJs(realModel.OnRowClick, realModel.Name, 2, ResourceKeys.EmptyText(), strMsg))
                    return false;
                if (!ScriptValidator.ParserJs(realModel.ColumnCssRule, realModel.Name, 2, ResourceKeys.EmptyText(), strMsg))
                    return false;
                if (!ScriptValidator.ParserJs(realModel.ExtraScriptThree, realModel.Name, 2, ResourceKeys.EmptyText(), strMsg))
                    return false;
                if (!ScriptValidator.ParserJs(realModel.FooterScript, realModel.Name, 2, ResourceKeys.EmptyText(), strMsg))
                    return false;
                if (!ScriptValidator.ParserJs(realModel.OnRowDoubleClick, realModel.Name, 2, ResourceKeys.EmptyText(), strMsg))
                    return false;
                if (!ScriptValidator.ParserJs(realModel.OnLoadScript, realModel.Name, 2, ResourceKeys.EmptyText(), strMsg))
                    return false;
                if (!ScriptValidator.ParserJs(realModel.DealRequest, realModel.Name, 1, ResourceKeys.EmptyText(), strMsg))
                    return false;
                if (!CssParserHelper.TryProcessCss(realModel.CustomButtonsTwo, strMsg))
                    return false;

            }

            return true;
        }

        /// <summary>
        /// Creates a new table definition and its list form in one request, then returns the new
        /// form's data and a URL built from its codes and name. AppNO and Category become the
        /// table's SourceCode and SourceName. FormAppNO and FormCategory are passed separately, for
        /// the form.
        /// </summary>
        public void visualCreateBoth(string AppNO, string Category, string DbSNO,
          string FormAppNO, string FormCategory, string MasterNO, string Name, string Alias,
          string AddMenuType,
          string AddMenuParent,
          string PackageNo
        )
        {
            StringBuilder errMsg = new StringBuilder();
            var sysSetTable = new SysSetTable();
            sysSetTable.SourceCode = AppNO;
            sysSetTable.SourceName = Category;
            sysSetTable.DbSNO = DbSNO;
            sysSetTable.Name = Name;
            sysSetTable.Alias = Alias;
            sysSetTable.PackageNo = PackageNo;

            SysMaster sysMaster;
            // The master and the database are both looked up before any create call. A bad
            // MasterNO or DbSNO therefore ends the request after only these fetches, with a fixed
            // message appended.
            if (!BasicInstance<SysMasterService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), new SysMaster { SerialNo = MasterNO }, out sysMaster, ref errMsg))
            {
                errMsg.Append(ResourceKeys.NoFindMaster());
                JSON.WriteResponseWithBuilder(Context, false, errMsg);
                return;
            }

            SysSetDatabase sysSetDatabase;
            // sysSetTable.DbSNO was set from the DbSNO argument above, so this looks up the
            // database the caller named.
            if (!BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), new SysSetDatabase { SerialNo = sysSetTable.DbSNO }, out sysSetDatabase, ref errMsg))
            {
                errMsg.Append(ResourceKeys.NoFindDatabase());
                JSON.WriteResponseWithBuilder(Context, false, errMsg);
                return;
            }

            // The table gets a fresh serial number, is marked enabled and typed as a table, and
            // both timestamps are set from the current time.
            sysSetTable.SerialNo = AppEnvironment.NewGuidString();

            sysSetTable.CreatedTime = System.DateTime.Now;
            sysSetTable.EditTime = System.DateTime.Now;
            sysSetTable.IsEnabled = true;
            sysSetTable.EntityType = EntityTableType.Table;
            // The column list comes from the setting columns. It is passed to EnsureAppKeyColumn
            // with FormAppNO and DbSNO before it becomes the table's ColumnList; neither call's
            // result is checked.
            var colList = PageBuilder.LoadSettingColumns(CurrentSession.GetSessionKey(), ref errMsg);

            PageBuilder.EnsureAppKeyColumn(CurrentSession.GetSessionKey(), colList, FormAppNO, DbSNO, errMsg);

            // CreateTableAndForm receives ListView as the form kind, together with the master's
            // GenerateType and the menu arguments. It reports its outcome through the returned
            // object rather than a bool.
            sysSetTable.ColumnList = colList;
            // 建游览表
            var quanotecRollback = PageBuilder.CreateTableAndForm(CurrentSession.GetSessionKey(), sysSetTable, sysSetDatabase, ResourceKeys.ListView(),
                FormAppNO, FormCategory, MasterNO, sysMaster.GenerateType
                , AddMenuType, AddMenuParent, errMsg);


            // On success, the returned object carries the new form's serial number under SnoField.
            // The form is then fetched so its full record can be written to the response.
            if (quanotecRollback.IsStatusOk())
            {
                string formSno = quanotecRollback.GetStringValue(ResourceKeys.SnoField());
                var sysSetFormModel = new SysSetForm { SerialNo = formSno };
                SysSetForm returnModel;
                if (!BasicInstance<SetFormService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), sysSetFormModel, out returnModel, ref errMsg))
                {
                    errMsg.Append(ResourceKeys.VisualSaveError());
                    JSON.WriteResponseWithBuilder(Context, false, errMsg);
                    return;
                }
                // The URL starts with PathSeparator. JoinNotEmpty then joins the app code,
                // category code, name and HtmlExtension with PathSeparator, and VisualSuffix is
                // appended. The extension is joined as its own segment, not attached directly to
                // the name.
                string url = ResourceKeys.PathSeparator() + ZmNameSpace.JoinNotEmpty(ResourceKeys.PathSeparator(),
                    returnModel.AppCodeIgnoreName, returnModel.CategoryCodeIgnoreName, returnModel.Name, ResourceKeys.HtmlExtension()) + ResourceKeys.VisualSuffix();
                var c = new ZmHash();
                returnModel.WriteData(c);
                c.Add(ResourceKeys.QueryUrlKey(), url);
                JSON.WriteResponseWithHash(Context, true, c);
                return;
            }
            // On failure, the creator's MsgContent is appended after any text the earlier lookups
            // left in errMsg.
            errMsg.Append(quanotecRollback.MsgContent);
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

    }
}
