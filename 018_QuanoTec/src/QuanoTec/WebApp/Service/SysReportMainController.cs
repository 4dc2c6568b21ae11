/*
 * Handles the web actions that create, copy, read, list, update and delete report definitions and
 * their field rows, and that parse, generate and check the scripts attached to a report. Each
 * action builds a StringBuilder for error text and passes it by ref through the service calls,
 * which append messages when they fail. The action then writes exactly one JSON response: a
 * success payload on the happy path, or the collected builder text with a false flag. Update
 * actions follow one order: read the posted model, fetch the stored record with it, copy the
 * chosen properties onto the stored copy, stamp EditTime, save, then save any child records. No
 * state is kept in fields between calls; every data call gets its database key from
 * CurrentSession.GetDbKey() at the time of the call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Web;
using Core2;
using Services;
using DataAccess2;
using Core;
using Binding;
using Storage;
using CodeGen.Pages;
using QuanoTec.Util.Com;
using QuanoTec.Sys.Service;
using QuanoTec.WebStart.Controllers;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Core;
using com.jalvanix.ixritec.appcom.common.framework;
using DallaRen;
using DallaRen.Native;
namespace QuanoTec.WebApp.Service
{
    /// <summary>
    /// Every public method below is an endpoint and returns its result only by writing to Context
    /// through the JSON helpers. After a response is written, each method returns at once so that
    /// the final failure write is not reached.
    /// </summary>
    [DesignRoute("SysReportMain/[action].aspx")]
    /// <summary>
    /// 统计报表主表
    /// 高级Service，从底层Service SysReportService扩展
    /// 继承WebAppServiceBase友好类，需要使用WebAppServiceBase的方法，可以往WebAppServiceBase里添加
    /// </summary>
    public class SysReportMainController : WebAppServiceBase
    {
        /// <summary>
        /// 增加统计报表主表数据
        /// </summary>
        public void addData()
        {
            StringBuilder b = new StringBuilder();
            SysReportMain model = new SysReportMain();
            // ModelFromPostData fills the new model from the request and returns false when it
            // cannot, in which case nothing is stored.
            if (ModelFromPostData(model, ref b))
            {
                // Must be set before AddRecord and the child saves, because they use model's serial
                // as the parent key.
                model.SerialNo = AppEnvironment.NewGuidString();
                // The child saves, the menu and the log below run only after the main row is
                // stored, so a failed insert leaves no orphan children.
                if (BasicInstance<SysReportService>.Instance.AddRecord(CurrentSession.GetDbKey(), model, ref b))
                {
                    // The boolean results of these two child saves are not checked, so the
                    // response can still report success after one of them appends an error to b.
                    BasicInstance<FixParamService>.Instance.SaveFixParamChanges(CurrentSession.GetDbKey(), model, model.fixParams, ref b);
                    BasicInstance<PackageFunService>.Instance.SaveChildren(CurrentSession.GetDbKey(), model, model.PackageFuns, ref b);
                    // A page menu is created only for report type 0 with a positive PageId. For
                    // example, type 0 with PageId 12 creates a menu; type 0 with PageId 0, or type
                    // 1 with any PageId, skips it.
                    if (model.GetReportType() == 0 && model.PageId > 0)
                        BasicInstance<MenuService>.Instance.CreatePageMenu(CurrentSession.GetDbKey(), model, model.AppNO, MenuTargetType.Report, ResourceKeys.alkr(), model.Alias, out _, ref b);
                    WriteModelAddLog(model, ResourceKeys.alqu());
                    // The response carries the newly generated serial so the client can address
                    // the new record.
                    JSON.WriteResponseWithData(Context, true, new JSON().AddString(ResourceKeys.akms(), model.SerialNo)); return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, b);
        }
        /// <summary>
        /// 复制统计报表数据
        /// </summary>
        public void copyReportData()
        {
            // CopyReport receives the posted model as the source description; the add log records
            // model as posted.
            StringBuilder b = new StringBuilder();
            SysReportMain model = new SysReportMain();
            if (ModelFromPostData(model, ref b))
            {
                // Only when CopyReport succeeds is the add log written; a false result falls
                // through to the error response with CopyReport's messages.
                if (BasicInstance<SysReportService>.Instance.CopyReport(CurrentSession.GetDbKey(), model, ref b))
                {
                    WriteModelAddLog(model, ResourceKeys.alqu());
                    JSON.WriteResponse(Context, true); return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, b);
        }
        /// <summary>
        /// 删除统计报表主表数据
        /// </summary>
        public void deleteData(string id)
        {
            StringBuilder b = new StringBuilder();
            // Only the serial is set, because TakeRecord locates the row by that key.
            SysReportMain model = new SysReportMain() { SerialNo = id };
            SysReportMain cm; 
            // An empty id short-circuits before TakeRecord runs, so the failure response goes out
            // with an empty builder. On success the record returned through cm is the one recorded
            // in the delete log.
            if (!string.IsNullOrEmpty(id) && BasicInstance<SysReportService>.Instance.TakeRecord(CurrentSession.GetDbKey(), model, out cm, ref b))
            {
                WriteModelDeleteLog(cm, ResourceKeys.alqu());
                JSON.WriteResponse(Context, true); return;
            }
            JSON.WriteResponseWithBuilder(Context, false, b);
          
        }
        /// <summary>
        /// 返回数据源的结构
        /// </summary>
        public void getFieldData()
        {
            StringBuilder b = new StringBuilder();
            // The posted field model carries the key FetchRecord uses to find one stored field
            // row.
            var model = new SysReportField();
            if (ModelFromPostData(model, ref b))
            {
                SysReportField cm = null;
                if (((BasicCoreBase<SysReportField, ReportFieldService, ReportFieldDal>)BasicInstance<ReportFieldService>.Instance).FetchRecord(CurrentSession.GetDbKey(), model, out cm, ref b))
                {
                    // Builds a flat JSON object with one key per stored field property, taking the
                    // key names from ResourceKeys. Enum properties go through AddEnum, and the two
                    // timestamps may be null.
                    var obj = (new JSON()).AddString((ResourceKeys.akms()), cm.SerialNo)
                        .AddString(ResourceKeys.akez(), cm.Name)
                        .AddBool(ResourceKeys.asmk(), cm.IsEnabled)
                        .AddString((ResourceKeys.aqnd()), cm.CodeText)
                        .AddBool((ResourceKeys.bqrg()), cm.IsVisible)
                        .AddString((ResourceKeys.ailu()), cm.Alias)
                        .AddInt((ResourceKeys.bghw()), cm.Width)
                        .AddBool((ResourceKeys.brik()), cm.IsEnabled3)
                        .AddEnum((ResourceKeys.aimt()), cm.DataType)
                        .AddEnum((ResourceKeys.bqus()), cm.GetStatisticsKind())
                        .AddBool((ResourceKeys.ammy()), cm.QuickSearch)
                        .AddEnum((ResourceKeys.bqrm()), cm.Align)
                        .AddEnum((ResourceKeys.bril()), cm.Alignment)
                        .AddInt((ResourceKeys.bqut()), cm.SearchType)
                        .AddString((ResourceKeys.asmz()), cm.SearchDefaultType)
                        .AddString((ResourceKeys.brim()), cm.RemarkText)
                        .AddString((ResourceKeys.brin()), cm.SourceText)
                        .AddString((ResourceKeys.brio()), cm.PlaceholderText)
                        .AddString((ResourceKeys.brip()), cm.MaskText)
                        .AddString((ResourceKeys.briq()), cm.SortOrder)
                        .AddString((ResourceKeys.brir()), cm.FormulaText)
                        .AddString((ResourceKeys.bris()), cm.PatternText)
                        .AddString((ResourceKeys.brit()), cm.HintText)
                        .AddString((ResourceKeys.briu()), cm.DefaultValue)
                        .AddString((ResourceKeys.briv()), cm.UnitText)
                        .AddBool((ResourceKeys.briw()), cm.IsRequired)
                        .AddString((ResourceKeys.brix()), cm.MinValue)
                        .AddString((ResourceKeys.briy()), cm.MaxValue)
                        .AddString((ResourceKeys.briz()), cm.Category)
                        .AddString((ResourceKeys.brja()), cm.DisplayFormat)
                        .AddString((ResourceKeys.brjb()), cm.DataType2)
                        .AddString((ResourceKeys.brjc()), cm.ColumnName)
                        .AddString((ResourceKeys.brjd()), cm.ColumnTitle)
                        .AddString((ResourceKeys.bjcx()), cm.GroupName)
                        .AddString((ResourceKeys.bfdz()), cm.Description)
                        .AddString((ResourceKeys.bquu()), cm.SearchValidate)
                        .AddString((ResourceKeys.bquv()), cm.SearchInputTemplate)
                        .AddString((ResourceKeys.atls()), cm.Remark)
                        .AddInt((ResourceKeys.asml()), cm.RowNo)
                        .AddNullableDate((ResourceKeys.brje()), cm.CreatedTime)
                        .AddNullableDate((ResourceKeys.brjf()), cm.EditTime)
                        ;
                    JSON.WriteResponseWithData(Context, true, obj); return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, b);
        }
        /// <summary>
        /// 取得统计报表主表数据
        /// </summary>
        public void getData(string id)
        {
            StringBuilder b = new StringBuilder();
            var model = new SysReportMain() { SerialNo = id};
            // An empty id skips all fetching and returns the failure response with an empty
            // builder.
            if (!string.IsNullOrEmpty(id))
            {
                SysReportMain cm;
                if (BasicInstance<SysReportService>.Instance.FetchRecord(CurrentSession.GetDbKey(), model, out cm, ref b))
                {
                    // fixParams is replaced only when the fix-parameter lookup for this report id
                    // succeeds; otherwise cm keeps the value it had after the fetch.
                    List<SysFixParam> vm; if (BasicInstance<FixParamService>.Instance.FetchRecord(CurrentSession.GetDbKey(), new SysFixParam() { Target = id }, out vm, ref b)) cm.fixParams = vm;
                    // Passes the fetched report to PackageFunService.AddRecord; the boolean result
                    // is ignored and does not affect the response.
                    BasicInstance<PackageFunService>.Instance.AddRecord(CurrentSession.GetDbKey(), cm, ref b);

                // Field rows are matched to the report by putting the report id into CodeText, so
                // a field belongs to a report when its CodeText equals the report's serial.
                var ym = new SysReportField() { CodeText = id };
                List<SysReportField> zm;
                if (BasicInstance<ReportFieldService>.Instance.FetchRecord(CurrentSession.GetDbKey(), ym, out zm, ref b)) cm.ReportFields = zm;
                    // WriteData serializes the report, including the ReportFields and fixParams
                    // just attached, into a hash that is sent as the response body.
                    ZmHash hz = new ZmHash();
                    cm.WriteData(hz);
                    JSON.WriteResponseWithHash(Context, true, hz); return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, b);
        }
        public void getControlList()
        {
            // Loads every page control row and keeps only those whose category column equals the
            // aluc key. Each kept row becomes one list entry holding a display name and a combined
            // name.
            DataTable dtControl = LoadGenData.GetAllPageControls();
            ZmHashList hz = new ZmHashList();
            foreach (DataRow drcontrol in dtControl.Rows)
            {
                string cat = DbUtil.GetRowStringValue(drcontrol, ResourceKeys.asii());
                if (cat == ResourceKeys.aluc())//Sno, PageControlSno, PageControlName
                {
                    string singleUIType = DbUtil.GetRowStringValue(drcontrol, ResourceKeys.apvp());
                    string sno = DbUtil.GetRowStringValue(drcontrol, ResourceKeys.apvq());
                    // A row with an empty serial is skipped, so controls without a serial never
                    // appear in the list.
                    if (string.IsNullOrEmpty(sno))
                        continue;
                    string name = DbUtil.GetRowStringValue(drcontrol, ResourceKeys.apvr());
                    string projName = DbUtil.GetRowStringValue(drcontrol, ResourceKeys.ajwu());
                    int isMasterDetailView = DbUtil.GetRowIntValue(drcontrol, ResourceKeys.asiw());
                    int isMasterDetailEdit = DbUtil.GetRowIntValue(drcontrol, ResourceKeys.asix());
                    // The project name and the control name are joined with no separator. For
                    // example, projName "Sales." and name "Order" give "Sales.Order".
                    string namespaceAndName = projName + name;
                    // The parts are joined with the ajsh separator. When the master-detail view
                    // flag is 1, the UI type part is replaced by ahpr(); when the edit flag is 1,
                    // the serial part is replaced by ahpr(). name is passed twice in the array.
                    string displayName = ZmNameSpace.JoinNotEmpty(ResourceKeys.ajsh(), new string[] { isMasterDetailView == 1 ? ResourceKeys.ahpr() : singleUIType, isMasterDetailEdit == 1 ? ResourceKeys.ahpr() : sno, name, name });
                    ZmHash zhd = new ZmHash();
                    zhd.Add(ResourceKeys.aizf(), displayName);
                    zhd.Add(ResourceKeys.ajer(), namespaceAndName);
                    hz.Add(zhd);
                }
            }
            // An empty table, or one with no matching rows, still produces a successful response
            // with an empty list.
            JSON.WriteResponseWithList(Context, true, hz);
        }
        /// <summary>
        /// 根据查询条件返回统计报表主表列表
        /// </summary>
        public void getDataList()
        {
            StringBuilder b = new StringBuilder();
            List<SysReportMain> model = new List<SysReportMain>();
            //返回符合过滤条件SqlCondition里条件的数据
            string categorys = Request.QueryString(ResourceKeys.bjdk());
            // When no category is given, the list-output AddRecord is tried first. If that call
            // fails, or when a category is given, FetchRecord runs with the category string. So an
            // empty category falls back to FetchRecord with an empty string.
            if ((string.IsNullOrEmpty(categorys) && BasicInstance<SysReportService>.Instance.AddRecord(CurrentSession.GetDbKey(), out model, ref b)) || BasicInstance<SysReportService>.Instance.FetchRecord(CurrentSession.GetDbKey(), categorys, out model, ref b))
            {
                // Two parallel arrays are built: json3 holds serials and json2 holds display
                // names, both in the same order. The client can therefore pair entry i of one with
                // entry i of the other.
                StringBuilder json2 = new StringBuilder();
                StringBuilder json3 = new StringBuilder();
                json2.Append(ResourceKeys.ajzs());
                json3.Append(ResourceKeys.ajzs());
                bool first = true;
                foreach (SysReportMain cm in model)
                {
                    // The separator token is written before every item except the first, so n
                    // items produce n-1 separators.
                    if (!first)
                    {
                        json2.Append(ResourceKeys.aixa());
                        json3.Append(ResourceKeys.aixa());
                    }
                    first = false;
                    string n = cm.Name;
                    // With an alias, the display name becomes Name, the brfv token, Alias, the
                    // aunw token; for an empty alias the plain Name is used.
                    if (!string.IsNullOrEmpty(cm.Alias))
                    {
                        n = n + ResourceKeys.brfv() + cm.Alias + ResourceKeys.aunw();
                    }

                    json2.Append(ResourceKeys.aiyr());
                    // Each occurrence of the aiyr quote token inside the name is prefixed with a
                    // backslash, so a name cannot close its own quoted value early.
                    json2.Append(n.Replace(ResourceKeys.aiyr(), "\\" + ResourceKeys.aiyr()));
                    json2.Append(ResourceKeys.aiyr());
                    json3.Append(ResourceKeys.aiyr());
                    json3.Append(cm.SerialNo.Replace(ResourceKeys.aiyr(), ResourceKeys.aiyr()));
                    json3.Append(ResourceKeys.aiyr());
                }
                json2.Append(ResourceKeys.apxo());
                json3.Append(ResourceKeys.apxo());
                // The final value is the opening token, the serial array, the separator token, the
                // name array and the closing token. This places both arrays side by side under the
                // aknq key.
                JSON js = new JSON().AddStringFlag(ResourceKeys.aknq(), ResourceKeys.ajzs() + json3 + ResourceKeys.aixa() + json2 + ResourceKeys.apxo(), false);
                // b.ToString() is passed as the message text even on success, so warnings appended
                // by the lookup reach the client.
                JSON.WriteResponseJson(Context, true, b.ToString(), js, string.Empty); return;
            }
            JSON.WriteResponseWithBuilder(Context, false, b);
        }
        /// <summary>
        /// 取得统计报表主表名称
        /// </summary>
        public void getDataName()
        {
            StringBuilder b = new StringBuilder();
            var model = new SysReportMain();
            // The posted model supplies the key for the lookup, and only the stored Name is
            // returned.
            if (ModelFromPostData(model, ref b))
            {
                SysReportMain cm;
                if (BasicInstance<SysReportService>.Instance.FetchRecord(CurrentSession.GetDbKey(), model, out cm, ref b))
                {
                    JSON.WriteResponseWithData(Context, true, (new JSON()).AddString(ResourceKeys.brhf(), cm.Name)); return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, b);
        }
        /// <summary>
        /// 生成列表界面
        /// </summary>
        public void genListHtml(string id)
        {
            StringBuilder b = new StringBuilder();
            SysReportMain model = new SysReportMain() { SerialNo = id };
            SysReportMain cm;
            // The id is used as given; whether an empty id fails is decided by FetchRecord.
            if (BasicInstance<SysReportService>.Instance.FetchRecord(CurrentSession.GetDbKey(), model, out cm, ref b))
            {
                // msg starts as ahpr() and is filled by TryRenderHtml through ref. Its final value
                // is returned under the brjg key next to the serial and name.
                string msg = ResourceKeys.ahpr();
                LoadGenData fld = new LoadGenData();
                // On render failure the response carries only the builder, not the partial msg.
                if (!fld.TryRenderHtml(CurrentSession.GetDbKey(), LoadGenDataType.Report, cm.SerialNo, ref msg, b))
                {
                    JSON.WriteResponseWithBuilder(Context, false, b); return;
                }
                JSON js = new JSON().AddString(ResourceKeys.akms(), cm.SerialNo).AddString(ResourceKeys.akez(), cm.Name).AddString((ResourceKeys.brjg()), msg);
                JSON.WriteResponseWithData(Context, true, js); return;
            }
            JSON.WriteResponseWithBuilder(Context, false, b);
        }
        /// <summary>
        /// 解析Sql
        /// </summary>
        public void parseSqlScript()
        {
            StringBuilder b = new StringBuilder();
            SysReportMain model = new SysReportMain();

            if (ModelFromPostData(model, ref b))
            {
                // Only the data source type, icon and description are taken from the post; every
                // other stored property is kept.
                SysReportMain cm; if (BasicInstance<SysReportService>.Instance.FetchRecord(CurrentSession.GetDbKey(), model, out cm, ref b))
                {
                    cm.SetDataSourceType(model.GetDataSourceType());
                    cm.Icon = model.Icon;
                    cm.Description = model.Description;
                    cm.EditTime = DateTime.Now;
                    // The stored record is updated before the report data is prepared. If
                    // PrepareReportData fails later, the update and the fix-parameter changes stay
                    // saved while the client receives false.
                    if (BasicInstance<SysReportService>.Instance.UpdateRecord(CurrentSession.GetDbKey(), cm, ref b))
                    {
                        // The posted fix parameters are saved against the stored record; this
                        // call's result is not checked.
                        BasicInstance<FixParamService>.Instance.SaveFixParamChanges(CurrentSession.GetDbKey(), cm, model.fixParams, ref b);

                        // The two true flags and the null field list are passed to
                        // PrepareReportData together with the just-saved data source type, icon,
                        // description and the posted fix parameters.
                        if (BasicInstance<SysReportService>.Instance.PrepareReportData(CurrentSession, cm, true, true, null, cm.DataEnumSourceType, cm.Icon, cm.Description, model.fixParams, ref b))
                        {
                            JSON.WriteResponse(Context, true); return;
                        }
                    }
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, b);
        }

        public void doGenBySqlProcessType()
        {
            StringBuilder sb = new StringBuilder();
            // An empty posted hash skips processing and returns false with an empty builder.
            ZmHash hza = HashFromPostData();
            if (hza.Count > 0)
            {
                // The hash-taking AddRecord returns a ZmReturnMsg that is sent with a success flag
                // of true whatever the message holds. Callers must read the returned hash to learn
                // the outcome.
                ZmReturnMsg hz = BasicInstance<SysReportService>.Instance.AddRecord(CurrentSession.GetDbKey(), hza, ref sb);
                JSON.WriteResponseWithHash(Context, true, hz); return;
            }
            JSON.WriteResponseWithBuilder(Context, false, sb);
        }
        public void parseAttachSourceScript(string funPageType)
        {
            StringBuilder b = new StringBuilder();
            // A page type equal to the aluc key takes the report branch; any other value,
            // including null, takes the form branch with SysSetForm and SetFormService.
            if (funPageType == ResourceKeys.aluc())
            {
                SysReportMain model = new SysReportMain();
                if (ModelFromPostData(model, ref b))
                {
                    SysReportMain cm; if (BasicInstance<SysReportService>.Instance.FetchRecord(CurrentSession.GetDbKey(), model, out cm, ref b))
                    {
                        // ViewCode, the row value and the caption are the only properties copied
                        // from the post.
                        cm.ViewCode = model.ViewCode;
                        cm.SetRows(model.GetRows());
                        cm.SetCaption(model.GetCaption());
                        cm.EditTime = DateTime.Now;

                        // The field list is parsed from the posted filter text, not from the
                        // stored record.
                        List<SysReportField> fields = SysReportField.ParseJson(model.GetFilter());
                        // Because of &&, PrepareReportData runs only after the update succeeds.
                        // Its third argument is true in this report branch and false in the form
                        // branch. The stored row value is cast to DataSourceTypeEnum and passed as
                        // the data source type.
                        if (BasicInstance<SysReportService>.Instance.UpdateRecord(CurrentSession.GetDbKey(), cm, ref b) &&
                            BasicInstance<SysReportService>.Instance.PrepareReportData(CurrentSession, cm, false, true, fields, (DataSourceTypeEnum)cm.GetRows(), cm.GetCaption(), ResourceKeys.ahpr(), null, ref b)
                        )
                        {
                            // The filter sent back is serialized from the same list object passed
                            // to PrepareReportData, so any entries it adds or changes in that list
                            // appear in the response.
                            model.SetFilter(SysReportField.ToJson(fields));
                            ZmHash hz = new ZmHash();
                            // The response is built from the posted model with its rewritten
                            // filter, not from the stored record.
                            model.WriteData(hz);
                            JSON.WriteResponseWithHash(Context, true, hz); return;
                        }
                    }
                }
            }
            else
            {
                // The form branch mirrors the report branch step for step, but stores through
                // SetFormService and passes false as PrepareReportData's third argument.
                SysSetForm model = new SysSetForm();
                if (ModelFromPostData(model, ref b))
                {
                    SysSetForm cm; if (BasicInstance<SetFormService>.Instance.FetchRecord(CurrentSession.GetDbKey(), model, out cm, ref b))
                    {
                        cm.ViewCode = model.ViewCode;
                        cm.SetRows(model.GetRows());
                        cm.SetCaption(model.GetCaption());
                        cm.EditTime = DateTime.Now;

                        List<SysReportField> fields = SysReportField.ParseJson(model.GetFilter());
                        if (BasicInstance<SetFormService>.Instance.UpdateRecord(CurrentSession.GetDbKey(), cm, ref b) &&
                            BasicInstance<SysReportService>.Instance.PrepareReportData(CurrentSession, cm, false, false, fields, (DataSourceTypeEnum)cm.GetRows(), cm.GetCaption(), ResourceKeys.ahpr(), null, ref b)
                        )
                        {
                            model.SetFilter(SysReportField.ToJson(fields));
                            ZmHash hz = new ZmHash();
                            model.WriteData(hz);
                            JSON.WriteResponseWithHash(Context, true, hz); return;
                        }
                    }
                }
            }

            JSON.WriteResponseWithBuilder(Context, false, b);
        }
        /// <summary>
        /// 编辑统计报表数据列
        /// </summary>
        public void updateFieldData()
        {
            StringBuilder b = new StringBuilder();
            SysReportField model = new SysReportField();
            if (ModelFromPostData(model, ref b))
            {
                // The same base-class single-record fetch as in getFieldData is used to load the
                // stored field row.
                SysReportField cm; if (((BasicCoreBase<SysReportField, ReportFieldService, ReportFieldDal>)BasicInstance<ReportFieldService>.Instance).FetchRecord(CurrentSession.GetDbKey(), model, out cm, ref b))
                {
                    // Only the properties assigned here are taken from the post. Others, such as
                    // Name, CodeText, DataType and IsVisible, keep their stored values.
                    cm.IsEnabled = model.IsEnabled;
                    cm.Alias = model.Alias;
                    cm.Width = model.Width;
                    cm.IsEnabled3 = model.IsEnabled3;
                    cm.QuickSearch = model.QuickSearch;
                    cm.GroupName = model.GroupName;
                    cm.Align = model.Align;
                    cm.Alignment = model.Alignment;
                    cm.SearchType = model.SearchType;
                    cm.SearchDefaultType = model.SearchDefaultType;
                    cm.RemarkText = model.RemarkText;
                    cm.SourceText = model.SourceText;
                    cm.SetStatisticsKind(model.GetStatisticsKind());
                    cm.Description = model.Description;
                    cm.SearchValidate = model.SearchValidate;
                    cm.SearchInputTemplate = model.SearchInputTemplate;
                    cm.PlaceholderText = model.PlaceholderText;
                    cm.MaskText = model.MaskText;
                    cm.SortOrder = model.SortOrder;
                    cm.FormulaText = model.FormulaText;
                    cm.PatternText = model.PatternText;
                    cm.HintText = model.HintText;
                    cm.DefaultValue = model.DefaultValue;
                    cm.UnitText = model.UnitText;
                    cm.IsRequired = model.IsRequired;
                    cm.MinValue = model.MinValue;
                    cm.MaxValue = model.MaxValue;
                    cm.Category = model.Category;
                    cm.DisplayFormat = model.DisplayFormat;
                    cm.DataType2 = model.DataType2;
                    cm.ColumnName = model.ColumnName;
                    cm.ColumnTitle = model.ColumnTitle;
                    cm.Remark = model.Remark;
                    cm.RowNo = model.RowNo;
                    cm.EditTime = DateTime.Now;
                    if (BasicInstance<ReportFieldService>.Instance.UpdateRecord(CurrentSession.GetDbKey(), cm, ref b))
                    {
                        JSON.WriteResponse(Context, true); return;
                    }
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, b);
        }

        public void checkScript(string id, int ui, string page)
        {
            StringBuilder b = new StringBuilder();
            var model = new SysReportMain() { SerialNo = id };
            // An empty id skips everything and fails with an empty builder; fetch errors arise
            // outside the try and are reported through b.
            if (!string.IsNullOrEmpty(id))
            {
                SysReportMain cm; if (BasicInstance<SysReportService>.Instance.FetchRecord(CurrentSession.GetDbKey(), model, out cm, ref b))
                {
                    LoadGenData fld = new LoadGenData();
                    Dictionary<string, string> scriptDict = new Dictionary<string, string>();
                    try
                    {
                        // A context is created for the given page, then the report root is built
                        // from it. The context's LabelTexts are compiled as C# into a runtime
                        // whose module methods are registered into sri.
                        var ctr = fld.CreateContext(CurrentSession.GetDbKey(), GenUIType.ZmCode, page, b);
                        var msg = fld.BuildReportRoot(ctr, true, cm.SerialNo, b);

                        CompiledScript page_rt = LoadGenData.CompileScriptRuntime(LanguageType.WinCSharp, ctr.LabelTexts, AppEnvironment.AppDomainPath, cm.AppName, ctr, scriptDict);

                        var sri = new ZmHash();
                        FrameRegister.AddModuleMethods(sri, page_rt, ctr.LabelTexts);

                        // state stays 0 unless a script entry parses below. wefe collects the
                        // parser output and is returned to the client either way.
                        var state = 0;
                        ZmHash wefe = new ZmHash();
                        // Script checking runs only when ui is positive. For ui 0 or below, the
                        // response holds the registered methods with state 0 and an empty wefe.
                        if (ui > 0)
                        {
                            // The context is reset to the Script type and the target tree is
                            // generated before LabelTexts is read for parsing.
                            fld.ResetContext(CurrentSession.GetDbKey(), ctr, GenUIType.Script, b);
                            new CodeGenerator().GenerateTargetTree(CurrentSession.GetDbKey(), msg, ref b);
                            // Every path through the loop body ends in a break, so only the first
                            // LabelTexts entry is examined. With no entries the loop does not run
                            // and state stays 0.
                            foreach (string nameMethod in ctr.LabelTexts.Keys)
                            {
                                if (!ScriptValidator.ParserJs(ctr.LabelTexts[nameMethod], wefe, b))
                                    break;
                                // state becomes 1 as soon as the first entry parses. The
                                // menu-binding step that follows does not change it back, even
                                // when it fails.
                                state = 1;
                                // The report root receives the stored parameter list before menu
                                // bindings are appended.
                                msg.ReportMain().ParamList = cm.ParamList;
                                if (!PageCodeGenerator.AppendMenuBindings(msg, ctr, wefe, MenuTargetType.Report, page, b))
                                    break;
                                break;
                            }

                        }
                        // The state value and the parser output are returned under the brhb and
                        // brhc keys.
                        sri.Add(ResourceKeys.brhb(), state);
                        sri.Add(ResourceKeys.brhc(), wefe);

                        JSON.WriteResponseWithHash(Context, true,  sri); return;
                    }
                    catch (JsException ex) { b.Append(ResourceKeys.brjh() + ex.Value?.ToString() + ResourceKeys.aiym() + ex.Message.ToString()); JSON.WriteResponseWithBuilder(Context, false, b); return; }
                    catch (Exception ex) { b.Append(ResourceKeys.brjh() + ex.Message.ToString()); JSON.WriteResponseWithBuilder(Context, false, b); return; }
                }
            }

            JSON.WriteResponseWithBuilder(Context, false, b);


        }

        /// <summary>
        /// 编辑统计报表主表数据
        /// </summary>
        public void updateData()
        {
            StringBuilder b = new StringBuilder();
            SysReportMain model = new SysReportMain();
            if (ModelFromPostData(model, ref b))
            {
                // The posted model is used only to locate the stored record; its properties are
                // then copied one by one onto the stored copy.
                SysReportMain cm; if (BasicInstance<SysReportService>.Instance.FetchRecord(CurrentSession.GetDbKey(), model, out cm, ref b))
                {
                    cm.Name = model.Name;
                    cm.SourceTable = model.SourceTable;
                    cm.AppNO = model.AppNO;
                    cm.Category = model.Category;
                    cm.Timeout = model.Timeout;
                    cm.ConnectionString = model.ConnectionString;
                    cm.SetDataSourceType(model.GetDataSourceType());
                    cm.Icon = model.Icon;
                    cm.Description = model.Description;
                    cm.ConnectionName = model.ConnectionName;
                    cm.ViewCode = model.ViewCode;
                    cm.DatabaseName = model.DatabaseName;
                    cm.TableName = model.TableName;
                    cm.FilterExpression = model.FilterExpression;
                    cm.ParamList = model.ParamList;
                    cm.SortExpression = model.SortExpression;
                    cm.GroupExpression = model.GroupExpression;
                    cm.SchemaName = model.SchemaName;
                    cm.ServerName = model.ServerName;
                    cm.HavingExpression = model.HavingExpression;
                    cm.OrderExpression = model.OrderExpression;
                    cm.TemplateName = model.TemplateName;
                    cm.StyleName = model.StyleName;
                    cm.ThemeName = model.ThemeName;
                    cm.LayoutName = model.LayoutName;
                    cm.PageTitle3 = model.PageTitle3;
                    cm.FooterText = model.FooterText;
                    cm.ExportTarget = model.ExportTarget;
                    cm.OwnerName = model.OwnerName;
                    cm.IsEnabled = model.IsEnabled;
                    cm.PreviewUrl = model.PreviewUrl;
                    cm.PrintUrl = model.PrintUrl;
                    cm.Remark6 = model.Remark6;
                    cm.HelpUrl = model.HelpUrl;
                    cm.ChartUrl = model.ChartUrl;
                    cm.ExportUrl = model.ExportUrl;
                    cm.CreatorName = model.CreatorName;
                    cm.CreatedBy = model.CreatedBy;
                    cm.DealRequest = model.DealRequest;
                    cm.UpdatedBy = model.UpdatedBy;
                    cm.Remark = model.Remark;
                    cm.PageCode = model.PageCode;
                    cm.PageGroup = model.PageGroup;
                    cm.GridLayoutType = model.GridLayoutType;
                    cm.ClassName = model.ClassName;
                    cm.Alias = model.Alias;
                    cm.GenerateType = model.GenerateType;
                    cm.ViewCodeType = model.ViewCodeType;
                    cm.DesignType = model.DesignType;
                    cm.ExtraInfo = model.ExtraInfo;
                    // Properties exposed through getter and setter methods are copied the same way
                    // as plain properties.
                    cm.SetSerialNo(model.GetSerialNo());
                    cm.SetSerialPrefix(model.GetSerialPrefix());
                    cm.SetSerialSuffix(model.GetSerialSuffix());
                    cm.SetSerialFormat(model.GetSerialFormat());
                    cm.SetReportType(model.GetReportType());
                    cm.SetTitleText(model.GetTitleText());
                    cm.SetSubTitleText(model.GetSubTitleText());
                    cm.SetKeyColumnSno(model.GetKeyColumnSno());
                    cm.SetRowFieldsText(model.GetRowFieldsText());
                    cm.SetColFieldsText(model.GetColFieldsText());
                    cm.SetDimensionFieldsText(model.GetDimensionFieldsText());
                    cm.SetMetricFieldsText(model.GetMetricFieldsText());
                    cm.SetDimensionsText(model.GetDimensionsText());
                    cm.SetLayout(model.GetLayout());
                    cm.SetTitle(model.GetTitle());
                    cm.SetCaption(model.GetCaption());
                    cm.SetFilter(model.GetFilter());
                    cm.SetSort(model.GetSort());
                    cm.SetGroupBy(model.GetGroupBy());
                    cm.SetSummary(model.GetSummary());
                    cm.SetTemplate(model.GetTemplate());
                    cm.SetScript(model.GetScript());
                    cm.SetRows(model.GetRows());
                    cm.SetPageSize(model.GetPageSize());
                    cm.SetPageIndex(model.GetPageIndex());
                    cm.SetHeader(model.GetHeader());
                    cm.SetFooter(model.GetFooter());
                    cm.SetStyle(model.GetStyle());
                    cm.PageRoute = model.PageRoute;
                    cm.PageOrder = model.PageOrder;
                    cm.PageSummary = model.PageSummary;
                    cm.PageLevel = model.PageLevel;
                    cm.PageIcon = model.PageIcon;
                    cm.PackageNo = model.PackageNo;
                    cm.Version5 = model.Version5;
                    cm.ReportGroup = model.ReportGroup;
                    cm.NativeScript = model.NativeScript;
                    cm.SetScriptText(model.GetScriptText());
                    cm.PageFlag = model.PageFlag;
                    cm.SetRowLimit(model.GetRowLimit());
                    cm.SetPosition(model.GetPosition());
                    cm.SetUrl(model.GetUrl());
                    cm.SetTarget(model.GetTarget());
                    cm.SetFormula(model.GetFormula());
                    cm.SetTooltip(model.GetTooltip());
                    cm.SetScriptMode(model.GetScriptMode());
                    cm.SetValidateScript(model.GetValidateScript());
                    cm.SetReadOnlyFilter(model.GetReadOnlyFilter());
                    cm.SetPaging(model.GetPaging());
                    cm.SetMultiSelectMode(model.GetMultiSelectMode());
                    cm.SetSelectedValues(model.GetSelectedValues());
                    cm.SetDisplayFormat(model.GetDisplayFormat());
                    cm.ListPageChangedBegin = model.ListPageChangedBegin;
                    cm.ListPageChangedRow = model.ListPageChangedRow;
                    cm.ListPageChangedEnd = model.ListPageChangedEnd;
                    cm.SetGroup(model.GetGroup());
                    cm.SetExtra(model.GetExtra());
                    cm.SetColumns(model.GetColumns());
                    cm.SetSqlProcessType(model.GetSqlProcessType());
                    cm.SetSqlPrimary(model.GetSqlPrimary());
                    cm.SetSqlSecondary(model.GetSqlSecondary());
                    cm.SetSqlTail(model.GetSqlTail());
                    cm.SetSecondarySqlProcessType(model.GetSecondarySqlProcessType());
                    cm.SetSqlHead(model.GetSqlHead());
                    cm.SetSqlBody(model.GetSqlBody());
                    cm.SetSqlFooter(model.GetSqlFooter());
                    cm.SetHeight(model.GetHeight());
                    cm.SetOrder(model.GetOrder());
                    cm.SetLimit(model.GetLimit());
                    cm.SetCategory(model.GetCategory());
                    cm.SetFootnote(model.GetFootnote());
                    cm.EditTime = DateTime.Now;
                    // ValidateReport runs on the merged record before saving, and && skips
                    // UpdateRecord when validation fails. A rejected edit therefore writes
                    // nothing.
                    if (ValidateReport(cm, b) && BasicInstance<SysReportService>.Instance.UpdateRecord(CurrentSession.GetDbKey(), cm, ref b))
                    {
                        // Fix parameters are saved against the stored record, while SaveChildren
                        // gets the posted model as its parent; neither result is checked.
                        BasicInstance<FixParamService>.Instance.SaveFixParamChanges(CurrentSession.GetDbKey(), cm, model.fixParams, ref b);
                        BasicInstance<PackageFunService>.Instance.SaveChildren(CurrentSession.GetDbKey(), model, model.PackageFuns, ref b);
                        // The posted field list is synchronized for this report's serial. A sync
                        // failure returns false even though the main record and children are
                        // already saved.
                        if (!BasicInstance<ReportFieldService>.Instance.SyncFields(CurrentSession.GetDbKey(), cm.SerialNo, model.ReportFields, ref b))
                        {
                            JSON.WriteResponseWithBuilder(Context, false, b); return;
                        }
                        // The update log is written only after the field sync succeeds.
                        WriteModelUpdateLog(cm, ResourceKeys.alqu());
                        JSON.WriteResponse(Context, true); return;
                    }
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, b);
        }


        #region 自定义函数

        /// <summary>
        /// Checks four text properties with ScriptValidator.ParserJs, using mode 2 for the first
        /// three and mode 1 for DealRequest, then checks ExportTarget as CSS. The first failing
        /// check returns false, so later checks add no messages to b.
        /// </summary>
        private bool ValidateReport(SysReportMain model, StringBuilder b)
        {
            if (!ScriptValidator.ParserJs(model.DatabaseName, model.Name, 2, ResourceKeys.ahpr(), b)) return false;
            if (!ScriptValidator.ParserJs(model.TableName, model.Name, 2, ResourceKeys.ahpr(), b)) return false;
            if (!ScriptValidator.ParserJs(model.PrintUrl, model.Name, 2, ResourceKeys.ahpr(), b)) return false;
            if (!ScriptValidator.ParserJs(model.DealRequest, model.Name, 1, ResourceKeys.ahpr(), b)) return false;
            if (!CssParserHelper.TryProcessCss(model.ExportTarget, b)) return false;
            return true;
        }
        #endregion

    }
}
