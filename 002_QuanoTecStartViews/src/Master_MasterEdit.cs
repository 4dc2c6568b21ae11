/*
 * Renders the admin edit page for one master-page record. On the server it reads the edit type,
 * record id, culture tag and stylesheet names from ViewData, then sets the title, menu key and
 * layout. It writes a Scripts section and then the form body. The Scripts section holds shared
 * partials, one stylesheet link per name, and an inline Vue component whose data embeds server
 * values such as edtype, billId, the controller list and localized validation messages. When
 * mounted, the component either loads the record through fillData or seeds formData with defaults,
 * and the tabbed Element UI form binds its fields to formData. The navigation-menu table is edited
 * through three iframe dialogs that report back through window.frameReady and
 * window.frameReturnData; doSave validates, serializes that table into CusNavLinkCfg and hands
 * formData to zmutil.doSave.
 */
namespace QuanoTec.StartViews
{
    using System.Collections.Generic;
    using System.Text;
    using System.Threading.Tasks;

    /// <summary>
    /// The model type is object and is never read; every input this view uses comes from ViewData
    /// entries or Html helper calls.
    /// </summary>
    public class Master_MasterEdit : RazorViewBase<object>
    {
        /// <summary>
        /// Output is produced in one pass in document order: header values first, then the Scripts
        /// section delegate, then the body markup with the top button bar, the tabbed form, the
        /// bottom button bar and the dialogs.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            //edtype
            string edtype=ViewData["edtype"] as string;
            //id
            string id=ViewData["id"] as string;

 // MakeTitleByEditType receives the raw, possibly null edtype together with the fixed label 母版页.
 // The result goes into ViewData before any literal output is written.
 ViewData["Title"] =Html.MakeTitleByEditType(edtype,"母版页") ;
 // MenuKey is stored as the fixed value "Master"; the view itself does nothing else with it.
 ViewData["MenuKey"]="Master";
 // The layout is given as a relative path to the shared management layout, so this view's output
 // is wrapped by that file.
 Layout="../Shared/_Manage.cshtml";
            //CultureTag
            string CultureTag= ViewData["CultureTag"] as string;
            //pathNames
            List<string> pathNames= ViewData["pathNames"] as List<string>;
WriteLiteral("\r\n");
 // The Scripts section content is supplied as a delegate. It contains the shared editor partials,
 // the stylesheet links and the whole inline script that defines the page's Vue component.
 DefineSection("Scripts",async()=> {

WriteLiteral("\r\n\r\n\t\t\t\r\n\t\t    \r\n");

// The inline script below calls PackageCommon, ctrDlgExtData, ctrDlgExtMethod, ctrDlgFrameReady
// and ctrDlgFrameReturnData without defining them. The markup also uses custom tags such as
// flow-js-editor, page-config-editor and package-fun-editor. All of these must already be
// available on the page when the script runs, so the partials are written before it.
PartialView(new Shared_ScriptEditor());

WriteLiteral("\r\n\r\n    ");

PartialView(new Shared_FlowEditor());

WriteLiteral("\r\n\r\n");

PartialView(new Shared_CtrSelectScript());

WriteLiteral("\r\n\r\n");

PartialView(new Shared_PageConfigEditor());

WriteLiteral("\r\n    ");

PartialView(new Shared_PackageCommonScript());

WriteLiteral("\r\n    ");

PartialView(new Shared_PackageFunEditor());

WriteLiteral("\r\n");

             // Each name becomes one stylesheet link under /css/ with a .css suffix; for example,
             // "master" yields href="/css/master.css". An empty list writes no links.
             foreach (string css in pathNames)
            {
                WriteLiteral("        <link");
                // The href value is assembled from three parts: the literal prefix "/css/", the
                // loop value and the literal suffix ".css". EndWriteAttribute then closes the
                // quoted attribute before the rel and type attributes follow.
                BeginWriteAttribute("href", " href=\"", 889, "\"", 916, 3);
                WriteAttributeValue("", 896, "/css/", 896, 5, true);
// This is the only non-literal part of the href; it is the current entry from pathNames.
WriteAttributeValue("", 901, css, 901, 11, false);
                WriteAttributeValue("", 912, ".css", 912, 4, true);
                EndWriteAttribute();
                WriteLiteral(" rel=\"stylesheet\" type=\"text/css\" />\r\n");
            }
            // The three dialog descriptor objects each carry a routing key. The key is passed to
            // its dialog page as popupID and later matched in frameReady and frameReturnData. Any
            // key that matches none of the three falls through to ctrDlgFrameReady or
            // ctrDlgFrameReturnData, so these keys must stay distinct from each other. frameReady
            // stores the dialog's window object; the OK handlers later call saveIsOk on it.
            WriteLiteral(@"		<style type=""text/css"">




    </style>
    <script type=""text/javascript"">


        var fontDlgData = {
            key: 2
        };

        var resourceDlgData = {
            key: 3
        };


        var linkDlgData = {
            key: 5
        };


        window.frameReady = function (key, window) {
            if (key == fontDlgData.key) {
                fontDlgData.dlgWindow = window;
            }
            else if (key == resourceDlgData.key) {
                resourceDlgData.dlgWindow = window;
            }
            else if (key == linkDlgData.key) {
                linkDlgData.dlgWindow = window;
            }
            else {
                ctrDlgFrameReady(key, window);
            }
        };
        window.frameReturnData = function (key, data) {
            if (key == fontDlgData.key) {
                fontDlgData.dlgRetData = data;
            }
            else if (key == resourceDlgData.key) {
                resourceDlgData.dlgR");
            // frameReturnData stores the dialog's payload in dlgRetData, which fontDlgOk,
            // linkDlgOk and resourceDlgOk read after saveIsOk() returns true. Nothing here clears
            // dlgRetData between openings. window._linkFunParams is a global that
            // linkDlgSelectShow refills from the clicked row before opening the link dialog; only
            // ide, lt, dfirst and dsecond are assigned there.
            WriteLiteral(@"etData = data;
            }
            else if (key == linkDlgData.key) {
                linkDlgData.dlgRetData = data;
            }
            else{
              ctrDlgFrameReturnData(key, data);

            }
        };


        window._linkFunParams = {
            ide: """",//参数
            lt: ""form"",
            ib: """",
            url: """",
            ln: """",
            dfirst: """",
            dsecond: """"
        };
        let id = 1000;

ManageVue(PackageCommon({
  data() {
        return ctrDlgExtData({
            plAllFreeControllers:");

                             // The component options pass through three wrappers: data() returns
                             // an object wrapped by ctrDlgExtData, methods are wrapped by
                             // ctrDlgExtMethod, and the whole object goes through PackageCommon
                             // and then ManageVue. The controller list is written with Html.Raw so
                             // the helper's output lands in the script as an expression rather
                             // than as text. It later feeds page-config-editor's allcontrollers
                             // prop.
                             Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllFreeControllers"])));

            WriteLiteral(",\r\n            edtype: \"");

               // An empty or missing edtype is emitted as "add". This value drives isNotAdd, which
               // path mounted() takes, and where doSave navigates after saving. For example,
               // edtype "edit" gives isNotAdd true, loads through fillData, and reloads the page
               // after a save.
               Write(string.IsNullOrEmpty(edtype)?"add":edtype);

            WriteLiteral("\",\r\n            billId: \"");

               // The id is written inside double quotes without escaping. A missing id yields an
               // empty billId, which the package function editor also receives as parentid.
               Write(string.IsNullOrEmpty(id)?"":id);

            WriteLiteral("\",\r\n                    packageFunConfig: ");

                                  // The package function configuration is written raw, as a script
                                  // value, and reaches package-fun-editor through the pfcfg
                                  // binding.
                                  Write(Html.Raw(ViewData["packageFunConfig"]));

            // ftypes defines one group of type DesignConfig for the package function editor.
            // formData starts empty and is replaced in mounted(). The src/active pairs drive the
            // three iframe dialogs. curTabEditType, curTabEditIndex and curTabIconkey record which
            // row and which property the open dialog should update. tabConfigTabs holds the top
            // navigation rows. formRules is keyed by the el-form-item prop names.
            WriteLiteral(",\r\n                    ftypes: [ {\r\n                        title: \"功能扩展组件\",\r\n                        stype: \"DesignConfig\",\r\n                        ftype: \"DesignConfig\",\r\n                        items: []\r\n                    }\r\n                    ],\r\n            preId: \"id_\",\r\n            formData: {},\r\n                    resourceDlgSrc: \"\",\r\n                    resourceDlgActive: false,\r\n                    linkDlgSrc: \"\",\r\n                    linkDlgActive: false,\r\n                    curTabIconkey: \'icon\',\r\n                    curTabEditType: \"\",\r\n                    fontDlgSrc: \"\",\r\n                    fontDlgActive: false,\r\n                    curTabEditIndex: 0,\r\n                    tabConfigTabs: [],\r\n            formRules: {\r\n                Name: [{ required: true, trigger: \'blur\', message: \'");
                                                              // The localized field name is inserted inside a
                                                              // single-quoted script string to build the
                                                              // required-field message for Name.
                                                              Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));

            // Name has three blur checks in order: required, zmutil.keyStrValidator, and a maximum
            // length of 50. AppNO and Alias are required, with Alias capped at 25 characters.
            WriteLiteral(@" 不能为空' },
                { trigger: 'blur', validator: zmutil.keyStrValidator },
                { trigger: 'blur', max: 50, message: '");
                                                 // The same localized name label is reused for the
                                                 // 50-character length message.
                                                 Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));

            WriteLiteral(@" 长度不能大于50' }],
                AppNO: [{ required: true, trigger: 'blur', message: '角色终端不能为空' }],
                Alias: [{ required: true, trigger: 'blur', message: '别名(标题)不能为空' }, { trigger: 'blur', max: 25, message: '");
                                                                                                                                                              // The localized alias label prefixes the
                                                                                                                                                              // 25-character limit message; the required message
                                                                                                                                                              // for Alias is a fixed string.
                                                                                                                                                              Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Alias"));

            WriteLiteral(@" 长度不能大于25' }],
                Remark: [{ trigger: 'blur', max: 250, message: '");
                                                          // Remark is optional and only limited to 250
                                                          // characters, with a message built from the
                                                          // localized remark label.
                                                          Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"));

            // activeTabName "id_base" matches the name of the first tab pane, so the form opens on
            // it. typeKey "SysMaster" is the key passed to every zmutil call and to the script
            // editors. showTplWidthMinMax is false only when PcTplWidthType equals 1.
            // tabImageIconSrc and the other tab helpers are computed properties that return
            // functions, so the table template can call them with a row and an index.
            WriteLiteral(" 长度不能大于250\' }]\r\n            },\r\n            activeTabName: \"id_base\",\r\n                    dependencyRefDialogVisible: false,\r\n                    dependencyRefDataList: [],\r\n            typeKey: \"SysMaster\"\r\n\r\n\r\n\r\n        });\r\n\r\n  },\r\n            computed: {\r\n                showTplWidthMinMax() {\r\n                    var that = this;\r\n                    return that.formData.PcTplWidthType!=1;\r\n                },\r\n                isNotAdd() {\r\n                    var that = this;\r\n                    return that.edtype != \"add\";\r\n                },\r\n                tabImageIconSrc() {\r\n                    var that = this;\r\n                    return function (row, iconkey) {\r\n                        var that = this;\r\n                        return row[iconkey];\r\n                    };\r\n                },\r\n                tabLinkText() {\r\n                    var that = this;\r\n                    return function (rowData) {\r\n                        var text = \"\";\r\n                        if (rowData[\"UrlType\"");
            // tabLinkText always appends FunKey and Operator; UrlType, AppName, Catagory and
            // UrlParams are added only when truthy. For example, UrlType "fun", AppName "sys",
            // empty Catagory, FunKey "user", Operator "list" and UrlParams "a=1" build "fun:",
            // then "fun:/sys", then "fun:/sys/user", then "fun:/sys/user/list", and finally
            // "fun:/sys/user/list?a=1". A freshly added row with all fields empty shows "//".
            WriteLiteral(@"]) {
                            text = text + rowData[""UrlType""] + "":"";
                        }
                        if (rowData[""AppName""]) {
                            text = text + ""/"" + rowData[""AppName""];
                        }
                        if (rowData[""Catagory""]) {
                            text = text + ""/"" + rowData[""Catagory""];
                        }
                        text = text + ""/"" + rowData[""FunKey""];
                        text = text + ""/"" + rowData[""Operator""];
                        if (rowData[""UrlParams""]) {
                            text = text + ""?"" + rowData[""UrlParams""];
                        }
                        return text;
                    };
                },
                tabClassIconFile() {
                    var that = this;
                    return function (row) {
                        var that = this;
                        var clsArray = [];
                        clsArray.push(""spanIconFile"");
");
            // tabClassIconFile always starts with spanIconFile and adds fontname and iconfont when
            // they are set. A row with fontname "ft" and iconfont "i-home" gets
            // ["spanIconFile","ft","i-home"]. tabCanNotMoveUp disables Up at index 0, and
            // tabCanNotMoveDown disables Down at the last index; both guard the splice calls in
            // doTabUp and doTabDown.
            WriteLiteral(@"                        if (row.fontname) {
                            clsArray.push(row.fontname);
                        }
                        if (row.iconfont) {
                            clsArray.push(row.iconfont);
                        }
                        return clsArray;
                    };
                },
                tabCanNotMoveUp() {
                    var that = this;
                    return function (row, index) {
                        return index == 0;
                    };
                },
                tabCanNotMoveDown() {
                    var that = this;
                    return function (row, index) {
                        var curLen = that.tabConfigTabs.length;
                        return (curLen - 1) == index;
                    };
                },
                isVueServer: function () {
                    var that = this;
                    return that.formData.ViewCodeType == ""VueServer"";
                }");
            // These flags gate most of the Html tab. isPortal is true only for GenerateType
            // MutiPageNoVue. isManageMutiPageOrPortal is true for that case or for MasterType
            // Manage with GenerateType MutiPage. notCusAllHtml is true for any CusAllHtml value
            // other than 1. In mounted(), a non-add page loads the record, and add mode builds the
            // defaults below.
            WriteLiteral(@",
                isPortal: function () {
                    //portal母版
                    var that = this;
                    return that.formData.GenerateType == ""MutiPageNoVue"";
                },
                isManageMutiPageOrPortal: function () {
                    //portal母版
                    var that = this;
                    return that.formData.GenerateType == ""MutiPageNoVue"" || (that.formData.MasterType == ""Manage"" && that.formData.GenerateType == ""MutiPage"");
                },
                isMasterTypeManage: function () {
                    var that = this;
                    return that.formData.MasterType == ""Manage"";
                },
                notCusAllHtml: function () {
                    var that = this;
                    return that.formData.CusAllHtml!= 1;
                },
            }
            ,

						mounted(){
							

		var that=this;
			
			

			
            if(that.edtype!=""add""){
                that.fillData(that.bi");
            // The add-mode defaults pass through setPackageDataCommon before becoming formData.
            // With MasterType Default, ViewCodeType VueServer and GenerateType MutiPage, a new
            // record has isVueServer true, isPortal false and isManageMutiPageOrPortal false. As a
            // result, the page-title card shows but the top-navigation, multi-tab and menu-style
            // cards stay hidden until the type fields change.
            WriteLiteral(@"llId);
            }
			else{
                this.formData = that.setPackageDataCommon({
                    ""Name"": """",
                    ""Alias"": """",
                    ""AppNO"": """",
                    ""MasterType"": ""Default"",
                    ""InitScript"": """",
                    ""LoadScript"": """",
                    ""MasterTemplate"": """",
                    ""MasterScript"": """",
                    ""MasterStyle"": """",
                    ""MasterConfig"": """",
                    ""DesignConfig"": """",
                        ""DesignType"": ""None"",
                    ""ViewCodeType"": ""VueServer"",
                    ""GenerateType"": ""MutiPage"",
                    ""AppNO_Name"": """",
                    ""Acv"": true,
                    ""Remark"": """",
                        ""RNO"": 0,
                        ""CusHeadData"": 0,
                        ""CusHeadDataSouce"": '',
                        ""CusHeadDataTitle"": '',
                        ""CusHeadDataKeyword"": '',
                  ");
            // The yes/no style flags default to 0, matching the numeric pickers bound to them.
            // CusAllHtml 0 keeps notCusAllHtml true, so the sectioned head and body editors are
            // visible. CusHeadData 0 keeps the custom title fields hidden.
            WriteLiteral(@"      ""CusHeadDataDescription"": '',
                        ""CusTitlePrefix"": '',
                        ""CusTitleSuffix"": '',
                        ""CusAllHtml"": 0,
                        ""HeadTopHtml"": '',
                        ""HeadTopScriptBegin"": '',
                        ""HeadTopScriptEnd"": '',
                        ""CancelHeadTopScript"": 0,
                        ""HeadTopScriptApp"": '',
                        ""HeadTopScriptServer"": '',
                        ""HeadCenterHtml"": '',
                        ""SetMasterConfigScript"": '',
                        ""HeadScriptBegin"": '',
                        ""HeadScriptEnd"": '',
                        ""CancelHeadScript"": 0,
                        ""HeadScriptSetTpl"": '',
                        ""HeadScriptFrameInit"": '',
                        ""BeforeGetMainScript"": '',
                        ""SuccessGetMainScript"": '',
                        ""SetSeaConfigScript"": '',
                        ""HeadBottomHtml"": '',
        ");
            // ShowExitBtn, IsMutiTab and the NavMenu flags also start at 0. With HasLeftMenu 0,
            // every menu-style field that depends on HasLeftMenu>0 stays hidden.
            WriteLiteral(@"                ""ShowExitBtn"": 0,
                        ""HeadStyle"": '',
                        ""IsMutiTab"": 0,
                        ""NavMenuCanCollapse"": 0,
                        ""NavMenuIsDefaultCollapse"": 0,
                        ""NavMenuCollapseStyle"": 0,
                        ""CusSysTitle"": '',
                        ""CusSysLogo"": '',
                        ""NavMenuMobileShow"": 0,
                        ""BodyTopHtml"": '',
                        ""BodyCancelHtml"": 0,
                        ""BodyAfterFrameDefault"": '',
                        ""BodyCancelFrameDefault"": 0,
                        ""BodyCancelFrameManage"": 0,
                        ""BodyAfterFrameManage"": '',
                        ""BodyBottomHtml"": '',
                        ""WinpcBodyTopHtml"": '',
                        ""WinpcBodyBottomHtml"": '',
                        ""HasLeftMenu"": 0,
                        ""NotwpBodyTopHtml"": '',
                        ""NotwpBodyBottomHtml"": '',
                ");
            // HasHeadBar 0 hides the navigation title, logo, link and tab table. CusNavLinkCfg
            // starts empty and is overwritten by doSave from tabConfigTabs, so editing it directly
            // has no effect on a save. PcTplWidthType 0 makes showTplWidthMinMax true.
            WriteLiteral(@"        ""HasHeadBar"": 0,
                        ""CusKeywordSuffix"": '',
                        ""CusDescriptionPrefix"": '',
                        ""CusSysTitleLink"": '',
                        ""CancelWebCss"": 0,
                        ""CancelWebJs"": 0,
                        ""ReserveInt"": 0,
                        ""IsDeviceFull"": 0,
                        ""ReserveString"": '',
                        ""ReserveText"": '',
                        ""NavMenuDefaultStyle"": 0,
                        ""NoTplHeight"": 0,
                        ""ReserveCancel"": 0,
                        ""ReserveType"": 0,
                        ""ReserveStr"": '',
                        ""TabPosition"": 0,
                        ""HideGlobalNav"": 0,
                        ""PointAppNo"": """",
                        ""DefaultMenuStyle"": 0,
                        ""CusNavLinkCfg"": '',
                        ""ReserveScript"": '',
                        ""PcTplWidthType"": 0,
                        ""PcTplWidthValue"": ");
            // After the defaults are assigned, add mode calls setCtrStatus, just as fillData does
            // after loading. getRefDependencyList asks the server for records that reference this
            // one, keyed by typeKey and billId, then fills dependencyRefDataList and opens the
            // list dialog. Its button is rendered only when isNotAdd is true.
            WriteLiteral(@"0,
                        ""PcTplWidthFullType"": 0,
                        ""PcTplRootAlignType"": 0,
                        ""PcTplWidthMaxType"": 0,
                        ""PcTplWidthMaxValue"": 0,
                        ""PcTplWidthMinType"": 0,
                        ""PcTplWidthMinValue"": 0,
                        ""ReserveData"": ''

                    });
				that.setCtrStatus();
			}



			




						}
						,
				



		methods: ctrDlgExtMethod( {

                //功能被引用
                getRefDependencyList: function () {
                    var that = this;
                    var billId = that.billId;
                    zmutil.getJson(that.typeKey, ""getRefDependencyList"", { id: billId }, function (billList) {
                        console.log(billList);
                        that.dependencyRefDataList = billList;
                        that.dependencyRefDialogVisible = true;
                    });
                }
                ,
                checkTa");
            // checkTabsValid walks tabConfigTabs in order and stops at the first row missing
            // title, UrlFirst or iconfont, checked in that order. It shows a warning with the
            // one-based row number. For example, a second row that has a title and link but no
            // font icon produces the font-icon message for row 2. An empty list passes. The number
            // of rows is not checked here.
            WriteLiteral(@"bsValid: function () {
                    var that = this;
                    var curLen = that.tabConfigTabs.length;
                    //if (curLen < 1) {
                    //    Vue.prototype.$message.warning(""顶部导航菜单最少有3个"");
                    //    return false;
                    //}
                    //else if (curLen > 5) {
                    //    Vue.prototype.$message.warning(""顶部导航菜单最多有5个"");
                    //    return false;
                    //}
                    for (var i = 0; i < curLen; i++) {
                        var newItem = that.tabConfigTabs[i];
                        if (!newItem.title) {
                            Vue.prototype.$message.warning(""顶部导航菜单项标题不能为空，第"" + (i + 1) + ""行"");
                            return false;
                        }
                        if (!newItem.UrlFirst) {
                            Vue.prototype.$message.warning(""顶部导航菜单项链接地址不能为空，第"" + (i + 1) + ""行"");
                            return false;
            ");
            // Among the icon fields only iconfont is required; icon and activeIcon may stay empty.
            WriteLiteral(@"            }
                        //if (!newItem.icon) {
                        //    Vue.prototype.$message.warning(""顶部导航菜单项普通图标不能为空，第"" + (i + 1) + ""行"");
                        //    return false;
                        //}
                        //if (!newItem.activeIcon) {
                        //    Vue.prototype.$message.warning(""顶部导航菜单项激活图标不能为空，第"" + (i + 1) + ""行"");
                        //    return false;
                        //}
                        if (!newItem.iconfont) {
                            Vue.prototype.$message.warning(""顶部导航菜单项字体图标不能为空，第"" + (i + 1) + ""行"");
                            return false;
                        }

                    }
                    return true;
                },
                saveTabTitleInput: function (row) {

                },
                handleTabTitleInputBlur: function (row) {

                },
                doTabDelete: function (row, index) {

                    var that = this;
            ");
            // doTabDelete refuses when there are 3 or fewer rows, so deleting can never take the
            // table below 3. A table that was loaded or built with 3 rows or fewer cannot be
            // shortened at all. doTabUp removes the row and reinserts it one slot earlier: for
            // [A,B,C], moving index 2 gives [A,B] and then [A,C,B]. doTabDown does the same one
            // slot later. doTabAddShow validates the rows, then logs and alerts their JSON form
            // without changing anything.
            WriteLiteral(@"        var curLen = that.tabConfigTabs.length;
                    if (curLen <= 3) {
                        Vue.prototype.$message.warning(""顶部导航菜单最少有3个，你可以添加完新的再删除该条"");
                        return;
                    }
                    that.tabConfigTabs.splice(index, 1);
                },
                doTabUp: function (row, index) {
                    var that = this;
                    var deleteArray = that.tabConfigTabs.splice(index, 1);
                    that.tabConfigTabs.splice(index - 1, 0, deleteArray[0]);
                },
                doTabDown: function (row, index) {
                    var that = this;
                    var deleteArray = that.tabConfigTabs.splice(index, 1);
                    that.tabConfigTabs.splice(index + 1, 0, deleteArray[0]);
                },
                doTabAddShow: function () {
                    var that = this;
                    if (that.checkTabsValid()) {

                        var cfg = that.tabConfigTabs;
");
            // doTabAdd caps the table at 5 rows. Together with the delete floor, the user-managed
            // range is 3 to 5 once 3 rows exist. Each new row has every field empty and
            // linkPosition 0, so checkTabsValid fails on it until the title, link and font icon
            // are filled.
            WriteLiteral(@"                        console.log(cfg);
                        var cfgstr = JSON.stringify(cfg);
                        console.log(cfgstr);
                        alert(cfgstr);
                    }
                },
                doTabAdd: function () {
                    var that = this;
                    var curLen = that.tabConfigTabs.length;
                    if (curLen >= 5) {
                        Vue.prototype.$message.warning(""顶部导航菜单最多有5个"");
                        return;
                    }
                    var newItem = {
                        title: """",
                        icon: """",
                        activeIcon: """",
                        linkPosition:0,
                        fontname: """",
                        iconfont: """",
                        iconunicode: """",
                        AppName: """",
                        Catagory: """",
                        FunKey: """",
                        Operator: """",
                     ");
            // fontDlgSelectShow stores which collection (etype) and which row index the chosen
            // icon belongs to, then opens the icon page with this dialog's key as popupID.
            // fontDlgOk does nothing unless the dialog window exposes saveIsOk and it returns
            // true, so a declined or unready dialog stays open.
            WriteLiteral(@"   UrlParams: """",
                        UrlFirst: """",
                        UrlType: """",
                    };
                    that.tabConfigTabs.push(newItem);
                },
                fontDlgSelectShow: function (etype, row, index) {
                    var that = this;
                    that.curTabEditType = etype;
                    that.curTabEditIndex = index;
                    that.fontDlgSrc = ""/ConfigTime/IconSelect.aspx?popupID="" + fontDlgData.key + ""&language=html&fromp=menu"";
                    that.fontDlgActive = true;

                }
                ,
                fontDlgClose: function () {
                    var that = this;
                    that.fontDlgActive = false;
                }
                ,
                fontDlgOk: function () {

                    var that = this;
                    var childWin = fontDlgData.dlgWindow;
                    if (childWin.saveIsOk) {
                        if (childWin.saveIsOk()) {
");
            // The returned fontName, cls and ucode map to fontname, iconfont and iconunicode. The
            // target is thirdOauths when curTabEditType is "thirdOauths"; any other value writes
            // into tabConfigTabs at curTabEditIndex. The table passes "tabConfigTabs".
            WriteLiteral(@"
                            var fdata = fontDlgData.dlgRetData;
                            console.log(fdata);
                            if (that.curTabEditType == ""thirdOauths"") {
                                that.thirdOauths[that.curTabEditIndex][""fontname""] = fdata.fontName;
                                that.thirdOauths[that.curTabEditIndex][""iconfont""] = fdata.cls;
                                that.thirdOauths[that.curTabEditIndex][""iconunicode""] = fdata.ucode;
                            } else {


                                that.tabConfigTabs[that.curTabEditIndex][""fontname""] = fdata.fontName;
                                that.tabConfigTabs[that.curTabEditIndex][""iconfont""] = fdata.cls;
                                that.tabConfigTabs[that.curTabEditIndex][""iconunicode""] = fdata.ucode;
                            }
                            //that.fontNameIconFile=fdata.fontName;
                            //that.ucodeIconFile=fdata.ucode;
                     ");
            // linkDlgSelectShow builds the dialog's query string from fixed disable flags and the
            // row's current link values. inputpage=1 is added for any index of 9 or less, which
            // includes every table row and every negative index. The null-coalescing operator
            // turns missing UrlParams, UrlType and UrlFirst into "".
            WriteLiteral(@"       //that.clsIconFile=fdata.cls;
                            that.fontDlgClose();
                        }
                    }

                }
                ,
                linkDlgSelectShow: function (row, index) {
                    var that = this;
                    that.curTabEditIndex = index;
                    var pp = [];
                    pp.push(""disablescript=1"");
                    pp.push(""disablefun=1"");
                    pp.push(""disableurl=1"");
                    if (index <= 9) {
                        pp.push(""inputpage=1"");
                    }

                    window._linkFunParams.ide = row[""UrlParams""] ?? """";
                    window._linkFunParams.lt = row[""UrlType""] ?? """";

                    pp.push(""lType="" + window._linkFunParams.lt);

                    window._linkFunParams.dfirst = row[""UrlFirst""] ?? """";
                    pp.push(""df="" + window._linkFunParams.dfirst);
                    window._linkFunParams.dsecond = ");
            // The final src joins the popupID key and the collected parameters with "&". For
            // example, a row with UrlType "fun", UrlFirst "x" and Operator "list" at index 0 gives
            // popupID=5&disablescript=1&disablefun=1&disableurl=1&inputpage=1&lType=fun&df=x&ds=list.
            // linkDlgOk uses curTabEditIndex to choose which object receives the result: a
            // non-negative index selects the table row.
            WriteLiteral(@"row[""Operator""];
                    pp.push(""ds="" + window._linkFunParams.dsecond);

                    that.linkDlgSrc = ""/mng/linkProperty.aspx?popupID="" + linkDlgData.key + ""&"" + pp.join(""&"");
                    that.linkDlgActive = true;
                }
                ,
                linkDlgClose: function () {
                    var that = this;
                    that.linkDlgActive = false;
                }
                ,
                linkDlgOk: function () {

                    var that = this;
                    var childWin = linkDlgData.dlgWindow;
                    if (childWin.saveIsOk) {
                        if (childWin.saveIsOk()) {
                            var callbackData = linkDlgData.dlgRetData;
                            console.log(callbackData);

                            //curTabEditIndex为-1时候选择的是默认页面
                            var rowData = {};
                            if (that.curTabEditIndex >= 0) {
                            ");
            // Each negative index selects one component property: -3 loginPage, -5 afterLoginPage,
            // -7 noFunctionPage, -9 qrcodeFun, -11 logoutFun and -13 mainFun.
            WriteLiteral(@"    rowData = that.tabConfigTabs[that.curTabEditIndex];
                            }
                            else if (that.curTabEditIndex == -3) {
                                rowData = that.loginPage;
                            }
                            else if (that.curTabEditIndex == -5) {
                                rowData = that.afterLoginPage;
                            }
                            else if (that.curTabEditIndex == -7) {
                                rowData = that.noFunctionPage;
                            }
                            else if (that.curTabEditIndex == -9) {
                                rowData = that.qrcodeFun;
                            }
                            else if (that.curTabEditIndex == -11) {
                                rowData = that.logoutFun;
                            }
                            else if (that.curTabEditIndex == -13) {
                                rowData = that.mainFun;
         ");
            // Any other negative index falls to defaultPage. The returned fields map as follows:
            // jIde to UrlParams, type to UrlType, dfirst to UrlFirst. AppName and Catagory become
            // "" when the matching Ignore flag is above 0. FunKey is blanked only when the index
            // is -1 and PathSpaceType is 3. For example, AppIgnoreName 1 with AppName "sys" stores
            // AppName "".
            WriteLiteral(@"                   }
                            else {//-1
                                rowData = that.defaultPage;
                            }

                            rowData[""UrlParams""] = callbackData.jIde;
                            rowData[""UrlType""] = callbackData.type;
                            rowData[""UrlFirst""] = callbackData.dfirst;
                            rowData[""AppName""] = callbackData.AppIgnoreName > 0 ? """" : callbackData.AppName;
                            rowData[""Catagory""] = callbackData.CategoryIgnoreName > 0 ? """" : callbackData.CategoryName;
                            if (that.curTabEditIndex == -1 && callbackData.PathSpaceType == 3) {
                                //默认页面可以忽略PathSpaceType FunKey
                                rowData[""FunKey""] = """";
                            }
                            else {
                                rowData[""FunKey""] = callbackData.FunKey;
                            }
                            rowDat");
            // Operator receives the dialog's key, and tabLinkText reads it back as the last path
            // segment. resourceDlgSelectShow also records which property (iconkey) the chosen
            // image path should be written into, and opens the resource page for a single image.
            WriteLiteral(@"a[""Operator""] = callbackData.key;
                            that.linkDlgClose();
                        }
                    }

                }
                ,
                resourceDlgSelectShow: function (etype, row, index, iconkey) {
                    var that = this;
                    that.curTabEditType = etype;
                    that.curTabEditIndex = index;
                    that.curTabIconkey = iconkey;
                    that.resourceDlgSrc = ""/ConfigTime/Resource.aspx?popupID="" + resourceDlgData.key + ""&muti=0&type=image"";
                    that.resourceDlgActive = true;

                }
                ,
                resourceDlgClose: function () {
                    var that = this;
                    that.resourceDlgActive = false;
                }
                ,
                resourceDlgOk: function () {
                    var that = this;
                    var childWin = resourceDlgData.dlgWindow;
                    if (childWin.sav");
            // Only the first returned item is used, and its filePath is written into the property
            // named by curTabIconkey. The target is thirdOauths when curTabEditType is
            // "thirdOauths", otherwise tabConfigTabs.
            WriteLiteral(@"eIsOk) {
                        if (childWin.saveIsOk()) {

                            var callbackData = resourceDlgData.dlgRetData;
                            if (callbackData && callbackData.length > 0) {
                                var t = callbackData[0];
                                console.log(t);
                                //obj.title.lpid = t.fileId;
                                //obj.title.lp = t.filePath;
                                //obj.title.lw = t.fileWidth;
                                //obj.title.lh = t.fileHeight;
                                if (that.curTabEditType == ""thirdOauths"") {
                                    that.thirdOauths[that.curTabEditIndex][that.curTabIconkey] = t.filePath;
                                } else {


                                    that.tabConfigTabs[that.curTabEditIndex][that.curTabIconkey] = t.filePath;
                                }
                                console.log(t.filePath);
            ");
            // The dialog closes whenever saveIsOk() returns true, including when no item was
            // returned. onAliasBlur fills Name from Alias only when Alias is set and Name is still
            // empty, lowering the first letter of the converted name; a Name the user already
            // typed is never replaced. doCancel leaves for the list page. doSave first runs the
            // el-form rules through the formData ref.
            WriteLiteral(@"                }
                            that.resourceDlgClose();
                        }
                    }
                },


                onAliasBlur: function (e) {
                    var that = this;
                    if (that.formData.Alias && (!that.formData.Name)) {

                        zmutil.textToCode(that.formData.Alias, {}, function (retObj) {
                            that.formData.Name = zmutil.firstLower(retObj.Name);
                        });
                    }
                }
                ,
          

			 doCancel:function(){
				var that=this;


						
			
            location.href=""Master.aspx"";
        }
,
         doSave:function(){
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {
          this.loading = true;
            var data=that.formData;
                data[""SNO""]=that.billId;

            if (!that.$refs.pageConfig.checkData(data)) { 
              ");
            // data is the same object as formData, so SNO and CusNavLinkCfg are written onto the
            // live form model. The page-config check runs first, then the package function editor
            // copies its state into data when present; that editor's pane renders only when
            // isNotAdd. Any false result simply ends the callback before a save request is made.
            // The tabs are stored as {links, defaultCfg:"default"}; fillData reads back only
            // links.
            WriteLiteral(@"  return false;
            }
                            if (that.$refs.packageFun && that.$refs.packageFun.saveToData) {
                                if (!that.$refs.packageFun.saveToData(data)) {
                                    return false;
                                }
                            }

                            if (!that.checkTabsValid()) {
                                return false;
                            }
                            var cfg={
                                links: that.tabConfigTabs,
                                defaultCfg: ""default""
                            };
                            data.CusNavLinkCfg = JSON.stringify(cfg);


                zmutil.doSave(that.typeKey,that.edtype,data, function () {
					this.loading = false;
                    if(that.edtype!=""add""){
                        location.reload();
                    }
                    else
                    {
                        that.doCance");
            // After a successful save, an edited record reloads the page so it shows the stored
            // values, while a new record returns to the list page through doCancel. fillData
            // replaces formData with the server object and hands PackageFuns to the package
            // function editor when it is present.
            WriteLiteral(@"l();
                    }
                 });
			}else {
				  zmutil.validatorShowError(that,errorRules);
				  return false
				}
			  });
        }
,
		 setCtrStatus:function() {
			var that=this;
				

		}
,
         fillData:function(billId) {
			var that=this;
            zmutil.fillData(that.typeKey,billId, function (obj) {
				that.formData=obj;

                        if (that.$refs.packageFun && that.$refs.packageFun.loadData) {
                            that.$refs.packageFun.loadData(obj.PackageFuns);
                        }
                        console.log(obj.CusNavLinkCfg);
                        if (obj.CusNavLinkCfg)
                        {
                            var cfgJson = JSON.parse(obj.CusNavLinkCfg);
                            if (cfgJson && cfgJson.links && cfgJson.links.length>0)
                            {
                                that.tabConfigTabs = cfgJson.links;
                            }
                        }
  ");
            // tabConfigTabs is replaced only when CusNavLinkCfg parses to an object with a
            // non-empty links array; otherwise the empty initial list stays. A malformed
            // CusNavLinkCfg makes JSON.parse throw inside this callback, so setCtrStatus would not
            // be reached.
            WriteLiteral(@"                      console.log(that.tabConfigTabs);


				that.setCtrStatus();
            });
        }

  })
        }));

    </script>
");

        });

// The top toolbar is produced on the server; its Save button depends on edtype at render time
// rather than on client state.
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-" +
"list-right\">\r\n\r\n");

            // Save is left out only for edtype "detail". Null, empty, "add" and any other value
            // keep it, and the bottom toolbar repeats the same check.
            if(edtype!="detail"){
                           
WriteLiteral(@"                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                               保存
                            </el-button>
");

            }
                         
// The used-by lookup button appears only for existing records (isNotAdd). Cancel is always
// present. The el-form ref "formData" is what doSave validates, and each prop attribute links a
// field to its entry in formRules.
WriteLiteral(@"                    <el-button class=""btn  "" v-if=""isNotAdd"" v-on:click=""getRefDependencyList"">
                        查被使用
                    </el-button>
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

                   </el-button-group>
  </el-col>
</el-row>

            <div class=""zm-form-wrapper"">
              
    <el-form ref=""formData"" :model=""formData"" :rules=""formRules""  label-width=""120px""  class=""zm-form"">
<el-tabs class=""zm-nav-tabs"" v-model=""activeTabName"">
    
    
    <el-tab-pane  name=""id_base"" label=""基本"">

                <el-form-item class=""form-group"" label=""别名(标题)"" prop=""Alias"">

                    <el-input v-model=""formData.Alias"" id=""id_Alias"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" placeholder=""中文标题/中文名称"" v-on:blur=""onAliasBlur"" v-on:keydown.enter.native=""onAli");
            // Alias comes first because blurring it, or pressing Enter in it, can derive Name
            // through onAliasBlur.
            WriteLiteral(@"asBlur"" />

                </el-form-item>

<el-form-item class=""form-group""      label=""名称(Code)""  prop=""Name"">

                    <el-input v-model=""formData.Name"" id=""id_Name"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" placeholder=""英文名称/代码名称"" />

</el-form-item>

<el-form-item class=""form-group""   v-if=""notSupportFieldShow""");
            // The enabled-flag label is a localized value written as an HTML attribute. The whole
            // item is gated by notSupportFieldShow.
            BeginWriteAttribute("label", "      label=\"", 30864, "\"", 30955, 1);
WriteAttributeValue("", 30877, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_ACV"), 30877, 78, false);
            EndWriteAttribute();
            WriteLiteral("  prop=\"Acv\">\r\n\r\n");

// Acv uses the numeric picker over the Sys_Bool pick list bound to formData.Acv.
Write(Html.ElNumSelect("id_Acv",QuanoTec.Util.PickListUtil.Sys_Bool,"formData.Acv",null,null,""));

            WriteLiteral(@"
					
</el-form-item>


<el-form-item class=""form-group""      label=""角色终端""  prop=""AppNO"">

");

// The terminal options come from the string stored under SysSettingKeyValueStr; AppNO is required
// by formRules.
Write(Html.ElSelect("id_AppNO",(string)ViewData["SysSettingKeyValueStr"],"formData.AppNO",null,null,""));

            WriteLiteral(@"
					
</el-form-item>

<el-form-item class=""form-group""  label=""母版类型""  prop=""MasterType"">

");

// MasterType drives isMasterTypeManage, isManageMutiPageOrPortal and which body frame fields
// appear, with Default and Manage being the values compared in the markup and script.
Write(Html.ElSelect("id_MasterType",QuanoTec.Util.PickListUtil.MasterType,"formData.MasterType",null,null,false,""));

            WriteLiteral(@"
					
</el-form-item>


<el-form-item class=""form-group""      label=""设计类型""  prop=""DesignType"">

");

// DesignType also controls page-config-editor: its hascontroller prop is true only when DesignType
// is 'OnLine'.
Write(Html.ElSelect("id_DesignType",QuanoTec.Util.PickListUtil.DesignConfig,"formData.DesignType",null,null,false,""));

            WriteLiteral("\r\n\t\t\t\t\t<el-button v-if=\"notSupportFieldShow\" class=\"btn btn-info form-in-btn\" o" +
"nclick=\"doTransOnlineToNone()\">转换为普通设计</el-button>\r\n</el-form-item>\r\n\r\n<el-form-item class=\"" +
"form-group\"      label=\"视图代码类型\"  prop=\"ViewCodeType\">\r\n\r\n");

// ViewCodeType "VueServer" turns on isVueServer, which shows the page-title description card.
Write(Html.ElSelect("id_ViewCodeType",QuanoTec.Util.PickListUtil.ViewCodeType,"formData.ViewCodeType",null,null,false,""));

            WriteLiteral(@"
					
</el-form-item>

<el-form-item class=""form-group""      label=""生成页面类型""  prop=""GenerateType"">

");

// GenerateType feeds isPortal ("MutiPageNoVue") and, together with MasterType Manage and
// "MutiPage", isManageMutiPageOrPortal.
Write(Html.ElSelect("id_GenerateType",QuanoTec.Util.PickListUtil.GenerateType,"formData.GenerateType",null,null,false,""));

            WriteLiteral(@"
					
</el-form-item>
                
              
<el-form-item class=""form-group""");
            // The remark label is localized through CultureTag and written as an attribute; Remark
            // is the only field in the basic tab limited to 250 characters.
            BeginWriteAttribute("label", "      label=\"", 32179, "\"", 32273, 1);
WriteAttributeValue("", 32192, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"), 32192, 81, false);
            EndWriteAttribute();
            WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"te" +
"xtarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n</el-tab-pane" +
">\r\n\r\n            <el-tab-pane name=\"id_adv\"  label=\"高级\">\r\n                <el-form-item cl" +
"ass=\"form-group\" label=\"应用\" prop=\"PointAppNo\">\r\n                    ");

               // The application options come from the two-dimensional array under PlAllPointApps.
               Write(Html.ElSelect("id_PointAppNo",(string[,])ViewData["PlAllPointApps"],"formData.PointAppNo",null,null,false,""));

            WriteLiteral("\r\n                </el-form-item>\r\n                ");

           // The shared package markup is written into the advanced tab between the application
           // select and the width card.
           PartialView(new Shared_PackageCommon());

            WriteLiteral(@"

                <el-card  class=""box-card"">
                    <div slot=""header"" class=""clearfix"">
                        <span>电脑内容区域宽度</span>
                    </div>
                    <div class=""text item"">
                        <el-form-item class=""form-group"" v-if=""!isMasterTypeManage"" label=""宽度类型"" prop=""PcTplWidthType"">
                            ");

                       // PcTplWidthType controls the width fields below. Type 0 shows the min/max
                       // type pickers and hides the width value. Type 1 shows the width value and
                       // the full-width type but hides min/max. Any other positive type shows the
                       // width value and min/max. Every item in this card except the min/max ones
                       // is also hidden when MasterType is Manage.
                       Write(Html.ElNumSelect("id_PcTplWidthType",QuanoTec.Util.PickListUtil.Sys_PcTplWidthType,"formData.PcTplWidthType",null,null,""));

            WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""formData.PcTplWidthType>0&&!isMasterTypeManage"" label=""宽度值"" prop=""PcTplWidthValue"">
                            <el-input v-model=""formData.PcTplWidthValue"" id=""id_PcTplWidthValue"" type=""text"" class=""zm-form-input-control"" />
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""formData.PcTplWidthType==1&&!isMasterTypeManage"" label=""宽度充满类型"" prop=""PcTplWidthFullType"">
                            ");

                       // The full-width type picker appears only for PcTplWidthType 1, the same
                       // value that turns showTplWidthMinMax off.
                       Write(Html.ElNumSelect("id_PcTplWidthFullType",QuanoTec.Util.PickListUtil.Sys_PcTplFullWidthType,"formData.PcTplWidthFullType",null,null,""));

            WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""!isMasterTypeManage"" label=""容器对齐类型"" prop=""PcTplRootAlignType"">
                            ");

                       // The root alignment picker is shown for any width type, unless MasterType
                       // is Manage.
                       Write(Html.ElNumSelect("id_PcTplRootAlignType",QuanoTec.Util.PickListUtil.SysCommonAlignType,"formData.PcTplRootAlignType",null,null,""));

            WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""showTplWidthMinMax"" label=""最大宽度类型"" prop=""PcTplWidthMaxType"">
                            ");

                       // The max and min type pickers depend only on showTplWidthMinMax. Their
                       // value inputs appear when the chosen type is above 0.
                       Write(Html.ElNumSelect("id_PcTplWidthMaxType",QuanoTec.Util.PickListUtil.Sys_DefaultOrCustom,"formData.PcTplWidthMaxType",null,null,""));

            WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""showTplWidthMinMax&&formData.PcTplWidthMaxType>0"" label=""最大宽度值"" prop=""PcTplWidthMaxValue"">
                            <el-input v-model=""formData.PcTplWidthMaxValue"" id=""id_PcTplWidthMaxValue"" type=""text"" class=""zm-form-input-control"" />
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""showTplWidthMinMax"" label=""最小宽度类型"" prop=""PcTplWidthMinType"">
                            ");

                       // The minimum pair mirrors the maximum pair: type 0 hides the value input,
                       // and any positive type shows it.
                       Write(Html.ElNumSelect("id_PcTplWidthMinType",QuanoTec.Util.PickListUtil.Sys_DefaultOrCustom,"formData.PcTplWidthMinType",null,null,""));

            WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""showTplWidthMinMax&&formData.PcTplWidthMinType>0"" label=""最小宽度值"" prop=""PcTplWidthMinValue"">
                            <el-input v-model=""formData.PcTplWidthMinValue"" id=""id_PcTplWidthMinValue"" type=""text"" class=""zm-form-input-control"" />
                        </el-form-item>
                    </div>
                </el-card>
            </el-tab-pane>


<el-tab-pane  name=""id_html"" label=""Html母版"">

          

                <el-form-item class=""form-group""  label=""完全自定义"" prop=""CusAllHtml"">
                    ");

               // Setting CusAllHtml to 1 shows the single whole-template editor and hides every
               // card gated by notCusAllHtml, so the sectioned head and body fields stop being
               // editable.
               Write(Html.ElNumSelect("id_CusAllHtml",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.CusAllHtml",null,null,""));

            WriteLiteral(@"
                </el-form-item>

                <el-form-item class=""form-group"" v-if=""formData.CusAllHtml==1"" prop=""整体母版"">
                    <html-editor id='id_MasterTemplate'  v-model=""formData.MasterTemplate""  class='script-edit zm-form-script-control script-edit-big'></html-editor>
                </el-form-item>

           
                <el-card v-if=""notCusAllHtml&&isManageMutiPageOrPortal"" class=""box-card"">
                    <div slot=""header"" class=""clearfix"">
                        <span>顶部导航</span>
                    </div>
                    <div class=""text item"">
                        <el-form-item class=""form-group"" v-if=""notCusAllHtml&&isManageMutiPageOrPortal"" label=""有顶部导航"" prop=""HasHeadBar"">
                    ");

               // The top-navigation card requires CusAllHtml not 1 and either a portal or a Manage
               // multi-page master. HasHeadBar above 0 then reveals the title, logo, link,
               // global-nav, tab-position and exit-button fields.
               Write(Html.ElNumSelect("id_HasHeadBar",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.HasHeadBar",null,null,""));

            WriteLiteral(@"
                </el-form-item>
                        <el-form-item class=""form-group"" v-if=""notCusAllHtml&&isManageMutiPageOrPortal&&formData.HasHeadBar>0"" label=""导航标题"" prop=""CusSysTitle"">
                    <el-input v-model=""formData.CusSysTitle"" id=""id_CusSysTitle"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
                        <el-form-item class=""form-group"" v-if=""notCusAllHtml&&isManageMutiPageOrPortal&&formData.HasHeadBar>0"" label=""导航Logo"" prop=""CusSysLogo"">
                    <el-input v-model=""formData.CusSysLogo"" id=""id_CusSysLogo"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
                        <el-form-item class=""form-group"" v-if=""notCusAllHtml&&isManageMutiPageOrPortal&&formData.HasHeadBar>0"" label=""导航链接"" prop=""CusSysTitleLink"">
                    <el-input v-model=""formData.CusSysTitleLink"" id=""id_CusSysTitleLink"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
               ");
            WriteLiteral("         <el-form-item class=\"form-group\" v-if=\"notCusAllHtml&&isManageMutiPageOrPortal&&formData.HasHeadBar>0\" label=\"隐藏全局导航\" prop=\"HideGlobalNav\">\r\n\r\n                            ");

                       // HideGlobalNav, TabPosition and ShowExitBtn share the HasHeadBar>0
                       // condition with the title fields.
                       Write(Html.ElNumSelect("id_HideGlobalNav",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.HideGlobalNav",null,null,""));

            WriteLiteral(@"

                        </el-form-item>

                 <el-form-item class=""form-group"" v-if=""notCusAllHtml&&isManageMutiPageOrPortal&&formData.HasHeadBar>0"" label=""电脑标签位置"" prop=""TabPosition"">
                            ");

                       Write(Html.ElNumSelect("id_TabPosition",QuanoTec.Util.PickListUtil.Master_TabPosition,"formData.TabPosition",null,null,""));

            WriteLiteral("\r\n                 </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" " +
"v-if=\"notCusAllHtml&&isManageMutiPageOrPortal&&formData.HasHeadBar>0\" label=\"显示" +
"退出按钮\" prop=\"ShowExitBtn\">\r\n                    ");

               Write(Html.ElNumSelect("id_ShowExitBtn",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.ShowExitBtn",null,null,""));

            // The menu table card tests HasHeadBar for truthiness, so any non-zero value shows it.
            // The table rows are the tabConfigTabs entries that doSave serializes into
            // CusNavLinkCfg.
            WriteLiteral(@"
                </el-form-item>
                    </div>
                </el-card>

                <el-card v-if=""notCusAllHtml&&isManageMutiPageOrPortal&&formData.HasHeadBar"" class=""box-card"">
                            <div slot=""header"" class=""clearfix"">
                            <span>电脑端顶部导航菜单</span>
                            </div>
                            <div class=""text item"">
                        <el-button-group class=""zm-button-list zm-button-list-right"">
                            <el-button size=""mini"" type=""primary"" class=""btn"" v-on:click=""doTabAdd"">
                                添加导航菜单
                            </el-button>
                        </el-button-group>
                        <el-table :data=""tabConfigTabs"" style=""width:100%"">
                            <el-table-column label=""标题""
                                             width=""100"">
                                <template v-slot=""scope"">
                                    <el-input");
            // The title is edited in place through v-model. The link column shows tabLinkText for
            // the row and opens the link dialog with the row's index, which linkDlgOk uses to
            // write back into that row.
            WriteLiteral(@" v-model=""scope.row['title']"" maxlength=""300"" v-on:change=""saveTabTitleInput(scope.row)""
                                              placeholder='请输入标题'
                                              size=""mini""
                                              v-on:blur=""handleTabTitleInputBlur"" />
                                </template>
                            </el-table-column>

                            <el-table-column label=""链接地址""
                                             width=""200"">
                                <template v-slot=""scope"">
                                    <el-button class=""btnIconFile"" type=""text"" v-on:click=""linkDlgSelectShow(scope.row,scope.$index)"">{{tabLinkText(scope.row)}}</el-button>
                                </template>
                            </el-table-column>



");
            // The literal 'tabConfigTabs' is passed as the edit type, so fontDlgOk writes the
            // chosen icon into this table row rather than into thirdOauths.
            WriteLiteral(@"
                            <el-table-column label=""字体图标""
                                             width=""100"">
                                <template v-slot=""scope"">
                                    <span :class=""tabClassIconFile(scope.row)""></span> <el-button class=""btnIconFile"" type=""text"" v-on:click=""fontDlgSelectShow('tabConfigTabs',scope.row,scope.$index)"">选择</el-button>
                                </template>
                            </el-table-column>

                            <el-table-column label=""显示位置""
                                             width=""150"">
                                <template v-slot=""scope"">
                                    ");

                               // The position picker has an empty id and binds straight to the
                               // row's linkPosition; the last argument adds size="mini" to the
                               // control.
                               Write(Html.ElNumSelect("",QuanoTec.Util.PickListUtil.Nav_Link_Position,"scope.row['linkPosition']",null,null," size=\"mini\" "));

            // Up and Down are disabled at the first and last rows respectively, which keeps
            // doTabUp and doTabDown within the array bounds. Delete stays enabled but is refused
            // at 3 rows or fewer.
            WriteLiteral(@"
                                </template>
                            </el-table-column>

                            <el-table-column fixed=""right""
                                             label=""操作""
                                             align=""center""
                                             header-align=""center""
                                             min-width=""150"">
                                <template v-slot=""scope"">
                                    <el-button type=""text"" v-on:click=""doTabDelete(scope.row,scope.$index)"">删除</el-button>
                                    <el-button type=""text"" :disabled=""tabCanNotMoveUp(scope.row,scope.$index)"" v-on:click=""doTabUp(scope.row,scope.$index)"">上移</el-button>
                                    <el-button type=""text"" :disabled=""tabCanNotMoveDown(scope.row,scope.$index)"" v-on:click=""doTabDown(scope.row,scope.$index)"">下移</el-button>
                                </template>
                            </el-table-col");
            WriteLiteral(@"umn>

                        </el-table>

                            </div>
                        </el-card>

                <el-card v-if=""notCusAllHtml&&isManageMutiPageOrPortal"" class=""box-card"">
                            <div slot=""header"" class=""clearfix"">
                        <span>多标签Tab</span>
                            </div>
                            <div class=""text item"">
                <el-form-item class=""form-group"" v-if=""notCusAllHtml&&isManageMutiPageOrPortal"" label=""多标签"" prop=""IsMutiTab"">
                    ");

               // The multi-tab switch shares the card's condition: not full custom HTML, and
               // portal or Manage multi-page.
               Write(Html.ElNumSelect("id_IsMutiTab",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.IsMutiTab",null,null,""));

            WriteLiteral(@"
                </el-form-item>
                            </div>
                        </el-card>

                <el-card v-if=""notCusAllHtml&&isManageMutiPageOrPortal"" class=""box-card"">
                    <div slot=""header"" class=""clearfix"">
                        <span>导航菜单风格</span>
                    </div>
                    <div class=""text item"">
                     <el-form-item class=""form-group"" v-if=""notCusAllHtml"" label=""有默认菜单"" prop=""HasLeftMenu"">
                            ");

                       // The menu-style fields inside this card are gated only by notCusAllHtml
                       // and HasLeftMenu>0; the card itself adds the portal or Manage multi-page
                       // condition.
                       Write(Html.ElNumSelect("id_HasLeftMenu",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.HasLeftMenu",null,null,""));

            WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""notCusAllHtml&&formData.HasLeftMenu>0"" label=""支持展开收起"" prop=""NavMenuCanCollapse"">
                    ");

               // Collapse support, default collapse, expand and collapse styles, and mobile
               // display all appear together once HasLeftMenu is above 0.
               Write(Html.ElNumSelect("id_NavMenuCanCollapse",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.NavMenuCanCollapse",null,null,""));

            WriteLiteral(@"
                </el-form-item>
                        <el-form-item class=""form-group"" v-if=""notCusAllHtml&&formData.HasLeftMenu>0"" label=""默认收起"" prop=""NavMenuIsDefaultCollapse"">
                    ");

               Write(Html.ElNumSelect("id_NavMenuIsDefaultCollapse",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.NavMenuIsDefaultCollapse",null,null,""));

            WriteLiteral(@"
                </el-form-item>


                        <el-form-item class=""form-group"" v-if=""notCusAllHtml&&formData.HasLeftMenu>0"" label=""展开样式"" prop=""NavMenuDefaultStyle"">
                            ");

                       Write(Html.ElNumSelect("id_NavMenuDefaultStyle",QuanoTec.Util.PickListUtil.NavMenuDefaultStyle,"formData.NavMenuDefaultStyle",null,null,""));

            WriteLiteral(@"
                        </el-form-item>

                <el-form-item class=""form-group"" v-if=""notCusAllHtml&&formData.HasLeftMenu>0"" label=""收起样式"" prop=""NavMenuCollapseStyle"">
                    ");

               Write(Html.ElNumSelect("id_NavMenuCollapseStyle",QuanoTec.Util.PickListUtil.NavMenuCollapseStyle,"formData.NavMenuCollapseStyle",null,null,""));

            WriteLiteral(@"
                </el-form-item>

                        <el-form-item class=""form-group"" v-if=""notCusAllHtml&&formData.HasLeftMenu>0"" label=""导航移动端显示"" prop=""NavMenuMobileShow"">
                    ");

               Write(Html.ElNumSelect("id_NavMenuMobileShow",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.NavMenuMobileShow",null,null,""));

            // The page-title card appears only for VueServer view code. Its source, title, keyword
            // and description inputs need CusHeadData exactly 1, while the prefix and suffix
            // inputs need only the card's own condition.
            WriteLiteral(@"
                </el-form-item>
                    </div>
                </el-card>

                <el-card v-if=""notCusAllHtml&&isVueServer""  class=""box-card"">
                    <div slot=""header"" class=""clearfix"">
                        <span>页面标题描述</span>
                    </div>
                    <div class=""text item"">
                <el-form-item class=""form-group"" v-if=""notCusAllHtml&&isVueServer"" label=""自定义标题描述"" prop=""CusHeadData"">
                    ");

               Write(Html.ElNumSelect("id_CusHeadData",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.CusHeadData",null,null,""));

            WriteLiteral(@"
                </el-form-item>

                <el-form-item class=""form-group"" v-if=""notCusAllHtml&&isVueServer&&formData.CusHeadData==1"" label=""标题描述源"" prop=""CusHeadDataSouce"">
                    <el-input v-model=""formData.CusHeadDataSouce"" id=""id_CusHeadDataSouce"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>

                <el-form-item class=""form-group"" v-if=""notCusAllHtml&&isVueServer&&formData.CusHeadData==1"" label=""标题描述标题"" prop=""CusHeadDataTitle"">
                    <el-input v-model=""formData.CusHeadDataTitle"" id=""id_CusHeadDataTitle"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>

                <el-form-item class=""form-group"" v-if=""notCusAllHtml&&isVueServer&&formData.CusHeadData==1"" label=""标题描述关键词"" prop=""CusHeadDataKeyword"">
                    <el-input v-model=""formData.CusHeadDataKeyword"" id=""id_CusHeadDataKeyword"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>

                <e");
            // The description field completes the set of four inputs shown when CusHeadData is 1.
            WriteLiteral(@"l-form-item class=""form-group"" v-if=""notCusAllHtml&&isVueServer&&formData.CusHeadData==1"" label=""标题描述描述"" prop=""CusHeadDataDescription"">
                    <el-input v-model=""formData.CusHeadDataDescription"" id=""id_CusHeadDataDescription"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>

                <el-form-item class=""form-group"" v-if=""notCusAllHtml&&isVueServer"" label=""标题前添加"" prop=""CusTitlePrefix"">
                    <el-input v-model=""formData.CusTitlePrefix"" id=""id_CusTitlePrefix"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
                <el-form-item class=""form-group"" v-if=""notCusAllHtml&&isVueServer"" label=""标题后添加"" prop=""CusTitleSuffix"">
                    <el-input v-model=""formData.CusTitleSuffix"" id=""id_CusTitleSuffix"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>

                        <el-form-item class=""form-group"" v-if=""notCusAllHtml&&isVueServer"" label=""关键词后添加"" prop=""CusKeywordSuffi");
            // The keyword and description additions are shown whenever the card is visible,
            // whatever the value of CusHeadData.
            WriteLiteral(@"x"">
                            <el-input v-model=""formData.CusKeywordSuffix"" id=""id_CusKeywordSuffix"" type=""text"" class=""zm-form-input-control"" />
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""notCusAllHtml&&isVueServer"" label=""描述后添加"" prop=""CusDescriptionPrefix"">
                            <el-input v-model=""formData.CusDescriptionPrefix"" id=""id_CusDescriptionPrefix"" type=""text"" class=""zm-form-input-control"" />
                        </el-form-item>

                    </div>
                </el-card>


                <el-card v-if=""notCusAllHtml"" class=""box-card"">
                    <div slot=""header"" class=""clearfix"">
                        <span>web页面头(head)</span>
                    </div>
                    <div class=""text item"">

                <el-form-item class=""form-group"" v-if=""notCusAllHtml"" label=""头部最上Html"" prop=""HeadTopHtml"">
                    <html-editor id='id_HeadTopHtml' v-model=""formData.HeadTopHtml"" c");
            // The head card holds the HTML and script fragments for the page head, in the order
            // they are listed, each bound to its own formData field.
            WriteLiteral("lass='script-edit zm-form-script-control'></html-editor>\r\n                </el-f" +
"orm-item>\r\n");

            // The begin and end scripts are always shown in this card. When CancelHeadTopScript is
            // 1, the App, VueServer and master-setting script editors are hidden.
            WriteLiteral("                <el-form-item class=\"form-group\" v-if=\"notCusAllHtml\" label=\"头部开始脚本\" prop=\"HeadTopScriptBegin\">\r\n                            <flow-js-editor sname=\"HeadTopScriptBegin\" id=\'id_HeadTopScriptBegin\' v-model=\"formData.HeadTopScriptBegin\" v-bind:typekey=\"typeKey\" subkey=\"HeadTopScriptBegin\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"notCusAllHtml\" label=\"头部结束脚本\" prop=\"HeadTopScriptEnd\">\r\n                            <flow-js-editor sname=\"HeadTopScriptEnd\" id=\'id_HeadTopScriptEnd\' v-model=\"formData.HeadTopScriptEnd\" v-bind:typekey=\"typeKey\" subkey=\"HeadTopScriptBegin\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"notCusAllHtml\" label=\"取消头部脚本\" prop=\"CancelHeadTopScript\">\r\n                    ");

               Write(Html.ElNumSelect("id_CancelHeadTopScript",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.CancelHeadTopScript",null,null,""));

            // These three editors share the CancelHeadTopScript!=1 condition and use the same
            // typeKey binding as the other script editors.
            WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v" +
"-if=\"notCusAllHtml&&formData.CancelHeadTopScript!=1\" label=\"初始app脚本\" prop=\"Hea" +
"dTopScriptApp\">\r\n                            <flow-js-editor sname=\"HeadTopScriptApp\"" +
" id=\'id_HeadTopScriptApp\' v-model=\"formData.HeadTopScriptApp\" v-bind:typekey=\"type" +
"Key\" subkey=\"HeadTopScriptBegin\" class=\'script-edit zm-form-script-control \'></f" +
"low-js-editor>\r\n                </el-form-item>\r\n                <el" +
"-form-item class=\"form-group\" v-if=\"notCusAllHtml&&formData.CancelHeadTopScript!=1" +
"\" label=\"VueServer脚本\" prop=\"HeadTopScriptServer\">\r\n                            <flow-js-editor sn" +
"ame=\"HeadTopScriptServer\" id=\'id_HeadTopScriptServer\' v-model=\"formData.HeadTopScri" +
"ptServer\" v-bind:typekey=\"typeKey\" subkey=\"HeadTopScriptBegin\" class=\'script-edit zm" +
"-form-script-control \'></flow-js-editor>\r\n                </el-form-item>\r\n             " +
"   <el-form-item class=\"form-group\" v-if=\"notCusAllHtml&&formData.CancelHeadTopScrip" +
"t!=1\" label=\"母版设置脚本\" prop=\"SetMasterConfigScript\">\r\n                         " +
"   <flow-js-editor sname=\"SetMasterConfigScript\" id=\'id_SetMasterConfigScript\' v-model=\"f" +
"ormData.SetMasterConfigScript\" v-bind:typekey=\"typeKey\" subkey=\"HeadTopScriptBegin\" cl" +
"ass=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n                </el-form-" +
"item>\r\n");

            WriteLiteral(@"
                <el-form-item class=""form-group"" v-if=""notCusAllHtml"" label=""头部中间Html"" prop=""HeadCenterHtml"">
                    <html-editor id='id_HeadCenterHtml' v-model=""formData.HeadCenterHtml"" class='script-edit zm-form-script-control'></html-editor>
                </el-form-item>

");

            // The middle begin and end scripts are always shown in the card. CancelHeadScript 1
            // hides the template, main-request and single-page scripts that follow.
            WriteLiteral("                <el-form-item class=\"form-group\" v-if=\"notCusAllHtml\" label=\"中间开始脚本\" prop=\"HeadScriptBegin\">\r\n                            <flow-js-editor sname=\"中间开始脚本\" id=\'id_HeadScriptBegin\' v-model=\"formData.HeadScriptBegin\" v-bind:typekey=\"typeKey\" subkey=\"HeadTopScriptBegin\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"notCusAllHtml\" label=\"中间结束脚本\" prop=\"HeadScriptEnd\">\r\n                            <flow-js-editor sname=\"中间结束脚本\" id=\'id_HeadScriptEnd\' v-model=\"formData.HeadScriptEnd\" v-bind:typekey=\"typeKey\" subkey=\"HeadTopScriptBegin\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"notCusAllHtml\" label=\"取消中间脚本\" prop=\"CancelHeadScript\">\r\n                    ");

               Write(Html.ElNumSelect("id_CancelHeadScript",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.CancelHeadScript",null,null,""));

            // The frame-init editor is gated by notSupportFieldShow rather than by the cancel
            // flag.
            WriteLiteral("\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-grou" +
"p\" v-if=\"notCusAllHtml&formData.CancelHeadScript!=1\" label=\"设置模板脚本\" prop=\"Head" +
"ScriptSetTpl\">\r\n                            <flow-js-editor sname=\"设置模板脚本\" id=" +
"\'id_HeadScriptSetTpl\' v-model=\"formData.HeadScriptSetTpl\" v-bind:typekey=\"typeKey\" " +
"subkey=\"HeadTopScriptBegin\" class=\'script-edit zm-form-script-control \'></flow-js-" +
"editor>\r\n                </el-form-item>\r\n\r\n                        <el-form-item class" +
"=\"form-group\" v-if=\"notSupportFieldShow\" label=\"框架初始化脚本\" prop=\"HeadScriptFrameIn" +
"it\">\r\n                            <flow-js-editor sname=\"框架初始化脚本\" id=\'id_HeadScriptFra" +
"meInit\' v-model=\"formData.HeadScriptFrameInit\" v-bind:typekey=\"typeKey\" subkey=\"HeadT" +
"opScriptBegin\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n          " +
"      </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"notCusAll" +
"Html&formData.CancelHeadScript!=1\" label=\"主请求开始脚本\" prop=\"BeforeGetMainScript\">\r\n   " +
"                      ");
            // The main-request before and success scripts follow the cancel flag. The single-page
            // script additionally needs isPortal.
            WriteLiteral(@"   <flow-js-editor sname=""模板请求开始脚本"" id='id_BeforeGetMainScript' v-model=""formData.BeforeGetMainScript"" v-bind:typekey=""typeKey"" subkey=""HeadTopScriptBegin"" class='script-edit zm-form-script-control '></flow-js-editor>
                </el-form-item>

                <el-form-item class=""form-group"" v-if=""notCusAllHtml&formData.CancelHeadScript!=1"" label=""主请求成功脚本"" prop=""SuccessGetMainScript"">
                            <flow-js-editor sname=""模板请求成功脚本"" id='id_SuccessGetMainScript' v-model=""formData.SuccessGetMainScript"" v-bind:typekey=""typeKey"" subkey=""HeadTopScriptBegin"" class='script-edit zm-form-script-control '></flow-js-editor>
                </el-form-item>

                <el-form-item class=""form-group"" v-if=""notCusAllHtml&isPortal&&formData.CancelHeadScript!=1"" label=""单页设置脚本"" prop=""SetSeaConfigScript"">
                            <flow-js-editor sname=""单页设置脚本"" id='id_SetSeaConfigScript' v-model=""formData.SetSeaConfigScript"" v-bind:typekey=""typeKey"" subkey=""HeadTopScriptBegin"" class='script-e");
            WriteLiteral("dit zm-form-script-control '></flow-js-editor>\r\n                </el-form-item>\r\n\r\n");

            // CancelWebCss, CancelWebJs and IsDeviceFull are yes/no pickers shown whenever the
            // card is visible.
            WriteLiteral("                        <el-form-item class=\"form-group\" v-if=\"notCusAllHtml\" label=\"取消WebCss\" prop=\"CancelWebCss\">\r\n                            ");

                       Write(Html.ElNumSelect("id_CancelWebCss",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.CancelWebCss",null,null,""));

            WriteLiteral(@"
                        </el-form-item>



                        <el-form-item class=""form-group"" v-if=""notCusAllHtml"" label=""取消WebJs"" prop=""CancelWebJs"">
                            ");

                       Write(Html.ElNumSelect("id_CancelWebJs",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.CancelWebJs",null,null,""));

            WriteLiteral(@"
                        </el-form-item>

                        <el-form-item class=""form-group"" v-if=""notCusAllHtml"" label=""页面全屏滚动"" prop=""IsDeviceFull"">
                            ");

                       Write(Html.ElNumSelect("id_IsDeviceFull",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.IsDeviceFull",null,null,""));

            // HeadStyle gets a large CSS editor, and HeadBottomHtml closes the head card.
            WriteLiteral(@"
                        </el-form-item>

                        <el-form-item class=""form-group"" v-if=""notCusAllHtml"" label=""母版样式"" prop=""HeadStyle"">
                            <css-editor id='id_HeadStyle' v-model=""formData.HeadStyle"" class='script-edit zm-form-script-control script-edit-big'></css-editor>
                        </el-form-item>
                <el-form-item class=""form-group"" v-if=""notCusAllHtml"" label=""头部最下Html"" prop=""HeadBottomHtml"">
                    <html-editor id='id_HeadBottomHtml' v-model=""formData.HeadBottomHtml"" class='script-edit zm-form-script-control'></html-editor>
                </el-form-item>


                    </div>
                </el-card>



                <el-card v-if=""notCusAllHtml"" class=""box-card"">
                    <div slot=""header"" class=""clearfix"">
                        <span>web页面体(body)</span>
                    </div>
                    <div class=""text item"">
               

                <el-form-item class=""form-");
            // The body card orders its fragments as top HTML, the cancel-default switch, the
            // frame-specific fields and the bottom HTML.
            WriteLiteral("group\" v-if=\"notCusAllHtml\" label=\"页面头部\" prop=\"BodyTopHtml\">\r\n                    <html-editor id=\'id_BodyTopHtml\' v-model=\"formData.BodyTopHtml\" class=\'script-edit zm-form-script-control\'></html-editor>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"notCusAllHtml\" label=\"取消页面默认\" prop=\"BodyCancelHtml\">\r\n                    ");

               Write(Html.ElNumSelect("id_BodyCancelHtml",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.BodyCancelHtml",null,null,""));

            WriteLiteral(@"
                </el-form-item>

                        <el-form-item class=""form-group"" v-if=""notCusAllHtml&&(formData.MasterType =='Default'||isPortal)"" label=""取消default母版"" prop=""BodyCancelFrameDefault"">
                    ");

               // The default-frame cancel switch and its after-HTML appear for MasterType Default
               // or for portal generation.
               Write(Html.ElNumSelect("id_BodyCancelFrameDefault",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.BodyCancelFrameDefault",null,null,""));

            WriteLiteral(@"
                </el-form-item>
                        <el-form-item class=""form-group"" v-if=""notCusAllHtml&&(formData.MasterType =='Default'||isPortal)"" label=""default母版后"" prop=""BodyAfterFrameDefault"">
                    <html-editor id='id_BodyAfterFrameDefault' v-model=""formData.BodyAfterFrameDefault"" class='script-edit zm-form-script-control'></html-editor>
                </el-form-item>


                        <el-form-item class=""form-group"" v-if=""notCusAllHtml&&(formData.MasterType =='Manage'||isPortal)"" label=""取消manage母版"" prop=""BodyCancelFrameManage"">
                    ");

               // The manage-frame pair appears for MasterType Manage or for portal generation, so
               // a portal master shows both pairs.
               Write(Html.ElNumSelect("id_BodyCancelFrameManage",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.BodyCancelFrameManage",null,null,""));

            WriteLiteral(@"
                </el-form-item>
                        <el-form-item class=""form-group"" v-if=""notCusAllHtml&&(formData.MasterType =='Manage'||isPortal)"" label=""manage母版后"" prop=""BodyAfterFrameManage"">
                    <html-editor id='id_BodyAfterFrameManage' v-model=""formData.BodyAfterFrameManage"" class='script-edit zm-form-script-control'></html-editor>
                </el-form-item>


                <el-form-item class=""form-group"" v-if=""notCusAllHtml"" label=""页面底部"" prop=""BodyBottomHtml"">
                    <html-editor id='id_BodyBottomHtml' v-model=""formData.BodyBottomHtml"" class='script-edit zm-form-script-control'></html-editor>
                </el-form-item>
                    </div>
                </el-card>

                        <el-card v-if=""notCusAllHtml"" class=""box-card"">
                            <div slot=""header"" class=""clearfix"">
                                <span>桌面客户端</span>
                            </div>
                            <div class=""text it");
            // The desktop-client and mini-program/app cards each bind a top and a bottom HTML
            // fragment, visible whenever CusAllHtml is not 1.
            WriteLiteral("em\">\r\n\r\n                        <el-form-item class=\"form-group\" v-if=\"notCusAllHtml\" label=\"头部Html\" prop=\"WinpcBodyTopHtml\">\r\n                    <html-editor id=\'id_WinpcBodyTopHtml\' v-model=\"formData.WinpcBodyTopHtml\" class=\'script-edit zm-form-script-control\'></html-editor>\r\n                </el-form-item>\r\n                        <el-form-item class=\"form-group\" v-if=\"notCusAllHtml\" label=\"底部Html\" prop=\"WinpcBodyBottomHtml\">\r\n                    <html-editor id=\'id_WinpcBodyBottomHtml\' v-model=\"formData.WinpcBodyBottomHtml\" class=\'script-edit zm-form-script-control\'></html-editor>\r\n                </el-form-item>\r\n\r\n                       \r\n                    </div>\r\n                </el-card>\r\n                                <el-card v-if=\"notCusAllHtml\" class=\"box-card\">\r\n                                    <div slot=\"header\" class=\"clearfix\">\r\n                        <span>小程序/app</span>\r\n                                    </div>\r\n                                    <div class=\"text item\">\r\n        ");
            WriteLiteral(@"        <el-form-item class=""form-group"" v-if=""notCusAllHtml"" label=""头部Html"" prop=""NotwpBodyTopHtml"">
                    <html-editor id='id_NotwpBodyTopHtml' v-model=""formData.NotwpBodyTopHtml"" class='script-edit zm-form-script-control'></html-editor>
                </el-form-item>
                        <el-form-item class=""form-group"" v-if=""notCusAllHtml"" label=""底部Html"" prop=""NotwpBodyBottomHtml"">
                    <html-editor id='id_NotwpBodyBottomHtml' v-model=""formData.NotwpBodyBottomHtml"" class='script-edit zm-form-script-control'></html-editor>
                </el-form-item>
              
                    </div>
                </el-card>



            </el-tab-pane>


<el-tab-pane  name=""id_css"" label=""Css样式"">
<el-form-item class=""form-group""     label-width=""0""  prop=""MasterStyle"">

<css-editor id='id_MasterStyle'  v-model=""formData.MasterStyle""  class='script-edit zm-form-script-control script-edit-big'></css-editor>
</el-form-item>
</el-tab-pane>
<el-tab-pane  name");
            // The Config tab's page-config-editor is referenced as pageConfig, and doSave calls
            // its checkData before saving. It edits formData.MasterConfig at level 4 and offers
            // the controller list embedded in the script.
            WriteLiteral("=\"id_js\" v-if=\"notSupportFieldShow\"    label=\"Js脚本\">\r\n<el-form-item class=\"form" +
"-group\"     label-width=\"0\"  prop=\"MasterScript\">\r\n\r\n<js-editor id=\'id_MasterScript\'  v" +
"-model=\"formData.MasterScript\"  class=\'script-edit zm-form-script-control script-edit-b" +
"ig\'></js-editor>\r\n\r\n\r\n</el-form-item>\r\n                <el-form-item class=\"form-group\" " +
"v-if=\"notSupportFieldShow\" label=\"ReserveScript\" prop=\"ReserveScript\">\r\n              " +
"      <el-input v-model=\"formData.ReserveScript\" id=\"id_ReserveScript\" type=\"text\" class=" +
"\"zm-form-input-control\" />\r\n                </el-form-item>\r\n\r\n                <el-form" +
"-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"DefaultMenuStyle\" prop=\"Defaul" +
"tMenuStyle\">\r\n                    <el-input v-model=\"formData.DefaultMenuStyle\" id=\"id_DefaultMe" +
"nuStyle\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n\r\n" +
"            </el-tab-pane>\r\n<el-tab-pane  name=\"pageConfig\" label=\"Config配置\">\r\n<page-confi" +
"g-editor id=\'pageConfig\' ref=\"pageConfig\"  v-model=\"formData.MasterConfig\" :level=" +
"\"4\" :hascontroller=\"formData.DesignType==\'OnLine\'\"  :hastemplatevalues=\"true\"   :all" +
"controllers=\"plAllFreeControllers\"  v-on:selectcomponent=\"configSelectComponent\"  class='" +
"script-edit zm-form-script-control script-edit-big'></page-config-editor>\r\n</el-tab-pan" +
"e>\r\n<el-tab-pane  name=\"id_initScript\" v-if=\"notSupportFieldShow\"    label=\"初始化脚本\">\r\n" +
"<el-form-item class=\"form-group\"     label-width=\"0\"  prop=\"InitScript\">\r\n\r\n<js-editor id");

            // The package function tab is rendered only when isNotAdd, which is why doSave and
            // fillData check that $refs.packageFun exists before calling it. The editor receives
            // billId as parentid and the embedded packageFunConfig as pfcfg.
            WriteLiteral("=\'id_InitScript\'  v-model=\"formData.InitScript\"  class=\'script-edit zm-form-scr" +
"ipt-control script-edit-big\'></js-editor>\r\n</el-form-item>\r\n</el-tab-pane>\r\n<el-tab-pan" +
"e  name=\"id_loadScript\" v-if=\"notSupportFieldShow\"    label=\"加载脚本\">\r\n<el-form-item cla" +
"ss=\"form-group\"     label-width=\"0\"  prop=\"LoadScript\">\r\n\r\n<js-editor id=\'id_LoadScript\' " +
"    v-model=\"formData.LoadScript\"  class=\'script-edit zm-form-script-control script-edit-bi" +
"g\'></js-editor>\r\n</el-form-item>\r\n</el-tab-pane>\r\n\r\n\r\n<el-tab-pane  name=\"id_designConf" +
"ig\" v-if=\"notSupportFieldShow\"    label=\"在线设计\">\r\n<el-form-item class=\"form-group\"     label" +
"-width=\"0\"  prop=\"DesignConfig\">\r\n\r\n<json-editor id=\'id_DesignConfig\'  v-model=\"formData." +
"DesignConfig\"  class=\'script-edit zm-form-script-control script-edit-big\'></json-editor>\r" +
"\n</el-form-item>\r\n</el-tab-pane>\r\n\r\n            <el-tab-pane name=\"id_package_fun\" v-if=\"" +
"isNotAdd\" label=\"功能扩展\">\r\n                <el-form-item class=\"form-group\" label-width=" +
"\"0\" prop=\" ftypes\">\r\n\r\n                    <package-fun-editor id=\'id_package-fun\' ref=\"" +
"packageFun\" :ftypes=\"ftypes\" :pfcfg=\"packageFunConfig\"\r\n                               " +
"         parenttype=\"master\" v-bind:parentid=\"billId\"\r\n                                    " +
"    v-bind:has-methods=\"true\" v-bind:has-fields=\"true\"\r\n                                " +
"        v-bind:has-props=\"true\" page-type=\"controller\"\r\n                                   " +
"     v-bind:typekey=\"typeKey\" subkey=\"PackageFun\"\r\n                                        c" +
"lass=\'script-edit zm-form-script-control \'></package-fun-editor>\r\n\r\n                </e" +
"l-form-item>\r\n\r\n\r\n            </el-tab-pane>\r\n\r\n</el-tabs>\r\n\r\n    </el-form>\r\n    \r\n   " +
" </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-lis" +
"t zm-button-list-center\">\r\n\r\n");

            // The bottom toolbar repeats the server-side Save rule (hidden only for "detail") but
            // has no used-by lookup button.
            if(edtype!="detail"){
                           
            WriteLiteral(@"                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                               保存
                            </el-button>
");

            }
                         
            WriteLiteral(@"
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

    </el-button-group>
  </el-col>
</el-row>
");

// The shared bottom partial is written after the form and before the dialogs.
PartialView(new Shared_CtrSelectBottom());

            // The used-by dialog lists the rows returned by getRefDependencyList using their
            // keyalias, name and alias properties. The icon dialog hosts its picker in an iframe
            // whose src is set only by fontDlgSelectShow, and closing it by any route goes through
            // fontDlgClose.
            WriteLiteral(@"

<el-dialog title=""被使用的地方列表""
           :visible.sync=""dependencyRefDialogVisible""
           width=""80%""
           center>
    <el-table :data=""dependencyRefDataList"" style=""width:100%"">
        <el-table-column label=""类型"" prop=""keyalias""></el-table-column>
        <el-table-column label=""名称"" prop=""name""></el-table-column>
        <el-table-column label=""别名"" prop=""alias""></el-table-column>
    </el-table>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button v-on:click=""dependencyRefDialogVisible = false"">取 消</el-button>
    </span>
</el-dialog>

<el-dialog title=""选择文字图标"" width=""96%"" :visible.sync=""fontDlgActive"" :before-close=""fontDlgClose"" center>
    <iframe :src=""fontDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></ifram");
            // The image dialog works the same way: resourceDlgSelectShow sets the iframe src, and
            // resourceDlgOk reads the selection reported through frameReturnData.
            WriteLiteral(@"e>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""fontDlgOk"">确 定</el-button>
        <el-button v-on:click=""fontDlgClose"">取 消</el-button>
    </span>
</el-dialog>


<el-dialog title=""选择图片"" width=""96%"" :visible.sync=""resourceDlgActive"" :before-close=""resourceDlgClose"" center>
    <iframe :src=""resourceDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""resourceDlgOk"">确 定</el-button>
        <el-button v-on:click=""resourceDlgClose"">取 消</el-button>
    </span>
</el-dialog>


<el-dialog title=""选择连接地址"" width=""96%"" :visible.sync=""linkDlgActive"" :before-close=""linkDlgClose"" center>
    <iframe :src=""linkDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>
    <s");
            // Confirming the link dialog runs linkDlgOk, which writes the chosen link into the
            // object selected by curTabEditIndex. Cancel only hides the dialog and leaves the row
            // unchanged.
            WriteLiteral("pan slot=\"footer\" class=\"dialog-footer\">\r\n        <el-button type=\"primary\" v" +
"-on:click=\"linkDlgOk\">确 定</el-button>\r\n        <el-button v-on:click=\"linkDlgClose\">取" +
" 消</el-button>\r\n    </span>\r\n</el-dialog>\r\n");
        }
    }
}
