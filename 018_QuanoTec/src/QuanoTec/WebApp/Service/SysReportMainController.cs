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
    /// Actions are routed as SysReportMain/&lt;action&gt;.aspx. Each action builds a StringBuilder
    /// b that the services append messages to, and on the failure path b is written back as the
    /// response. A successful response carries its own data instead of b.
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
            // The posted model becomes the new record. Its serial number is replaced below,
            // whatever the client sent.
            StringBuilder b = new StringBuilder();
            SysReportMain xm = new SysReportMain();
            if (ModelFromPostData(xm, ref b))
            {
                // Must be set before AddRecord and the child saves, because they use xm's serial
                // as the parent key.
                xm.SerialNo = AppEnvironment.NewGuidString();
                if (BasicInstance<SysReportService>.Instance.AddRecord(CurrentSession.GetDbKey(), xm, ref b))
                {
                    // The results of the two child saves are not checked. Success is reported once
                    // the main record was added.
                    BasicInstance<FixParamService>.Instance.SaveFixParamChanges(CurrentSession.GetDbKey(), xm, xm.fixParams, ref b);
                    BasicInstance<PackageFunService>.Instance.SaveChildren(CurrentSession.GetDbKey(), xm, xm.PackageFuns, ref b);
                    // A menu entry is created only for report type 0 with a positive page id. The
                    // menu created is discarded through out _.
                    if (xm.GetReportType() == 0 && xm.PageId > 0)
                        BasicInstance<MenuService>.Instance.CreatePageMenu(CurrentSession.GetDbKey(), xm, xm.AppNO, MenuTargetType.Report, ResourceKeys.alkr(), xm.Alias, out _, ref b);
                    WriteModelAddLog(xm, ResourceKeys.alqu());
                    JSON.WriteResponseWithData(Context, true, new JSON().AddString(ResourceKeys.akms(), xm.SerialNo)); return;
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
            // xm as posted.
            StringBuilder b = new StringBuilder();
            SysReportMain xm = new SysReportMain();
            if (ModelFromPostData(xm, ref b))
            {
                if (BasicInstance<SysReportService>.Instance.CopyReport(CurrentSession.GetDbKey(), xm, ref b))
                {
                    WriteModelAddLog(xm, ResourceKeys.alqu());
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
            // An empty id short-circuits before any database call and returns an empty failure
            // message.
            StringBuilder b = new StringBuilder();
            SysReportMain xm = new SysReportMain() { SerialNo = id };
            SysReportMain cm; 
            if (!string.IsNullOrEmpty(id) && BasicInstance<SysReportService>.Instance.TakeRecord(CurrentSession.GetDbKey(), xm, out cm, ref b))
            {
                // cm is the record TakeRecord removed, so the log holds the stored values rather
                // than the id-only stub.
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
            var xm = new SysReportField();
            if (ModelFromPostData(xm, ref b))
            {
                SysReportField cm = null;
                // The cast selects the base class's single-record FetchRecord. getData uses a
                // list-returning FetchRecord on the same service.
                if (((BasicCoreBase<SysReportField, ReportFieldService, ReportFieldDal>)BasicInstance<ReportFieldService>.Instance).FetchRecord(CurrentSession.GetDbKey(), xm, out cm, ref b))
                {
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
            // An empty id skips the lookup and returns an empty failure message.
            StringBuilder b = new StringBuilder();
            var xm = new SysReportMain() { SerialNo = id};
            if (!string.IsNullOrEmpty(id))
            {
                SysReportMain cm;
                if (BasicInstance<SysReportService>.Instance.FetchRecord(CurrentSession.GetDbKey(), xm, out cm, ref b))
                {
                    // fixParams is replaced only when the fetch succeeds; otherwise it keeps
                    // whatever FetchRecord loaded.
                    List<SysFixParam> vm; if (BasicInstance<FixParamService>.Instance.FetchRecord(CurrentSession.GetDbKey(), new SysFixParam() { Target = id }, out vm, ref b)) cm.fixParams = vm;
                    BasicInstance<PackageFunService>.Instance.AddRecord(CurrentSession.GetDbKey(), cm, ref b);

                // Report fields are found by CodeText holding the report's serial number.
                var ym = new SysReportField() { CodeText = id };
                List<SysReportField> zm;
                if (BasicInstance<ReportFieldService>.Instance.FetchRecord(CurrentSession.GetDbKey(), ym, out zm, ref b)) cm.ReportFields = zm;
                    ZmHash hz = new ZmHash();
                    ((BasicModelBase)cm).WriteData(hz);
                    JSON.WriteResponseWithHash(Context, true, hz); return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, b);
        }
        public void getControlList()
        {
            DataTable dtControl = LoadGenData.GetAllPageControls();
            ZmHashList hz = new ZmHashList();
            // Only rows whose category equals aluc are listed. Rows with an empty sno are skipped.
            foreach (DataRow drcontrol in dtControl.Rows)
            {
                string cat = DbUtil.GetRowStringValue(drcontrol, ResourceKeys.asii());
                if (cat == ResourceKeys.aluc())//Sno, PageControlSno, PageControlName
                {
                    string singleUIType = DbUtil.GetRowStringValue(drcontrol, ResourceKeys.apvp());
                    string sno = DbUtil.GetRowStringValue(drcontrol, ResourceKeys.apvq());
                    if (string.IsNullOrEmpty(sno))
                        continue;
                    string name = DbUtil.GetRowStringValue(drcontrol, ResourceKeys.apvr());
                    string projName = DbUtil.GetRowStringValue(drcontrol, ResourceKeys.ajwu());
                    int isMasterDetailView = DbUtil.GetRowIntValue(drcontrol, ResourceKeys.asiw());
                    int isMasterDetailEdit = DbUtil.GetRowIntValue(drcontrol, ResourceKeys.asix());
                    // Project name and control name are joined with no separator.
                    string namespaceAndName = projName + name;
                    // For master-detail view rows the first segment is ahpr instead of the UI
                    // type. For master-detail edit rows the sno segment is ahpr. The name is
                    // passed twice.
                    string displayName = ZmNameSpace.JoinNotEmpty(ResourceKeys.ajsh(), new string[] { isMasterDetailView == 1 ? ResourceKeys.ahpr() : singleUIType, isMasterDetailEdit == 1 ? ResourceKeys.ahpr() : sno, name, name });
                    ZmHash zhd = new ZmHash();
                    zhd.Add(ResourceKeys.aizf(), displayName);
                    zhd.Add(ResourceKeys.ajer(), namespaceAndName);
                    hz.Add(zhd);
                }
            }
            JSON.WriteResponseWithList(Context, true, hz);
        }
        /// <summary>
        /// 根据查询条件返回统计报表主表列表
        /// </summary>
        public void getDataList()
        {
            StringBuilder b = new StringBuilder();
            List<SysReportMain> xm = new List<SysReportMain>();
            //返回符合过滤条件SqlCondition里条件的数据
            string categorys = Request.QueryString(ResourceKeys.bjdk());
            // With no category filter the AddRecord list overload loads the reports. If that
            // fails, or a filter is given, FetchRecord runs with the category string, which may
            // then be empty.
            if ((string.IsNullOrEmpty(categorys) && BasicInstance<SysReportService>.Instance.AddRecord(CurrentSession.GetDbKey(), out xm, ref b)) || BasicInstance<SysReportService>.Instance.FetchRecord(CurrentSession.GetDbKey(), categorys, out xm, ref b))
            {
                // Two lists are built in the same order: json3 holds serials and json2 holds
                // display names, so index i in one matches index i in the other.
                StringBuilder json2 = new StringBuilder();
                StringBuilder json3 = new StringBuilder();
                json2.Append(ResourceKeys.ajzs());
                json3.Append(ResourceKeys.ajzs());
                // The separator goes only between items. An empty result gives just the opening
                // and closing tokens for each list.
                bool first = true;
                foreach (SysReportMain cm in xm)
                {
                    if (!first)
                    {
                        json2.Append(ResourceKeys.aixa());
                        json3.Append(ResourceKeys.aixa());
                    }
                    first = false;
                    string n = cm.Name;
                    if (!string.IsNullOrEmpty(cm.Alias))
                    {
                        // The alias is appended to the name, between brfv and aunw, only when it
                        // is not empty. For example, Name "Sales" with Alias "S1" becomes "Sales"
                        // + brfv + "S1" + aunw.
                        n = n + ResourceKeys.brfv() + cm.Alias + ResourceKeys.aunw();
                    }

                    json2.Append(ResourceKeys.aiyr());
                    json2.Append(n.Replace(ResourceKeys.aiyr(), "\\" + ResourceKeys.aiyr()));
                    json2.Append(ResourceKeys.aiyr());
                    json3.Append(ResourceKeys.aiyr());
                    json3.Append(cm.SerialNo.Replace(ResourceKeys.aiyr(), ResourceKeys.aiyr()));
                    json3.Append(ResourceKeys.aiyr());
                }
                json2.Append(ResourceKeys.apxo());
                json3.Append(ResourceKeys.apxo());
                // The serial list comes first and the name list second, inside one outer pair of
                // tokens.
                JSON js = new JSON().AddStringFlag(ResourceKeys.aknq(), ResourceKeys.ajzs() + json3 + ResourceKeys.aixa() + json2 + ResourceKeys.apxo(), false);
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
            var xm = new SysReportMain();
            // The record is looked up from the posted model, and only its name is returned.
            if (ModelFromPostData(xm, ref b))
            {
                SysReportMain cm;
                if (BasicInstance<SysReportService>.Instance.FetchRecord(CurrentSession.GetDbKey(), xm, out cm, ref b))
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
            // No empty-id check; FetchRecord alone decides whether the report exists.
            StringBuilder b = new StringBuilder();
            SysReportMain xm = new SysReportMain() { SerialNo = id };
            SysReportMain cm;
            if (BasicInstance<SysReportService>.Instance.FetchRecord(CurrentSession.GetDbKey(), xm, out cm, ref b))
            {
                // msg starts as ahpr and is filled by TryRenderHtml with the rendered result
                // returned under brjg.
                string msg = ResourceKeys.ahpr();
                LoadGenData fld = new LoadGenData();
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
            // Only the data source type, icon and description are taken from the post; everything
            // else keeps its stored value. The record is saved before PrepareReportData, so a
            // parse failure leaves these three changes stored.
            StringBuilder b = new StringBuilder();
            SysReportMain xm = new SysReportMain();

            if (ModelFromPostData(xm, ref b))
            {
                SysReportMain cm; if (BasicInstance<SysReportService>.Instance.FetchRecord(CurrentSession.GetDbKey(), xm, out cm, ref b))
                {
                    cm.SetDataSourceType(xm.GetDataSourceType());
                    cm.Icon = xm.Icon;
                    cm.Description = xm.Description;
                    cm.EditTime = DateTime.Now;
                    if (BasicInstance<SysReportService>.Instance.UpdateRecord(CurrentSession.GetDbKey(), cm, ref b))
                    {
                        BasicInstance<FixParamService>.Instance.SaveFixParamChanges(CurrentSession.GetDbKey(), cm, xm.fixParams, ref b);

                        // The posted fix params are passed on, not the stored ones, matching what
                        // was just saved above.
                        if (BasicInstance<SysReportService>.Instance.PrepareReportData(CurrentSession, cm, true, true, null, cm.DataEnumSourceType, cm.Icon, cm.Description, xm.fixParams, ref b))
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
            // An empty posted hash returns failure without calling the service.
            ZmHash hza = HashFromPostData();
            if (hza.Count > 0)
            {
                // The success flag is true whenever the hash was non-empty. The service's own
                // outcome travels inside hz.
                ZmReturnMsg hz = BasicInstance<SysReportService>.Instance.AddRecord(CurrentSession.GetDbKey(), hza, ref sb);
                JSON.WriteResponseWithHash(Context, true, hz); return;
            }
            JSON.WriteResponseWithBuilder(Context, false, sb);
        }
        /// <summary>
        /// funPageType equal to aluc (the same category value getControlList filters on) selects
        /// the report path. Any other value, including null, is treated as a SysSetForm.
        /// </summary>
        public void parseAttachSourceScript(string funPageType)
        {
            StringBuilder b = new StringBuilder();
            if (funPageType == ResourceKeys.aluc())
            {
                SysReportMain xm = new SysReportMain();
                if (ModelFromPostData(xm, ref b))
                {
                    SysReportMain cm; if (BasicInstance<SysReportService>.Instance.FetchRecord(CurrentSession.GetDbKey(), xm, out cm, ref b))
                    {
                        cm.ViewCode = xm.ViewCode;
                        cm.SetRows(xm.GetRows());
                        cm.SetCaption(xm.GetCaption());
                        cm.EditTime = DateTime.Now;

                        // Fields are parsed from the posted filter before saving.
                        // PrepareReportData receives this list, and the response later rebuilds
                        // the filter from it.
                        List<SysReportField> fields = SysReportField.ParseJson(xm.GetFilter());
                        // PrepareReportData runs only if UpdateRecord succeeded. A failure there
                        // still leaves the updated record saved.
                        if (BasicInstance<SysReportService>.Instance.UpdateRecord(CurrentSession.GetDbKey(), cm, ref b) &&
                            BasicInstance<SysReportService>.Instance.PrepareReportData(CurrentSession, cm, false, true, fields, (DataSourceTypeEnum)cm.GetRows(), cm.GetCaption(), ResourceKeys.ahpr(), null, ref b)
                        )
                        {
                            // Only the response model gets the joined field names as its filter.
                            // The stored record's filter is not changed here.
                            xm.SetFilter(SysReportField.ToJson(fields));
                            ZmHash hz = new ZmHash();
                            ((BasicModelBase)xm).WriteData(hz);
                            JSON.WriteResponseWithHash(Context, true, hz); return;
                        }
                    }
                }
            }
            else
            {
                SysSetForm xm = new SysSetForm();
                if (ModelFromPostData(xm, ref b))
                {
                    SysSetForm cm; if (BasicInstance<SetFormService>.Instance.FetchRecord(CurrentSession.GetDbKey(), xm, out cm, ref b))
                    {
                        cm.ViewCode = xm.ViewCode;
                        cm.SetRows(xm.GetRows());
                        cm.SetCaption(xm.GetCaption());
                        cm.EditTime = DateTime.Now;

                        List<SysReportField> fields = SysReportField.ParseJson(xm.GetFilter());
                        // Same sequence as the report path, except for SetFormService and the
                        // second flag passed as false instead of true.
                        if (BasicInstance<SetFormService>.Instance.UpdateRecord(CurrentSession.GetDbKey(), cm, ref b) &&
                            BasicInstance<SysReportService>.Instance.PrepareReportData(CurrentSession, cm, false, false, fields, (DataSourceTypeEnum)cm.GetRows(), cm.GetCaption(), ResourceKeys.ahpr(), null, ref b)
                        )
                        {
                            xm.SetFilter(SysReportField.ToJson(fields));
                            ZmHash hz = new ZmHash();
                            ((BasicModelBase)xm).WriteData(hz);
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
            // Name, CodeText, IsVisible, DataType and CreatedTime are not copied, so they keep
            // their stored values. CodeText is what ties the field to its report in getData.
            StringBuilder b = new StringBuilder();
            SysReportField xm = new SysReportField();
            if (ModelFromPostData(xm, ref b))
            {
                SysReportField cm; if (((BasicCoreBase<SysReportField, ReportFieldService, ReportFieldDal>)BasicInstance<ReportFieldService>.Instance).FetchRecord(CurrentSession.GetDbKey(), xm, out cm, ref b))
                {
                    cm.IsEnabled = xm.IsEnabled;
                    cm.Alias = xm.Alias;
                    cm.Width = xm.Width;
                    cm.IsEnabled3 = xm.IsEnabled3;
                    cm.QuickSearch = xm.QuickSearch;
                    cm.GroupName = xm.GroupName;
                    cm.Align = xm.Align;
                    cm.Alignment = xm.Alignment;
                    cm.SearchType = xm.SearchType;
                    cm.SearchDefaultType = xm.SearchDefaultType;
                    cm.RemarkText = xm.RemarkText;
                    cm.SourceText = xm.SourceText;
                    cm.SetStatisticsKind(xm.GetStatisticsKind());
                    cm.Description = xm.Description;
                    cm.SearchValidate = xm.SearchValidate;
                    cm.SearchInputTemplate = xm.SearchInputTemplate;
                    cm.PlaceholderText = xm.PlaceholderText;
                    cm.MaskText = xm.MaskText;
                    cm.SortOrder = xm.SortOrder;
                    cm.FormulaText = xm.FormulaText;
                    cm.PatternText = xm.PatternText;
                    cm.HintText = xm.HintText;
                    cm.DefaultValue = xm.DefaultValue;
                    cm.UnitText = xm.UnitText;
                    cm.IsRequired = xm.IsRequired;
                    cm.MinValue = xm.MinValue;
                    cm.MaxValue = xm.MaxValue;
                    cm.Category = xm.Category;
                    cm.DisplayFormat = xm.DisplayFormat;
                    cm.DataType2 = xm.DataType2;
                    cm.ColumnName = xm.ColumnName;
                    cm.ColumnTitle = xm.ColumnTitle;
                    cm.Remark = xm.Remark;
                    cm.RowNo = xm.RowNo;
                    cm.EditTime = DateTime.Now;
                    if (BasicInstance<ReportFieldService>.Instance.UpdateRecord(CurrentSession.GetDbKey(), cm, ref b))
                    {
                        JSON.WriteResponse(Context, true); return;
                    }
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, b);
        }

        /// <summary>
        /// Compiles the report's page scripts and registers their module methods in the response.
        /// With ui &gt; 0 it also executes the first page method and returns its output under brhc.
        /// With ui &lt;= 0 state stays 0 and the output hash stays empty. An empty id skips all
        /// work and returns an empty failure message.
        /// </summary>
        public void checkScript(string id, int ui, string page)
        {
            StringBuilder b = new StringBuilder();
            var xm = new SysReportMain() { SerialNo = id };
            if (!string.IsNullOrEmpty(id))
            {
                SysReportMain cm; if (BasicInstance<SysReportService>.Instance.FetchRecord(CurrentSession.GetDbKey(), xm, out cm, ref b))
                {
                    LoadGenData fld = new LoadGenData();
                    Dictionary<string, string> scriptDict = new Dictionary<string, string>();
                    try
                    {
                        var ctr = fld.CreateContext(CurrentSession.GetDbKey(), GenUIType.ZmCode, page, b);
                        var msg = fld.BuildReportRoot(ctr, true, cm.SerialNo, b);

                        CompiledScript page_rt = LoadGenData.CompileScriptRuntime(LanguageType.WinCSharp, ctr.LabelTexts, AppEnvironment.AppDomainPath, cm.AppName, ctr, scriptDict);

                        var sri = new ZmHash();
                        FrameRegister.AddModuleMethods(sri, page_rt, ctr.LabelTexts);

                        var state = 0;
                        ZmHash wefe = new ZmHash();
                        if (ui > 0)
                        {
                            // The context built as ZmCode for compilation is switched to Script
                            // before the target tree is generated and methods are executed.
                            fld.ResetContext(CurrentSession.GetDbKey(), ctr, GenUIType.Script, b);
                            new CodeGenerator().GenerateTargetTree(CurrentSession.GetDbKey(), msg, ref b);
                            // Only the first entry of LabelTexts is processed, because every path
                            // through the body ends in break. With an empty LabelTexts, state
                            // stays 0.
                            foreach (string nameMethod in ctr.LabelTexts.Keys)
                            {
                                if (!ScriptValidator.ParserJs(ctr.LabelTexts[nameMethod], wefe, b))
                                    break;
                                // State becomes 1 once the first page method ran without failure,
                                // even if the menu bindings below then fail.
                                state = 1;
                                // ParamList must be on the generated report main before
                                // AppendMenuBindings reads msg.
                                msg.ReportMain().ParamList = cm.ParamList;
                                if (!PageCodeGenerator.AppendMenuBindings(msg, ctr, wefe, MenuTargetType.Report, page, b))
                                    break;
                                break;
                            }

                        }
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
            // Every editable property is copied from the posted model onto the stored record, so a
            // property missing from the post overwrites the stored value with the model's default.
            // EditTime is always set to the server's local time.
            StringBuilder b = new StringBuilder();
            SysReportMain xm = new SysReportMain();
            if (ModelFromPostData(xm, ref b))
            {
                SysReportMain cm; if (BasicInstance<SysReportService>.Instance.FetchRecord(CurrentSession.GetDbKey(), xm, out cm, ref b))
                {
                    cm.Name = xm.Name;
                    cm.SourceTable = xm.SourceTable;
                    cm.AppNO = xm.AppNO;
                    cm.Category = xm.Category;
                    cm.Timeout = xm.Timeout;
                    cm.ConnectionString = xm.ConnectionString;
                    cm.SetDataSourceType(xm.GetDataSourceType());
                    cm.Icon = xm.Icon;
                    cm.Description = xm.Description;
                    cm.ConnectionName = xm.ConnectionName;
                    cm.ViewCode = xm.ViewCode;
                    cm.DatabaseName = xm.DatabaseName;
                    cm.TableName = xm.TableName;
                    cm.FilterExpression = xm.FilterExpression;
                    cm.ParamList = xm.ParamList;
                    cm.SortExpression = xm.SortExpression;
                    cm.GroupExpression = xm.GroupExpression;
                    cm.SchemaName = xm.SchemaName;
                    cm.ServerName = xm.ServerName;
                    cm.HavingExpression = xm.HavingExpression;
                    cm.OrderExpression = xm.OrderExpression;
                    cm.TemplateName = xm.TemplateName;
                    cm.StyleName = xm.StyleName;
                    cm.ThemeName = xm.ThemeName;
                    cm.LayoutName = xm.LayoutName;
                    cm.PageTitle3 = xm.PageTitle3;
                    cm.FooterText = xm.FooterText;
                    cm.ExportTarget = xm.ExportTarget;
                    cm.OwnerName = xm.OwnerName;
                    cm.IsEnabled = xm.IsEnabled;
                    cm.PreviewUrl = xm.PreviewUrl;
                    cm.PrintUrl = xm.PrintUrl;
                    cm.Remark6 = xm.Remark6;
                    cm.HelpUrl = xm.HelpUrl;
                    cm.ChartUrl = xm.ChartUrl;
                    cm.ExportUrl = xm.ExportUrl;
                    cm.CreatorName = xm.CreatorName;
                    cm.CreatedBy = xm.CreatedBy;
                    cm.DealRequest = xm.DealRequest;
                    cm.UpdatedBy = xm.UpdatedBy;
                    cm.Remark = xm.Remark;
                    cm.PageCode = xm.PageCode;
                    cm.PageGroup = xm.PageGroup;
                    cm.GridLayoutType = xm.GridLayoutType;
                    cm.ClassName = xm.ClassName;
                    cm.Alias = xm.Alias;
                    cm.GenerateType = xm.GenerateType;
                    cm.ViewCodeType = xm.ViewCodeType;
                    cm.DesignType = xm.DesignType;
                    cm.ExtraInfo = xm.ExtraInfo;
                    cm.SetSerialNo(xm.GetSerialNo());
                    cm.SetSerialPrefix(xm.GetSerialPrefix());
                    cm.SetSerialSuffix(xm.GetSerialSuffix());
                    cm.SetSerialFormat(xm.GetSerialFormat());
                    cm.SetReportType(xm.GetReportType());
                    cm.SetTitleText(xm.GetTitleText());
                    cm.SetSubTitleText(xm.GetSubTitleText());
                    cm.SetKeyColumnSno(xm.GetKeyColumnSno());
                    cm.SetRowFieldsText(xm.GetRowFieldsText());
                    cm.SetColFieldsText(xm.GetColFieldsText());
                    cm.SetDimensionFieldsText(xm.GetDimensionFieldsText());
                    cm.SetMetricFieldsText(xm.GetMetricFieldsText());
                    cm.SetDimensionsText(xm.GetDimensionsText());
                    cm.SetLayout(xm.GetLayout());
                    cm.SetTitle(xm.GetTitle());
                    cm.SetCaption(xm.GetCaption());
                    cm.SetFilter(xm.GetFilter());
                    cm.SetSort(xm.GetSort());
                    cm.SetGroupBy(xm.GetGroupBy());
                    cm.SetSummary(xm.GetSummary());
                    cm.SetTemplate(xm.GetTemplate());
                    cm.SetScript(xm.GetScript());
                    cm.SetRows(xm.GetRows());
                    cm.SetPageSize(xm.GetPageSize());
                    cm.SetPageIndex(xm.GetPageIndex());
                    cm.SetHeader(xm.GetHeader());
                    cm.SetFooter(xm.GetFooter());
                    cm.SetStyle(xm.GetStyle());
                    cm.PageRoute = xm.PageRoute;
                    cm.PageOrder = xm.PageOrder;
                    cm.PageSummary = xm.PageSummary;
                    cm.PageLevel = xm.PageLevel;
                    cm.PageIcon = xm.PageIcon;
                    cm.PackageNo = xm.PackageNo;
                    cm.Version5 = xm.Version5;
                    cm.ReportGroup = xm.ReportGroup;
                    cm.NativeScript = xm.NativeScript;
                    cm.SetScriptText(xm.GetScriptText());
                    cm.PageFlag = xm.PageFlag;
                    cm.SetRowLimit(xm.GetRowLimit());
                    cm.SetPosition(xm.GetPosition());
                    cm.SetUrl(xm.GetUrl());
                    cm.SetTarget(xm.GetTarget());
                    cm.SetFormula(xm.GetFormula());
                    cm.SetTooltip(xm.GetTooltip());
                    cm.SetScriptMode(xm.GetScriptMode());
                    cm.SetValidateScript(xm.GetValidateScript());
                    cm.SetReadOnlyFilter(xm.GetReadOnlyFilter());
                    cm.SetPaging(xm.GetPaging());
                    cm.SetMultiSelectMode(xm.GetMultiSelectMode());
                    cm.SetSelectedValues(xm.GetSelectedValues());
                    cm.SetDisplayFormat(xm.GetDisplayFormat());
                    cm.ListPageChangedBegin = xm.ListPageChangedBegin;
                    cm.ListPageChangedRow = xm.ListPageChangedRow;
                    cm.ListPageChangedEnd = xm.ListPageChangedEnd;
                    cm.SetGroup(xm.GetGroup());
                    cm.SetExtra(xm.GetExtra());
                    cm.SetColumns(xm.GetColumns());
                    cm.SetSqlProcessType(xm.GetSqlProcessType());
                    cm.SetSqlPrimary(xm.GetSqlPrimary());
                    cm.SetSqlSecondary(xm.GetSqlSecondary());
                    cm.SetSqlTail(xm.GetSqlTail());
                    cm.SetSecondarySqlProcessType(xm.GetSecondarySqlProcessType());
                    cm.SetSqlHead(xm.GetSqlHead());
                    cm.SetSqlBody(xm.GetSqlBody());
                    cm.SetSqlFooter(xm.GetSqlFooter());
                    cm.SetHeight(xm.GetHeight());
                    cm.SetOrder(xm.GetOrder());
                    cm.SetLimit(xm.GetLimit());
                    cm.SetCategory(xm.GetCategory());
                    cm.SetFootnote(xm.GetFootnote());
                    cm.EditTime = DateTime.Now;
                    // The && keeps UpdateRecord from running when validation fails.
                    if (ValidateReport(cm, b) && BasicInstance<SysReportService>.Instance.UpdateRecord(CurrentSession.GetDbKey(), cm, ref b))
                    {
                        BasicInstance<FixParamService>.Instance.SaveFixParamChanges(CurrentSession.GetDbKey(), cm, xm.fixParams, ref b);
                        BasicInstance<PackageFunService>.Instance.SaveChildren(CurrentSession.GetDbKey(), xm, xm.PackageFuns, ref b);
                        // By this point the main record, fix params and package funs are already
                        // stored. A failed field sync reports failure but leaves those writes in
                        // place.
                        if (!BasicInstance<ReportFieldService>.Instance.SyncFields(CurrentSession.GetDbKey(), cm.SerialNo, xm.ReportFields, ref b))
                        {
                            JSON.WriteResponseWithBuilder(Context, false, b); return;
                        }
                        // The update log is written only after the field sync succeeded.
                        WriteModelUpdateLog(cm, ResourceKeys.alqu());
                        JSON.WriteResponse(Context, true); return;
                    }
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, b);
        }


        #region 自定义函数

        /// <summary>
        /// Runs before UpdateRecord in updateData, so a report that fails here is never saved. The
        /// checks stop at the first failure, and its message is left in b. The third argument is 2
        /// for DatabaseName, TableName and PrintUrl and 1 for DealRequest. ExportTarget is checked
        /// as CSS rather than as script.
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
