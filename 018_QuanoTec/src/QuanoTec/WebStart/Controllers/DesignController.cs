/*
 * Serves the designer page and its preview for one stored page record. Index resolves the
 * requested page row, branches on its column type to a form, report or free page, builds a design
 * tree into a PageDataAttr, and serializes that tree, the page hash and generated scripts into
 * ViewData for the view. WritePageScripts composes the script text as a single Vue-script string
 * made of named blocks written through UiTransWriter. colprevdb takes a shorter path:
 * LoadPreviewPage stores the free page in ViewData and RenderPreview reads it back, so the load
 * must run first. The remaining types are the result objects the controller returns and the
 * attributes it is marked with.
 */
using System;
using System.Collections.Generic;
using QuanoTec.Design;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.GenCode;
using System.Data;
using System.Text;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Formula;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;
using Newtonsoft.Json.Linq;
using Core;
using Core2;
using DataAccess;
using DataAccess2;
using Models;
using Containers;
using AndroidWriting;
using App.Scripting;
using App.Export;
using App.Codegen;

namespace QuanoTec.WebStart.Controllers
{
    /// <summary>
    /// Route template for this controller's actions, exposed through
    /// DesignRouteAttribute.RoutePath.
    /// </summary>
    [DesignRoute("[action].aspx")]
    public class DesignController : PageBase
    {
        /// <summary>
        /// Builds the designer view. Global data goes in first, then LoadDesignPage, which throws
        /// when the page, its model or its master can't be found; in that case none of the keys
        /// below are set.
        /// </summary>
        public IDesignActionResult Index()
        {
            this.AddGlobalViewData();
            LoadDesignPage();
            ViewData[ResourceKeys.brst()] = GetRunKey();
            ViewData[ResourceKeys.brsu()] = GetDefaultProjectKey();
            ViewData[ResourceKeys.brsv()] = GetDesignKey();
            AiInfoViewData();
            return this.View();
        }

        /// <summary>
        /// Adds the locale to ViewData. When the global locale is null or empty, a fixed default
        /// value is stored instead, so the view always receives a value under this key.
        /// </summary>
        protected override void AddGlobalViewInfo(SysGlobal curGlobal)
        {
            base.AddGlobalViewInfo(curGlobal);
            if (string.IsNullOrEmpty(curGlobal.GetLocale()))
            {
                ViewData[ResourceKeys.brsw()] = ResourceKeys.aizy();
            }
            else
            {
                ViewData[ResourceKeys.brsw()] = curGlobal.GetLocale();
            }
        }

        /// <summary>
        /// Joins the request parameters into one string for the view. Four fixed entries taken from
        /// columns of the page row come first, then every query-string key, then every route-data
        /// key. Each key entry is built as prefix, key, separator, value and suffix. Nothing is
        /// deduplicated, so a key present in both the query string and the route data appears
        /// twice. With no query or route keys, only the four fixed entries are joined.
        /// </summary>
        private void SetQueryStringParams(DataRow dr, ZmActiveRequest req)
        {
            List<string> queryStringParams = new List<string>();
            queryStringParams.Add(ResourceKeys.brsx() + dr[ResourceKeys.apvp()].ToString() + ResourceKeys.aiww());
            queryStringParams.Add(ResourceKeys.brsy() + dr[ResourceKeys.apvq()].ToString() + ResourceKeys.aiww());
            queryStringParams.Add(ResourceKeys.brsz() + dr[ResourceKeys.apvr()].ToString() + ResourceKeys.aiww());
            queryStringParams.Add(ResourceKeys.brta() + dr[ResourceKeys.apvs()].ToString() + ResourceKeys.aiww());
            foreach (string key in Request.GetAllQueryKeys())
            {
                string value = Request.QueryString(key);
                queryStringParams.Add(ResourceKeys.aiww() + key + ResourceKeys.ahyg() + value + ResourceKeys.aiww());
            }
            foreach (string key in req.RouteData.Keys)
            {
                string value = req.RouteData[key].ToString();
                queryStringParams.Add(ResourceKeys.aiww() + key + ResourceKeys.ahyg() + value + ResourceKeys.aiww());
            }
            ViewData[ResourceKeys.brtb()] = string.Join(ResourceKeys.aixa(), queryStringParams);
        }

        /// <summary>
        /// Resolves the requested page row and fills ViewData for one of three page kinds. An
        /// unknown column type, or a missing row or model, throws with the request key appended to
        /// the message.
        /// </summary>
        private void LoadDesignPage()
        {
            var req = Request;
            var context = HttpContext;
            // Copies the HTTP method from the context's request onto req before req is used for
            // the lookups below.
            req.HttpMethod = context.Request.HttpMethod;
            // Collects log output shared by every loader and renderer called in this method.
            StringBuilder sb = new StringBuilder();
            PageDataAttr pda = new PageDataAttr();
            pda.Controller = ResourceKeys.ahyn();
            pda._colId = GetRequestKey();
            pda.PageSize = 0;
            string viewName = ResourceKeys.ahpr();
            // Looks up the page row by request key and route data. Every later step depends on
            // this row.
            DataRow colDr = PageBuilder.FindSinglePageRow(GetRequestKey(), req.RouteData);
            if (colDr == null)
            {
                throw new Exception(ResourceKeys.brtc() + GetRequestKey().ToString());
            }
            // Runs before the type branch so the parameter string is set for all three page kinds.
            SetQueryStringParams(colDr, req);
            string colType = colDr[ResourceKeys.asii()].ToString();
            ZmHash formData = new ZmHash();
            // Form branch. The lowercase comparison below tests the same column as LoadFormDesign
            // and picks the same mode. That mode decides both the bool passed to RenderScriptModel
            // and which form event properties fill the script slots.
            if (colType == ResourceKeys.amkp())
            {
                var formModel = PageBuilder.FindSetForm(colDr);
                if (formModel == null)
                {
                    throw new Exception(ResourceKeys.brtc() + GetRequestKey().ToString());
                }
                // Loads the master named by the form's ListName and also puts its serialized
                // fields into ViewData. A missing master throws.
                var form = LoadMasterData(defaultKey, formModel.ListName, ref sb);
                formData = LoadFormDesign(pda, formModel, colDr, form);
                viewName = formModel.Alias + ResourceKeys.aiwz() + formModel.Name + ResourceKeys.brtd();
                if (colDr[ResourceKeys.apwi()].ToString().ToLower() == ResourceKeys.amcn())
                {
                    string script = ResourceKeys.ahpr();
                    string text = ResourceKeys.ahpr();
                    string middleCode = ResourceKeys.ahpr();
                    LoadGenData.RenderScriptModel(defaultKey, LoadGenDataType.Form, GenUIType.Script, formModel.SerialNo, true, ref text, ref script, ref middleCode, sb);
                    // Reads the ViewData mode key that LoadFormDesign has just set, so this call
                    // must follow LoadFormDesign.
                    WritePageScripts(pda, colDr, formModel, ViewData[ResourceKeys.brte()] as string, middleCode, text, ResourceKeys.ahpr(), formModel.AfterLoadFilter, script, ResourceKeys.ahpr(), formModel.PageLoadStart, formModel.ExtraOnLoad, formModel.ExtraOnDelete, formModel.ExtraOnCancel, formModel.ExtraOnImport, formModel.ExtraOnExport, formModel.ExtraOnSave);
                }
                else
                {
                    string script = ResourceKeys.ahpr();
                    string text = ResourceKeys.ahpr();
                    string middleCode = ResourceKeys.ahpr();
                    LoadGenData.RenderScriptModel(defaultKey, LoadGenDataType.Form, GenUIType.Script, formModel.SerialNo, false, ref text, ref script, ref middleCode, sb);
                    // Uses the same slots as above, filled from the form's list-page properties
                    // instead of its event handlers.
                    WritePageScripts(pda, colDr, formModel, ViewData[ResourceKeys.brte()] as string, middleCode, text, ResourceKeys.ahpr(), formModel.ColumnAlignRule, script, ResourceKeys.ahpr(), formModel.ListExtraScript, formModel.ListPageExtraOne, formModel.ListPageExtraThree, formModel.ListPageExtraFour, formModel.ListPageExtraSix, formModel.ListPageExtraFive, formModel.ListPageExtraTwo);
                }
            }
            else if (colType == ResourceKeys.aluc())
            {
                var report = PageBuilder.FindReportMain(colDr);
                if (report == null)
                {
                    throw new Exception(ResourceKeys.brtc() + GetRequestKey().ToString());
                }
                var form = LoadMasterData(defaultKey, report.ConnectionString, ref sb);
                formData = LoadReportDesign(pda, report, colDr, form);
                viewName = report.Alias + ResourceKeys.aiwz() + report.Name + ResourceKeys.brtf();
                string script_0 = ResourceKeys.ahpr();
                string text_0 = ResourceKeys.ahpr();
                string middleCode_0 = ResourceKeys.ahpr();
                LoadGenData.RenderScriptModel(defaultKey, LoadGenDataType.Report, GenUIType.Script, report.SerialNo, false, ref text_0, ref script_0, ref middleCode_0, sb);
                WritePageScripts(pda, colDr, report, ViewData[ResourceKeys.brte()] as string, middleCode_0, text_0, ResourceKeys.ahpr(), report.OwnerName, script_0, ResourceKeys.ahpr(), report.HavingExpression, report.TemplateName, report.StyleName, report.LayoutName, report.FooterText, report.PageTitle3, report.ThemeName);
            }
            else if (colType == ResourceKeys.alud())
            {
                var freepage = PageBuilder.FindFreePageRow(colDr);
                if (freepage == null)
                {
                    throw new Exception(ResourceKeys.brtc() + GetRequestKey().ToString());
                }
                var form = LoadMasterData(defaultKey, freepage.PageCode2, ref sb);
                PageBuilder.LoadDesignDataForPage(pda, freepage, form, true);
                // Set before WritePageScripts reads it back from ViewData.
                ViewData[ResourceKeys.brte()] = ResourceKeys.alud();
                viewName = freepage.Alias + ResourceKeys.aiwz() + freepage.Name + ResourceKeys.brtg();
                string script = ResourceKeys.ahpr();
                string text = ResourceKeys.ahpr();
                string middleCode = ResourceKeys.ahpr();
                LoadGenData.RenderScriptModel(defaultKey, LoadGenDataType.FreePage, GenUIType.Script, freepage.SerialNo, false, ref text, ref script, ref middleCode, sb);
                WritePageScripts(pda, colDr, freepage, ViewData[ResourceKeys.brte()] as string, middleCode, text, ResourceKeys.ahpr(), freepage.TemplatePath, script, freepage.SortFields, freepage.DataSourceName, freepage.BindingName, freepage.PageStyle, freepage.PageScript, freepage.PageFooter, freepage.PageHeader, freepage.PageTitle2);
                PageBuilder.AddOperates(defaultKey, freepage.SerialNo, formData, ref sb);
                PageBuilder.AddPrintSets(defaultKey, freepage.SerialNo, formData, true, ref sb);
                // The free page hash is added last, after operates and print sets have been
                // written into formData.
                formData.Add(ResourceKeys.axep(), PageBuilder.FreePageToHash(freepage));
            }
            else
            {
                throw new Exception(ResourceKeys.brtc() + GetRequestKey().ToString());
            }
            // Applied once to whichever hash the branch produced, before that hash is serialized.
            PageBuilder.ApplyHashData(formData);
            ViewData[ResourceKeys.brth()] = JsonHelper.ObjectToJson<ZmHash>(formData);
            ViewData[ResourceKeys.brti()] = viewName;
            ViewData[ResourceKeys.brtj()] = pda;
            // The seo options, data list and design tree are serialized separately so the view can
            // read each one on its own.
            ViewData[ResourceKeys.brtk()] = pda.seoOptions.ToJsonText();
            ViewData[ResourceKeys.brtl()] = pda.datalist.ToJsonText();
            ViewData[ResourceKeys.brtm()] = ((BaseAttr)pda.info).ToJsonText();
        }

        /// <summary>
        /// Composes the page script and stores it in ViewData. Blocks are written in a fixed order:
        /// a header line, the converted memorySet, remark, onRequestData, the converted
        /// jsonMemorySet, onMocreate, onServerPageLoadStart, then onPageEvent and onPageMethod as
        /// method blocks. Callers fill these slots positionally with different model properties
        /// depending on the page kind.
        /// </summary>
        private void WritePageScripts(PageDataAttr pda, DataRow dr, PageModelBase pm, string attr, string memorySet, string jsonMemorySet, string remark, string onRequestData, string onMocreate, string onServerPageLoadStart, string onPageEvent, string onPageMethod, string extraScript1, string extraScript2, string extraScript3, string extraScript4, string extraScript5)
        {
            var lang = DallaRen.LanguageType.WebVueScript;
            var tsw_req = new UiTransWriter(lang);
            // Header line written before any block.
            tsw_req.WriteStringLine(ResourceKeys.brtn());
            // memorySet is converted as a method script and written as is, without block markers.
            WriteLine(tsw_req, SheetCodeGenerator.ConvertMethodScript(memorySet, lang));
            WriteConvertedBlock(tsw_req, ResourceKeys.bbpa(), remark, lang);
            WriteConvertedBlock(tsw_req, ResourceKeys.bbpj(), onRequestData, lang);

            // onMocreate is written into its own writer so its converted text can then be wrapped
            // as one block under its key.
            var tsw_mocck = new UiTransWriter(lang);
            WriteLine(tsw_mocck, SheetCodeGenerator.ConvertClassScript(onMocreate, lang));
            var strMocck = SheetCodeGenerator.ConvertClassScript(jsonMemorySet, lang);

            WriteBlock(tsw_req, ResourceKeys.ajua(), strMocck);
            WriteBlock(tsw_req, ResourceKeys.aksk(), tsw_mocck.ToString());

            WriteConvertedBlock(tsw_req, ResourceKeys.brto(), onServerPageLoadStart, lang);
            WriteMethodBlock(tsw_req, ResourceKeys.bbpf(), ResourceKeys.bcuo(), onPageEvent, lang);
            // The same key serves as both the attribute and the set name for the page-method
            // block.
            WriteMethodBlock(tsw_req, ResourceKeys.bbpc(), ResourceKeys.bbpc(), onPageMethod, lang);
            ViewData[ResourceKeys.brtp()] = tsw_req.ToString();
        }

        /// <summary>
        /// Converts val as a class script and writes it as a block. An empty conversion result
        /// produces the single-line empty form from WriteBlock.
        /// </summary>
        private void WriteConvertedBlock(UiTransWriter tw, string codeAttr, string val, DallaRen.LanguageType lang)
        {
            string script = SheetCodeGenerator.ConvertClassScript(val, lang);
            WriteBlock(tw, codeAttr, script);
        }

        /// <summary>
        /// Writes a named block. A non-empty val gives an opening line built from codeAttr, the
        /// content, and a closing line, so at least three lines. A null or empty val gives one line
        /// with a different suffix and no body.
        /// </summary>
        private void WriteBlock(UiTransWriter tw, string codeAttr, string val)
        {
            if (!string.IsNullOrEmpty(val))
            {
                tw.WriteStringLine(ResourceKeys.brtq() + codeAttr + ResourceKeys.bjrd());
                WriteLine(tw, val);
                tw.WriteStringLine(ResourceKeys.akry());
            }
            else
            {
                tw.WriteStringLine(ResourceKeys.brtq() + codeAttr + ResourceKeys.brtr());
            }
        }


        /// <summary>
        /// Converts code as a method script first and then tests the converted result. Source that
        /// converts to an empty string therefore gets the one-line empty form. A non-empty result
        /// gets a header that also carries codeSet, an extra opening line, the script and a closing
        /// line.
        /// </summary>
        private void WriteMethodBlock(UiTransWriter tw, string codeAttr, string codeSet, string code, DallaRen.LanguageType lang)
        {
            string script = SheetCodeGenerator.ConvertMethodScript(code, lang);
            if (!string.IsNullOrEmpty(script))
            {
                tw.WriteStringLine(ResourceKeys.brtq() + codeAttr + ResourceKeys.brts() + codeSet + ResourceKeys.axdr());
                tw.WriteStringLine(ResourceKeys.auhv());
                WriteLine(tw, script);
                tw.WriteStringLine(ResourceKeys.akry());
            }
            else
            {
                tw.WriteStringLine(ResourceKeys.brtq() + codeAttr + ResourceKeys.brtr());
            }
        }

        /// <summary>
        /// Single point through which block content and raw lines reach the writer.
        /// </summary>
        private void WriteLine(UiTransWriter tw, string val)
        {
            tw.WriteStringLine(val);
        }

        /// <summary>
        /// Loads the master by alias through PageBuilder.LoadMaster using defaultKey, and throws
        /// with the request key when none is found. The master's data goes into a hash and seven
        /// keys are removed from that hash before it is serialized into ViewData. The loaded master
        /// is returned for the design loaders.
        /// </summary>
        private SysMaster LoadMasterData(string scr, string masterAlias, ref StringBuilder logList)
        {
            var master = PageBuilder.LoadMaster(defaultKey, masterAlias, ref logList);
            if (master == null)
            {
                throw new Exception(ResourceKeys.brtt() + GetRequestKey().ToString());
            }
            var fields = new ZmHash();
            master.WriteData(fields);
            fields.Remove(ResourceKeys.azah());
            fields.Remove(ResourceKeys.andb());
            fields.Remove(ResourceKeys.brtu());
            fields.Remove(ResourceKeys.brtv());
            fields.Remove(ResourceKeys.brtw());
            fields.Remove(ResourceKeys.brtx());
            fields.Remove(ResourceKeys.brty());
            ViewData[ResourceKeys.brtz()] = JsonHelper.ObjectToJson<ZmHash>(fields);
            return master;
        }

        /// <summary>
        /// Builds the form's design tree into pda.info.centerPart and returns the form hash. Ids
        /// are reset first. In list mode the layout comes from ViewScript through the recursive
        /// BuildListPage. Otherwise the layout comes from ViewHtml, or from a default grid when
        /// ViewHtml is short or empty. Both paths end with SyncDesignPackages using the free-page
        /// function type.
        /// </summary>
        private ZmHash LoadFormDesign(PageDataAttr pda, SysSetForm formModel, DataRow dr, SysMaster master)
        {
            ZmHash formData = null;
            ResetDesignIds(pda);

            if (dr[ResourceKeys.apwi()].ToString().ToLower() == ResourceKeys.amcn())
            {
                // The mode value stored here is read back later by WritePageScripts through
                // LoadDesignPage.
                ViewData[ResourceKeys.brte()] = ResourceKeys.brua();
                formData = PageBuilder.FormToHash(formModel);
                BuildListPage(pda, formData, formModel, 0, pda.info.centerPart.Children);
            }
            else
            {
                ViewData[ResourceKeys.brte()] = ResourceKeys.amyw();
                formData = PageBuilder.FormToHash(formModel);
                string listFormula = formModel.ViewHtml;
                // With no usable stored layout, builds a default DetailPage containing an auto
                // list. GetNextId runs for the page before the list, so the list's Order comes
                // later.
                if (PageBuilder.IsShortOrEmpty(listFormula))
                {
                    var vt = DetailPage.GetShared();
                    vt.Order = GetNextId();
                    vt.RouteName = formModel.Name;
                    vt.Rule.StateField.ModeValue = 2;
                    vt.Rule.StateField.Url = ResourceKeys.aqbo();
                    pda.info.centerPart.Children.Add(vt);

                    var ck = AutoListDesignModel.GetInstance();
                    ck.Order = GetNextId();
                    ck.gridname = vt.RouteName;
                    vt.Children.Add(ck);
                    vt.Width = ck.Order;
                }
                else
                {
                    // A stored layout supplies both the center children and the data list, which
                    // replace pda.datalist.
                    DataListModel wfd = new DataListModel();
                    wfd.LoadFromJsonText(listFormula);
                    pda.info.centerPart.Children.AddRange(wfd.centerPart.Children);
                    pda.datalist = wfd.DataList;
                }
            }

            PageBuilder.SyncDesignPackages(pda.info.centerPart, BillFunctionType.freePage, formModel);
            return formData;
        }

        /// <summary>
        /// Gives the design root and its header, center and footer parts an id from GetSessionId
        /// before any children are added.
        /// </summary>
        private void ResetDesignIds(PageDataAttr pda)
        {
            pda.info.Order = GetSessionId();
            pda.info.headerPart.Order = GetSessionId();
            pda.info.centerPart.Order = GetSessionId();
            pda.info.footerPart.Order = GetSessionId();
        }

        /// <summary>
        /// Recursively builds the design tree for a form and its detail forms, which are read from
        /// the list stored in formData. The first pass indexes, by detail name, the DetailPage and
        /// ListPage nodes in the parsed template along with their parent chains. The second pass
        /// fills each open detail whose RunAt is 1. Dictionary.Add throws if a detail name matching
        /// a node is indexed twice.
        /// </summary>
        private ListPage BuildListPage(PageDataAttr pda, ZmHash formData, SysSetForm formModel, int intLevel, List<BaseDesignModel> parent)
        {
            string listFormula = formModel.ViewScript;
            var form = PageBuilder.ParseDesignTemplate(pda, listFormula, parent, intLevel, formModel.Name);
            // The fallback container for details with no node in the template. hasRootModel turns
            // false when a matched DetailPage has a TabControlDesigner among its parents. That
            // existing control is then used and is not appended again at the end.
            TabControlDesigner rootModel = TabControlDesigner.FindInstance();
            bool hasRootModel = true;

            var lit_detail = formData.GetVal(ResourceKeys.axer()) as List<ZmHash>;
            if (lit_detail != null && lit_detail.Count > 0)
            {
                var formModelsByName = new Dictionary<string, Tuple<DetailPage, List<BaseDesignModel>>>();
                var billModelsByName = new Dictionary<string, Tuple<ListPage, List<BaseDesignModel>>>();
                foreach (var sub in lit_detail)
                {
                    var detailModel = sub.GetVal(ResourceKeys.axep()) as SysSetForm;
                    ModelHelper.FindInDesignTree(form, new List<BaseDesignModel>(), (baseModel, parents) =>
                    {
                        if (baseModel is DetailPage)
                        {
                            var grid = (DetailPage)baseModel;
                            if (grid.RouteName == detailModel.Name)
                            {
                                ModelHelper.AnyDesignModel(parents, model =>
                                {
                                    if (model is TabControlDesigner)
                                    {
                                        rootModel = model as TabControlDesigner;
                                        hasRootModel = false;
                                        return true;
                                    }
                                    return false;
                                });
                                formModelsByName.Add(grid.RouteName, new Tuple<DetailPage, List<BaseDesignModel>>(grid, parents));
                                return true;
                            }
                        }
                        return false;
                    });
                    ModelHelper.FindInDesignTree(form, new List<BaseDesignModel>(), (baseModel, parents) =>
                    {
                        if (baseModel is ListPage)
                        {
                            var panel = (ListPage)baseModel;
                            if (panel.RouteName == detailModel.Name)
                            {
                                billModelsByName.Add(panel.RouteName, new Tuple<ListPage, List<BaseDesignModel>>(panel, parents));
                                return true;
                            }
                        }
                        return false;
                    });
                }
                // Example: open details A and B, where only A has a DetailPage in the template.
                // A's node receives its ViewHtml template and a sub-tree built one level deeper. B
                // gets a new tab item holding a window and lands in rootModel.
                foreach (var sub in lit_detail)
                {
                    var detailModel = sub.GetVal(ResourceKeys.axep()) as SysSetForm;
                    bool isOpenDetail = sub.GetHashValue(ResourceKeys.axev()).GetBoolValue(ResourceKeys.bjeh());
                    // The non-short-circuit & evaluates both conditions. Details that fail either
                    // one are skipped here but still have their hash entry replaced below.
                    if (detailModel.RunAt == 1 & isOpenDetail)
                    {
                        string listFormula2 = detailModel.ViewHtml;
                        if (formModelsByName.ContainsKey(detailModel.Name))
                        {
                            var tempcol = PageBuilder.FindOrCreateDesign(new List<BaseDesignModel>(), listFormula2, detailModel.Name, false);
                            // Width and height are copied only when the template node's Order
                            // differs from the existing node's Order. The children are replaced in
                            // both cases.
                            if (tempcol.Order != formModelsByName[detailModel.Name].Item1.Order)
                            {
                                formModelsByName[detailModel.Name].Item1.Width = tempcol.Width;
                                formModelsByName[detailModel.Name].Item1.Height = tempcol.Height;
                            }
                            formModelsByName[detailModel.Name].Item1.SetItems(tempcol.Children);

                            var newList = new List<BaseDesignModel>();
                            // Recurses with the detail's own hash, so nested details come from
                            // that hash's detail list. The level goes up by one for each nesting
                            // step.
                            var sub_detail = BuildListPage(pda, sub, detailModel, intLevel + 1, newList);
                            if (billModelsByName.ContainsKey(detailModel.Name))
                            {
                                billModelsByName[detailModel.Name].Item1.SetItems(sub_detail.Children);
                            }
                            else
                            {
                                // Without a matching ListPage, the sub-tree goes into the last
                                // element of the DetailPage's parent chain. That element must be a
                                // ContainerModel2, and nothing is added when the chain is empty.
                                List<BaseDesignModel> easyParent = formModelsByName[detailModel.Name].Item2;
                                if (easyParent.Count > 0)
                                {
                                    ((ContainerModel2)easyParent[easyParent.Count - 1]).Children.Add(sub_detail);
                                }
                            }
                        }
                        else
                        {
                            var vt2 = TabItemDesigner.FindInstance();
                            var ck2 = WindowDesigner.GetWindowDesigner();
                            PageBuilder.AddChildDesign(vt2, ck2, listFormula2, detailModel.Name, detailModel.Alias, false);
                            BuildListPage(pda, sub, detailModel, intLevel + 1, ck2.Children);
                            rootModel.Children.Add(vt2);
                        }
                    }
                    // Replaces the full model with its basic hash only after both passes have used
                    // it, so the serialized hash carries the reduced form.
                    sub.Set(ResourceKeys.axep(), PageBuilder.FormToHashBasic(detailModel));
                }

            }
            // Only a newly created tab control that received tabs is appended, with its Order
            // assigned at that point.
            if (hasRootModel && rootModel.Children.Count > 0)
            {
                rootModel.Order = GetNextId();
                form.Children.Add(rootModel);
            }
            return form;
        }

        /// <summary>
        /// The report counterpart of LoadFormDesign. It sets the report mode in ViewData, resets
        /// ids, and builds centerPart from the stored Keyword layout, or from a default config
        /// container holding an auto list when that layout is short or empty. It then syncs
        /// packages using the report type and returns the report hash.
        /// </summary>
        private ZmHash LoadReportDesign(PageDataAttr pda, SysReportMain formModel, DataRow dr, SysMaster master)
        {
            ViewData[ResourceKeys.brte()] = ResourceKeys.aluc();
            ResetDesignIds(pda);

            string listFormula = formModel.Keyword;
            if (PageBuilder.IsShortOrEmpty(listFormula))
            {
                var sdp = ConfigAttr.GetCached();
                sdp.Order = GetNextId();
                sdp.Title = formModel.Name;
                var vt = AutoListDesignModel.GetInstance();
                vt.Order = GetNextId();
                vt.gridname = sdp.Title;
                sdp.Children.Add(vt);
                // Priority takes the list's Order, and that Order was assigned after the
                // container's own Order.
                sdp.Priority = vt.Order;
                sdp.Rule.StateField.ModeValue = 2;
                sdp.Rule.StateField.Url = ResourceKeys.aqbo();
                pda.info.centerPart.Children.Add(sdp);

            }
            else
            {
                DataListModel wfd = new DataListModel();
                wfd.LoadFromJsonText(listFormula);
                pda.info.centerPart.Children.AddRange(wfd.centerPart.Children);
                pda.datalist = wfd.DataList;
            }
            PageBuilder.SyncDesignPackages(pda.info.centerPart, BillFunctionType.report, formModel);
            return PageBuilder.ReportToHash(formModel);
        }

        /// <summary>
        /// Sets the browser title, search keywords and description to the same text. With null data
        /// nothing changes. The request key equal to the fixed key gets a constant title, and any
        /// other key gets the caption from the hash followed by a suffix.
        /// </summary>
        private void SetSeoTitle(ZmHash v_formData, PageDataAttr pda)
        {
            if (v_formData != null)
            {
                if (GetRequestKey() != ResourceKeys.akfy())
                {
                    string caption = v_formData.GetStringValue(ResourceKeys.brub());
                    pda.seoOptions._templateBrowserTitleData = caption + ResourceKeys.bruc();
                }
                else
                {
                    pda.seoOptions._templateBrowserTitleData = ResourceKeys.brud();
                }
                pda.seoOptions._templateSearchKeywordData = pda.seoOptions._templateBrowserTitleData;
                pda.seoOptions._templateSearchDescData = pda.seoOptions._templateBrowserTitleData;
            }
        }

        /// <summary>
        /// Preview action. LoadPreviewPage must run before RenderPreview, because it assigns pda
        /// through ref and stores the free page in ViewData, where RenderPreview reads it.
        /// </summary>
        public IDesignActionResult colprevdb()
        {
            PageDataAttr pda = null;
            var req = Request;
            LoadPreviewPage(ref pda, req);
            RenderPreview(pda, req);
            ViewData[ResourceKeys.brue()] = pda;
            ViewData[ResourceKeys.brst()] = GetRunKey();
            return this.View();
        }

        /// <summary>
        /// Renders the preview twice, through a FitHtmlRenderer and a FitHtmlGenerator. Each run
        /// executes the free page again. The Vue HTML, after preprocessing, and the attribute and
        /// inner outputs are all taken from the renderer.
        /// </summary>
        private void RenderPreview(PageDataAttr pda, ZmActiveRequest req)
        {
            FitHtmlRenderer fm = new FitHtmlRenderer();
            FitHtmlGenerator fm_upd = new FitHtmlGenerator();
            RenderPreviewWriter(fm, pda, req, true);
            RenderPreviewWriter(fm_upd, pda, req, false);
            var script = fm.CurrentWriter().ToString();
            ViewData[ResourceKeys.bruf()] = PreCompiler.Preprocess(script, DallaRen.LanguageType.WebVueHtml);
            ViewData[ResourceKeys.brug()] = fm.AttrOutput.ToString();
            ViewData[ResourceKeys.bruh()] = fm.InnerOutput.ToString();
        }

        /// <summary>
        /// Runs the stored free page and feeds the result into the writer. The cast is chosen by
        /// isSelect: true needs a FitHtmlRenderer and false needs a FitHtmlGenerator, otherwise the
        /// cast throws. The writer then generates table HTML from pda.
        /// </summary>
        private void RenderPreviewWriter(HtmlPageWriter factory, PageDataAttr pda, ZmActiveRequest req, bool isSelect)
        {
            // Reads the free page that LoadPreviewPage stored. If the key is absent, as gives
            // null.
            var sys = ViewData[ResourceKeys.brui()] as SysFreePage;
            string mysql = FormularForm.ExecuteFreePage(req, sys);
            if (isSelect)
            {
                ((FitHtmlRenderer)factory).RenderFromJson(mysql);
            }
            else
            {
                ((FitHtmlGenerator)factory).LoadJsonHash(mysql);
            }
            factory.TableAttr_GenHtml(pda);
        }

        /// <summary>
        /// Loads the free page and its master for the preview and fills a new PageDataAttr, which
        /// is handed back through pda. It uses PageBuilder.LoadMaster directly, so the master's
        /// fields are not serialized into ViewData as they are in LoadMasterData. A missing page or
        /// master throws with the request key.
        /// </summary>
        private void LoadPreviewPage(ref PageDataAttr pda, ZmActiveRequest req)
        {
            var context = HttpContext;
            req.HttpMethod = context.Request.HttpMethod;
            StringBuilder sb = new StringBuilder();
            PageDataAttr op = new PageDataAttr();
            var listModel = PageBuilder.FindFreePage(GetRequestKey(), req.RouteData);
            if (listModel == null)
            {
                throw new Exception(ResourceKeys.brtc() + GetRequestKey().ToString());
            }
            // Stored for RenderPreviewWriter, which reads it back under the same key.
            ViewData[ResourceKeys.brui()] = listModel;
            var formModel = PageBuilder.LoadMaster(defaultKey, listModel.PageCode2, ref sb);
            if (formModel == null)
            {
                throw new Exception(ResourceKeys.brtt() + GetRequestKey().ToString());
            }
            op.Controller = ResourceKeys.ahyn();
            op._colId = GetRequestKey();
            op.PageSize = 0;
            PageBuilder.LoadDesignDataForPage(op, listModel, formModel, true);
            pda = op;
            SetSeoTitle(null, pda);
            ViewData[ResourceKeys.brtk()] = op.seoOptions.ToJsonText();
            ViewData[ResourceKeys.brtm()] = ((BaseAttr)op.info).ToJsonText();
        }

        #region 工具方法
        /// <summary>
        /// Parameterless constructor with no setup of its own.
        /// </summary>
        public DesignController()
        {
        }
        #endregion
    }
    /// <summary>
    /// Base for design controllers. It holds the context and a per-instance ViewData dictionary,
    /// and builds the result objects returned by actions.
    /// </summary>
    public class DesignControllerBase
    {
        private ZmActiveContext contextQ;
        /// <summary>
        /// Returns a view result whose Model stays null.
        /// </summary>
        public virtual DesignViewResult View()
        {
            return new DesignViewResult();
        }

        public virtual DesignViewResult View(object model)
        {
            return new DesignViewResult { Model = model };
        }

        public virtual RedirectDesignResult Redirect(string redirectPath)
        {
            return new RedirectDesignResult { RedirectPath = redirectPath };
        }

        /// <summary>
        /// minType defaults to null, so a result built without it has no content type set.
        /// </summary>
        public virtual DesignContentResult Content(string val, string minType = null)
        {
            return new DesignContentResult() { Content = val, ContentType = minType };
        }

        /// <summary>
        /// Reads through HttpContext, so it throws a NullReferenceException when no context has
        /// been assigned.
        /// </summary>
        public ZmActiveRequest Request
        {
            get
            {
                return HttpContext.Request;
            }
        }

        public ZmActiveContext HttpContext
        {
            get
            {
                return contextQ;
            }
            set
            {
                contextQ = value;
            }
        }

        /// <summary>
        /// A new dictionary per instance; an action and the helpers it calls share it.
        /// </summary>
        public Dictionary<string, object> ViewData = new Dictionary<string, object>();
    }
    /// <summary>
    /// Content results can have their values set only from inside this assembly, because the
    /// setters are internal. Content() sets them through an object initializer.
    /// </summary>
    public class DesignContentResult : IDesignActionResult
    {
        private string contentTypeQ;
        private string contentQ;
        public string ContentType
        {
            get { return contentTypeQ; }
            internal set { contentTypeQ = value; }
        }
        public string Content
        {
            get { return contentQ; }
            internal set { contentQ = value; }
        }
    }
    public class EmptyDesignResult : IDesignActionResult
    {

    }
    public class DesignViewResult : IDesignActionResult
    {
        /// <summary>
        /// Backing field for Model; null unless a model is passed to View(object).
        /// </summary>
        private object modelSetQ;
        public object Model
        {
            get
            {
                return modelSetQ;
            }
            set
            {
                modelSetQ = value;
            }
        }
    }
    public class RedirectDesignResult : IDesignActionResult
    {
        /// <summary>
        /// Target path set by Redirect.
        /// </summary>
        private string pathQ;
        public string RedirectPath
        {
            get
            {
                return pathQ;
            }
            set
            {
                pathQ = value;
            }
        }
    }
    /// <summary>
    /// 设计模式参数attr
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    public sealed class DesignControllerAttribute : Attribute
    {
        /// <summary>
        /// Route path given to the constructor; null when omitted. Instances can be repeated on a
        /// target and are not inherited.
        /// </summary>
        private readonly string nowPathSet;

        public DesignControllerAttribute(string routePath = null)
        {
            this.nowPathSet = routePath;
        }

        public string RoutePath
        {
            get { return nowPathSet; }
        }
    }
    /// <summary>
    /// ROUTE参数attr
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    public sealed class DesignRouteAttribute : Attribute
    {
        private readonly string routePathAttrQ;

        /// <summary>
        /// routePath defaults to null. This class shows the same repeatable, non-inherited usage as
        /// DesignControllerAttribute.
        /// </summary>
        public DesignRouteAttribute(string routePath = null)
        {
            this.routePathAttrQ = routePath;
        }

        public string RoutePath
        {
            get { return routePathAttrQ; }
        }
    }
    /// <summary>
    /// FromBody参数attr
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    public sealed class DesignFromBodyAttribute : Attribute
    {
        /// <summary>
        /// Marker attribute with no data; only its presence matters.
        /// </summary>
        public DesignFromBodyAttribute()
        {
        }
    }
    /// <summary>
    /// HttpPost参数attr
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    public sealed class DesignHttpPostAttribute : Attribute
    {
        /// <summary>
        /// Marker attribute with no data; only its presence matters.
        /// </summary>
        public DesignHttpPostAttribute()
        {
        }
    }
}
