/*
 * Renders the edit page for a report definition. The server-side code reads the edit type, record
 * id, start tab and defaults from ViewData. It then writes a Scripts section and the page body as
 * a sequence of literal chunks mixed with values, so the order of the calls is the order of the
 * output. The Scripts section holds shared editor blocks, styles, the iframe dialog callbacks and
 * one Vue instance whose data is seeded from ViewData. The body holds the Element UI markup that
 * binds to that instance's formData, fixParamList and fieldList. The instance loads an existing
 * record or fills defaults for a new one, keeps a baseline of the SQL-related fields, and on save
 * either validates and posts formData or hands it to a parent frame.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using QuanoTec.Util;
using QuanoTec.Sys;
using QuanoTec.Sys.Resources;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// View class for the report editor. It keeps no state of its own, and all of its output comes
    /// from ExecuteAsync writing through the base class's Write, WriteLiteral, PartialView and
    /// DefineSection.
    /// </summary>
    public class Report_ReportEdit : RazorViewBase<dynamic>
    {
        /// <summary>
        /// Writes the page in a fixed order: page metadata and Layout, the Scripts section, the top
        /// button row, the tabbed form, the bottom button row, a shared bottom block and three
        /// dialog shells. The markup and the page script refer to each other by name (formData,
        /// fieldList and the handler method names), so renaming something on one side means
        /// renaming it on the other. Nothing in the method awaits.
        /// </summary>
        public async override Task ExecuteAsync()
        {
            // `as string` yields null when a key is missing or holds a non-string value. Each
            // later use falls back on null or empty: edtype becomes "add" in the page script, and
            // an empty id gives an empty billId.
            string edtype = ViewData["edtype"] as string;
            // The record key. It becomes billId in the page script, and in edit mode fillData
            // either takes window.parent._editMainData (inside an iframe, where fixParamList stays
            // empty) or loads the record through zmutil.fillData into formData, fixParamList,
            // fieldList and the package-fun editor. Both paths end with setCtrStatus. At save,
            // doSaveCore copies billId into data.SNO.
            string id = ViewData["id"] as string;
            // Must match one of the tab pane names written below: id_base, id_datasource, id_adv,
            // id_stype, id_config, id_event, id_pagescript, id_rptdesign or id_package_fun. Every
            // pane except id_base also requires isNotAdd, so only id_base is usable while adding.
            string tab= ViewData["tab"] as string;

            // MakeTitleByEditType receives edtype exactly as read here, so a null edtype reaches
            // it, even though the page script later treats an empty value as add.
            ViewData["Title"] = Html.MakeTitleByEditType(edtype, "报表");
            // These keys are set before any output is written, so anything rendered later that
            // reads ViewData sees them.
            ViewData["MenuKey"] = "Report";
            // The same key the page script keeps as typeKey and sends to zmutil.fillData,
            // zmutil.checkAllScript, zmutil.doSave, genlisthtml, parseSqlScript and
            // doGenBySqlProcessType. doReName writes it into its URL as a fixed string.
            ViewData["typekey"] = "SysReportMain";

            ViewData["pageKey"] = "Report";
            // Wraps the body in the shared manage layout. The Scripts section defined below is
            // handed to that layout by name.
            Layout = "../Shared/_Manage.cshtml";

            // CultureTag picks the language for every Lang.GetString call below, covering form
            // labels and the validation messages inside formRules.
            string CultureTag = ViewData["CultureTag"] as string;
            // DefaultAppNo and DefaultCategoryNo are used only in add mode, where mounted copies
            // them into AppNO and Category of the new record. An empty value is written as an
            // empty string.
            string DefaultAppNo = ViewData["DefaultAppNo"] as string;
            string DefaultCategoryNo = ViewData["DefaultCategoryNo"] as string;
            WriteLiteral("\r\n");

    #region Scripts
        // Everything written inside this delegate goes to the Scripts section, not to the body.
        // Order matters: the page script at the end of the section calls helpers such as
        // ManageVue, PageFormCommon, ReportListCommon, ctrDlgExtData, ctrDlgExtMethod and
        // ctrDlgFrameReady, and the shared blocks written first come before it on the page.
        DefineSection("Scripts",async delegate() {
            WriteLiteral("\r\n  \r\n    ");

    #region  
    // Each PartialView call writes one shared block at this point of the section. The blocks are
    // kept ahead of the page script, so whatever they put on the page already exists when that
    // script's top-level code runs.
    PartialView<Shared_ScriptEditor>(new Shared_ScriptEditor());
    #endregion
    WriteLiteral("\r\n    ");

    #region Flow
    PartialView<Shared_FlowEditor>(new Shared_FlowEditor());
    #endregion
    WriteLiteral("\r\n    ");

    #region Class
    PartialView<Shared_ClassEditor>(new Shared_ClassEditor());
    #endregion
    WriteLiteral("\r\n    ");

    #region CtrSelect
    // The matching Shared_CtrSelectBottom block is written into the body after the bottom button
    // row, just before the dialogs.
    PartialView<Shared_CtrSelectScript>(new Shared_CtrSelectScript());
    #endregion
    WriteLiteral("\r\n    ");

    #region PageConfig
    // The config tab's page-config-editor is referenced as pageConfig, and doSaveCore calls its
    // checkData when the record is not new.
    PartialView<Shared_PageConfigEditor>(new Shared_PageConfigEditor());
    #endregion
    WriteLiteral("\r\n\r\n    ");

    #region OpCondition
    // The advanced tab holds three bool-condition-editor elements. Each is wired to
    // listConditionsSetVariable to get its variable list.
    PartialView<Shared_BoolConditionEditor>(new Shared_BoolConditionEditor());
    #endregion
    WriteLiteral("\r\n    ");

    #region PageFormCommon  和表单对象共享的部分
    // The page script's options pass through the PageFormCommon wrapper, and the base tab includes
    // the Shared_PageFormCommon markup block between the category and master fields.
    PartialView<Shared_PageFormCommonScript>(new Shared_PageFormCommonScript());
    #endregion
    WriteLiteral("\r\n    ");

    #region ReportListCommon
    // ReportListCommon is the innermost wrapper around the page script's options object. mounted
    // calls reportListMounted in both add and edit mode.
    PartialView<Shared_ReportListCommonScript>(new Shared_ReportListCommonScript());
    #endregion
    WriteLiteral("\r\n\r\n    ");

    #region parameter Op FixFlow
    // The server-flow tab places a fix-flow-editor bound to listNodeConfig. That value starts as
    // an empty object and the page script never reassigns it.
    PartialView<Shared_FixFlowEditor>(new Shared_FixFlowEditor());
    #endregion
    WriteLiteral("\r\n    ");

    #region NamePackage

    // The server-flow tab's name-package-editor binds formData.NamePackage, which starts as an
    // empty string for a new record.
    PartialView<Shared_NamePackageEditor>(new Shared_NamePackageEditor());

    #endregion
    WriteLiteral("\r\n    ");

    #region RawCodeEditor

    // The raw-code-editor markup is written only when Html.SupportNativeScript(ViewData) is true.
    // This block is written in either case.
    PartialView<Shared_RawCodeEditor>(new Shared_RawCodeEditor());

    #endregion
    WriteLiteral("\r\n    ");

    #region BillCodeConfigSet

    // The bill-code-config-editor in the base tab appears only when BillCodeType is 7. It receives
    // DbSNO and MainTable and writes a chosen table back through billCodeMtablechanged.
    PartialView<Shared_BillCodeConfigSetEditor>(new Shared_BillCodeConfigSetEditor());

    #endregion
    WriteLiteral("\r\n\r\n    ");

    #region PackageFun
    // The package-fun-editor on the extension tab has ref packageFun and receives ftypes and
    // packageFunConfig. fillData loads PackageFuns into it and doSaveCore asks it to write into
    // the save data. Both first check that the ref and the method exist, because that tab is
    // absent in add mode and inside an iframe.
    PartialView<Shared_PackageFunEditor>(new Shared_PackageFunEditor());
    #endregion

    #region  style
    // CSS for the fixed-parameter table and the button rows. data-type-cell-item and
    // cell-inline-block put the small label and input pairs side by side. select-key-type is the
    // 100px class given to the output-type select. frame-min-select sets the 25px height of the
    // native selects. hflex-row and hflex-row-btn line up the query-setup, multi-db and generate
    // buttons with a 20px gap.
    WriteLiteral("""

		<style type="text/css">
            .data-type-cell-item{
                display:inline-block;
            }
            .data-type-cell-input{
                width:30px;
            }
            .cell-inline-block{
                  display:inline-block;
            }
            .select-key-type{
                width:100px;
            }
            .frame-min-select{
                height:25px;
                line-height:25px;
            }

        .hflex-row{
            display:flex;
            flex-direction:row;
            align-items:center;
        }

        .hflex-row-btn {
           margin-left:20px;
        }
    </style>

""");
    #endregion  

    #region  CallSet
    // Opens the script element that stays open until the literal ending with window.saveIsOkAsyn,
    // so every chunk between them is JavaScript. Each dialog object has a fixed key, and the same
    // key goes into that dialog's iframe URL as popupID. The child window reports back through
    // window.frameReady(key, window) and window.frameReturnData(key, data), as this page itself
    // does in mounted when it is the child. The matching object stores dlgWindow and dlgRetData
    // for the OK handler. Unmatched keys fall through to ctrDlgFrameReady and
    // ctrDlgFrameReturnData, so these three keys must differ from the keys those handle.
    WriteLiteral("""
    <script type="text/javascript">

            var fieldEditDlgData = {
                key: 25
            };
                    var dbMutiSqlDlgData={
                       key:35
                   };

                              var dbSetDlgData={
                       key:65
                   };
             window.frameReady = function (key, window) {
                if (key == fieldEditDlgData.key) {
                    fieldEditDlgData.dlgWindow = window;
                }
                          else  if (key == dbMutiSqlDlgData.key) {
                            dbMutiSqlDlgData.dlgWindow=window;
                       }
                               else   if (key == dbSetDlgData.key) {
                            dbSetDlgData.dlgWindow=window;
                       }
                       else if (ctrDlgFrameReady(key, window)) { 
               }
            };
             window.frameReturnData = function (key, data) {
                    if (key == fieldEditDlgData.key) {
                        fieldEditDlgData.dlgRetData = data;
                    }
                             else  if (key == dbMutiSqlDlgData.key) {
                            dbMutiSqlDlgData.dlgRetData=data;
                       }
                               else   if (key == dbSetDlgData.key) {
                            dbSetDlgData.dlgRetData=data;
                       }
                  else if (ctrDlgFrameReturnData(key, data) ) { 
           
               }
             };
""");
    #endregion
    #region myVue
    // Builds the single Vue instance kept in the global myVue. The options object is wrapped by
    // ReportListCommon, then PageFormCommon, then ManageVue. data() passes its object through
    // ctrDlgExtData, and methods pass through ctrDlgExtMethod. The server values written next
    // become properties of that data object, so each Write must produce a valid JavaScript literal
    // for its slot.
    WriteLiteral("""


        var myVue = ManageVue(PageFormCommon(ReportListCommon({
  data() {
                return ctrDlgExtData({
                    popupID: 
""");
            // popupID is written without quotes, so it has to be a number. isInIframe is 1*popupID
            // > 0. When true, mounted hides the frame parts and calls
            // window.parent.frameReady(popupID, window), fillData reads the parent's
            // _editMainData, and the extension tab is not rendered. A popupID of 0 keeps the
            // normal page.
            Write(ViewData["popupID"]);
            WriteLiteral(",\r\n            edtype: \"");
            // An empty or missing edtype becomes "add", and any other value passes through. The
            // page script only distinguishes "add" (defaults, editable Name, only the base tab)
            // from everything else (load by billId, all tabs). The server-side button rows
            // separately test for "detail".
            Write(String.IsNullOrEmpty(edtype)?"add":edtype);
            WriteLiteral("\",\r\n            billId: \"");
            // billId is an empty string for a new record. It also becomes PNO of each fixed
            // parameter created by createDefaultItem, and it is the id in every load, print,
            // operate, condition and dependency URL.
            Write(String.IsNullOrEmpty(id)?"":id);
            WriteLiteral("\",\r\n                    packageFunConfig: ");
            // Written raw, so ViewData must hold ready JavaScript such as JSON. It reaches
            // package-fun-editor as pfcfg.
            Write(Html.Raw(ViewData["packageFunConfig"]));
            // Fixed parameters start collapsed and both lists start empty. fillData replaces
            // fieldList, and fixParamList outside an iframe, with the loaded record's Fields and
            // FixParams.
            WriteLiteral(",\r\n                    fixParmShow:false,\r\n            fixParamList:[],\r\n                    fieldList: [],\r\n                 fixParamTypeOptions: ");
            // GetDataValueLabelList output is written raw, and the templates read it as an array
            // of items with value and label. This one feeds the mapping-type select of each
            // fixed-parameter row.
            Write(Html.Raw(Html.GetDataValueLabelList(PickListUtil.FixParam_FixParamType)));
            WriteLiteral(",\r\n                 inPutTypeOptions: ");
            // Not shown directly: inPutTypeCalcOptions filters this list per row by mapping type.
            Write(Html.Raw(Html.GetDataValueLabelList(PickListUtil.FixParam_ParamInPutType)));
            WriteLiteral(",\r\n                 outPutTypeTypeOptions: ");
            // Output-type choices from the same pick list the output column's server-built select
            // uses.
            Write(Html.Raw(Html.GetDataValueLabelList(PickListUtil.FixParam_ParamOutPutType)));
            WriteLiteral(",\r\n                    commonDateTimeValueOptions: ");
            // Date and time default choices. beginEndDateTimeValueOptions narrows them for DateVal
            // and DateRange rows and returns them whole for other date types.
            Write(Html.Raw(Html.GetDataValueLabelList(PickListUtil.Sys_CommonDateTimeValue)));
            WriteLiteral(",\r\n            masterInfo: ");
            // masterInfo and categoryInfo are raw JSON grouped by terminal. optionsMaster and
            // optionsCategory walk them with for-in and return the Val list of the first entry
            // whose AppNO equals formData.AppNO, or an empty list when none matches. Changing
            // AppNO therefore changes the choices of both selects.
            Write(Html.Raw(ViewData["MasterDataValueString"]));
            WriteLiteral(",\r\n            categoryInfo: ");
            Write(Html.Raw(ViewData["CategoryStringList"]));
            WriteLiteral(",\r\n                    menuInfo: ");
            Write(Html.Raw(ViewData["MenuStringList"]));
            WriteLiteral(",\r\n                    conditionRelationOptions: ");
            // Relation choices for fixed parameters whose output is Conditions.
            // conditionRelationTypeOptions keeps only those valid for the row's mapping type.
            Write(Html.Raw(Html.GetDataValueLabelList(PickListUtil.Relation)));
            WriteLiteral(",\r\n                    plAllPickLists: ");
            // The cast needs PlAllPickLists to be a string[,] or null; any other type throws
            // InvalidCastException while rendering. The list backs the dictionary select shown for
            // PickList and PickListNum rows.
            Write(Html.Raw(Html.GetDataValueLabelList((string [,])ViewData["PlAllPickLists"])));
            // preId is the id prefix SelectTableChanged puts before RefPropNo and the row index to
            // find a select, giving id_RefPropNo3 for row 3. That call rebuilds the select from
            // SysSetTable columns: each key is column part 0, each label is parts 1 and 2 joined.
            // afterSwapItems reruns it for rows whose PropType is Collection.
            WriteLiteral(",\r\n            preId: \"id_\",\r\n            activeTabName: \"");
            // Falls back to id_base, the name of the basic pane, when no tab is given.
            Write(String.IsNullOrEmpty(tab)?"id_base":tab);
            WriteLiteral("\",\r\n            DefaultAppNo: \"");
            // An empty DefaultAppNo is written as an empty string. Only the add branch of mounted
            // reads it, as the new AppNO.
            Write(String.IsNullOrEmpty(DefaultAppNo)?"":DefaultAppNo);
            WriteLiteral("\",\r\n            DefaultCategoryNo: \"");
            // Same handling for the default category, which becomes Category of a new record.
            Write(String.IsNullOrEmpty(DefaultCategoryNo)?"":DefaultCategoryNo);
            // Closes the default-category string and continues the data object. orgData is the
            // baseline that setCtrStatus copies from formData right after a record is loaded or
            // defaulted, and sqlProcessTypeAlertMsg compares against it. Each dialog has a src and
            // an active flag: setting src loads its iframe, and setting active shows the
            // el-dialog. formRules is keyed by form-item prop names and is checked by
            // this.$refs.formData.validate in doSaveCore.
            WriteLiteral("""
",
            formData: {},
                    //修改前的数据内容
                    orgData: {
                                SourceType:0,
                                SqlScript:"",
                                SqlProcessType:"none",
                                SqlFlowScript:"",
                                MutiDbScript:""
                    },
                    fieldEditDlgSrc: "",
                    fieldEditDlgActive: false,
                                dbMutiSqlDlgSrc: "",
                    dbMutiSqlDlgActive: false,
                              dbSetDlgSrc: "",
                    dbSetDlgActive: false,
            listNodeConfig: {},
            formRules: {
                Name: [{ required: true, trigger: 'blur', message: '
""");
            // The localized field name is placed inside single-quoted JavaScript message strings,
            // here and in the rules below. Name must be present, pass zmutil.keyStrValidator and
            // be at most 50 characters.
            Write(Lang.GetString(CultureTag, "_Name"));
            WriteLiteral(" 不能为空' },\r\n                { trigger: 'blur', validator: zmutil.keyStrValidator },\r\n                { trigger: 'blur', max: 50, message: '");
            Write(Lang.GetString(CultureTag, "_Name"));
            WriteLiteral(" 长度不能大于50' }],\r\n\r\n                AppNO: [{ required: true, trigger: 'blur', message: '角色终端不能为空' }],\r\n                Alias: [{ required: true, trigger: 'blur', message: '别名(标题)不能为空' }, { trigger: 'blur', max: 25, message: '");
            // AppNO, Alias, Category and MasterNO are required, and Alias is capped at 25
            // characters. The MasterNO form item is only rendered when isPageControl is false, and
            // reportTypeChanged empties MasterNO for component and window types.
            Write(Lang.GetString(CultureTag, "_Alias"));
            WriteLiteral(" 长度不能大于25' }],\r\n                Category: [{ required: true, trigger: 'blur', message: '业务类别不能为空' }],\r\n                MasterNO: [{ required: true, trigger: 'blur', message: '默认模板不能为空' }],\r\n                Height: [{ trigger: 'blur', validator: zmutil.intValidator }],\r\n                Remark: [{ trigger: 'blur', max: 1800, message: '");
            // Height is a text input, so it is checked with zmutil.intValidator. Remark is capped
            // at 1800 characters.
            Write(Lang.GetString(CultureTag, "_Remark"));
            WriteLiteral(" 长度不能大于1800' }],\r\n                SqlParameter: [{ trigger: 'blur', max: 1000, message: '");
            // SqlParameter is capped at 1000 characters.
            Write(Lang.GetString(CultureTag, "_Sql_Parameter"));
            // Finishes formRules and adds static data. ftypes lists the ten extension categories
            // (title, stype, ftype) handed to package-fun-editor, typeKey repeats SysReportMain,
            // and parametersOnListDataEnd names four parameters. mounted then runs. Inside an
            // iframe it hides the frame parts and registers with the parent. In edit mode it calls
            // fillData and zmutil.checkAllScript. In add mode it builds formData from
            // setFormDataCommon and the defaults that follow, starting with DbSNO.
            WriteLiteral("""
 长度不能大于1000' }]
            },
                    ftypes:[{
                        title: "样式",
                        stype: "ListCss",
                        ftype: "CssData",
                        items:[]
                    }, {
                        title: "页面加载时",
                        stype: "ClientOnLoadScript",
                        ftype: "JsFlow",
                        items: []
                    }, {
                        title: "页面数据",
                        stype: "ClientJsData",
                        ftype: "JsData",
                        items: []
                    }, {
                        title: "页面方法",
                        stype: "ClientJsMethods",
                        ftype: "JsMethods",
                        items: []
                    }, {
                        title: "后台类扩展",
                        stype: "ServerScriptMethods",
                        ftype: "ScriptMethods",
                        items: []
                    }, {
                        title: "后台开始载入时",
                        stype: "ServerBeginLoadScript",
                        ftype: "ScriptFlow",
                        items: []
                    }, {
                        title: "后台载入完成时",
                        stype: "ServerAfterLoadScript",
                        ftype: "ScriptFlow",
                        items: []
                    }, {
                        title: "功能扩展组件",
                        stype: "DesignConfig",
                        ftype: "DesignConfig",
                        items: []
                    }, {
                        title: "后台切入操作",
                        stype: "ServerCutInScript",
                        ftype: "ScriptFlow",
                        items: []
                    }, {
                        title: "前端切入操作",
                        stype: "ClientCutInScript",
                        ftype: "JsFlow",
                        items: []
                    }
                    ],
            typeKey: "SysReportMain",
            parametersOnListDataEnd: [{
                name: "conditions",
                type: "ZmQueryConditionList"
            }, {
                name: "sorter",
                type: "ZmSorter"
            }
                , {
                name: "retMsg",
                type: "ZmPageData<ZmHash>"
            }
                ,
            {
                name: "pager",
                type: "ZmPager"
            }
            ]



        });

  },


						mounted(){
							

		var that=this;


                            var mytest = "str";
                            for (var fun in mytest.Prototype) { 
                                console.log(fun);
                                console.log(mytest.Prototype[fun]);
                            }
                               console.log(mytest);


                if (that.isInIframe) {
                    //隐藏框架的上 左 下
                      that.hideFrameDiv();

                    window.parent.frameReady(that.popupID, window);
                }
			
            if(that.edtype!="add"){
                that.fillData(that.billId);
                    zmutil.checkAllScript(that.typeKey, that.billId, 1, "index");
            }
			else{
                    this.formData = that.setFormDataCommon({
		"DbSNO": "
""");
            // A new record starts on the first database of PlAllDatabases, the same array the
            // database select lists. The cast needs a string[,] value.
            Write(Html.GetSelectFirstKey((string [,])ViewData["PlAllDatabases"]));
            // Remaining add-mode defaults, including SourceType 0, SqlProcessType none, Height
            // 200, SupportFun 1 and ReportType Default. When optionsMaster is not empty,
            // getManageMaster then picks the first master whose masterType is Manage, or the first
            // master otherwise, and masterNOChangedByInfo copies its generateType into
            // GenerateType on the next tick. setCtrStatus records the baseline, and
            // reportListMounted runs in both modes. The same literal holds every computed property
            // and method, then exposes window.saveIsOkAsyn so a parent page can run doSaveCore
            // with a callback and close the script element.
            WriteLiteral("""
",
		"Name": "",
		"Acv": true,
		"IsSys": false,
		"SqlScript": "",
		"SqlParameter": "",
		"OnPreLoad": "",
		"OnRenderCr": "",
		"ReportHeadHtml": "",
		"ReportEndHtml": "",
		"PageHeadHtml": "",
		"PageEndHtml": "",
		"OrderInfo": "",
		"CustomItemHeadHtml": "",
		"DealRequest": "",
		"ListHtml": "",
		"ListHtmlType": 0,
		"OnListDataStart": "",
		"OnListDataEnd": "",
		"ListPageConfigs": "",
		"ListPageDatas": "",
		"ListPageEvents": "",
            "LisPageComputed": "",
		"ListPageMethods": "",
		"ListPageAfterLoadData": "",
		"ListPageBegin": "",
		"ListPageLoadStart": "",
		"ListPageLoadEnd": "",
		"ListPageReady": "",
		"ListPageShow": "",
		"ListPageUnload": "",
		"ListPagePullDownRefresh": "",
		"ListPageReachBottom": "",
		"ListPageShareAppMessage": "",
		"ListPageStyles": "",
		"ListPageObservers": "",
		"AppNO": that.DefaultAppNo,
		"Category": that.DefaultCategoryNo,
		"SupportFun": 1,
		"DesignType": "OnLine",
		"ViewCodeType": "VueClient",
		"GenerateType": "SinglePage",
		"MasterNO": "",
		"CustomItemHtml": "",
		"Remark": "",
        "TestParam": "",
                        FixParams:[],
            "Alias": "",
		"LayoutType": "Full",
                        "ReportType":"Default",
                        "RefColSno": '',
                        "RefColValue": '',
                        "KeyColValue": '',
                        "RowConfig": '',
                        "ColConfig": '',
                        "DimensionConfig": '',
                        "AllMetricsInfo": '',
                        "AllDimensionInfo": '',
                        "HasAttachSource": 0,
                        "AttachSourceName": '',
                        "AttachSourceScript": '',
                        "AttachSourceConfig": '',
                        "AttachSourceViewConfig": '',
                        "ColOne": '',
                        "ColTwo": '',
                        "ColThree": '',
                        "RefPicklist": '',
                        "AttachSourceType": 0,
                        "SourceType": 0,
                        "ShowOperator": 0,
                        "ReserveType": 0,
                        "AttachSourceFields": '',
                        "SourceMappings": '',
                        "SourceMappingScript": '',
                        "DataFun": 0,
                        "DataFunCfg": '',
                        "BillCodeType": 0,
                        "DataSource": '',
		                "Height": 200,
                        "MainTable": '',
                        "BillCodeConfig": '',
                        "ReserveText": '',
                        "NativeScript": '',
                        "BillCodeField": '',
                        "NamePackage": "",
                        "IgnorePointId": 0,
                        "ListScrollerType": 0,
                        "ListPageHide": '',
                        "LoadAllType": 0,
                        "ListTopConditions": '',
                        "GridOpConditions": '',
                        "ListAfterSetDataScript": '',
                        "PopUpType": 0,
                        "ListAdvSearchConfirmScript": '',
                        "GridFootConditions": '',
                        "ListAfterGenSearchScript": '',
                        "ListTopBarType": 0,
                        "ListMutiSelectType":"None",
                        "GridFootOpText": '',
                        "ListPageChangedBegin": '',
                        "ListPageChangedRow": '',
                        "ListPageChangedEnd": '',
                        "HeadTopScriptBegin": '',
                        "OnListDataRow": '',
                        "GridFootFirstTextType": 0,
                                "SqlProcessType":"none",
                        "GridFootCheckText": '',
                                "SqlFlowScript":'',
                                "MutiDbScript":'',
                                "AfterBuildSql":'',
                                        "AttachSourceProcessType":"none",
                                "AttachSourceFlowScript":'',
                                "AttachSourceMutiScript":'',
                                "AttachSourceAfterSql":'',
                                        "ListMutiSelectLockedField":0,
                                "ListGridOpLockedField":0,
                                "ListGridOpPosition":0,
                                "ListMutiSelectConfig":'',
                                "ListGridOpConfig":''
                });
                if (that.optionsMaster.length > 0) {
                    var masterInfofirst = that.getManageMaster(that.optionsMaster);
                     that.formData.MasterNO=masterInfofirst.value;
                     that.masterNOChangedByInfo(masterInfofirst);
                }
				that.setCtrStatus();
			}
                that.reportListMounted();
						}
						,
			
  computed: {
                             sqlProcessTypeAlertMsg: function () {
                                       var that = this;
                                        if(that.showSqlProcessType&&(that.formData.SqlProcessType == "genComScript"||that.formData.SqlProcessType == "genMutiSqls")){
                                                               var SourceTypeChanged= that.orgData.SourceType!=that.formData.SourceType;
                                                               var SqlScriptChanged=that.orgData.SqlScript!=that.formData.SqlScript;
                                                               if(SourceTypeChanged||SqlScriptChanged){
                                                                    console.log("changed");
                                                                    if(that.formData.SqlProcessType == "genComScript"&&that.orgData.SqlFlowScript==that.formData.SqlFlowScript){
                                                                               return  "当前多数据库兼容设置为通用脚本，对数据源类型和内容的相关修改需要检查通用脚本的内容是否需要修改";
                                                                    }
                                                                     else     if(that.formData.SqlProcessType == "genMutiSqls"&&that.orgData.MutiDbScript==that.formData.MutiDbScript){
                                                                                       return  "当前多数据库兼容设置为为多数据库生成sql，对数据源类型和内容的相关修改需要检查多数据库sql的内容是否需要修改";
                                                                       }
                                                                }
                                         }
                                       return  "";
                            },
                           sqlProcessTypeAlertShow: function () {
                                   var that = this;
                                   if(that.sqlProcessTypeAlertMsg){
                                          return  true;
                                      }
                                    return  false;
                                    },
               showSqlProcessType:function () {
                                       var that = this;
                                       if(that.formData.SourceType==0||that.formData.SourceType==1){
                                           return  true;
                                       }
                                       return  false;
                },
               dbQueryHasValue: function () {
                               var that = this;
                               if(that.formData.SourceType==3||that.formData.SourceType==1){
                                     var sqlScript=that.formData.SqlScript;
                                     var splitStr="|_|__|_|";
                                   if(sqlScript&&sqlScript.indexOf(splitStr)>0){
                                        return  true;
                                    }
                               }
                               return  false;
                    },
                   dbQuerySqlTips: function () {
                       var that = this;
                               if(that.formData.SourceType==3||that.formData.SourceType==1){
                                           var sqlScript=that.formData.SqlScript;
                                           var splitStr="|_|__|_|";
                                           if(sqlScript&&sqlScript.indexOf(splitStr)>0){
                                                               var list=sqlScript.split(splitStr);
                                                                       return list[0];

                                            }
                                       }
                       return  "未设置，可以点击本按钮创建默认的设置";
                   },
                    dbQuerySqlBtnText: function () {
                        var that = this;
                                return that.dbQueryHasValue? "修改" : "创建";
                   },
                   // 控制显示的内容
                        parametersList: function () {
                            var that = this;
                            return function (value) {
                          var PageDataEntityClassName="ZmHash";
                           var parameterList =[{
                                        name: "conditions",
                                        type: "ZmQueryConditionList"
                                    }, {
                                        name: "sorter",
                                        type: "ZmSorter"
                                    }
                                      , {
                                        name: "retMsg",
                                        type: "ZmPageData<" + PageDataEntityClassName + ">"
                                    }
                                        ,
                                    {
                                        name: "pager",
                                        type: "ZmPager"
                                    },
                                   {
                                         name: "curDb",
                                          type: "BaseProvider",
                                          label: "数据库提供者",
                                          note: "当前数据库连接的提供者"
                                   },
                                           {
                                                    name: "cmdParamlist",
                                                    type: "TalreViaParamList"
                                             }
                                        ];
                           return parameterList;
                            }
                        },
           commonScriptHasValue: function () {
                        var that = this;
                      if(that.formData.SqlProcessType == "genComScript"&&that.formData.SqlFlowScript){
                                 return true;
                        }
                        return false;
                   },
            mutiDbScriptValue: function () {
                        var that = this;
                        if(that.formData.SqlProcessType == "genMutiSqls"){
                                      var splitStr="|_|__|_|";
                                        var mutiDbScript=that.formData.MutiDbScript;
                                        if(mutiDbScript&&mutiDbScript.indexOf(splitStr)>-1){
                                           var list=mutiDbScript.split(splitStr);
                                                   return list[0];
                                        }

                        }
                        return "";
                   },
           mutiSqlHasValue: function () {
                var that = this;
                        if(that.mutiDbScriptValue){
                         return true;
                }
                return false;
           },
           mutiSqlTips: function () {
               var that = this;
               if (that.mutiDbScriptValue) {
                     return "已经设置:" + that.mutiDbScriptValue;
               }
               return  "未设置，可以点击上方按钮自动创建默认的设置";
           },
           mutiSqlSetBtnText: function () {
               var that = this;
               return that.mutiSqlHasValue? "修改" : "创建";
           },
                      btnSqlProcessTypeText: function () {
                                     var that = this;
                                    return that.formData.SqlProcessType=="genMutiSqls" ? "为多数据库生成Sql" : "生成通用脚本";
                        },
                                 btnSqlProcessTypeShow: function () {
                                    var that = this;
                                   return that.formData.SqlProcessType=="genMutiSqls"||that.formData.SqlProcessType=="genComScript";
                                },
                tabFieldCanNotMoveUp() {
                    var that = this;
                    return function (row, index) {
                        return index == 0;
                    };
                },
                tabFieldCanNotMoveDown() {
                    var that = this;
                    return function (row, index) {
                        var curLen = that.fieldList.length;
                        return (curLen - 1) == index;
                    };
                },
                fixParmShowText: function () {
                    var that = this;
                    return that.fixParmShow ? "折叠固定参数" : "展开固定参数";
                },
                fixParamListCalc: function () {
                    var that = this;
                    if (that.fixParamList) {
                        var filterlist = that.fixParamList.filter(function (item) {
                            return item.ChangeType != "delete";
                        });
                        return filterlist.sort(function (a, b) {
                            return a.RNO - b.RNO;
                        });
                    }
                    return [];
                },
                beginEndDateTimeValueOptions() {
                    var that = this;
                    return function (row, index) {
                        var MappingType = row["MappingType"];
                        var commonDateTimeValueOptions = that.commonDateTimeValueOptions;
                        if (MappingType == "DateVal" || MappingType == "DateRange") {
                            var newOptions = [];
                            for (var item of commonDateTimeValueOptions) {
                                if (item.value.indexOf("Begin") > 0 || item.value.indexOf("Today") > 1) {
                                    newOptions.push(item);
                                }
                            }
                            return newOptions;
                        }
                        else {
                            
                           return commonDateTimeValueOptions;
                        }
                    };
                },
                inPutTypeCalcOptions() {
                    var that = this;
                    return function (row, index) {
                        var MappingType = row["MappingType"];
                            var inPutTypeOptions = that.inPutTypeOptions;
                            var isDateOrTime = that.isMappingDateOrTimeType(MappingType);
                            var isIntOrDouble = that.isMappingIntOrDoubleType(MappingType);
                            var isString = (!isDateOrTime) && (!isIntOrDouble);
                        var isInt = that.isMappingIntType(MappingType);
                        if (isString || isInt) {
                            return inPutTypeOptions;
                        }
                        else {
                            var calcList = [];
                            for (var item of inPutTypeOptions) {
                            var value = item.value;
                                if (value == "PageParamSearch" || value == "ManualPageParam") {
                                    continue;
                                }
                                else {
                                   calcList.push(item);
                                }
                            }
                            return calcList;
                        }
                    };
                },
             conditionRelationTypeOptions() {
                    var that = this;
                    return function (row, index) {
                        var MappingType = row["MappingType"];
                        if (that.isRangeType(MappingType)) {
                            return [{
                                "value": "Between",
                                "label": "范围Between"
                            }];
                        }
                        else {
                           var conditionRelationOptions = that.conditionRelationOptions;
                            var isDateOrTime = that.isMappingDateOrTimeType(MappingType);
                            var isIntOrDouble = that.isMappingIntOrDoubleType(MappingType);
                            var isString = (!isDateOrTime) && (!isIntOrDouble);

                            var calcList = [];
                            for (var item of conditionRelationOptions) {
                                var value = item.value;
                                if (value == "Equal" || value == "NotEqual") {
                                    if (isIntOrDouble || isString) {
                                        calcList.push(item);
                                    }
                                }
                                else if (value == "BG" || value == "BE" || value == "LG" || value == "LE") {
                                    if (isIntOrDouble || isDateOrTime) {
                                        calcList.push(item);
                                    }
                                }
                                else if (value == "Contain") {
                                    if (isString) {
                                        calcList.push(item);
                                    }
                                }
                            }
                            return calcList;
                        } 
                    };
                },
                isMappingTypeDateOrTime() {
                    var that = this;
                    return function (row, index) {
                        var MappingType = row["MappingType"];
                        return that.isMappingDateOrTimeType(MappingType);
                    };
                },
                
                isRangeMappingType() {
                    var that = this;
                    return function (row, index) {
                        var MappingType = row["MappingType"];
                        return that.isRangeType(MappingType);
                    };
                },
       tabCanNotMoveUp() {
            var that = this;
            return function(row, index) {
                return index == 0;
            };
        },
        tabCanNotMoveDown() {
            var that = this;
            return function(row, index) {
                var curLen = that.fixParamListCalc.length;
                return (curLen - 1) == index;
            };
        },
                isSubForm: function () {
                    var that = this;
                    return false;
                },
                nameDisabled: function () {
                    var that = this;
                    return that.edtype != 'add';
                },
                showTextDataFunCfg: function () {
                    var that = this;
                    return that.formData.SupportFun == 1 && that.edtype != 'add' && that.formData.DataFun > 0;
                },
                fieldTextDataFunCfg: function () {
                    var that = this;
                    if (that.formData.DataFun == 4 || that.formData.DataFun == 8) {
                        return "部门字段";
                    }
                    return "人员字段";
                },
       isPageSubControl: function() { 
            var that=this;
          return false;
                }, isInIframe: function () {
                    var that = this;
                    return (1 * that.popupID) > 0;
                },
                isPageControl: function () {
                    var that = this;
                    return (that.formData.ReportType == "Component" || that.formData.ReportType == "Window");
                },
                isPage: function () {
                    var that = this;
                    return !that.isPageControl;
                },
      isNotAdd() {
        var that=this;
        return that.edtype!="add";
      },   optionsMaster() {
        var that=this;
        for(var i in that.masterInfo){
                var info=that.masterInfo[i];
                if(info.AppNO==that.formData.AppNO){
                    return info.Val;
                }
            }
        return [];
      },
      optionsCategory() {
        var that=this;
        for(var i in that.categoryInfo){
                var info=that.categoryInfo[i];
                if(info.AppNO==that.formData.AppNO){
                    return info.Val;
                }
            }
        return [];
                }
  }
  ,
            methods: ctrDlgExtMethod({
                     doDbQuerySet:function(e){
                           var that=this;
                                   var stype="dbquery";
                                           if(that.formData.SourceType==3){
                                                   stype="dbscript";
                                   }


                            var db=that.formData.DbSNO;
                                     var sqlScript=that.formData.SqlScript;
                                     var splitStr="|_|__|_|";
                                                var dbCommonData ={
                                            "tag": "dbselect",
                                             "db": db,
                                            "createType": "create",
                                            "caller": "curDb",
                                            "code": "",
                                            "ltype": "none",
                                            "lpackage": "",
                                            "lname": "",
                                            "lprop": "",
                                            "vtype": "",
                                            "table": "",
                                            "alias": "",
                                            "resultType": "void",
                                            "selectType": "all",
                                            "dataLimit": 0,
                                            "dataStart": 0,
                                            "isRawName": 1,
                                            "fields": [],
                                            "conditions": [],
                                            "joins": [],
                                            "isAllCount": 0,
                                            "allCount": "allCount",
                                            "cusConditionsType": 0,
                                            "cusOrdersType": 0,
                                            "cusGroupsType": 0,
                                            "cusFieldsType": 0,
                                            "cusJoinsType": 0,
                                            "cusJoins": "",
                                            "cusFields": "",
                                            "cusGroups": "",
                                            "cusOrders": "",
                                            "cusConditions": ""
                                        };
                                     if(sqlScript&&sqlScript.indexOf(splitStr)>0){
                                              var list=sqlScript.split(splitStr);
                                              if(list.length>3){
                                                         var dsConfig=list[3];
                                                           dbCommonData=JSON.parse(dsConfig);
                                                                                   dbCommonData.db=db;
                                              }

                                      }
                          
                        window._dbCommonData = dbCommonData;
                        that.dbSetDlgSrc="/ConfigTime/DbConfigSet.aspx?popupID="+dbSetDlgData.key+"&db="+db+"&rowIndex=0&isCreate=0&stype="+stype;
                        that.dbSetDlgActive=true;
                    }
                     ,
                    dbSetDlgClose:function(){
                        var that=this;
                        that.dbSetDlgActive=false;
                    }
                     ,
                    dbSetDlgOk:function(){

                        var that=this;
                         var childWin = dbSetDlgData.dlgWindow;
                                if (childWin.saveIsOk) {
                                    if (childWin.saveIsOk()) {
                                       var fdata= dbSetDlgData.dlgRetData ;
                                       console.log(fdata);
                                               var celData = fdata.data;
                                                   var stype="dbquery";
                                                   if(that.formData.SourceType==3){
                                                   stype="dbscript";
                                           }
                                           var paramData={};
                                           that.setMainVarName(paramData);
                                                     var splitStr="|_|__|_|";
                                         var DesignConfig=JSON.stringify(celData);
                                          zmutil.postJson("SysFlowDefine", "toDbSelectScriptData", {
                                                         stype: stype,
                                                         varsqlname: paramData.varMainSqlName,
                                                         vardbname: paramData.varCurDbName
                                                }, celData, function (rdata) {
                                                 var editType="flow";
                                                console.log(rdata);
                                                 var ScriptString = rdata.msgContent;
                                                console.log(ScriptString);
                                                 NamePackage = rdata.otherData;
                                            var saveStr = ScriptString + splitStr + NamePackage + splitStr + editType + splitStr + DesignConfig;
                                                              console.log(saveStr);
                                                    that.formData.SqlScript=saveStr;

                                                       that.dbSetDlgClose();
                                        });


                                    
                                    }
                                }

                  }
                ,
                             doMutiDbScriptSet: function() {
                        var that = this;
                               var index=0;
                             var create=0;
                               var field="";
                               var cdata={
                                    name: "",
                                    items: []
                                }
                               var splitStr="|_|__|_|";
                               var mutiDbScript=that.formData.MutiDbScript;
                               
                                                       if(mutiDbScript&&mutiDbScript.indexOf(splitStr)>-1){
                                                                            var list=mutiDbScript.split(splitStr);
                                                                            if(list.length>=4){
                                                                                               var configJson=list[3];
                                                                                                               if(configJson&&configJson.indexOf("}")>0){

                                                                                                                                cdata=JSON.parse(configJson);
                                                                                                               
                                                                                                               }
                                                                            }
                                                       }
                                                               console.log(cdata);

                              window._initMutiDbSqls = cdata;
                              dbMutiSqlDlgData.cdata = cdata;
                            dbMutiSqlDlgData.index = index;
                             dbMutiSqlDlgData.create = create;
                                   that.dbMutiSqlDlgSrc = "/ConfigTime/MutiDbSqlEdit.aspx?popupID=" + dbMutiSqlDlgData.key + "&isCreate=" + create + "&rowIndex=" + index + "&field=" + field + "&stype=edit";
                        that.dbMutiSqlDlgActive = true;
  
                    }
                     ,
                    dbMutiSqlDlgClose:function(){
                        var that=this;
                        that.dbMutiSqlDlgActive=false;
                    }
                     ,
                    dbMutiSqlDlgOk:function(){
                        var that=this;
                         var childWin = dbMutiSqlDlgData.dlgWindow;
                                if (childWin.saveIsOk) {
                                    if (childWin.saveIsOk()) {
                                       var callbackData= dbMutiSqlDlgData.dlgRetData ;
                                        console.log(callbackData);
                                       var cdata=callbackData.data;
                                         if(cdata&&cdata.items&&cdata.items.length>0){
                                                             that.toDbSqlModelScriptData(cdata,function(){
                                                                         that.dbMutiSqlDlgClose();
                                                             });
                                                 }
                                        else{
                                           that.formData.MutiDbScript="";
                                           that.dbMutiSqlDlgClose();
                                        }
                                       
                                    }
                                }

                  }
                ,
                        toDbSqlModelScriptData:function(rdata,callback){

                                var that=this;
                                                                                              that.setMainVarName(rdata);
                                                                            zmutil.postJson("SysFlowDefine", "toDbSqlModelScriptData", {
                                                                                            scriptType: "script",
                                                                                    }, rdata, function (resdata) {
                                                                                        console.log(resdata);
                                                                                        var ScriptString = resdata.ScriptString;
                                                                                console.log(ScriptString);
                                                                                       var NamePackage = resdata.NamePackage;
                                                                                var editType = "flow";
                                                                                                var DesignConfig=JSON.stringify(rdata);
                                                                                                           var splitStr="|_|__|_|";
                                                                                         var saveStr = ScriptString + splitStr + NamePackage + splitStr + editType + splitStr + DesignConfig;
                                                                                        console.log(saveStr);
                                                                                         that.formData.MutiDbScript=saveStr;
                                                                                                 callback(resdata);
                                                                               
                                                                            });

                                  }
                        ,
                           setMainVarName:function(rdata){
                                             var that=this;
                                            //报表码流脚本里面需要添加curDb外部变量
                                             rdata.varMainSqlName = "curSql";
                                        rdata.varCurDbName = "curDb";
                                        },
                                  doGenBySqlProcessType: function (e) {
                                     var that = this;
                                     var sqlScript=that.formData.SqlScript;
                                             if(!sqlScript){
                                                   that.$message("查询设置的内容不能为空");
                                                   return;
                                             }

                                        if (that.mutiSqlHasValue||that.commonScriptHasValue) {
                                    this.$confirm('生成的内容已经设置过，点击该按钮将覆盖已经设置的内容, 是否继续?', '提示', {
                                        confirmButtonText: '确定',
                                        cancelButtonText: '取消',
                                        type: 'warning'
                                    }).then(() => {
                                                        that.doGenBySqlProcessTypeCore(e);
                                    });
                                }
                                else {
                                    that.doGenBySqlProcessTypeCore(e);
                                }

                            },
                                doGenBySqlProcessTypeCore:function(e){
                                    console.log(e);
                                    var that=this;
                                    var data={};
                                            data['stype']="edit";
                                            var sqlProcessType=that.formData.SqlProcessType;
                                            data['sqlProcessType']=sqlProcessType;
                                            data['dbSNO']=that.formData.DbSNO;
                                            data['sourceType'] = that.formData.SourceType;
                                            data['sql']=that.formData.SqlScript;
                                            data['curDbType']="";
                                            that.setMainVarName(data);
                                            zmutil.postJson(that.typeKey,"doGenBySqlProcessType", {},data,  function (rdata) {
                                                console.log(rdata);
                                                if (rdata.msgStatus == "ok") {
                                                          if (sqlProcessType == "genComScript")
                                                          {//"生成通用脚本"
                                                                that.formData.SqlFlowScript=rdata.msgContent;
                                                                that.$message("操作成功");
                                                          }
                                                          else if (sqlProcessType == "genMutiSqls")
                                                          {//"为多数据库生成Sql"
                                                                                  that.toDbSqlModelScriptData(rdata,function(){
                                                                                       that.$message("操作成功");
                                                                     });   
                                                          }
                                                }
                                                else
                                                {
                                                     that.$message(rdata.msgContent);
                                                }
                                    });
                        },
                doFieldItemUp: function (row, index) {
                    var that = this;
                    that.swapFieldItems(index, index - 1, true);
                    var deleteArray = that.fieldList.splice(index, 1);
                    that.fieldList.splice(index - 1, 0, deleteArray[0]);
                    that.afterSwapFieldItems(index, index - 1);
                },
                doFieldItemDown: function (row, index) {
                    var that = this;
                    that.swapFieldItems(index, index + 1, true);
                    var deleteArray = that.fieldList.splice(index, 1);
                    that.fieldList.splice(index + 1, 0, deleteArray[0]);
                    that.afterSwapFieldItems(index, index + 1);
                },
           doClearField: function () {
                            var that = this;
                            for(var item of that.fieldList){
                                                   item.IsDelete=true;
                                    }
                        },
                afterSwapFieldItems: function (indexOne, indexTwo) {
                    var that = this;
                    console.log("afterSwapFieldItems:");
                    console.log(indexOne);
                    console.log(indexTwo);
                },
                swapFieldItems: function (indexOne, indexTwo, modifyRno) {
                    var that = this;
                    if (modifyRno) {
                        var tmpRNO = that.fieldList[indexOne].RNO;
                        that.fieldList[indexOne].RNO = that.fieldList[indexTwo].RNO;
                        that.fieldList[indexTwo].RNO = tmpRNO;

                    }

                    that.setFieldRowDirty(that.fieldList[indexOne], indexOne);
                    that.setFieldRowDirty(that.fieldList[indexTwo], indexTwo);
                },
                handleFieldItemRNOBlur: function (row, index) {
                    var that = this;
                    var RNO = row["RNO"];
                    //第一步查找第一个大于当前行号的
                    for (var i = 0; i < that.fieldList.length; i++) {
                        var item = that.fieldList[i];
                        if (item.RNO > RNO) {
                            break;
                        }
                    }
                    if (index != (i - 1)) {
                        if (i == that.fieldList.length) {
                            //最后一个
                            that.setFieldRowDirty(row, index);
                            var deleteArray = that.fieldList.splice(index, 1);
                            that.fieldList.push(deleteArray[0]);
                        }
                        else {
                            that.swapFieldItems(index, i, false);
                            var deleteArray = that.fieldList.splice(index, 1);
                            that.fieldList.splice(index < i ? i - 1 : i, 0, deleteArray[0]);
                            that.afterSwapFieldItems(index, i);
                        }
                    }
                    else {
                        that.setFieldRowDirty(row, index);
                    }
                },
                fieldEditDlgClose: function () {
                    var that = this;
                    that.fieldEditDlgActive = false;
                }
                ,
                fieldEditDlgOk: function () {
                    var that = this;
                    console.log("fieldEditDlgOk");
                    var childWin = fieldEditDlgData.dlgWindow;
                    if (childWin.saveIsOkAsyn) {
                        childWin.saveIsOkAsyn(function (result, data) {
                            if (!result) {
                                return;
                            }
                            console.log(data);
                            var row = fieldEditDlgData.row;
                            var index = fieldEditDlgData.index;
                            that.setFieldRowDirty(data, index);
                            Vue.set(that.fieldList, index, data);
                            that.fieldEditDlgClose();
                        });
                    }
                }
                ,
                doMoreSetShow: function (row, index) {
                    var that = this;
                    var cloneData = zmutil.deepClone(row);
                    fieldEditDlgData.row = cloneData;
                    fieldEditDlgData.index = index;
                    window._reportFieldObj = cloneData;
                    that.fieldEditDlgSrc = "ReportFieldEdit.aspx?edtype=update&id=" + cloneData["SNO"] + "&popupID=" + fieldEditDlgData.key;
                    that.fieldEditDlgActive = true;
                }
                ,
                setFieldRowDirty: function (row, index) {
                    var that = this;
                    row["IsDirty"] = true;
                    that.isDirty = true;
                    console.log(row["IsDirty"]);

                },
                listConditionsSetVariable: function (context, callback) {
                    var that = this;
                    var allVariableList = [];
                    var allTypesData = [];
                    allVariableList.push({
                        value: "isPc",
                        vtype: "Boolean",
                        package: "",
                        note: "是否在电脑端",
                        id: "isPc"
                    });
                    var entityName = that.formData.Name;
                    //暂时先不要
                    var allColFields =[];
                    console.log(allColFields);
                        allVariableList.push({
                            value: "item",
                            vtype: entityName,
                            package: "",
                            note: "列表内的元素",
                            id: "item"
                        });
                        var funs = [];
                        for (var field of allColFields) {
                            var funName = zmutil.firstLower(field.Name);
                            funs.push({
                                value: funName,
                                label: funName,
                                name: funName,
                                note: field.Alias,
                                isfun: false,
                                isThis: false,
                                params: [],
                                returnType: "String"
                            });
                        }
                        allTypesData.push({
                            value: entityName,
                            name: entityName,
                            package: "",
                            label: entityName,
                            children: funs,
                            funs: funs,
                            isThis: false
                        });
      
                    context.allVariableList = allVariableList;
                    context.allTypesData = allTypesData;

                    callback(context);
                }
                ,
                openCloseFixParm: function () {
                    var that = this;
                    if (that.fixParmShow) {
                        that.fixParmShow = false;
                    }
                    else {
                        that.fixParmShow = true;
                    }
                },

                
                isMappingDateOrTimeType: function (mappingType) {
                    var that = this;
                    return mappingType == "DateVal" ||
                        mappingType == "DateRange" ||
                        mappingType == "DateTimeRange" ||
                        mappingType == "DateTimeVal";
                },
                isMappingIntOrDoubleType: function (mappingType) {
                    var that = this;
                    return mappingType == "IntRange" ||
                        mappingType == "DoubleRange" ||
                        mappingType == "PickListNum" ||
                        mappingType == "IntVal" ||
                        mappingType == "DoubleVal";
                },
                isMappingIntType: function (mappingType) {
                    var that = this;
                    return mappingType == "IntRange" ||
                        mappingType == "PickListNum" ||
                        mappingType == "IntVal";
                },
                isRangeType: function (mappingType) {
                    var that = this;
                    return mappingType == "IntRange" ||
                        mappingType == "DateRange" ||
                        mappingType == "DateTimeRange" ||
                        mappingType == "DoubleRange";
                },

          RefNoEntitySelectChanged: function(row, index) {
            var that = this;
            var RefNo = row["RefNo"];
            var RefPropNo = row["RefPropNo"];
            console.log(RefNo);
            console.log(RefPropNo);
            if (RefNo) {
                that.SelectTableChanged(RefNo, RefPropNo, that.preId, index);
            }
        },
        SelectTableChanged: function(tableSno, propNo, type, index) {
            var that = this;
            zmutil.getJson("SysSetTable", "getData", { id: tableSno }, function(rnobj) {
                var keys = [];
                var values = []
                var columns = rnobj.Columns;
                for (var colindex in columns) {
                    var col = columns[colindex];
                    var txt = col[1] + col[2];
                    var key = col[0];
                    keys.push(key);
                    values.push(txt);
                }
                zmutil.selectResetOption(type + 'RefPropNo' + index, [keys, values], propNo);
            });
        },
        MappingTypeSelectChanged: function(row, index) {
            var that = this;
            var mappingType = row["MappingType"];
            if (mappingType == "DateTimeRange" || mappingType == "DateTimeVal") {
                row["DataType"] = "DATETIME";
                row["Name"] = "DateTimeValue";
                row["Alias"] = "日期时间";
                row["TestBeginValue"] = "";
                row["TestEndValue"] = "";
                row["DateTimeBeginValue"] = "LastYearCur";
                row["DateTimeEndValue"] = "TodayCur";
            }
            else if (mappingType == "DateRange" || mappingType == "DateVal") {
                row["DataType"] = "DATE";
                row["Name"] = "DateValue";
                row["Alias"] = "日期";
                row["TestBeginValue"] = "";
                row["TestEndValue"] = "";
                row["DateTimeBeginValue"] = "LastYearToday";
                row["DateTimeEndValue"] = "TomorrowBegin";
            }
            else if (mappingType == "DoubleRange" || mappingType == "DoubleVal") {
                row["DataType"] = "NUMERIC";
                row["Name"] = "NumericValue";
                row["Alias"] = "数值";
                row["TestBeginValue"] = "0";
                row["TestEndValue"] = "1000";
                row["DateTimeBeginValue"] = "LastYearToday";
                row["DateTimeEndValue"] = "TomorrowBegin";
            }
            else if (mappingType == "IntRange" || mappingType == "IntVal" || mappingType == "PickListNum") {
                row["DataType"] = "INT";
                row["Name"] = "IntValue";
                row["Alias"] = "整数";
                row["TestBeginValue"] = "0";
                row["TestEndValue"] = "1000";
                row["DateTimeBeginValue"] = "LastYearToday";
                row["DateTimeEndValue"] = "TomorrowBegin";
            }
            else {
                //StringVal PickListStr
                row["DataType"] = "VARCHAR";
                row["Name"] = "StringValue";
                row["Alias"] = "字符串";
                row["TestBeginValue"] = "";
                row["TestEndValue"] = "";
                row["DateTimeBeginValue"] = "LastYearToday";
                row["DateTimeEndValue"] = "TomorrowBegin";
            }
                    that.setRowDirty(row, index);
            console.log(row);
        },
        InPutTypeChanged: function(row, index) {
            var that = this;
            console.log(row);
        },
        OutPutTypeChanged: function(row, index) {
            var that = this;
            console.log(row);
        },

        ParamFieldSNOSelectChanged: function(row, index) {
            var that = this;
           console.log(row);
            that.setRowDirty(row, index);
        },
                //查找原始列表中的索引
                findOrgIndex: function (sno) {
                    var that = this;
                    var operateList = that.fixParamList;
                    for (var index = 0; index < operateList.length; index++) {
                        var op = operateList[index]
                        if (op.SNO == sno) {
                            return index;
                        }
                    }
                    return -1;
                },
                doItemDelete: function (row, index) {
                    var that = this;
                    var index = that.findOrgIndex(row.SNO);
                    zmutil.setDataChangeTypeDelete(row, that.fixParamList, index);
                },
        doItemUp: function(row, index) {
            var that = this;
            var indexOne = that.fixParamList.indexOf(row);
            var indexTwo = that.fixParamList.indexOf(that.fixParamListCalc[index - 1]);
            that.swapItems(indexOne,indexTwo,true);
            var deleteArray = that.fixParamList.splice(indexOne, 1, that.fixParamList[indexTwo]);
            that.fixParamList.splice(indexTwo, 1, deleteArray[0]);
            that.afterSwapItems(indexOne,indexTwo);
        },
        doItemDown: function(row, index) {
            var that = this;
            var indexOne = that.fixParamList.indexOf(row);
            var indexTwo = that.fixParamList.indexOf(that.fixParamListCalc[index + 1]);
            that.swapItems(indexOne,indexTwo,true);
            var deleteArray = that.fixParamList.splice(indexOne, 1, that.fixParamList[indexTwo]);
            that.fixParamList.splice(indexTwo, 1, deleteArray[0]);
            that.afterSwapItems(indexOne,indexTwo);
        },
        afterSwapItems: function(indexOne, indexTwo) { 
         var that = this;
             if (that.fixParamList[indexOne].PropType == 'Collection') { 
                        that.RefNoEntitySelectChanged(that.fixParamList[indexOne],indexOne);
                    }

                     if (that.fixParamList[indexTwo].PropType == 'Collection') { 
                        that.RefNoEntitySelectChanged(that.fixParamList[indexTwo],indexTwo);
                    }
        },
        swapItems: function(indexOne, indexTwo,modifyRno) { 
           var that = this;
            if (modifyRno) {
                var tmpRNO= that.fixParamList[indexOne].RNO;
                that.fixParamList[indexOne].RNO = that.fixParamList[indexTwo].RNO;
                that.fixParamList[indexTwo].RNO = tmpRNO;

            }
           
            that.setRowDirty(that.fixParamList[indexOne], indexOne);
            that.setRowDirty(that.fixParamList[indexTwo], indexTwo);
        },
        getMaxRowNum: function() {
            var that = this;
            var curLen = that.fixParamList.length;
            var RNO = 0;
            for (var item of that.fixParamList) {
                if (item.RNO > RNO) {
                    RNO = item.RNO;
                }
            }
            return RNO;
        },
        createDefaultItem: function () {
                    var that = this;
                    var rno = that.getMaxRowNum();
                    var newItem = {
                        "Name": "",
                        "Alias": "",
                        "DataType": "VARCHAR",
                        "L": 50,
                        "TestBeginValue":"",
                        "TestEndValue":"",
                        "Remark": "",
                        "PNO": that.billId,
                        "MappingType": "DateTimeRange",
                        "ParamBeginValue": "",
                        "RefNo": "",
                        "ParamEndValue": "",
                        "CustomName": "",
                        "ColKey": "",
                        "DataBeginValue": "",
                        "DataEndValue": "",
                        "CanNull": 0,
                        "DefaultValue": "",
                        "KeyType": 0,
                        "RNO": (10 + rno),
                        "ColKey2": "",
                        "ColVal2": "",
                        "ColKey3": "",
                        "ColVal3": "",
                        "ColKey4": "",
                        "ColVal4": "",
                        "ColKey5": "",
                        "DataValueType": "",
                        "RefType": "report",
                        "IdentityStart": 1,
                        "IdentityStep": 1,
                        "ChangeType": "create",
                        "DateTimeBeginValue": "LastYearCur",
                        "DateTimeEndValue": "TodayCur",
                        "InPutType": "QuickSearch",
                        "RelationType": "Between",
                        "OutPutType": "SqlParam"
                    };
                    return  newItem;
        },
        doItemAdd: function() {
            var that = this;
            var newItem = that.createDefaultItem();
            that.fixParamList.push(newItem);
            that.isDirty = true;
            return newItem;
        },
        handleItemRNOBlur: function(row,index) {
            var that = this;
            var RNO = row["RNO"];
            for (var i = 0; i < that.fixParamList.length;i++) {
                var item = that.fixParamList[i];
                if (item.RNO > RNO) {
                    break;
                }
            }
            if (i > 0) {
                i = i - 1;
            }
            if (index != i) {
                that.swapItems(index, i,false);
                var deleteArray = that.fixParamList.splice(index, 1);
                that.fixParamList.splice(i, 0, deleteArray[0]);
                that.afterSwapItems(index, i);
            }
            else {
                 that.setRowDirty(row,index);
            }
        },
        setRowDirty: function(row,index) {
            var that = this;
            that.isDirty = true;

             console.log(row["ChangeType"]);
            zmutil.setDataChangeTypeModify(row);

        },
         
         checkRow: function(row,index) {
            var that = this;
             var hasError = false;
             var msg = "第" + (index + 1) + "行";
             if (!(row.Name)) { 
                  alert(msg+" 字段名不能为空！");
                  return false;
             }
              if (row.Name.length>50) { 
                  alert(msg+" 字段名长度不能大于50！");
                  return false;
             }
             zmutil.keyStrUpperFirstValidator(null, row.Name, function(ex) {
                 if (ex) {
                     alert(msg+" 字段名 "+ex.message);
                     hasError = true;
                 }
                
             });
             if (hasError) {
                 return false;
             }


             if (!(row.Alias)) { 
                  alert(msg+" 显示名不能为空！");
                  return false;
             }
              if (row.Alias.length>50) { 
                  alert(msg+" 显示名长度不能大于50！");
                  return false;
             }


             if (row.Remark) { 
                if (row.Remark.length>50) { 
                  alert(msg+" 备注长度不能大于50！");
                  return false;
             }
             if (zmutil.hasSpecialCharacter(row.Remark)) { 
                  alert(msg+" 备注长度不能包含特殊字符！");
                  return false;
             }
             }
             if (that.isForm || that.isGlobal) {
                 var ctrType = row.CustomField;
                 var DataType = row.DataType;
                 var PropType = row.PropType;
                 switch (ctrType) {
                     case 'inputtext':
                     case 'inputpassword':
                         if (DataType != "VARCHAR" && DataType != "TEXT" && DataType != "CHAR") {
                             alert(msg + " 输入框组件对应的数据类型应该为字符型的数据！");
                             return false;
                         }
                         if (PropType != "Single") {
                             alert(msg + " 输入框组件对应的属性类型应该为基本类型！");
                             return false;
                         }
                         break;
                     case 'inputnumber':
                         if (DataType != "INT" && DataType != "BIGINT" && DataType != "NUMERIC" && DataType != "DECIMAL") {
                             alert(msg + " 数字输入框组件对应的数据类型应该为数值型！");
                             return false;
                         }
                         if (PropType != "Single") {
                             alert(msg + " 数字输入框组件对应的属性类型应该为基本类型！");
                             return false;
                         }
                         break;
                     case 'ctrdate':
                     case 'ctrdatetime':
                         if (DataType != "DATE" && DataType != "DATETIME") {
                             alert(msg + " 日期组件对应的数据类型应该为日期或日期时间类型！");
                             return false;
                         }
                         if (PropType != "Single") {
                             alert(msg + " 日期组件对应的属性类型应该为基本类型！");
                             return false;
                         }
                         break;
                            case 'staticpicklist':
                                if (PropType != "NameValues") {
                                    alert(msg + " 静态字典选择框组件对应的属性类型应该为静态字典！");
                                    return false;
                                }
                         if (!row.RefNo) {
                                    alert(msg + " 静态字典选择框组件对应的字典不能为空！");
                                    return false;
                         }

                                break;
                            case 'tablepicklist':
                                if (PropType != "RefNameValues") {
                                    alert(msg + " 动态字典选择框组件对应的属性类型应该为动态字典！");
                                    return false;
                                }
                                if (!row.RefNo) {
                                    alert(msg + " 动态字典选择框组件对应的字典不能为空！");
                                    return false;
                                }
                                break;
                     case 'picklist':
                         if (PropType != "NameValues" && PropType != "RefNameValues") {
                             alert(msg + " 字典选择框组件对应的属性类型应该为静态字典或者动态字典！");
                             return false;
                         }
                         break;
                     case 'ctrimage':
                     case 'ctrfile':
                     case 'ctrvideo':
                         if (DataType != "VARCHAR" && DataType != "TEXT" && DataType != "CHAR") {
                             alert(msg + " 图片/文件/视频上传组件对应的数据类型应该为字符类数据！");
                             return false;
                            
                         }
                          if (DataType == "VARCHAR" || DataType == "CHAR") {
                                 if (row.L < 256) {
                                     alert(msg + " 图片/文件/视频上传组件对应的数据类型的长度应不小于256！");
                                       return false;
                                 }
                          }
                         if (PropType != "ValueText") {
                             alert(msg + " 图片/文件/视频上传组件对应的属性类型应该为文本显示！");
                             return false;
                         }
                         break;
                     case 'textarea':
                     case 'richeditor':
                         if (DataType != "VARCHAR" && DataType != "TEXT" && DataType != "CHAR") {
                             alert(msg + " 多行文本/超文本组件对应的数据类型应该为字符型的数据！");
                             return false;
                         }
                         if (PropType != "Single") {
                             alert(msg + " 多行文本/超文本组件对应的属性类型应该为基本类型！");
                             return false;
                         }
                         break;
                 }

             }
             return true;
        },
                doReName: function (e) {
                    var that = this;
                    location.href = "ReName.aspx?edtype=SysReportMain&id=" + that.billId;
                },
                onAliasBlur: function (e) {
                    var that = this;
                    if (that.formData.Alias && (!that.formData.Name)) {
                        zmutil.textToCode(that.formData.Alias, {}, function (retObj) {
                            that.formData.Name = retObj.Name;
                        });
                    }
                },
            getManageMaster: function(optionsMaster) { 
                var that=this;
                for (var master of optionsMaster) { 
                    if (master.masterType == "Manage") {
                        return master;
                    }
                }
                return optionsMaster[0];
            },
                  appNOChanged:function(){
				var that=this;
                console.log(that.formData.AppNO);
                if(that.optionsMaster.length>0){
                     var masterInfofirst=that.getManageMaster(that.optionsMaster);
                     that.$nextTick(function(){
                         that.formData.MasterNO=masterInfofirst.value;
                          that.masterNOChangedByInfo(masterInfofirst);
                     });
                }

                 if(that.optionsCategory.length>0){
                     var categoryfirst=that.optionsCategory[0];
                     that.$nextTick(function(){
                         that.formData.Category=categoryfirst.value;
                     });
                 }
            },
            masterNOChanged:function(){
				var that=this;
                console.log(that.formData.MasterNO);
                if(that.optionsMaster.length>0){
                        for(var i in that.optionsMaster){
                            var info=that.optionsMaster[i];
                            if(info.value==that.formData.MasterNO){
                                that.masterNOChangedByInfo(info);
                                break;
                            }
                        }
                }
            },
            masterNOChangedByInfo:function(info){
                var that=this;
                console.log(info);
                 that.$nextTick(function(){
                      that.formData.GenerateType=info.generateType;
                 });
            },
              reportTypeChanged: function () {
                    var that = this;
                    console.log(that.formData.ReportType);
                    if (that.isPageControl) {
                        that.formData.GenerateType = "SinglePage";
                        that.formData.MasterNO="";
                    }
                }
            ,
                sourceTypeChanged: function (val) {
                    var that = this;
                    console.log(val);
                    console.log(that.formData.SourceType);
                    that.formData.SqlScript = "";
                }
                ,
          doFieldUpdate:function (e){
			  var that=this;
              var billId=e.srcElement.dataset.itemid;
			  location.href="ReportFieldEdit.aspx?edtype=update&id="+billId;
        },
        //不再支持数据字段的删除 因为删除以后再解析脚本就会再次出现 隐藏即可
         doFieldDelete: function (e){
			 var that=this;
              zmutil.confirm("确定要删除当前数据吗？",function(){
               var billId=e.srcElement.dataset.itemid;
               zmutil.deleteData("SysReportField",billId,function(obj){
                   location.reload();
               });
              });
          }
		  ,
			listHtmlGenDefault:function ()
        {
				var that=this;
				zmutil.getJson(that.typeKey, "genlisthtml", { id: that.billId }, function (rnobj) {
                that.formData.ListHtml=rnobj.listhtml;
            });
        },
            parseSqlScript:function () {

                var that=this;
                var data={};
                data['SNO']=that.formData.SNO;
                data['SourceType'] = that.formData.SourceType;
                data['SqlScript']=that.formData.SqlScript;
                data['SqlParameter']=that.formData.SqlParameter;
                data.FixParams = that.fixParamList;
                 zmutil.postJson(that.typeKey,"parseSqlScript", {},data,  function (rnobj) {
                        location.reload();
                 }
              );
             },
			 doCancel:function(){
				var that=this;
            location.href="Report.aspx";
        }
                ,
                doSave: function (callback) {
                    var that = this;
                    return that.doSaveCore(null);
                }
,
               doSaveCore: function (callback) {
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {
     
            var data=that.formData;
                data["SNO"]=that.billId;
                            data.FixParams = that.fixParamList;
                            data.Fields = that.fieldList;
                            if (!that.checkPageFormCommonData()) {
                                return false;
                        }
                            if (that.$refs.packageFun && that.$refs.packageFun.saveToData) {
                                if (!that.$refs.packageFun.saveToData(data)) {
                                return false;
            }
                            }

                            if (that.isPageControl) { //组件

                                if (that.formData.Name != zmutil.camelCaseToUnderScore(that.formData.Name)) {

                                    that.$message.error('报表类型为公共组件或者弹窗Window的情况下名称(Code)中不能包含大写字母');

                                    return false;
                                }
                            }
                                    //校验 为多数据库生成脚本 多数据库兼容
                                                    if(that.showSqlProcessType)
                                            {
                                    var SqlProcessType=data.SqlProcessType;
                                    if(SqlProcessType=="genComScript"||SqlProcessType=="genMutiSqls"){

                                              if(SqlProcessType=="genComScript"){
                                                            var SqlFlowScript=data.SqlFlowScript;
                                                              if(!SqlFlowScript){
                                                                         that.$message.error('生成的查询脚本不能为空！');
                                                                            return false;
                                                                 }
                                                                 if(SqlFlowScript.indexOf("curSql")<0){
                                                                             that.$message.error('脚本中必须声明并包含curSql变量！');
                                                                               return false;
                                                                  }
        
                                                }
                                                else{
                                                        var MutiDbScript=that.mutiDbScriptValue;
                                                        if(!MutiDbScript){
                                                                   that.$message.error('多数据库Sql不能为空！');
                                                                    return false;
                                                          }
                                                                  if(MutiDbScript.indexOf("if")<0){
                                                                          that.$message.error('多数据库Sql中最少要包含一个条件！');
                                                                   return false;
                                                          }

                                                        }
                                    }
                                    else{
                                        //情况临时设置的内容
                                          data.SqlFlowScript ="";
                                          data.MutiDbScript ="";
                                    }
                                    }
                                    else{
                                            data.SqlProcessType="none";
                                            data.SqlFlowScript ="";
                                            data.MutiDbScript ="";
                                    }

                            if (that.edtype != "add") {
                                     if (!that.$refs.pageConfig.checkData(data)) { 
                                    return false;
                                }
                            }
                            if (callback) {
                                //iframe status
                                callback(true, data);
                            }
                            else {
                                 this.loading = true;
                                    zmutil.doSave(that.typeKey,that.edtype,data, function (rdata) {
					                this.loading = false;
                                                if (callback) {
                                                    callback(true, data);
                                                }
                                    if(that.edtype!="add"){
                                        location.reload();
                                    }
                                    else
                                    {
						                console.log(rdata);
						                var SNO=rdata.SNO;
						                location.href="/ConfigTime/ReportEdit.aspx?edtype=update&id="+SNO;
                                    }
                                 });
                            }

			}else {
				  zmutil.validatorShowError(that,errorRules);
                            if (callback) {
                                callback(false, that.formData);
                            }
				  return false
				}
			  });
                },
                 billCodeMtablechanged: function (val) {
                    var that = this;
                    console.log(val);
                    that.formData.MainTable = val;

                },

		 setCtrStatus:function() {
			 var that=this;
                                   console.log("setCtrStatus");
             that.orgData.SourceType=that.formData.SourceType;
             that.orgData.SqlScript=that.formData.SqlScript;
             that.orgData.SqlProcessType=that.formData.SqlProcessType;
            that.orgData.SqlFlowScript=that.formData.SqlFlowScript;
            that.orgData.MutiDbScript=that.formData.MutiDbScript;
            console.log( that.orgData);

	    }
        ,
         fillData:function(billId) {
			var that=this;
                    if (that.isInIframe) {
                        var obj = window.parent._editMainData;
                        console.log("isInIframe");
                        console.log(obj);
                        that.formData = obj;
                        that.fieldList = obj.Fields;
                        that.setCtrStatus();
                    } else {
                        zmutil.fillData(that.typeKey,billId, function (obj) {

				            that.formData=obj;
                            that.fixParamList = obj.FixParams;
                            that.fieldList = obj.Fields;
                            var pfdata = [
                                {
                                    "Name": "testJsFlow",
                                    "ParentSNO": billId,
                                    "ScriptFlow": "",
                                    "ScriptMethods": "",
                                    "Acv": true,
                                    "PackageOverrideType": "None",
                                    "PackageFunType": "JsFlow",
                                    "DataType": "VarChar",
                                    "JsData": "",
                                    "ValueNo": "",
                                    "ValuePath": "",
                                    "JsFlow": "var ssstr=2;",
                                    "ValueKey": "",
                                    "JsMethods": "",
                                    "ValueString": "",
                                    "RNO": 1,
                                    "PackageNo": '',
                                    "NamePackage": '',
                                    "ParentType": "report",
                                    "ReserveType": 0,
                                    "SubFunType": "ClientOnLoadScript",
                                    "ConfigJson": '',
                                    "ConfigPath": '',
                                    "CssData": '',
                                     ChangeType: "create",
                                    "Remark": ""
                                },
                                {
                                    "Name": "testCss",
                                    "ParentSNO": billId,
                                    "ScriptFlow": "",
                                    "ScriptMethods": "",
                                    "Acv": true,
                                    "PackageOverrideType": "None",
                                    "PackageFunType": "CssData",
                                    "DataType": "VarChar",
                                    "JsData": "",
                                    "ValueNo": "",
                                    "ValuePath": "",
                                    "JsFlow": "",
                                    "ValueKey": "",
                                    "JsMethods": "",
                                    "ValueString": "",
                                    "RNO": 1,
                                    "PackageNo": '',
                                    "NamePackage": '',
                                    "ParentType": "report",
                                    "ReserveType": 0,
                                    "SubFunType": "ListCss",
                                    "ConfigJson": '',
                                    "ConfigPath": '',
                                    "CssData": '.htldd-div{color:red;}',
                                    ChangeType: "create",
                                    "Remark": ""
                                }
                            ];

                            if (that.$refs.packageFun && that.$refs.packageFun.loadData) {
                                that.$refs.packageFun.loadData(obj.PackageFuns);
                            }
				that.setCtrStatus();
            });
                    }
                }

                ,
                doEdit: function (billId, edtype) {
                    location.href = "ReportEdit.aspx?edtype=" + edtype + "&id=" + billId;
                },
                doView: function () {
                    var that = this;
                    var billId = that.billId;
                    that.doEdit(billId, "detail");
                },
                doUpdate: function () {
                    var that = this;
                    var billId = that.billId;
                    that.doEdit(billId, "update");
                },
                doPrint: function () {
                    var that = this;
                    var billId = that.billId;
                    location.href = "Print.aspx?ptype=report&pid=" + billId;
                }
                //按钮
                , doOperate: function () {
                    var that = this;
                    var billId = that.billId;
                    location.href = "Operate.aspx?ptype=report&pid=" + billId;
                },
                doFormConditions: function () {
                    var that = this;
                    var billId = that.billId;
                    location.href = "SetCondition.aspx?ptype=report&pid=" + billId;
                },
                doFormDependency: function () {
                    var that = this;
                    var billId = that.billId;
                    location.href = "SetDependency.aspx?ptype=report&pid=" + billId;
                },
                doDesign: function () {
                    var that = this;
                    var billId = that.billId;
                    var dataItem = that.formData;
                    var AppCodeIgnoreName = dataItem.AppIgnoreName ? "" : dataItem.AppName;
                    var CategoryCodeIgnoreName = dataItem.CategoryIgnoreName ? "" : dataItem.CategoryName;
                    location.href = "/" + zmutil.joinNotEmpty("/", AppCodeIgnoreName, CategoryCodeIgnoreName,
                        dataItem.Name, "report") + ".html";
                }

            })
})));

        window.saveIsOkAsyn = function (callback) {
            myVue.doSaveCore(callback);
        };

    </script>

""");
    #endregion

        });
    #endregion


            #region ButtonLine
            /********Top ButtonLine********/
            WriteLiteral("<el-row v-if=\"hasFrame\">\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
            // The top row offers Save and Detail unless edtype is exactly "detail", so a null
            // edtype (a new record) also gets Save. In detail mode it offers Edit and links for
            // buttons, conditions, dependencies, print and design. Each of these navigates away,
            // using billId or, for design, the record's names.
            if (edtype != "detail") {
                // doSave calls doSaveCore without a callback, so the record is posted with
                // zmutil.doSave. doView reopens ReportEdit.aspx with edtype detail.
                WriteLiteral("""
                <el-button  type="primary" class="btn  do-save" v-on:click="doSave">
                    保存
                </el-button>
                <el-button class="btn" v-on:click="doView">
                    详情
                </el-button>

""");
            }
            else {
                // doDesign builds its URL from AppName and CategoryName (each replaced by an empty
                // string when its ignore flag is set), Name and the word report. These are joined
                // by zmutil.joinNotEmpty with "/", prefixed by "/" and suffixed with ".html".
                WriteLiteral("""
                <el-button class="btn  " v-on:click="doUpdate">
                    编辑
                </el-button>
                <el-button class="btn  " v-on:click="doOperate">
                    按钮
                </el-button>
                <el-button class="btn  " v-on:click="doFormConditions">
                    条件
                </el-button>
                <el-button class="btn  " v-on:click="doFormDependency">
                    依赖
                </el-button>
                <el-button class="btn  " v-on:click="doPrint">
                    打印
                </el-button>
                <el-button class="btn  " v-on:click="doDesign">
                    设计
                </el-button>

""");
            }
            // Cancel is written in both modes and sends the browser to Report.aspx without saving.
            WriteLiteral("""


                   <el-button   class="btn  do-cancel" v-on:click="doCancel">
                        取消
                    </el-button>

                   </el-button-group>
  </el-col>
</el-row>

""");
            #endregion


            #region FormWrapper
            /********Form Wrapper********/
            WriteLiteral("\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n");
            #endregion

            #region Form
            // ref="formData" is the name doSaveCore validates through this.$refs.formData, and
            // :rules binds formRules, whose keys must match the prop attributes below. The tabs
            // follow activeTabName. onAliasBlur runs on blur and on Enter: when Alias has text and
            // Name is empty, it asks zmutil.textToCode for a Name, so an existing Name is never
            // overwritten. nameDisabled locks Name once the record exists, and the rename button
            // then goes to ReName.aspx.
            WriteLiteral("""
    <el-form ref="formData" :model="formData" :rules="formRules"  label-width="120px"  class="zm-form">
<el-tabs class="zm-nav-tabs" v-model="activeTabName">
    
    
    <el-tab-pane  name="id_base" label="基本">

                <el-form-item class="form-group" label="别名(标题)" prop="Alias">

                    <el-input v-model="formData.Alias" id="id_Alias" type="text" class="zm-form-input-control zm-form-input-control-width" placeholder="中文标题/中文名称" v-on:blur="onAliasBlur" v-on:keydown.enter.native="onAliasBlur" />

                </el-form-item>


              

<el-form-item class="form-group"      label="名称code"  prop="Name">

                    <el-input v-model="formData.Name" id="id_Name" :disabled="nameDisabled" type="text" class="zm-form-input-control zm-form-input-control-width" placeholder="英文名称/代码名称" >
                        <el-button v-if="nameDisabled" slot="append" class="btn btn-info form-in-btn" v-on:click="doReName">改名</el-button>
                    </el-input>
                    
</el-form-item>


                <el-form-item class="form-group" label="报表类型" prop="ReportType">
                    
""");
            // reportTypeChanged forces GenerateType to SinglePage and clears MasterNO when the new
            // type is Component or Window. The master select is hidden for those types, and
            // switching back restores neither value.
            Write(Html.ElSelect("id_ReportType", PickListUtil.ReportType, "formData.ReportType", null, "reportTypeChanged", false, ""));
            WriteLiteral("\r\n                </el-form-item>\r\n\r\n\r\n<el-form-item class=\"form-group\"      label=\"数据库\"  prop=\"DbSNO\">\r\n\r\n");
            // Lists the same PlAllDatabases array that seeded DbSNO for a new record. DbSNO also
            // goes to the query-setup dialog, to doGenBySqlProcessType and to the bill code
            // editor.
            Write(Html.ElSelect("id_DbSNO", (string [,])ViewData["PlAllDatabases"], "formData.DbSNO", null, null, false, ""));
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"角色终端\"  prop=\"AppNO\">\r\n\r\n");
            // appNOChanged runs once AppNO changes. optionsMaster and optionsCategory follow the
            // new AppNO, and on the next tick MasterNO becomes the manage master and Category the
            // first category, each only when its list is not empty. Example: a terminal whose
            // masters are A (type Page) and B (type Manage) gets MasterNO B.
            Write(Html.ElSelect("id_AppNO", (string)ViewData["SysSettingKeyValueStr"], "formData.AppNO", null, "appNOChanged", ""));
            // Category choices come from optionsCategory, so they change with AppNO. When the new
            // terminal has no categories, the previous Category value stays in formData.
            WriteLiteral("""

					
</el-form-item> 
<el-form-item class="form-group"      label="业务类别"  prop="Category">

  <el-select v-model="formData.Category"  id='id_Category' class='zm-form-select-control '  >
     <el-option
      v-for="item in optionsCategory"
      :key="item.value"
      :label="item.label"
      :value="item.value">
    </el-option>
</el-select>	
					
</el-form-item>
                
""");
            // Shared markup block placed inside the basic tab, between the category select and the
            // master select.
            PartialView<Shared_PageFormCommon>(new Shared_PageFormCommon());
            // The master select exists only when isPageControl is false. masterNOChanged finds the
            // option whose value equals the chosen MasterNO and passes it to
            // masterNOChangedByInfo, which copies its generateType into GenerateType on the next
            // tick, so picking a master also picks the page type.
            WriteLiteral("""

               

                <el-form-item class="form-group" v-if="!isPageControl" label="母板" prop="MasterNO">

<el-select v-model="formData.MasterNO"  id='id_MasterNO' class='zm-form-select-control '  v-on:change='masterNOChanged' >
     <el-option
      v-for="item in optionsMaster"
      :key="item.value"
      :label="item.label"
      :value="item.value">
    </el-option>
</el-select>
					
</el-form-item> 

<el-form-item class="form-group"      label="设计类型"  prop="DesignType">


""");
            // Design type, view code type and generate type are disabled unless
            // notSupportFieldShow is true. GenerateType still changes through
            // masterNOChangedByInfo and reportTypeChanged.
            Write(Html.ElSelect("id_DesignType", PickListUtil.DesignConfig, "formData.DesignType", null, null, false, ":disabled='!notSupportFieldShow'"));
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"视图代码类型\"  prop=\"ViewCodeType\">\r\n\r\n");
            // A new record starts with ViewCodeType VueClient.
            Write(Html.ElSelect("id_ViewCodeType", PickListUtil.ViewCodeType, "formData.ViewCodeType", null, null, false, ":disabled='!notSupportFieldShow'"));
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"生成页面类型\"  prop=\"GenerateType\">\r\n\r\n");
            // A new record starts with GenerateType SinglePage, which the chosen master may
            // replace on the next tick.
            Write(Html.ElSelect("id_GenerateType", PickListUtil.GenerateType, "formData.GenerateType", null, null, false, ":disabled='!notSupportFieldShow'"));
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"支持权限\"  prop=\"SupportFun\">\r\n\r\n");
            // SupportFun is compared with the number 1 by showTextDataFunCfg and by the DataFun
            // item's v-show, so its options must carry numeric values. New records start at 1.
            Write(Html.ElNumSelect("id_SupportFun", PickListUtil.Sys_YesNo, "formData.SupportFun", null, null, ""));
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"不处理终端编号\" prop=\"IgnorePointId\">\r\n                    ");
            // New records start with IgnorePointId 0.
            Write(Html.ElNumSelect("id_IgnorePointId", PickListUtil.Sys_YesNo, "formData.IgnorePointId", null, null, ""));
            WriteLiteral("\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-show=\"formData.SupportFun==1&&edtype!='add'\" label=\"数据权限\" prop=\"DataFun\">\r\n\r\n                    ");
            // Data permission appears only for saved records with SupportFun 1. A DataFun above 0
            // then shows the DataFunCfg field below.
            Write(Html.ElNumSelect("id_DataFun", PickListUtil.Sys_DataFun, "formData.DataFun", null, null, ""));
            WriteLiteral("\r\n\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-show=\"showTextDataFunCfg\" :label=\"fieldTextDataFunCfg\" prop=\"DataFunCfg\">\r\n\r\n                    ");
            // DataFunCfg choices are the column fields in PlColFields, so the cast needs a
            // string[,]. The label becomes the department-field text when DataFun is 4 or 8, and
            // the person-field text otherwise.
            Write(Html.ElSelect("id_DataFunCfg", (string [,])ViewData["PlColFields"], "formData.DataFunCfg", null, null, false, ""));
            WriteLiteral("\r\n\r\n                </el-form-item>\r\n\r\n\r\n\r\n                <el-form-item class=\"form-group\" label=\"支持单据编号\" prop=\"SupportFun\">\r\n                    ");
            // BillCodeType 7 is the only value that shows the bill-code-config-editor. That editor
            // receives typeKey, BillCodeType, DbSNO and MainTable, and its mtablechanged event
            // stores the chosen table in MainTable through billCodeMtablechanged.
            Write(Html.ElNumSelect("id_BillCodeType", PickListUtil.Sys_BillCodeType, "formData.BillCodeType", null, null, ""));
            WriteLiteral("""

                </el-form-item>
                <el-form-item class="form-group" v-if="formData.BillCodeType==7" label="单据编号配置" prop="BillCodeConfig">
                    <bill-code-config-editor id='id_BillCodeConfig' v-model="formData.BillCodeConfig"
                                             v-bind:typekey="typeKey" v-bind:btype="formData.BillCodeType"
                                             v-bind:refno="formData.DbSNO"
                                             v-bind:mtable="formData.MainTable" v-on:mtablechanged="billCodeMtablechanged"
                                             class='script-edit zm-form-script-control ' field="fieldBillCodeConfig"></bill-code-config-editor>
                </el-form-item>


      
                <el-form-item class="form-group"      label="默认排序"  prop="OrderInfo">
<el-input v-model="formData.OrderInfo"  id="id_OrderInfo" type="text" class="zm-form-input-control"/>
</el-form-item>

                <el-form-item class="form-group" v-show="!isPageControl" label="整页滚动条" prop="ListScrollerType">
                    
""");
            // Uses v-show rather than v-if, so the scroller field stays in the form for component
            // types and is only hidden. New records start at 0.
            Write(Html.ElNumSelect("id_ListScrollerType", PickListUtil.Sys_RootScrollerType, "formData.ListScrollerType", null, null, ""));
            WriteLiteral("\r\n                </el-form-item>\r\n\r\n<el-form-item class=\"form-group\"   v-if=\"notSupportFieldShow\"     label=\"");
            // Layout type, height, active flag and test parameter appear only when
            // notSupportFieldShow is true. A new record starts with LayoutType Full.
            Write(Lang.GetString(CultureTag, "_Layout_Type"));
            WriteLiteral("\"  prop=\"LayoutType\">\r\n\r\n");
            Write(Html.ElSelect("id_LayoutType", PickListUtil.GridView_LayoutType, "formData.LayoutType", null, null, false, ""));
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"     v-if=\"notSupportFieldShow\"   label=\"");
            // New records start with Height 200, which must pass intValidator on blur and at save.
            Write(Lang.GetString(CultureTag, "_Height_PX"));
            WriteLiteral("\"  prop=\"Height\">\r\n\r\n<el-input v-model=\"formData.Height\"  id=\"id_Height\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"   v-if=\"notSupportFieldShow\"     label=\"");
            Write(Lang.GetString(CultureTag, "_ACV"));
            WriteLiteral("\"  prop=\"Acv\">\r\n\r\n");
            Write(Html.ElNumSelect("id_Acv", PickListUtil.Sys_Bool, "formData.Acv", null, null, ""));
            // Closes the basic tab. The data source tab and every later tab carry isNotAdd, so a
            // new record shows only the basic tab until its first save. After that save,
            // doSaveCore opens the update URL with the returned SNO.
            WriteLiteral("""

					
</el-form-item> 

<el-form-item class="form-group"     v-if="notSupportFieldShow"     label="测试参数"       prop="TestParam">

<el-input v-model="formData.TestParam"  id="id_TestParam" type="text" class="zm-form-input-control"/>

</el-form-item>

<el-form-item class="form-group"      label="备注"  prop="Remark">

<el-input v-model="formData.Remark"  id="id_Remark" type="textarea" :rows="5"  class="zm-form-input-control"/>

</el-form-item> 


</el-tab-pane>





<el-tab-pane  name="id_datasource" v-if="isNotAdd" label="数据源">

     <el-form-item class="form-group" label="数据源类型" prop="ReportType">
                    
""");
            // sourceTypeChanged empties SqlScript on every change, since the editors below store
            // it in different shapes. SourceType also drives showSqlProcessType, which is true for
            // types 0 and 1. The warning alert shows when SqlProcessType is genComScript or
            // genMutiSqls, SourceType or SqlScript differs from orgData, and the matching
            // generated script still equals orgData. Example: a loaded genComScript report whose
            // SqlScript is edited warns until SqlFlowScript is regenerated with different content.
            Write(Html.ElNumSelect("id_SourceType", PickListUtil.Sys_SourceType, "formData.SourceType", null, "sourceTypeChanged", ""));
            // Only one editor shows, chosen by the if / else-if / else chain on SourceType. For
            // types 1 and 3, SqlScript holds four parts joined by |_|__|_| (script, name package,
            // flow, design JSON), and the tooltip shows the first part. doDbQuerySet starts from a
            // blank dbselect config. When there are more than three parts, it parses the fourth as
            // JSON and resets its db to DbSNO. It puts the config in window._dbCommonData and
            // opens DbConfigSet.aspx with stype dbscript for type 3, dbquery otherwise.
            WriteLiteral("""

                </el-form-item>
                <el-alert v-if="sqlProcessTypeAlertShow" :title="sqlProcessTypeAlertMsg" type="warning">
                </el-alert>
 <el-form-item class="form-group" v-if="formData.SourceType==9" label="码流数据源" prop="SqlScriptFlow">
                 <flow-script-editor sname="报表数据源" id='id_SqlScriptFlow' v-model="formData.SqlScript" v-bind:typekey="typeKey" subkey="SqlScript" cuskey="pagedDataSource" v-bind:parameters="parametersList('pagedDataSource')" class='script-edit zm-form-script-control'></flow-script-editor>
 </el-form-item>
                <el-form-item class="form-group" v-else-if="formData.SourceType==1||formData.SourceType==3" label="查询设置" prop="SqlScriptFlowSet">
                    <template slot="label">
                        <span>
                            查询设置
                            <el-tooltip class="item" effect="dark" placement="right">
                                <i class="el-icon-question"></i>
                                <div slot="content">
                                    <p>{{dbQuerySqlTips}}</p>
                                </div>
                            </el-tooltip>
                        </span>
                    </template>
                    <div class="hflex-row">
                        <el-button class="btn  hflex-row-btn" v-on:click="doDbQuerySet">{{dbQuerySqlBtnText}}</el-button>
                    </div>
                </el-form-item>
<el-form-item class="form-group" v-else label="
""");
            // Label of the free-text SQL branch, used for every SourceType other than 1, 3 and 9.
            Write(Lang.GetString(CultureTag, "_SQL_Script"));
            // Closes that label and writes the textarea bound to SqlScript. It then opens the
            // SqlParameter item, which, like the other extra fields, appears only when
            // notSupportFieldShow is true.
            WriteLiteral("""
" prop="SqlScript">
<el-input 
  :rows="5"  v-model="formData.SqlScript"  id="id_SqlScript" type="textarea" class="zm-form-input-control"/>
</el-form-item> 


<el-form-item class="form-group"    v-if="notSupportFieldShow"    label="
""");
            // parseSqlScript later sends SqlParameter together with SNO, SourceType, SqlScript and
            // fixParamList.
            Write(Lang.GetString(CultureTag, "_Sql_Parameter"));
            // The link toggles fixParmShow. doItemAdd pushes createDefaultItem, whose RNO is 10
            // above the highest existing RNO (no rows gives 10; RNOs 10 and 30 give 40), with
            // ChangeType create and OutPutType SqlParam. The table shows fixParamListCalc, which
            // holds the rows not marked ChangeType delete sorted by RNO, so scope.$index counts in
            // that view. MappingTypeSelectChanged overwrites DataType, Name, Alias, test values
            // and date defaults for the type's group, with VARCHAR for unlisted types.
            // inPutTypeCalcOptions drops PageParamSearch and ManualPageParam for date, time and
            // double types.
            WriteLiteral("""
"  prop="SqlParameter">

<el-input v-model="formData.SqlParameter"  id="id_SqlParameter" type="text" class="zm-form-input-control"/>

</el-form-item>
                <el-form-item class="form-group" label-width="0">
                    <el-divider content-position="right"><el-link v-on:click="openCloseFixParm" type="primary">{{fixParmShowText}}</el-link></el-divider>
                    <div class="top-title-btn-line" v-show="fixParmShow">
                        <span class="top-title-btn-line-left">固定参数：</span>
                        <el-button-group class="zm-button-list zm-button-list-right">
                           <el-button size="mini" type="primary" class="btn" v-on:click="doItemAdd">
                                添加参数
                            </el-button>
                        </el-button-group>
                    </div>
                    <div class="table-responsive" v-show="fixParmShow">
                        <el-table :data="fixParamListCalc" style="width:100%">
                            <el-table-column label="类型"
                                             width="200">
                                <template v-slot="scope">
                                    <div class="cell-inline-block">
                                    <select v-model="scope.row['MappingType']" class='zm-form-select-control frame-select frame-min-select'
                                    v-on:change="MappingTypeSelectChanged(scope.row,scope.$index)">
                                        <option v-for="item in fixParamTypeOptions"
                                                :key="item.value"
                                                :label="item.label"
                                                :value="item.value">
                                            {{item.label}}
                                        </option>
                                    </select>
                                     </div>
                                    <div v-if="scope.row['MappingType']=='PickListNum'||scope.row['MappingType']=='PickList'" class="data-type-cell-item data-type-cell-item-l">
                                        <span class="data-type-cell-span">关联字典:</span>
                                        <select v-on:change="setRowDirty(scope.row,scope.$index)" v-model="scope.row['PickListSNO']" class='zm-form-select-control frame-select frame-min-select'>
                                            <option v-for="item in plAllPickLists"
                                                    :key="item.value"
                                                    :label="item.label"
                                                    :value="item.value">
                                                {{item.label}}
                                            </option>
                                        </select>
                                    </div>
                                    <div class="data-type-cell-item ">
                                        <span class="data-type-cell-span">字段名:</span>
                                        <el-input v-model="scope.row['Name']" maxlength="300"
                                              placeholder='请输入字段名'
                                              size="mini"
                                              v-on:input="setRowDirty(scope.row,scope.$index)" class="zm-form-input-control" />
                                    </div>
                                </template>
                            </el-table-column>
                            <el-table-column label="取值方式"
                                             width="200">
                                <template v-slot="scope">
                                    <div class="cell-inline-block">
                                        <select v-model="scope.row['InPutType']"
                                                class='zm-form-select-control frame-select frame-min-select' v-on:change="InPutTypeChanged(scope.row,scope.$index)">
                                            <option v-for="item in inPutTypeCalcOptions(scope.row,scope.$index)"
                                                    :key="item.value"
                                                    :label="item.label"
                                                    :value="item.value">
                                                {{item.label}}
                                            </option>
                                        </select>
                                    </div>
                                     <div class="data-type-cell-item ">
                                        <span class="data-type-cell-span">显示名:</span>
                                         <el-input v-model="scope.row['Alias']" maxlength="300"
                                           placeholder='请输入显示名'
                                           size="mini"
                                           v-on:input="setRowDirty(scope.row,scope.$index)" />
                                    </div>
                                    <div class="data-type-cell-item ">
                                        <span class="data-type-cell-span">开始值:</span>
                                        <input v-model="scope.row['DataBeginValue']" v-on:change="setRowDirty(scope.row,scope.$index)" type="text" class="zm-form-input-control " />
                                    </div>
                                    <div v-if="isRangeMappingType(scope.row,scope.$index)" class="data-type-cell-item ">
                                        <span class="data-type-cell-span">结束值:</span>
                                        <input v-model="scope.row['DataEndValue']" v-on:change="setRowDirty(scope.row,scope.$index)" type="text" class="zm-form-input-control" />
                                    </div>
                                </template>
                            </el-table-column>
                            <el-table-column label="输出方式"
                                             width="200">
                                <template v-slot="scope">
                                    <div class="cell-inline-block">
                                        
""");
            // The output select is built on the server from the output-type pick list.
            // OutPutTypeChanged only logs, but choosing Conditions reveals the field and relation
            // selects. conditionRelationTypeOptions gives range types only Between. Otherwise
            // Equal and NotEqual need a numeric or string type, BG, BE, LG and LE need a numeric
            // or date type, Contain needs a string type, and other relations are dropped.
            // Examples: DateVal keeps BG, BE, LG and LE; StringVal keeps Equal, NotEqual and
            // Contain; IntVal keeps all six comparisons.
            Write(Html.ElSelect("", PickListUtil.FixParam_ParamOutPutType, "scope.row['OutPutType']", "select-key-type", "OutPutTypeChanged(scope.row,scope.$index)", false, " size=\"mini\" "));
            // For DateVal and DateRange rows, beginEndDateTimeValueOptions keeps options with
            // Begin after index 0 or Today after index 1: TomorrowBegin and LastYearToday stay,
            // while TodayCur and LastYearCur are dropped. Non-date types get text inputs.
            // handleItemRNOBlur finds the first row with a larger RNO, steps back one, and moves
            // the row there when that position differs from its index. Up and down swap RNO with
            // the displayed neighbour and swap both rows in fixParamList, and both are disabled at
            // the ends of the displayed list. Delete locates the row by SNO.
            WriteLiteral("""

                                    </div>
                                   
                                    <div v-if="scope.row['OutPutType']=='Conditions'" class="data-type-cell-item data-type-cell-item-s">
                                        <span class="data-type-cell-span">关联字段:</span><select  v-model="scope.row['ParamFieldSNO']"
                                        class='zm-form-select-control frame-select frame-min-select' v-on:change="ParamFieldSNOSelectChanged(scope.row,scope.$index)">
                                            <option v-for="item in fieldList"
                                                    :key="item.SNO"
                                                    :label="item.Name"
                                                    :value="item.SNO">
                                                {{item.label}}
                                            </option>
                                        </select>
                                    </div>
                                    <div v-if="scope.row['OutPutType']=='Conditions'" class="data-type-cell-item data-type-cell-item-s">
                                        <span class="data-type-cell-span">条件类型:</span><select v-model="scope.row['RelationType']"
                                          class='zm-form-select-control frame-select frame-min-select' v-on:change="ParamFieldSNOSelectChanged(scope.row,scope.$index)">
                                            <option v-for="item in conditionRelationTypeOptions(scope.row,scope.$index)"
                                                    :key="item.value"
                                                    :label="item.label"
                                                    :value="item.value">
                                                {{item.label}}
                                            </option>
                                        </select>
                                    </div>
                                     <div  class="data-type-cell-item data-type-cell-item-l">
                                        <span class="data-type-cell-span">输出名称:</span>
                                        <el-input v-model="scope.row['ParamBeginValue']" size="mini" v-on:input="setRowDirty(scope.row,scope.$index)" type="text" class="zm-form-input-control" />
                                    </div>
                                    <div v-if="isRangeMappingType(scope.row,scope.$index)" class="data-type-cell-item data-type-cell-item-l">
                                        <span class="data-type-cell-span">输出名称结束:</span>
                                        <el-input v-model="scope.row['ParamEndValue']" size="mini" v-on:input="setRowDirty(scope.row,scope.$index)" type="text" class="zm-form-input-control" />
                                    </div>
                                </template>
                            </el-table-column>
                            <el-table-column label="默认值"
                                             width="140">
                                <template v-slot="scope">
                                    <div  class="data-type-cell-item data-type-cell-item-l">
                                        <span class="data-type-cell-span">默认值:</span>
                                        <select v-if="isMappingTypeDateOrTime(scope.row,scope.$index)" v-model="scope.row['DateTimeBeginValue']"
                                                class='zm-form-select-control frame-select frame-min-select' v-on:change="ParamFieldSNOSelectChanged(scope.row,scope.$index)">
                                            <option v-for="item in beginEndDateTimeValueOptions(scope.row,scope.$index)"
                                                    :key="item.value"
                                                    :label="item.label"
                                                    :value="item.value">
                                                {{item.label}}
                                            </option>
                                        </select>
                                        <el-input v-else v-model="scope.row['TestBeginValue']" size="mini" v-on:input="setRowDirty(scope.row,scope.$index)" type="text" class="zm-form-input-control" />
                                    </div>
                                    <div v-if="isRangeMappingType(scope.row,scope.$index)" class="data-type-cell-item data-type-cell-item-l">
                                        <span class="data-type-cell-span">默认值结束:</span>
                                        <select v-if="isMappingTypeDateOrTime(scope.row,scope.$index)" v-model="scope.row['DateTimeEndValue']"
                                                class='zm-form-select-control frame-select frame-min-select' v-on:change="ParamFieldSNOSelectChanged(scope.row,scope.$index)">
                                            <option v-for="item in beginEndDateTimeValueOptions(scope.row,scope.$index)"
                                                    :key="item.value"
                                                    :label="item.label"
                                                    :value="item.value">
                                                {{item.label}}
                                            </option>
                                        </select>
                                        <el-input v-else v-model="scope.row['TestEndValue']" size="mini" v-on:input="setRowDirty(scope.row,scope.$index)" type="text" class="zm-form-input-control" />
                                    </div>
                                </template>
                            </el-table-column>
                            <el-table-column label="顺序"
                                             width="70">
                                <template v-slot="scope">
                                    <el-input v-model="scope.row['RNO']" maxlength="300"
                                              placeholder='请输入顺序号'
                                              size="mini"
                                              v-on:input="setRowDirty(scope.row,scope.$index)"
                                              v-on:blur="handleItemRNOBlur(scope.row,scope.$index)" />
                                </template>
                            </el-table-column>
                   
                            <el-table-column fixed="right"
                                             label="操作"
                                             align="center"
                                             header-align="center"
                                             min-width="100">
                                <template v-slot="scope">
                                    <el-button type="text" v-on:click="doItemDelete(scope.row,scope.$index)">删除</el-button>
                                    <el-button type="text" :disabled="tabCanNotMoveUp(scope.row,scope.$index)" v-on:click="doItemUp(scope.row,scope.$index)">上移</el-button>
                                    <el-button type="text" :disabled="tabCanNotMoveDown(scope.row,scope.$index)" v-on:click="doItemDown(scope.row,scope.$index)">下移</el-button>
                                </template>
                            </el-table-column>

                        </el-table>
                    </div>
                  

                </el-form-item>


                <el-form-item class="form-group">

<el-button type="primary" v-on:click="parseSqlScript">解析脚本</el-button>

</el-form-item> 


<el-form-item    label-width="0" class="form-group">

 <div class="table-responsive">

                        <el-table :data="fieldList" style="width:100%">
                            <el-table-column label="显示名"
                                             width="150">
                                <template v-slot="scope">
                                    <el-input v-model="scope.row['Alias']" maxlength="300"
                                              placeholder='请输入显示名'
                                              size="mini"
                                              v-on:input="setFieldRowDirty(scope.row,scope.$index)" />
                                </template>
                            </el-table-column>
                            <el-table-column label="名称"
                                             prop="Name"
                                             width="150">
                            </el-table-column>
                            <el-table-column 
                                             label="显示"
                                             width="150">
                                <template v-slot="scope">
                                    
""");
            // The parse button between the two tables runs parseSqlScript and reloads the page
            // when the reply arrives, so any other unsaved edits are dropped. The field table
            // edits fieldList in place. Every edit calls setFieldRowDirty, which sets the row's
            // IsDirty and the page's isDirty, and doSaveCore sends the whole list as Fields.
            Write(Html.ElNumSelect("", PickListUtil.Sys_Bool, "scope.row['Acv']", null, "setFieldRowDirty(scope.row,scope.$index)", " size=\"mini\" "));
            WriteLiteral("""

                                </template>
                            </el-table-column>
                            <el-table-column label="快速查询"
                                             width="150">
                                <template v-slot="scope">
                                    
""");
            // QuickSearch, like Acv, is a numeric select that marks the field row dirty on change.
            // The clear link in the operation header sets IsDelete on every field, which shows the
            // deleted marker, and nothing is removed before a save.
            Write(Html.ElNumSelect("", PickListUtil.Sys_Bool, "scope.row['QuickSearch']", null, "setFieldRowDirty(scope.row,scope.$index)", " size=\"mini\" "));
            // handleFieldItemRNOBlur finds the first row whose RNO is larger and moves the edited
            // row just before it, or to the end when none is larger, without changing any RNO.
            // Example with RNOs 10, 20, 30, 40: setting the last row to 15 stops at index 1 and
            // gives 10, 15, 20, 30. Setting the first row to 35 stops at index 3 and gives 20, 30,
            // 35, 40. Up and down also swap RNO values and are disabled at the ends. The more
            // button opens the field dialog.
            WriteLiteral("""

                                </template>
                            </el-table-column>
                            <el-table-column label="宽度(像素)"
                                             width="150">
                                <template slot="header" slot-scope="scope">
                                        <el-tooltip class="item" effect="dark" placement="right">
                                            <span>宽度(像素) <i class="el-icon-question"></i></span>
                                            <div slot="content">
                                                <p>表格列的宽度，像素px单位，0为自适应宽度</p>
                                            </div>
                                        </el-tooltip>
                                </template>
                                <template v-slot="scope">
                                    <el-input v-model="scope.row['Width']" maxlength="300"
                                              placeholder='宽度(像素)'
                                              size="mini"
                                              v-on:input="setFieldRowDirty(scope.row,scope.$index)" />
                                </template>
                            </el-table-column>
                            <el-table-column label="顺序号"
                                             width="150">
                                <template v-slot="scope">
                                    <el-input v-model="scope.row['RNO']" maxlength="300"
                                              placeholder='请输入顺序号'
                                              size="mini"
                                              v-on:input="setFieldRowDirty(scope.row,scope.$index)"
                                              v-on:blur="handleFieldItemRNOBlur(scope.row,scope.$index)" />
                                </template>
                            </el-table-column>
                            <el-table-column fixed="right"
                                             label="操作"
                                             align="center"
                                             header-align="center"
                                             min-width="100">
                                <template slot="header" slot-scope="scope">
                                    <span>操作</span>
                                    <el-button type="text" v-on:click="doClearField">清空</el-button>
                                </template>
                                <template v-slot="scope">
                                    <el-button type="text" v-on:click="doMoreSetShow(scope.row,scope.$index)">更多</el-button>
                                    <el-button type="text" :disabled="tabFieldCanNotMoveUp(scope.row,scope.$index)" v-on:click="doFieldItemUp(scope.row,scope.$index)">上移</el-button>
                                    <el-button type="text" :disabled="tabFieldCanNotMoveDown(scope.row,scope.$index)" v-on:click="doFieldItemDown(scope.row,scope.$index)">下移</el-button>
                                    <span v-if="scope.row.IsDelete">
                                        已删除
                                        <el-tooltip class="item" effect="dark" placement="right">
                                            <i class="el-icon-question"></i>
                                            <div slot="content">
                                                <p>本字段已删除，保存后生效，如果数据源里面有该字段，删除以后再解析脚本还会出现，不显示可以设置为隐藏或者去掉数据源的该字段</p>
                                            </div>
                                        </el-tooltip>
                                    </span>
                                </template>
                            </el-table-column>
                        </el-table>
    </div>
	</el-form-item> 

</el-tab-pane>

            <el-tab-pane name="id_adv" v-if="isNotAdd" label="高级">
                <el-form-item class="form-group" label="加载全部数据" prop="LoadAllType">
                    
""");
            // The advanced tab, like the data source tab, renders only for saved records.
            // LoadAllType and PopUpType start at 0.
            Write(Html.ElNumSelect("id_LoadAllType", PickListUtil.Sys_YesNo, "formData.LoadAllType", null, null, ""));
            WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"支持弹出窗口\" prop=\"PopUpType\">\r\n                    ");
            Write(Html.ElNumSelect("id_PopUpType", PickListUtil.Sys_YesNo, "formData.PopUpType", null, null, ""));
            // The three condition editors share listConditionsSetVariable. It offers an isPc
            // Boolean and an item variable typed by the report's Name, plus one type entry for
            // that name with an empty member list. It writes both lists onto the context and calls
            // the callback before returning.
            WriteLiteral("""

                </el-form-item>
                <el-form-item class="form-group" label="顶部按钮组显示" prop="ListTopConditions">
                    <bool-condition-editor ref="refListTopConditions" v-model="formData.ListTopConditions" id="id_ListTopConditions" field="fieldListTopConditions" v-on:setvariable="listConditionsSetVariable"></bool-condition-editor>
                </el-form-item>
                <el-form-item class="form-group" label="表格操作列显示" prop="GridOpConditions">
                    <bool-condition-editor ref="refGridOpConditions" v-model="formData.GridOpConditions" id="id_GridOpConditions" field="fieldGridOpConditions" v-on:setvariable="listConditionsSetVariable"></bool-condition-editor>
                </el-form-item>
                <el-form-item class="form-group" label="表格尾部显示" prop="GridFootConditions">
                    <bool-condition-editor ref="refGridFootConditions" v-model="formData.GridFootConditions" id="id_GridFootConditions" field="fieldGridFootConditions" v-on:setvariable="listConditionsSetVariable"></bool-condition-editor>
                </el-form-item>

                <el-form-item class="form-group" label="顶部用普通按钮" prop="ListTopBarType">
                    
""");
            // ListTopBarType starts at 0 for a new record.
            Write(Html.ElNumSelect("id_ListTopBarType", PickListUtil.Sys_YesNo, "formData.ListTopBarType", null, null, ""));
            WriteLiteral("\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"列表多选\" prop=\"ListMutiSelectType\">\r\n                    ");
            // ListMutiSelectType takes string values and starts at None.
            Write(Html.ElSelect("id_ListMutiSelectType", PickListUtil.CommonListMutiSelectType, "formData.ListMutiSelectType", null, null, false, ""));
            WriteLiteral("""

                </el-form-item>

                <el-form-item class="form-group" label="操作列表尾文本" prop="GridFootOpText">
                    <el-input v-model="formData.GridFootOpText" id="id_GridFootOpText" type="text" class="zm-form-input-control   zm-form-input-control-width" />
                </el-form-item>

                <el-form-item class="form-group" label="多选列表尾文本" prop="GridFootCheckText">
                    <el-input v-model="formData.GridFootCheckText" id="id_GridFootCheckText" type="text" class="zm-form-input-control   zm-form-input-control-width" />
                </el-form-item>

                 <el-form-item class="form-group"  label="表尾首列文本" prop="GridFootFirstTextType">
                    
""");
            // GridFootFirstTextType starts at 0, and both footer texts start empty.
            Write(Html.ElNumSelect("id_GridFootFirstTextType", PickListUtil.Sys_GridFootFirstTextType, "formData.GridFootFirstTextType", null, null, ""));
            // The compatibility setting appears only while showSqlProcessType is true, that is for
            // SourceType 0 or 1. For any other type, doSaveCore forces SqlProcessType to none and
            // empties SqlFlowScript and MutiDbScript. For process types other than genComScript
            // and genMutiSqls, it empties those two fields as well.
            WriteLiteral("""

                </el-form-item>
                <el-form-item class="form-group" v-if="notSupportFieldShow" label="HeadTopScriptBegin" prop="HeadTopScriptBegin">
                    <el-input v-model="formData.HeadTopScriptBegin" id="id_HeadTopScriptBegin" type="text" class="zm-form-input-control" />
                </el-form-item>
                <el-form-item v-if="showSqlProcessType" class="form-group" label="多数据库兼容" prop="SqlProcessType">
                    <div class="hflex-row">
                        
""");
            // The generate button shows only for genComScript and genMutiSqls.
            // doGenBySqlProcessType refuses an empty SqlScript and asks before overwriting
            // existing generated content. It then posts the SQL, DbSNO, SourceType, the process
            // type and the curSql and curDb names to typeKey. On msgStatus ok, genComScript stores
            // msgContent as SqlFlowScript, and genMutiSqls passes the whole reply to
            // toDbSqlModelScriptData. Any other status shows msgContent. The process type is read
            // before the request is sent.
            Write(Html.ElSelect("id_SqlProcessType", PickListUtil.Sys_MutiDbCompatibleType, "formData.SqlProcessType", null, null, false, ""));
            // toDbSqlModelScriptData adds curSql and curDb names to its argument, posts it to
            // SysFlowDefine, and stores MutiDbScript as ScriptString, NamePackage, flow and that
            // argument's JSON, joined by |_|__|_|. mutiDbScriptValue returns the first part.
            // doMutiDbScriptSet parses the fourth part when there are at least four parts and it
            // has a closing brace past index 0, exposes it as window._initMutiDbSqls, and opens
            // MutiDbSqlEdit.aspx. On OK, dbMutiSqlDlgOk rebuilds MutiDbScript when items are
            // present or empties it otherwise. At save, genComScript needs curSql in
            // SqlFlowScript, and genMutiSqls needs if in that first part.
            WriteLiteral("""

                        <el-button v-if="btnSqlProcessTypeShow" class="btn  hflex-row-btn" v-on:click="doGenBySqlProcessType">{{btnSqlProcessTypeText}}</el-button>
                    </div>
                </el-form-item>

                <el-form-item v-if="showSqlProcessType&&formData.SqlProcessType=='genMutiSqls'" class="form-group" label="多数据库Sql" prop="MutiDbScript">
                    <template slot="label">
                        <span>
                            多数据库Sql
                            <el-tooltip class="item" effect="dark" placement="right">
                                <i class="el-icon-question"></i>
                                <div slot="content">
                                    <p>{{mutiSqlTips}}</p>
                                </div>
                            </el-tooltip>
                        </span>
                    </template>
                    <div class="hflex-row">
                        <el-button  class="btn  hflex-row-btn" v-on:click="doMutiDbScriptSet">{{mutiSqlSetBtnText}}</el-button>
                    </div>
                </el-form-item>
              
                <el-form-item v-if="showSqlProcessType&&formData.SqlProcessType=='genComScript'" class="form-group" label="生成的查询脚本" prop="SqlFlowScript">
                    <flow-script-editor sname="生成的查询脚本" id='id_SqlFlowScript' v-model="formData.SqlFlowScript" v-bind:typekey="typeKey" subkey="SqlFlowScript" v-bind:parameters="parametersList('SqlFlowScript')" class='script-edit zm-form-script-control'></flow-script-editor>
                </el-form-item>

                <el-form-item class="form-group" v-if="notSupportFieldShow" label="AfterBuildSql" prop="AfterBuildSql">
                    <el-input v-model="formData.AfterBuildSql" id="id_AfterBuildSql" type="text" class="zm-form-input-control" />
                </el-form-item>

                <el-form-item class="form-group" v-if="notSupportFieldShow" label="子表格sql替换" prop="AttachSourceProcessType">
                    
""");
            Write(Html.ElNumSelect("id_AttachSourceProcessType", PickListUtil.Sys_YesNo, "formData.AttachSourceProcessType", null, null, ""));
            WriteLiteral("""

                </el-form-item>
                <el-form-item class="form-group" v-if="notSupportFieldShow" label="" prop="AttachSourceProcessType">
                    <el-input v-model="formData.AttachSourceProcessType" id="id_AttachSourceProcessType" type="text" class="zm-form-input-control" />
                </el-form-item>

                <el-form-item class="form-group" v-if="notSupportFieldShow" label="AttachSourceFlowScript" prop="AttachSourceFlowScript">
                    <el-input v-model="formData.AttachSourceFlowScript" id="id_AttachSourceFlowScript" type="text" class="zm-form-input-control" />
                </el-form-item>


                <el-form-item class="form-group" v-if="notSupportFieldShow" label="AttachSourceMutiScript" prop="AttachSourceMutiScript">
                    <el-input v-model="formData.AttachSourceMutiScript" id="id_AttachSourceMutiScript" type="text" class="zm-form-input-control" />
                </el-form-item>


                <el-form-item class="form-group" v-if="notSupportFieldShow" label="AttachSourceAfterSql" prop="AttachSourceAfterSql">
                    <el-input v-model="formData.AttachSourceAfterSql" id="id_AttachSourceAfterSql" type="text" class="zm-form-input-control" />
                </el-form-item>


                <el-form-item class="form-group"  label="多选列锁定" prop="ListMutiSelectLockedField">
                    
""");
            // The locking flags for the multi-select and operation columns both start at 0.
            Write(Html.ElNumSelect("id_ListMutiSelectLockedField", PickListUtil.Sys_YesNo, "formData.ListMutiSelectLockedField", null, null, ""));
            WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"操作列锁定\" prop=\"ListGridOpLockedField\">\r\n                    ");
            Write(Html.ElNumSelect("id_ListGridOpLockedField", PickListUtil.Sys_YesNo, "formData.ListGridOpLockedField", null, null, ""));
            // The config tab's page-config-editor has ref pageConfig. doSaveCore calls its
            // checkData only when edtype is not add, which is also the only case in which the tab,
            // and so the ref, exists. The server-flow tab binds listNodeConfig to fix-flow-editor
            // and edits DealRequest, OnRenderCr (only with notSupportFieldShow) and NamePackage.
            WriteLiteral("""

                </el-form-item>



                <el-form-item class="form-group" v-if="notSupportFieldShow" label="ListGridOpPosition" prop="ListGridOpPosition">
                    <el-input v-model="formData.ListGridOpPosition" id="id_ListGridOpPosition" type="text" class="zm-form-input-control" />
                </el-form-item>



                <el-form-item class="form-group" v-if="notSupportFieldShow" label="ListMutiSelectConfig" prop="ListMutiSelectConfig">
                    <el-input v-model="formData.ListMutiSelectConfig" id="id_ListMutiSelectConfig" type="text" class="zm-form-input-control" />
                </el-form-item>



                <el-form-item class="form-group" v-if="notSupportFieldShow" label="ListGridOpConfig" prop="ListGridOpConfig">
                    <el-input v-model="formData.ListGridOpConfig" id="id_ListGridOpConfig" type="text" class="zm-form-input-control" />
                </el-form-item>


            </el-tab-pane>
<el-tab-pane  name="id_stype" v-if="isNotAdd"  label="样式">
<el-form-item class="form-group"      label-width="0"  prop="ListPageStyles">

<css-editor id='id_ListPageStyles'  v-model="formData.ListPageStyles"  class='script-edit zm-form-script-control script-edit-big'></css-editor>
</el-form-item> 

</el-tab-pane>



<el-tab-pane  name="id_config" v-if="isNotAdd"  label="配置">
<el-form-item class="form-group"      label-width="0"  prop="ListPageConfigs">
    <page-config-editor id='pageConfig' ref="pageConfig"  v-model="formData.ListPageConfigs" :level="4" :hascontroller="false"  :hastemplatevalues="false"     v-on:selectcomponent="configSelectComponent"  class='script-edit zm-form-script-control script-edit-big'></page-config-editor>
</el-form-item> 


</el-tab-pane>




            <el-tab-pane name="id_event" v-if="isNotAdd" label="后台流程">
                <fix-flow-editor :value="listNodeConfig"></fix-flow-editor>
                <el-form-item class="form-group" label="类扩展" prop="DealRequest">
                    <class-script-editor id='id_DealRequest' v-bind:has-methods="true" v-bind:has-fields="true" v-bind:has-props="true" page-type="controller" v-model="formData.DealRequest" v-bind:typekey="typeKey" subkey="DealRequest" class='script-edit zm-form-script-control '></class-script-editor>
                </el-form-item>
                <el-form-item class="form-group" v-if="notSupportFieldShow" label="OnRenderCr" prop="OnRenderCr">
                    <script-editor id='id_OnRenderCr' v-model="formData.OnRenderCr" class='script-edit zm-form-script-control '></script-editor>
                </el-form-item>
                <el-form-item class="form-group" label="命名空间/包" prop="NamePackage">
                    <name-package-editor id='id_NamePackage' v-model="formData.NamePackage" field="fieldNamePackage"></name-package-editor>
                </el-form-item>

               

""");
            // The native code field is written only when Html.SupportNativeScript(ViewData) is
            // true. NativeScript still belongs to formData and is sent on every save.
            if (Html.SupportNativeScript(ViewData)) {
                WriteLiteral("""
                    <el-form-item class="form-group" label="原生代码" prop="NativeScript">
                        <raw-code-editor id='id_NativeScript' v-model="formData.NativeScript" field="fieldNativeScript"></raw-code-editor>
                    </el-form-item>

""");
            }
            // Closes the server-flow tab and opens the page-flow tab, whose content comes entirely
            // from the shared client-script markup block.
            WriteLiteral("            </el-tab-pane>\r\n            <el-tab-pane name=\"id_pagescript\" v-if=\"isNotAdd\" label=\"页面流程\">\r\n\r\n    ");
            PartialView<Shared_ClientScriptHtm>(new Shared_ClientScriptHtm());
            // The report-design tab needs both isNotAdd and notSupportFieldShow. The extension tab
            // also needs isInIframe to be false. Inside an iframe, $refs.packageFun therefore does
            // not exist: doSaveCore skips the package-fun step, and the loading branch that uses
            // it never runs there.
            WriteLiteral("""

</el-tab-pane>





<el-tab-pane  name="id_rptdesign" v-if="isNotAdd&&notSupportFieldShow"  label="报表设计">
<el-form-item class="form-group"      label="ReportHeadHtml"  prop="ReportHeadHtml">

<html-editor id='id_ReportHeadHtml'  v-model="formData.ReportHeadHtml"  class='script-edit zm-form-script-control '></html-editor>
</el-form-item> 
<el-form-item class="form-group"      label="PageHeadHtml"  prop="PageHeadHtml">

<html-editor id='id_PageHeadHtml'  v-model="formData.PageHeadHtml"  class='script-edit zm-form-script-control '></html-editor>
</el-form-item> 
<el-form-item class="form-group"      label="CustomItemHeadHtml"  prop="CustomItemHeadHtml">

<html-editor id='id_CustomItemHeadHtml'  v-model="formData.CustomItemHeadHtml"  class='script-edit zm-form-script-control '></html-editor>
</el-form-item> 
<el-form-item class="form-group"      label="CustomItemHtml"  prop="CustomItemHtml">

<html-editor id='id_CustomItemHtml'  v-model="formData.CustomItemHtml"  class='script-edit zm-form-script-control '></html-editor>
</el-form-item> 
<el-form-item class="form-group"      label="PageEndHtml"  prop="PageEndHtml">

<html-editor id='id_PageEndHtml'  v-model="formData.PageEndHtml"  class='script-edit zm-form-script-control '></html-editor>
</el-form-item> 
<el-form-item class="form-group"      label="ReportEndHtml"  prop="ReportEndHtml">

<html-editor id='id_ReportEndHtml'  v-model="formData.ReportEndHtml"  class='script-edit zm-form-script-control '></html-editor>
</el-form-item>


</el-tab-pane>



            <el-tab-pane name="id_package_fun" v-if="isNotAdd&&!isInIframe" label="功能扩展">
                <el-form-item class="form-group" label-width="0" prop=" ftypes">
 
                    <package-fun-editor id='id_package-fun' ref="packageFun" :ftypes="ftypes" :pfcfg="packageFunConfig"
                                        parenttype="report" v-bind:parentid="billId"
                    v-bind:has-methods="true" v-bind:has-fields="true"
                    v-bind:has-props="true" page-type="controller"
                                        v-bind:typekey="typeKey" subkey="PackageFun"
                    class='script-edit zm-form-script-control '></package-fun-editor>

                </el-form-item>


            </el-tab-pane>

</el-tabs>

    </el-form>
    
""");
            #endregion

            #region end
            /********end Page********/
            WriteLiteral("    </div>\r\n\r\n");
            #endregion


            #region BottomButtonLine
            /********Bottom ButtonLine********/
            WriteLiteral("<el-row v-if=\"hasFrame\">\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
            // The bottom row repeats Save outside detail mode. doSaveCore validates formRules and
            // then works on formData itself, setting SNO, FixParams and Fields. It runs
            // checkPageFormCommonData and the package-fun editor's saveToData. A component or
            // window Name must equal its zmutil.camelCaseToUnderScore form. The generated SQL is
            // then checked, along with pageConfig.checkData for saved records. With a callback the
            // data goes to that callback; otherwise zmutil.doSave runs and the page reloads, or
            // after an add it opens the update URL with the returned SNO.
            if (edtype != "detail") {
                WriteLiteral("""
                           <el-button  type="primary" class="btn  do-save" v-on:click="doSave">
                               保存
                            </el-button>

""");
            }
            WriteLiteral("""


                   <el-button   class="btn  do-cancel" v-on:click="doCancel">
                        取消
                    </el-button>

    </el-button-group>
  </el-col>
</el-row>


""");
            #endregion


    #region CtrSelectBottom

    // Shared CtrSelect markup block for the body, written after the bottom buttons and before the
    // dialog shells.
    PartialView<Shared_CtrSelectBottom>(new Shared_CtrSelectBottom());

    #endregion

    #region dialogAll
    // Each dialog shows an iframe whose URL the matching method set just before turning its active
    // flag on. Closing and Cancel only clear that flag. dbSetDlgOk requires the child's saveIsOk()
    // to be true, then posts the config from dlgRetData to SysFlowDefine toDbSelectScriptData and
    // stores SqlScript as msgContent, otherData, flow and the config JSON, joined by |_|__|_|.
    // doMoreSetShow hands the child a deep clone of the field row through window._reportFieldObj,
    // so the table stays untouched until fieldEditDlgOk receives a success from saveIsOkAsyn and
    // puts the returned row back with Vue.set.
    WriteLiteral("""



<el-dialog title="编辑字段" width="96%" :visible.sync="fieldEditDlgActive" :before-close="fieldEditDlgClose" center>
    <iframe :src="fieldEditDlgSrc" frameborder="0" width="100%" height="350px"></iframe>
    <span slot="footer" class="dialog-footer">
        <el-button type="primary" v-on:click="fieldEditDlgOk">确 定</el-button>
        <el-button v-on:click="fieldEditDlgClose">取 消</el-button>
    </span>
</el-dialog>

<el-dialog title="多数据库条件Sql编辑" width="96%" :visible.sync="dbMutiSqlDlgActive" :before-close="dbMutiSqlDlgClose" center>
    <iframe :src="dbMutiSqlDlgSrc" frameborder="0" width="100%" height="350px"></iframe>
    <span slot="footer" class="dialog-footer">
        <el-button type="primary" v-on:click="dbMutiSqlDlgOk">确 定</el-button>
        <el-button v-on:click="dbMutiSqlDlgClose">取 消</el-button>
    </span>
</el-dialog>


<el-dialog title="数据查询设置" width="96%" :visible.sync="dbSetDlgActive" :before-close="dbSetDlgClose" center>
    <iframe :src="dbSetDlgSrc" frameborder="0" width="100%" height="350px"></iframe>
    <span slot="footer" class="dialog-footer">
        <el-button type="primary" v-on:click="dbSetDlgOk">确 定</el-button>
        <el-button v-on:click="dbSetDlgClose">取 消</el-button>
    </span>
</el-dialog>
""");
    #endregion
        }

    }
}
