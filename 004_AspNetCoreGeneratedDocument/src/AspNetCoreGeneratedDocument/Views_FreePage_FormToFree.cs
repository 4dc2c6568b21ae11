#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #nullable restore
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FreePage/FormToFree.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FreePage_FormToFree : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<object>
    #nullable disable
    {
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/PageFormCommonScript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/PageFormCommon", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #line hidden
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            string edtype = ViewData["edtype"] as string;

            string id = ViewData["id"] as string;

            string pid = ViewData["pid"] as string;

            ViewData["Title"] = QuanoTec.WebStart.Helpers.HtmlHelperExt.MakeTitleByEditType(Html, edtype, "自由页面");
            ViewData["MenuKey"] = "FreeController";
            ViewData["typekey"] = "SysFreePage";
            ViewData["pageKey"] = "Free";
            
            Layout = "../Shared/_Manage.cshtml";

string	CultureTag = ViewData["CultureTag"] as string;

	string	fid = ViewData["fid"] as string;

	string	cname = ViewData["cname"] as string;

	string	calias = ViewData["calias"] as string;

	string	categoryno = ViewData["categoryno"] as string;

	string	curSysSettingSno = ViewData["curSysSettingSno"] as string;


            WriteLiteral("\r\n");
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n    ");
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "14aaddc2842c633359ab3b6b1d933d3291fff751268e21ba063e3ca0ce9bea2c5714", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n\t\t<style type=\"text/css\">\r\n        .zm-nav-tabs{\r\n            margin-bottom:20px;\r\n        }\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\n   ManageVue(PageFormCommon({\r\n  data() {\r\n        return {\r\n                    create: ");
                Write(ViewData["create"]);
                WriteLiteral(",\r\n                    lname: \"");
                Write(ViewData["lname"]);
                WriteLiteral("\",\r\n                    lalias: \"");
                Write(ViewData["lalias"]);
                WriteLiteral("\",\r\n                    dname: \"");
                Write(ViewData["dname"]);
                WriteLiteral("\",\r\n                    dalias: \"");
                Write(ViewData["dalias"]);
                WriteLiteral("\",\r\n                    packageNo: \"");
                Write(ViewData["packageNo"]);
                WriteLiteral("\",\r\n                    fid: \"");
                Write(fid);
                WriteLiteral("\",\r\n                    cname: \"");
                Write(cname);
                WriteLiteral("\",\r\n                    calias: \"");
                Write(calias);
                WriteLiteral("\",\r\n                    categoryno: \"");
                Write(categoryno);
                WriteLiteral("\",\r\n                    curSysSettingSno: \"");
                Write(curSysSettingSno);
                WriteLiteral("\",\r\n            edtype: \"");
                Write(string.IsNullOrEmpty(edtype) ? "add" : edtype);
                WriteLiteral("\",\r\n                 fromTableData: ");
#nullable restore
#line 50 "E:\DevRoot\Dev\DotnetBrick\WebStart/Views/FreePage/FormToFree.cshtml"
                             Write(Html.Raw(ViewData["fromTableData"]));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n            masterInfo: ");
#nullable restore
#line 51 "E:\DevRoot\Dev\DotnetBrick\WebStart/Views/FreePage/FormToFree.cshtml"
                   Write(Html.Raw(ViewData["MasterDataValueString"]));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n                    menuInfo: ");
#nullable restore
#line 52 "E:\DevRoot\Dev\DotnetBrick\WebStart/Views/FreePage/FormToFree.cshtml"
                         Write(Html.Raw(ViewData["MenuStringList"]));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n                    menuSubInfo: ");
#nullable restore
#line 53 "E:\DevRoot\Dev\DotnetBrick\WebStart/Views/FreePage/FormToFree.cshtml"
                            Write(Html.Raw(ViewData["SubMenuStringList"]));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n            isSystem: ");
#nullable restore
#line 54 "E:\DevRoot\Dev\DotnetBrick\WebStart/Views/FreePage/FormToFree.cshtml"
                 Write((bool)ViewData["isSystem"] ? "true" : "false");

#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n            billId: \"");
#nullable restore
#line 55 "E:\DevRoot\Dev\DotnetBrick\WebStart/Views/FreePage/FormToFree.cshtml"
                Write(string.IsNullOrEmpty(id) ? "" : id);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n            preId: \"id_\",\r\n            formData: {},\r\n            formRules: {\r\n                Name: [{ required: true, trigger: 'blur', message: \'");
#nullable restore
#line 58 "E:\DevRoot\Dev\DotnetBrick\WebStart/Views/FreePage/FormToFree.cshtml"
                                                                             Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 不能为空\' },\r\n                { trigger: 'blur', validator: zmutil.keyStrValidator },\r\n                { trigger: 'blur', max: 50, message: \'");
#nullable restore
#line 60 "E:\DevRoot\Dev\DotnetBrick\WebStart/Views/FreePage/FormToFree.cshtml"
                                                                             Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 长度不能大于50\' }],\r\n                Alias: [{ required: true, trigger: \'blur\', message: \'别名(标题)不能为空\' }, { trigger: \'blur\', max: 25, message: \'");
#nullable restore
#line 61 "E:\DevRoot\Dev\DotnetBrick\WebStart/Views/FreePage/FormToFree.cshtml"
                                                                                                                                                              Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Alias"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 长度不能大于25\' }]\r\n            },\r\n            pid: \"");
#nullable restore
#line 63 "E:\DevRoot\Dev\DotnetBrick\WebStart/Views/FreePage/FormToFree.cshtml"
             Write(string.IsNullOrEmpty(pid) ? "" : pid);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n                    activeTabName: \"id_tab_list\",\r\n               \r\n                    listOrderOneTypeOptionData: [{\r\n                        key: \"desc\",\r\n                        label: \"降序 desc\"\r\n                    }, {\r\n                        key: \"asc\",\r\n                        label: \"升序 asc\"\r\n                    }],\r\n                    listViewTypeOptionData: [{\r\n                        key: \"default\",\r\n                        label: \"默认\"\r\n                    }, {\r\n                        key: \"imageList\",\r\n                        label: \"图文列表\"\r\n                    }],\r\n                    genTypeOptionData: [{\r\n                        key: \"all\",\r\n                        label: \"同时生成列表和详情页面\"\r\n                    }, {\r\n                        key: \"list\",\r\n                        label: \"只生成列表页面\"\r\n                    }, {\r\n                        key: \"detail\",\r\n                        label: \"只生成详情页面\"\r\n                    }],\r\n                   \r\n            typeKey: \"SysFreePage\"\r\n        };");
                WriteLiteral(@"

  },
  computed: {
              isRunAtServer: function () {
                    var that = this;
                    return that.formData.runAt == 0;
              },
                showSearchField: function () {
                    var that = this;
                    var val = that.formData.ListPageType;
                    return val.indexOf(""Search"") >= 0;
                },
                showCateField: function () {
                    var that = this;
                    var val = that.formData.ListPageType;
                    return val.indexOf(""tabs"") >= 0 || val.indexOf(""category"") >= 0;
                },
                showDyOrderField: function () {
                    var that = this;
                    return that.formData.ListPageType == ""categoryAndOrder"" || that.formData.ListPageType == ""categoryAndOrderSearch"";
                },
                listOrderTypeOptionData: function () {
                    var that = this;
                    var list = [{
   ");
                WriteLiteral(@"                     key: ""none"",
                        label: ""无排序字段""
                    }, {
                        key: ""one"",
                        label: ""一个排序字段""
                    }];
                    if (that.showDyOrderField) {
                        list.push({
                            key: ""two"",
                            label: ""两个排序字段""
                        });
                        list.push({
                            key: ""three"",
                            label: ""三个排序字段""
                        });
                    }
                    return list;
                },
                listPageTypeOptionData: function () {
                    var that = this;
                  var list = [{
                      key: ""default"",
                      label: ""简单列表""
                  }, {
                        key: ""listAndSearch"",
                        label: ""列表+搜索""
                  }];
                    if (that.isRunAtServer) {
    ");
                WriteLiteral(@"                    list.push({
                            key: ""category"",
                            label: ""分类列表""
                        });
                        list.push({
                            key: ""categoryAndSearch"",
                            label: ""分类列表+搜索""
                        });
                        list.push({
                            key: ""categoryAndOrder"",
                            label: ""分类列表+动态排序""
                        });
                        list.push({
                            key: ""categoryAndOrderSearch"",
                            label: ""分类列表+搜索+动态排序""
                        });

                    }
                    else {
                        list.push({
                            key: ""tabs"",
                            label: ""标签列表""
                        });
                        list.push({
                            key: ""tabsAndSearch"",
                            label: ""标签列表+搜索""
                       ");
                WriteLiteral(@" });
                    }
                    return list;
                },
                allPlCols: function () {
                    var that = this;
                  return that.findColumnsByCallBack(function (col) {
                        return col.PropType == ""NameValues"" || col.PropType == ""RefNameValues"";
                  });
                 },
                allImageCols: function () {
                    var that = this;
                    return that.findColumnsByCallBack(function (col) {
                        return col.PropType == ""ValueText"";
                    });
                },
                allMainCols: function () {
                    var that = this;
                    return that.findColumnsByCallBack(function (col) {
                        return col.PropType == ""Single"" && (col.DataType == ""VARCHAR"" || col.DataType == ""CHAR"");
                    });
                },
                allOrderCols: function () {
                    var that =");
                WriteLiteral(@" this;
                    return that.findColumnsByCallBack(function (col) {
                        return col.DataType != ""NA"" && col.DataType != ""TEXT"" && col.DataType != ""LOB"" && col.DataType != ""TIMESTAMP"";
                    });
                },
                hasDetailPage: function () {
                    var that = this;
                    return that.formData.GenType == ""all"" || that.formData.GenType == ""detail"";
                },
                hasListPage: function () {
                    var that = this;
                    return that.formData.GenType == ""all"" || that.formData.GenType == ""list"";
                },
      isPageSubControl: function() { 
            var that=this;
          return that.formData.FreeType == 1;
      },
                isPage: function () {
                    var that = this;
                    return !that.isPageSubControl;
                }
  }
      ,

	mounted(){
							
		var that=this;
                    that.formData = t");
                WriteLiteral(@"hat.setFormDataCommon({
                    ""DetailName"": that.dname,
                    ""DetailAlias"": that.dalias,
                    ""GenType"": ""all"",
                    ""ListPageType"": ""default"",
                    ""runAt"":1,
                    ""needLogin"": 1,
                    ""listPaged"":0,
                    ""ListOrderType"": ""none"",
                    ""ListOrderOne"":"""",
                     ListOrderOneType: ""desc"",
                    ""ListOrderTwo"": """",
                    ""ListOrderThree"": """",
                    ""ListCateNo"": """",
                    ""ListSearchTextNo"": """",
                    ""ListViewType"": ""default"",
                    ""mainNameCol"": """",
                    ""mainImageCol"": """",
                    ""Name"": that.lname,
                    ""Alias"": that.lalias,
    ""Acv"": true,
    ""Remark"": """",
    ""RNO"": 0,
     ""IsSystem"": false,
     ""FromSystem"": false,
    ""Constroller"":that.pid,
    ""PageTemplate"": """",
    ""PageBegin"": """",
    ""PageConfigs"); WriteLiteral(@""": ""{usingComponents:{}}"",
    ""PageDatas"": """",
    ""PageEvents"": """",
    ""PageMethods"": """",
    ""OnLoad"": """",
    ""OnReady"": """",
    ""OnUnload"": """",
    ""OnShow"": """",
    ""OnPullDownRefresh"": """",
    ""OnReachBottom"": """",
    ""PageScripts"": """",
    ""PageStyles"": """",
    ""UrlRule"": """",
    ""DesignConfig"": """",
                        ""DesignType"": ""OnLine"",
    ""ViewCodeType"": ""VueServer"",
    ""GenerateType"": ""MutiPage"",
    ""PageObservers"": """",
    ""PageProps"": """",
    ""FreeType"": 0,
    ""SupportFun"": 0,
    ""MasterNO"": """",
    ""PageComputed"": """",
    ""EcTest"": """",
    ""TestParam"": """",
     ""ScriptType"": 0,
    ""NamePackage"": """",
    ""MethodFieldScript"": """",
    ""OnLoadScript"": """",
                        ""BillCodeType"": 0,
                        ""DataSource"": '',
    ""ExportExcel"":false,
                        ""MainTable"": '',
                        ""BillCodeConfig"": '',
                        ""BillCodeField"": '',
                        ""DbSno"": """);
#nullable restore
#line 202 "E:\DevRoot\Dev\DotnetBrick\WebStart/Views/FreePage/FormToFree.cshtml"
                                Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.GetSelectFirstKey(Html, (string[,])ViewData["PlAllDatabases"]));

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n                        \"ListScrollerType\": 0,\r\n                        \"PageHide\": \'\'\r\n  });\r\n\r\n        that.formData.PackageNo = that.packageNo;\r\n                console.log(that.formData);\r\n                if (that.isSystem) {\r\n                    that.formData.FreeType = 1;\r\n                    that.formData.DesignType = \"None\";\r\n                    that.formData.ViewCodeType = \"VueClient\";\r\n                    that.formData.GenerateType = \"SinglePage\";\r\n                } else {\r\n                        if (that.masterInfo.length > 0) {\r\n                            var masterInfofirst = that.getManageMaster(that.masterInfo);\r\n                            that.formData.MasterNO = masterInfofirst.value;\r\n                            that.masterNOChangedByInfo(masterInfofirst);\r\n\r\n                            that.$nextTick(function () {\r\n                                that.formData.DesignType = \"OnLine\";\r\n                            });\r\n                        }\r\n                }\r\n\t\t\t\tthat.setCtrStatus(");
                WriteLiteral(@");
                    that.setDefaultMainCols();
		}
						,
		methods: {
                refreshNeedLogin: function () {
                    var that = this;
                    if (that.isRunAtServer) {
                         that.formData.needLogin = 0;
                    }
                    else {
                        that.formData.needLogin = 1;
                    }
                },
                checkListOrderTypeInOptions: function () {
                    var that = this;
                    var listPageType = that.formData.ListPageType;
                    var listPageTypeOptionData = that.listPageTypeOptionData;
                    for (var item of listPageTypeOptionData) {
                        if (item.key == listPageType) {
                            return true;
                        }
                    }
                     return false;
                },
                onRunAtChanged: function (val) {
                    var that = this;
     ");
                WriteLiteral(@"               console.log(val);
                    that.$nextTick(function () {
                        if (!that.checkListOrderTypeInOptions()) { 
                            that.formData.ListPageType = ""default"";
                        }
                        that.refreshNeedLogin();
                    });
                },
                onListPageTypeChanged: function (val) {
                    var that = this;
                    console.log(val);
                    that.refreshListOrderTypeValue();
                },
                onlistPagedChanged: function (val) {
                    var that = this;
                    console.log(val);
                    that.refreshListOrderTypeValue();
                },
                refreshListOrderTypeValue: function () {
                    var that = this;
                    if ((that.formData.ListOrderType == ""two"" || that.formData.ListOrderType == ""three"") && (!that.showDyOrderField)) {
                        that.for");
                WriteLiteral(@"mData.ListOrderType = ""one""
                    }
                    if (that.formData.ListOrderType == ""none"" && (that.formData.listPaged || that.showDyOrderField)) {
                        that.formData.ListOrderType = ""one""
                    }
                },
            setDefaultMainCols: function () {
                var that = this;
                var colList = that.allMainCols;
                var findCols = []
                for (var col of colList) {
                    if (col.KeyType > 0) {
                        continue;
                    }
                    if (col.Name == ""Name"" || col.Name == ""Alias"") {
                        findCols.push(col);
                    }
                }
                if (findCols.length > 0) {
                    that.formData.mainNameCol = findCols[0].SNO;
                }
                else {
                    for (var col of colList) {
                        if (col.KeyType > 0) {
                            con");
                WriteLiteral(@"tinue;
                        }
                       that.formData.mainNameCol = col.SNO;
                        break;
                    }
                }
            },
            findColumnsByCallBack: function (callback) {
                var that = this;
                var colList = that.fromTableData.ColumnList;
                var findCols=[]
                for (var col of colList) {
                    if (callback(col)) { 
                            findCols.push(col);
                    }
                }
                return findCols;
            },
                onListViewTypeChanged: function (val) {
                    var that = this;
                    console.log(val);
                    // if (val == ""detail"") {
                    //     that.activeTabName = ""id_tab_detail"";
                    // }
                    // else {
                    //     that.activeTabName = ""id_tab_list"";
                    // }
                },
         ");
                WriteLiteral(@"       onGenTypeChanged: function (val) {
                    var that = this;
                    console.log(val);
                    if (val == ""detail"") {
                        that.activeTabName = ""id_tab_detail"";
                    }
                    else {
                        that.activeTabName = ""id_tab_list"";
                    }
                },
            viewCodeTypeChanged:function(){
                var that=this;
                console.log(that.formData.ViewCodeType);
                if(that.formData.FreeType==1){
                    if(that.formData.ViewCodeType==""VueServer""){
                        that.formData.GenerateType=""MutiPage"";
                    }
                    else{
                        that.formData.GenerateType=""SinglePage"";
                    }
                }
            },
                getManageMaster: function (optionsMaster) {
                    var that = this;
                    for (var master of optionsMaster) {
                        if (master.masterType == ""Manage"") {
                            return master;
                        }
                    }
                    return optionsMaster[0];
                },
        masterNOChanged:function(){
				var that=this;
                console.log(that.formData.MasterNO);
                if(that.masterInfo.length>0){
                        for(var i in that.masterInfo){
                            var info=that.masterInfo[i];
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
                      that.formData.DesignType=info.designType;
                      that.for");
                WriteLiteral(@"mData.ViewCodeType=info.viewCodeType;
                      that.formData.GenerateType=info.generateType;
                 });
            }
            ,
			 doCancel:function(){
				var that=this;

            location.href=""FreePage.aspx""+'?pid='+that.pid;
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
                            if (that.hasListPage) {
                                if (!that.formData.Name) {
                                    that.$message.error('列表页面名称(Code)不能为空');
                                    return false;
                                }
                                if (!zmutil.checkIsKey(that.formData.Name)) {
                                    that.$message.");
                WriteLiteral(@"error('列表页面名称(Code)不符合要求');
                                    return false;
                                }
                                if (!that.formData.Alias) {
                                    that.$message.error('列表页面别名(标题)不能为空');
                                    return false;
                                }
                                if (!that.checkListOrderTypeInOptions()) {
                                    that.$message.error('列表页面类型不在选项值中....');
                                    return false;
                                }
                                if (that.showCateField && (!that.formData.ListCateNo)) {
                                    that.$message.error('类别字段不能为空');
                                    return false;
                                }
                                if (that.showSearchField && (!that.formData.ListSearchTextNo)) {
                                    that.$message.error('搜索字段不能为空');
                                ");
                WriteLiteral(@"    return false;
                                }
                                if ((that.formData.ListOrderType == ""two"" || that.formData.ListOrderType == ""three"") && (!that.showDyOrderField)) {
                                    that.$message.error('排序类型不在选项值中....');
                                    return false;
                                }
                                if (that.formData.ListOrderType == ""none"" && (that.formData.listPaged || that.showDyOrderField)) {
                                    that.$message.error('最少需要一个排序字段....');
                                    return false;
                                }
                                if ((that.formData.ListOrderType == ""one"" || that.formData.ListOrderType == ""two"" || that.formData.ListOrderType == ""three"") && (!that.formData.ListOrderOne)) {
                                    that.$message.error('排序字段不能为空');
                                    return false;
                                }
               ");
                WriteLiteral(@"                 if ((that.formData.ListOrderType == ""two"" || that.formData.ListOrderType == ""three"") && (!that.formData.ListOrderTwo)) {
                                    that.$message.error('排序字段2不能为空');
                                    return false;
                                }
                                if ((that.formData.ListOrderType == ""three"") && (!that.formData.ListOrderThree)) {
                                    that.$message.error('排序字段3不能为空');
                                    return false;
                                }

                                if ((that.formData.ListViewType == 'imageList') && (!that.formData.mainImageCol)) {
                                    that.$message.error('图片字段不能为空');
                                    return false;
                                }
                                if ((that.formData.ListViewType == 'imageList') && (!that.formData.mainNameCol)) {
                                    that.$message.error('标题字段不能为");
                WriteLiteral(@"空');
                                    return false;
                                }
                            }
                            if (that.hasDetailPage) {
                                if (!that.formData.DetailName) {
                                    that.$message.error('详情页面名称(Code)不能为空');
                                    return false;
                                }
                                if (!zmutil.checkIsKey(that.formData.DetailName)) {
                                    that.$message.error('详情页面名称(Code)不符合要求');
                                    return false;
                                }
                                if (!that.formData.DetailAlias) {
                                    that.$message.error('详情页面别名(标题)不能为空');
                                    return false;
                                }
                            }

            if((!that.formData.MasterNO))
            {
                that.$message.error('母版不能为空');");
                WriteLiteral("\r\n                return false;\r\n            }\r\n                            //客户端的情况 视图类型不支持imagelist\r\n                            if ((that.formData.ListViewType == \'imageList\') && (!that.isRunAtServer)) {\r\n                                that.formData.ListViewType = \'default\';\r\n                            }\r\n        \r\n          this.loading = true;\r\n            var data=that.formData;\r\n            if (loading) {\r\n                                // that.$message.error(\'校验成功！\');\r\n                                // return false;\r\n            }\r\n                data[\"SNO\"]=that.billId;\r\n                data[\"Constroller\"]=that.pid;\r\n                //这里把参数和controller的信息合并到data里面去\r\n                            data[\"create\"] = that.create;\r\n                            data[\"fid\"] = that.fid;\r\n                            data[\"cname\"] = that.cname;\r\n                            data[\"calias\"] = that.calias;\r\n                            data[\"categoryno\"] = that.categoryno;\r\n                            data[\"curSys");
                WriteLiteral(@"SettingSno""] = that.curSysSettingSno;
                //end
            if (callback) {
                //iframe status
                callback(true, data);
            }
            else {
                 zmutil.postJson(that.typeKey, ""formToFree"", {}, data, function (rdata) {
					    this.loading = false;
                                    if (rdata.msgStatus == ""ok"") {
                                        console.log(rdata);
                                        var SNO = rdata.otherData;
                                        location.href = ""/ConfigTime/FreePageEdit.aspx?edtype=update&id="" + SNO;
                    }
                    else
                    {
                                        that.$message(rdata.msgContent);
                    }
                 });
            }
			}else {
				  zmutil.validatorShowError(that,errorRules);
				  return false
				}
			  });
        }
,
                billCodeMtablechanged: function (val) {
                ");
                WriteLiteral(@"    var that = this;
                    console.log(val);
                    that.formData.MainTable = val;

                },
		 setCtrStatus:function() {
			var that=this;
				

		}
                , setFormData: function (obj) {
                    var that = this;
                    that.formData = obj;
                    if (obj[""Constroller""]) {
                        that.pid = obj[""Constroller""];
                    }
                    that.setCtrStatus();

                }
            }

        }));
    </script>
");
                return;
            }
            );
            WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">
                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                                生成
                            </el-button>
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>
                   </el-button-group>
  </el-col>
</el-row>

<div class=""zm-form-wrapper"">
   

    <el-form ref=""formData"" :model=""formData"" :rules=""formRules""  label-width=""120px""  class=""zm-form"">

        <el-form-item class=""form-group"" label=""生成页面类型"" prop=""GenType"">
            <el-select v-model=""formData.GenType"" id='id_GenType' v-on:change=""onGenTypeChanged"" class='zm-form-select-control '>
                <el-option v-for=""item in genTypeOptionData""
                           :key=""item.key""
                           :label=""item.label""
                           :value=""ite");
            WriteLiteral(@"m.key"">
                </el-option>
            </el-select>
        </el-form-item>
        <el-form-item class=""form-group"" label=""客户端渲染"" prop=""runAt"">
            ");
#nullable restore
#line 759 "E:\DevRoot\Dev\DotnetBrick\WebStart/Views/FreePage/FormToFree.cshtml"
       Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElNumSelect(Html,"id_runAt", QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.runAt",null ,"onRunAtChanged",""));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
        </el-form-item>
        <el-tabs type=""border-card"" class=""zm-nav-tabs"" v-model=""activeTabName"">

            <el-tab-pane v-if=""hasListPage"" name=""id_tab_list"" label=""列表页面"">
            <el-form-item class=""form-group"" label=""别名(标题)"" prop=""Alias"">
                    <el-input v-model=""formData.Alias"" id=""id_Alias"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" placeholder=""中文标题/中文名称""  />
            </el-form-item>
            <el-form-item class=""form-group""      label=""名称(Code)""  prop=""Name"">
                          <el-input v-model=""formData.Name"" id=""id_Name"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" placeholder=""英文名称/代码名称"" />
            </el-form-item>
         
            <el-form-item class=""form-group"" label=""列表页面类型"" prop=""ListPageType"">
                    <el-select v-model=""formData.ListPageType"" id='id_ListPageType' v-on:change=""onListPageTypeChanged"" class='zm-form");
            WriteLiteral(@"-select-control '>
                    <el-option v-for=""item in listPageTypeOptionData""
                               :key=""item.key""
                               :label=""item.label""
                               :value=""item.key"">
                    </el-option>
                </el-select>
            </el-form-item>

                <el-form-item v-if=""showCateField"" class=""form-group"" label=""类别字段"" prop=""ListCateNo"">
                    <el-select v-model=""formData.ListCateNo"" id='id_ListCateNo' class='zm-form-select-control '>
                        <el-option v-for=""item in allPlCols""
                                   :key=""item.SNO""
                                   :label=""''+item.Alias+'--'+item.Name""
                                   :value=""item.SNO"">
                        </el-option>
                    </el-select>
                </el-form-item>

                <el-form-item v-if=""showSearchField"" class=""form-group"" label=""搜索字段"" prop=""ListSearchTextNo"">
                    <el-select v-model=""formData.ListSearchText");
            WriteLiteral(@"No"" id='id_ListSearchTextNo' class='zm-form-select-control '>
                        <el-option v-for=""item in allMainCols""
                                   :key=""item.SNO""
                                   :label=""''+item.Alias+'--'+item.Name""
                                   :value=""item.SNO"">
                        </el-option>
                    </el-select>
                </el-form-item>
                <el-form-item class=""form-group"" label=""启用分页"" prop=""listPaged"">
                    ");
#nullable restore
#line 817 "E:\DevRoot\Dev\DotnetBrick\WebStart/Views/FreePage/FormToFree.cshtml"
               Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElNumSelect(Html,"id_listPaged", QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.listPaged",null ,"onlistPagedChanged",""));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                </el-form-item>
                <el-form-item class=""form-group"" label=""排序类型"" prop=""ListOrderType"">
                    <el-select v-model=""formData.ListOrderType"" id='id_ListOrderType' class='zm-form-select-control '>
                        <el-option v-for=""item in listOrderTypeOptionData""
                                   :key=""item.key""
                                   :label=""item.label""
                                   :value=""item.key"">
                        </el-option>
                    </el-select>
                </el-form-item>
                <el-form-item v-if=""formData.ListOrderType!='none'"" class=""form-group"" label=""排序字段"" prop=""ListOrderOne"">
                    <el-select v-model=""formData.ListOrderOne"" id='id_ListOrderOne' class='zm-form-select-control '>
                        <el-option v-for=""item in allOrderCols""
                                   :key=""item.SNO""
                                   :label=""''+item.Alias+'--'+item.Name""
         ");
            WriteLiteral(@"                          :value=""item.SNO"">
                        </el-option>
                    </el-select>
                </el-form-item>
                <el-form-item v-if=""formData.ListOrderType!='none'"" class=""form-group"" label=""排序顺序"" prop=""ListOrderOneType"">
                    <el-select v-model=""formData.ListOrderOneType"" id='id_ListOrderOneType'  class='zm-form-select-control '>
                        <el-option v-for=""item in listOrderOneTypeOptionData""
                                   :key=""item.key""
                                   :label=""item.label""
                                   :value=""item.key"">
                        </el-option>
                    </el-select>
                </el-form-item>
                <el-form-item v-if=""formData.ListOrderType=='two'||formData.ListOrderType=='three'"" class=""form-group"" label=""排序字段2"" prop=""ListOrderTwo"">
                    <el-select v-model=""formData.ListOrderTwo"" id='id_ListOrderTwo' class='zm-form-select-control '>
");
            WriteLiteral(@"                        <el-option v-for=""item in allOrderCols""
                                   :key=""item.SNO""
                                   :label=""''+item.Alias+'--'+item.Name""
                                   :value=""item.SNO"">
                        </el-option>
                    </el-select>
                </el-form-item>
                <el-form-item v-if=""formData.ListOrderType=='three'"" class=""form-group"" label=""排序字段3"" prop=""ListOrderThree"">
                    <el-select v-model=""formData.ListOrderThree"" id='id_ListOrderThree' class='zm-form-select-control '>
                        <el-option v-for=""item in allOrderCols""
                                   :key=""item.SNO""
                                   :label=""''+item.Alias+'--'+item.Name""
                                   :value=""item.SNO"">
                        </el-option>
                    </el-select>
                </el-form-item>
                <el-form-item v-if=""isRunAtServer"" class=""form-group"" labe");
            WriteLiteral(@"l=""视图类型"" prop=""ListViewType"">
                    <el-select v-model=""formData.ListViewType"" id='id_ListViewType' v-on:change=""onListViewTypeChanged"" class='zm-form-select-control '>
                        <el-option v-for=""item in listViewTypeOptionData""
                                   :key=""item.key""
                                   :label=""item.label""
                                   :value=""item.key"">
                        </el-option>
                    </el-select>
                </el-form-item>
                <el-form-item v-if=""formData.ListViewType=='imageList'"" class=""form-group"" label=""图片字段"" prop=""mainImageCol"">
                    <el-select v-model=""formData.mainImageCol"" id='id_mainImageCol' class='zm-form-select-control '>
                        <el-option v-for=""item in allImageCols""
                                   :key=""item.SNO""
                                   :label=""''+item.Alias+'--'+item.Name""
                                   :value=""item.SNO"">
      ");
            WriteLiteral(@"                  </el-option>
                    </el-select>
                </el-form-item>
                <el-form-item v-if=""formData.ListViewType=='imageList'"" class=""form-group"" label=""标题字段"" prop=""mainNameCol"">
                    <el-select v-model=""formData.mainNameCol"" id='id_mainNameCol' class='zm-form-select-control '>
                        <el-option v-for=""item in allMainCols""
                                   :key=""item.SNO""
                                   :label=""''+item.Alias+'--'+item.Name""
                                   :value=""item.SNO"">
                        </el-option>
                    </el-select>
                </el-form-item>

            </el-tab-pane>

            <el-tab-pane v-if=""hasDetailPage"" name=""id_tab_detail"" label=""详情页面"">
                <el-form-item class=""form-group"" label=""别名(标题)"" prop=""DetailAlias"">
                    <el-input v-model=""formData.DetailAlias"" id=""id_DetailAlias"" type=""text"" class=""zm-form-input-control zm-form-input");
            WriteLiteral(@"-control-width"" placeholder=""中文标题/中文名称"" />
                </el-form-item>
                <el-form-item class=""form-group"" label=""名称(Code)"" prop=""DetailName"">
                    <el-input v-model=""formData.DetailName"" id=""id_DetailName"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" placeholder=""英文名称/代码名称"" />
                </el-form-item>
            </el-tab-pane>

        </el-tabs>

        <el-form-item class=""form-group"" label=""需要登录"" prop=""needLogin"">
            ");
#nullable restore
#line 920 "E:\DevRoot\Dev\DotnetBrick\WebStart/Views/FreePage/FormToFree.cshtml"
       Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElNumSelect(Html,"id_needLogin", QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.needLogin" ,null,null,""));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
        </el-form-item>

<el-form-item class=""form-group""  v-show=""formData.FreeType==0""    label=""母板(Master)""  prop=""MasterNO"">
    <el-select v-model=""formData.MasterNO""  id='id_MasterNO' class='zm-form-select-control '  v-on:change='masterNOChanged' >
     <el-option
      v-for=""item in masterInfo""
      :key=""item.value""
      :label=""item.label""
      :value=""item.value"">
    </el-option>
</el-select>		
</el-form-item>
<el-form-item class=""form-group""      label=""设计类型""  prop=""DesignType"">
            ");
#nullable restore
#line 937 "E:\DevRoot\Dev\DotnetBrick\WebStart/Views/FreePage/FormToFree.cshtml"
       Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElSelect(Html,"id_DesignType", QuanoTec.Util.PickListUtil.DesignConfig, "formData.DesignType", null, null, false, ":disabled='!notSupportFieldShow'"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
</el-form-item>

<el-form-item class=""form-group""      label=""视图代码类型""  prop=""ViewCodeType"">
");
#nullable restore
#line 941 "E:\DevRoot\Dev\DotnetBrick\WebStart/Views/FreePage/FormToFree.cshtml"
   Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElSelect(Html,"id_ViewCodeType", QuanoTec.Util.PickListUtil.ViewCodeType, "formData.ViewCodeType", null, "viewCodeTypeChanged", false, ":disabled='formData.FreeType==0||isSystem'"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"			
</el-form-item>

<el-form-item class=""form-group""      label=""生成页面类型""  prop=""GenerateType"">

");
#nullable restore
#line 946 "E:\DevRoot\Dev\DotnetBrick\WebStart/Views/FreePage/FormToFree.cshtml"
   Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElSelect(Html,"id_GenerateType", QuanoTec.Util.PickListUtil.GenerateType, "formData.GenerateType", null, null, false, ":disabled='!notSupportFieldShow'"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n<el-form-item class=\"form-group\"      label=\"支持权限\"  prop=\"SupportFun\">\r\n");
#nullable restore
#line 950 "E:\DevRoot\Dev\DotnetBrick\WebStart/Views/FreePage/FormToFree.cshtml"
   Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElNumSelect(Html,"id_SupportFun", QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.SupportFun" ,null,null,""));

#line default
#line hidden
#nullable disable
            WriteLiteral("\t\t\t\r\n</el-form-item>\r\n                ");
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "14aaddc2842c633359ab3b6b1d933d3291fff751268e21ba063e3ca0ce9bea2c51922", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_1.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n                <el-form-item class=\"form-group\" v-show=\"formData.FreeType==0\" label=\"整页滚动条\" prop=\"ListScrollerType\">\r\n                    ");
#nullable restore
#line 953 "E:\DevRoot\Dev\DotnetBrick\WebStart/Views/FreePage/FormToFree.cshtml"
               Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElNumSelect(Html,"id_ListScrollerType", QuanoTec.Util.PickListUtil.Sys_RootScrollerType,"formData.ListScrollerType",null ,null,""));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                </el-form-item>
    </el-form> 
    </div>
<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">
                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                               生成
                            </el-button>
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>
    </el-button-group>
  </el-col>
</el-row>

");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        #nullable disable
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        #nullable disable
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        #nullable disable
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        #nullable disable
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<object> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
