/*
 * Builds the management page that collects settings for generating list and/or detail pages from a
 * table's columns and posts them to the formToFree action. ExecuteAsync copies request context out
 * of ViewData, sets the title, menu keys and layout, then writes a Scripts section and the form
 * body. The Scripts section is a Vue component passed through ManageVue(PageFormCommon(...)),
 * whose data() values are spliced in from ViewData between literal script text. In the browser,
 * mounted seeds formData, computed properties derive option lists and visibility from formData and
 * the table's ColumnList, and doSave validates, merges context values and posts.
 */
using System;
using System.Threading.Tasks;
using QuanoTec.Sys.Resources;
using QuanoTec.Toolkit;
using QuanoTec.Util;
namespace QuanoTec.StartViews {
    /// <summary>
    /// Its single member writes the entire page; the Object model is never read here, and every
    /// input comes from ViewData entries.
    /// </summary>
    public class FreePage_FormToFree : RazorViewBase<Object> {
        /// <summary>
        /// Page metadata and Layout are set before any output, then the Scripts section is
        /// registered, then the body markup is written top to bottom in page order. Nothing inside
        /// is awaited.
        /// </summary>
        public override async Task ExecuteAsync() {
            // The three request values are read with as string, so a missing or non-string entry
            // gives null; later writes replace a null or empty edtype with "add" and a null or
            // empty id or pid with an empty string.
            var edtype = ViewData["edtype"] as string;
            var id = ViewData["id"] as string;
            var pid = ViewData["pid"] as string;
            // The title comes from a helper given the raw edit type and the page label; the script
            // receives edtype separately, with its "add" default applied.
            ViewData["Title"] = this.Html.MakeTitleByEditType(edtype, "自由页面");
            // MenuKey, typekey and pageKey are only stored here, not read by this view; typekey
            // holds the same SysFreePage string that the script hard-codes as typeKey and passes
            // to zmutil.postJson, and the two are set independently.
            ViewData["MenuKey"] = "FreeController";
            ViewData["typekey"] = "SysFreePage";
            ViewData["pageKey"] = "Free";
            // Relative path to the shared management layout that wraps this body.
            this.Layout = "../Shared/_Manage.cshtml";

            // CultureTag is used only to localize the Name and Alias labels inside the formRules
            // validation messages.
            string CultureTag = ViewData["CultureTag"] as string;
            // These five context values get no server-side use: each is written into the Vue data
            // as a quoted string and copied back into the payload by doSaveCore, so they reach
            // formToFree as they were rendered.
            string fid = ViewData["fid"] as string;
            string cname = ViewData["cname"] as string;
            string calias = ViewData["calias"] as string;
            string categoryno = ViewData["categoryno"] as string;
            string curSysSettingSno = ViewData["curSysSettingSno"] as string;
            WriteLiteral("\r\n");

            #region "页面内嵌脚本"
            // The lambda's writes form the Scripts section rather than landing in the body at this
            // point; the whole Vue component lives here, while the markup it drives is written
            // after the region.
            base.DefineSection("Scripts", async () => {
                WriteLiteral("\r\n    ");
                // The shared form-script partial is written ahead of the inline script block, so
                // anything it emits precedes the ManageVue(PageFormCommon(...)) call.
                PartialView(new Shared_PageFormCommonScript());
                // Opens a style rule for the tab strip and then the component's data() object;
                // from here on each WriteLiteral closes the previous JavaScript fragment and each
                // Write inserts one value, so every value must fit the quoting left open around
                // it.
                WriteLiteral("""

		<style type="text/css">
        .zm-nav-tabs{
            margin-bottom:20px;
        }
    </style>
    <script type="text/javascript">

   ManageVue(PageFormCommon({
  data() {
        return {
                    create: 
""");
                // create is written with no surrounding quotes, so it becomes a bare JavaScript
                // expression and must already be literal text such as a boolean or number;
                // doSaveCore sends it back in the payload.
                Write(ViewData["create"]);
                WriteLiteral(",\r\n                    lname: \"");
                // lname, lalias, dname and dalias seed the list page Name and Alias and the detail
                // page DetailName and DetailAlias when mounted builds formData.
                Write(ViewData["lname"]);
                WriteLiteral("\",\r\n                    lalias: \"");
                Write(ViewData["lalias"]);
                WriteLiteral("\",\r\n                    dname: \"");
                Write(ViewData["dname"]);
                WriteLiteral("\",\r\n                    dalias: \"");
                Write(ViewData["dalias"]);
                WriteLiteral("\",\r\n                    packageNo: \"");
                // packageNo is not among the defaults passed to setFormDataCommon; mounted assigns
                // it to formData.PackageNo afterwards.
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
                // A null or empty edtype is written as "add"; the title helper above received the
                // raw value.
                Write(string.IsNullOrEmpty(edtype) ? "add" : edtype);
                WriteLiteral("\",\r\n                 fromTableData: ");
                // Html.Raw writes the value as-is so it appears as a JavaScript object;
                // findColumnsByCallBack iterates its ColumnList, so every column list below
                // (allMainCols, allOrderCols and the rest) depends on this object carrying a
                // ColumnList array.
                Write(Html.Raw(ViewData["fromTableData"]));
                WriteLiteral(",\r\n            masterInfo: ");
                // masterInfo feeds the MasterNO options and is read by mounted and
                // masterNOChanged, which use each entry's value, label, masterType, designType,
                // viewCodeType and generateType.
                Write(Html.Raw(ViewData["MasterDataValueString"]));
                WriteLiteral(",\r\n                    menuInfo: ");
                Write(Html.Raw(ViewData["MenuStringList"]));
                WriteLiteral(",\r\n                    menuSubInfo: ");
                Write(Html.Raw(ViewData["SubMenuStringList"]));
                WriteLiteral(",\r\n            isSystem: ");
                // isSystem is unboxed with a cast, so the entry must be present and hold a bool or
                // the view throws; the result is written as a bare true or false.
                Write(((bool)ViewData["isSystem"]) ? "true" : "false");
                // Substring(1) strips the leading double quote from this literal, because the
                // isSystem value before it was written without an opening quote; the emitted text
                // is a comma, a line break and billId: followed by an opening quote.
                WriteLiteral("\",\r\n            billId: \"".Substring(1));
                // billId carries the id of the record being edited, empty when none was given;
                // doSaveCore sends it as SNO.
                Write(string.IsNullOrEmpty(id) ? "" : id);
                // formRules, all checked on blur: Name is required, passes zmutil.keyStrValidator
                // and is limited to 50 characters; Alias is required and limited to 25. The field
                // label inside each message is filled in from Lang.
                WriteLiteral("""
",
            preId: "id_",
            formData: {},
            formRules: {
                Name: [{ required: true, trigger: 'blur', message: '
""");
                // The localized label lands inside a single-quoted JavaScript string, followed by
                // the rest of the message text.
                Write(Lang.GetString(CultureTag, "_Name"));
                WriteLiteral("""
 不能为空' },
                { trigger: 'blur', validator: zmutil.keyStrValidator },
                { trigger: 'blur', max: 50, message: '
""");
                Write(Lang.GetString(CultureTag, "_Name"));
                WriteLiteral("""
 长度不能大于50' }],
                Alias: [{ required: true, trigger: 'blur', message: '别名(标题)不能为空' }, { trigger: 'blur', max: 25, message: '
""");
                // Alias's required message is fixed text, while its length message uses the
                // localized _Alias label.
                Write(Lang.GetString(CultureTag, "_Alias"));
                WriteLiteral("""
 长度不能大于25' }]
            },
            pid: "
""");
                // pid becomes Constroller in formData and in the save payload, and the query
                // string of the cancel URL; setFormData replaces it when a loaded object carries a
                // Constroller value.
                Write(string.IsNullOrEmpty(pid) ? "" : pid);
                // Closes data() with fixed option lists and typeKey, then defines computed values.
                // isRunAtServer is true only when formData.runAt is 0. showSearchField tests
                // ListPageType for the substring Search, showCateField for tabs or category, and
                // showDyOrderField matches only categoryAndOrder and categoryAndOrderSearch.
                // Example: categoryAndOrderSearch makes the search, category and dynamic-order
                // fields all visible, while default shows none. Each all*Cols list filters
                // ColumnList by PropType and DataType through findColumnsByCallBack.
                WriteLiteral("""
",
                    activeTabName: "id_tab_list",
               
                    listOrderOneTypeOptionData: [{
                        key: "desc",
                        label: "降序 desc"
                    }, {
                        key: "asc",
                        label: "升序 asc"
                    }],
                    listViewTypeOptionData: [{
                        key: "default",
                        label: "默认"
                    }, {
                        key: "imageList",
                        label: "图文列表"
                    }],
                    genTypeOptionData: [{
                        key: "all",
                        label: "同时生成列表和详情页面"
                    }, {
                        key: "list",
                        label: "只生成列表页面"
                    }, {
                        key: "detail",
                        label: "只生成详情页面"
                    }],
                   
            typeKey: "SysFreePage"
        };

  },
  computed: {
              isRunAtServer: function () {
                    var that = this;
                    return that.formData.runAt == 0;
              },
                showSearchField: function () {
                    var that = this;
                    var val = that.formData.ListPageType;
                    return val.indexOf("Search") >= 0;
                },
                showCateField: function () {
                    var that = this;
                    var val = that.formData.ListPageType;
                    return val.indexOf("tabs") >= 0 || val.indexOf("category") >= 0;
                },
                showDyOrderField: function () {
                    var that = this;
                    return that.formData.ListPageType == "categoryAndOrder" || that.formData.ListPageType == "categoryAndOrderSearch";
                },
                listOrderTypeOptionData: function () {
                    var that = this;
                    var list = [{
                        key: "none",
                        label: "无排序字段"
                    }, {
                        key: "one",
                        label: "一个排序字段"
                    }];
                    if (that.showDyOrderField) {
                        list.push({
                            key: "two",
                            label: "两个排序字段"
                        });
                        list.push({
                            key: "three",
                            label: "三个排序字段"
                        });
                    }
                    return list;
                },
                listPageTypeOptionData: function () {
                    var that = this;
                  var list = [{
                      key: "default",
                      label: "简单列表"
                  }, {
                        key: "listAndSearch",
                        label: "列表+搜索"
                  }];
                    if (that.isRunAtServer) {
                        list.push({
                            key: "category",
                            label: "分类列表"
                        });
                        list.push({
                            key: "categoryAndSearch",
                            label: "分类列表+搜索"
                        });
                        list.push({
                            key: "categoryAndOrder",
                            label: "分类列表+动态排序"
                        });
                        list.push({
                            key: "categoryAndOrderSearch",
                            label: "分类列表+搜索+动态排序"
                        });

                    }
                    else {
                        list.push({
                            key: "tabs",
                            label: "标签列表"
                        });
                        list.push({
                            key: "tabsAndSearch",
                            label: "标签列表+搜索"
                        });
                    }
                    return list;
                },
                allPlCols: function () {
                    var that = this;
                  return that.findColumnsByCallBack(function (col) {
                        return col.PropType == "NameValues" || col.PropType == "RefNameValues";
                  });
                 },
                allImageCols: function () {
                    var that = this;
                    return that.findColumnsByCallBack(function (col) {
                        return col.PropType == "ValueText";
                    });
                },
                allMainCols: function () {
                    var that = this;
                    return that.findColumnsByCallBack(function (col) {
                        return col.PropType == "Single" && (col.DataType == "VARCHAR" || col.DataType == "CHAR");
                    });
                },
                allOrderCols: function () {
                    var that = this;
                    return that.findColumnsByCallBack(function (col) {
                        return col.DataType != "NA" && col.DataType != "TEXT" && col.DataType != "LOB" && col.DataType != "TIMESTAMP";
                    });
                },
                hasDetailPage: function () {
                    var that = this;
                    return that.formData.GenType == "all" || that.formData.GenType == "detail";
                },
                hasListPage: function () {
                    var that = this;
                    return that.formData.GenType == "all" || that.formData.GenType == "list";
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
                    that.formData = that.setFormDataCommon({
                    "DetailName": that.dname,
                    "DetailAlias": that.dalias,
                    "GenType": "all",
                    "ListPageType": "default",
                    "runAt":1,
                    "needLogin": 1,
                    "listPaged":0,
                    "ListOrderType": "none",
                    "ListOrderOne":"",
                     ListOrderOneType: "desc",
                    "ListOrderTwo": "",
                    "ListOrderThree": "",
                    "ListCateNo": "",
                    "ListSearchTextNo": "",
                    "ListViewType": "default",
                    "mainNameCol": "",
                    "mainImageCol": "",
                    "Name": that.lname,
                    "Alias": that.lalias,
    "Acv": true,
    "Remark": "",
    "RNO": 0,
     "IsSystem": false,
     "FromSystem": false,
    "Constroller":that.pid,
    "PageTemplate": "",
    "PageBegin": "",
    "PageConfigs": "{usingComponents:{}}",
    "PageDatas": "",
    "PageEvents": "",
    "PageMethods": "",
    "OnLoad": "",
    "OnReady": "",
    "OnUnload": "",
    "OnShow": "",
    "OnPullDownRefresh": "",
    "OnReachBottom": "",
    "PageScripts": "",
    "PageStyles": "",
    "UrlRule": "",
    "DesignConfig": "",
                        "DesignType": "OnLine",
    "ViewCodeType": "VueServer",
    "GenerateType": "MutiPage",
    "PageObservers": "",
    "PageProps": "",
    "FreeType": 0,
    "SupportFun": 0,
    "MasterNO": "",
    "PageComputed": "",
    "EcTest": "",
    "TestParam": "",
     "ScriptType": 0,
    "NamePackage": "",
    "MethodFieldScript": "",
    "OnLoadScript": "",
                        "BillCodeType": 0,
                        "DataSource": '',
    "ExportExcel":false,
                        "MainTable": '',
                        "BillCodeConfig": '',
                        "BillCodeField": '',
                        "DbSno": "
""");
                // DbSno defaults to what the helper returns for PlAllDatabases, cast to a
                // two-dimensional string array, so a non-null entry of another type makes the cast
                // throw. The other mounted defaults include GenType all, ListPageType default,
                // runAt 1, needLogin 1, listPaged 0, ListOrderType none and FreeType 0, all passed
                // through setFormDataCommon.
                Write(this.Html.GetSelectFirstKey((string[,])ViewData["PlAllDatabases"]));
                // A system page is then forced to FreeType 1 with DesignType None, ViewCodeType
                // VueClient and GenerateType SinglePage. Otherwise, when masterInfo has entries,
                // getManageMaster takes the first with masterType Manage, else the first entry,
                // and masterNOChangedByInfo queues a nextTick copying its design, view-code and
                // generate types; the second nextTick is queued after it, so DesignType ends as
                // OnLine whatever the master says, while the other two keep the master's values.
                // With masterInfo empty, MasterNO stays empty and saving is refused.
                WriteLiteral("""
",
                        "ListScrollerType": 0,
                        "PageHide": ''
  });

        that.formData.PackageNo = that.packageNo;
                console.log(that.formData);
                if (that.isSystem) {
                    that.formData.FreeType = 1;
                    that.formData.DesignType = "None";
                    that.formData.ViewCodeType = "VueClient";
                    that.formData.GenerateType = "SinglePage";
                } else {
                        if (that.masterInfo.length > 0) {
                            var masterInfofirst = that.getManageMaster(that.masterInfo);
                            that.formData.MasterNO = masterInfofirst.value;
                            that.masterNOChangedByInfo(masterInfofirst);

                            that.$nextTick(function () {
                                that.formData.DesignType = "OnLine";
                            });
                        }
                }
				that.setCtrStatus();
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
                    console.log(val);
                    that.$nextTick(function () {
                        if (!that.checkListOrderTypeInOptions()) { 
                            that.formData.ListPageType = "default";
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
                    if ((that.formData.ListOrderType == "two" || that.formData.ListOrderType == "three") && (!that.showDyOrderField)) {
                        that.formData.ListOrderType = "one"
                    }
                    if (that.formData.ListOrderType == "none" && (that.formData.listPaged || that.showDyOrderField)) {
                        that.formData.ListOrderType = "one"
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
                    if (col.Name == "Name" || col.Name == "Alias") {
                        findCols.push(col);
                    }
                }
                if (findCols.length > 0) {
                    that.formData.mainNameCol = findCols[0].SNO;
                }
                else {
                    for (var col of colList) {
                        if (col.KeyType > 0) {
                            continue;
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
                    // if (val == "detail") {
                    //     that.activeTabName = "id_tab_detail";
                    // }
                    // else {
                    //     that.activeTabName = "id_tab_list";
                    // }
                },
                onGenTypeChanged: function (val) {
                    var that = this;
                    console.log(val);
                    if (val == "detail") {
                        that.activeTabName = "id_tab_detail";
                    }
                    else {
                        that.activeTabName = "id_tab_list";
                    }
                },
            viewCodeTypeChanged:function(){
                var that=this;
                console.log(that.formData.ViewCodeType);
                if(that.formData.FreeType==1){
                    if(that.formData.ViewCodeType=="VueServer"){
                        that.formData.GenerateType="MutiPage";
                    }
                    else{
                        that.formData.GenerateType="SinglePage";
                    }
                }
            },
                getManageMaster: function (optionsMaster) {
                    var that = this;
                    for (var master of optionsMaster) {
                        if (master.masterType == "Manage") {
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
                      that.formData.ViewCodeType=info.viewCodeType;
                      that.formData.GenerateType=info.generateType;
                 });
            }
            ,
			 doCancel:function(){
				var that=this;

            location.href="FreePage.aspx"+'?pid='+that.pid;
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
                                    that.$message.error('列表页面名称(Code)不符合要求');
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
                                    return false;
                                }
                                if ((that.formData.ListOrderType == "two" || that.formData.ListOrderType == "three") && (!that.showDyOrderField)) {
                                    that.$message.error('排序类型不在选项值中....');
                                    return false;
                                }
                                if (that.formData.ListOrderType == "none" && (that.formData.listPaged || that.showDyOrderField)) {
                                    that.$message.error('最少需要一个排序字段....');
                                    return false;
                                }
                                if ((that.formData.ListOrderType == "one" || that.formData.ListOrderType == "two" || that.formData.ListOrderType == "three") && (!that.formData.ListOrderOne)) {
                                    that.$message.error('排序字段不能为空');
                                    return false;
                                }
                                if ((that.formData.ListOrderType == "two" || that.formData.ListOrderType == "three") && (!that.formData.ListOrderTwo)) {
                                    that.$message.error('排序字段2不能为空');
                                    return false;
                                }
                                if ((that.formData.ListOrderType == "three") && (!that.formData.ListOrderThree)) {
                                    that.$message.error('排序字段3不能为空');
                                    return false;
                                }

                                if ((that.formData.ListViewType == 'imageList') && (!that.formData.mainImageCol)) {
                                    that.$message.error('图片字段不能为空');
                                    return false;
                                }
                                if ((that.formData.ListViewType == 'imageList') && (!that.formData.mainNameCol)) {
                                    that.$message.error('标题字段不能为空');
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
                that.$message.error('母版不能为空');
                return false;
            }
                            //客户端的情况 视图类型不支持imagelist
                            if ((that.formData.ListViewType == 'imageList') && (!that.isRunAtServer)) {
                                that.formData.ListViewType = 'default';
                            }
        
          this.loading = true;
            var data=that.formData;
            if (loading) {
                                // that.$message.error('校验成功！');
                                // return false;
            }
                data["SNO"]=that.billId;
                data["Constroller"]=that.pid;
                //这里把参数和controller的信息合并到data里面去
                            data["create"] = that.create;
                            data["fid"] = that.fid;
                            data["cname"] = that.cname;
                            data["calias"] = that.calias;
                            data["categoryno"] = that.categoryno;
                            data["curSysSettingSno"] = that.curSysSettingSno;
                //end
            if (callback) {
                //iframe status
                callback(true, data);
            }
            else {
                 zmutil.postJson(that.typeKey, "formToFree", {}, data, function (rdata) {
					    this.loading = false;
                                    if (rdata.msgStatus == "ok") {
                                        console.log(rdata);
                                        var SNO = rdata.otherData;
                                        location.href = "/ConfigTime/FreePageEdit.aspx?edtype=update&id=" + SNO;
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
                    var that = this;
                    console.log(val);
                    that.formData.MainTable = val;

                },
		 setCtrStatus:function() {
			var that=this;
				

		}
                , setFormData: function (obj) {
                    var that = this;
                    that.formData = obj;
                    if (obj["Constroller"]) {
                        that.pid = obj["Constroller"];
                    }
                    that.setCtrStatus();

                }
            }

        }));
    </script>

""");
            });
            #endregion

            // Both generate buttons call doSave, which runs doSaveCore with no callback. It first
            // runs the el-form rules, then checks in order, stopping with a message at the first
            // failure: for a list page, Name and its key format, Alias, that ListPageType is still
            // offered, category and search fields when shown, the order type against
            // showDyOrderField and listPaged, each order field the type needs, and image and title
            // columns for imageList; for a detail page, DetailName and DetailAlias; finally
            // MasterNO.
            WriteLiteral("""
<el-row>
  <el-col :span="24">
      <el-button-group class="zm-button-list zm-button-list-right">
                           <el-button  type="primary" class="btn  do-save" v-on:click="doSave">
                                生成
                            </el-button>
                   <el-button   class="btn  do-cancel" v-on:click="doCancel">
                        取消
                    </el-button>
                   </el-button-group>
  </el-col>
</el-row>

<div class="zm-form-wrapper">
   

    <el-form ref="formData" :model="formData" :rules="formRules"  label-width="120px"  class="zm-form">

        <el-form-item class="form-group" label="生成页面类型" prop="GenType">
            <el-select v-model="formData.GenType" id='id_GenType' v-on:change="onGenTypeChanged" class='zm-form-select-control '>
                <el-option v-for="item in genTypeOptionData"
                           :key="item.key"
                           :label="item.label"
                           :value="item.key">
                </el-option>
            </el-select>
        </el-form-item>
        <el-form-item class="form-group" label="客户端渲染" prop="runAt">
""");
            WriteLiteral("\r\n            ");
            // onRunAtChanged waits a tick so listPageTypeOptionData is recomputed for the new
            // runAt, then resets ListPageType to default if it is no longer offered, and sets
            // needLogin to 0 for runAt 0 and 1 otherwise. Example: with runAt 0 the category types
            // are offered; switching to 1 offers the tabs types instead, so a category choice
            // falls back to default.
            Write(Html.ElNumSelect("id_runAt", PickListUtil.Sys_YesNo, "formData.runAt", null, "onRunAtChanged"));
            // Tab panes show per GenType through hasListPage and hasDetailPage; onGenTypeChanged
            // moves activeTabName to the detail tab when GenType becomes detail and to the list
            // tab otherwise, keeping the active tab on a shown pane. The list tab's ListPageType
            // options come from listPageTypeOptionData, and the category and search selects appear
            // by showCateField and showSearchField, offering allPlCols and allMainCols.
            WriteLiteral("""

        </el-form-item>
        <el-tabs type="border-card" class="zm-nav-tabs" v-model="activeTabName">

            <el-tab-pane v-if="hasListPage" name="id_tab_list" label="列表页面">
            <el-form-item class="form-group" label="别名(标题)" prop="Alias">
                    <el-input v-model="formData.Alias" id="id_Alias" type="text" class="zm-form-input-control zm-form-input-control-width" placeholder="中文标题/中文名称"  />
            </el-form-item>
            <el-form-item class="form-group"      label="名称(Code)"  prop="Name">
                          <el-input v-model="formData.Name" id="id_Name" type="text" class="zm-form-input-control zm-form-input-control-width" placeholder="英文名称/代码名称" />
            </el-form-item>
         
            <el-form-item class="form-group" label="列表页面类型" prop="ListPageType">
                    <el-select v-model="formData.ListPageType" id='id_ListPageType' v-on:change="onListPageTypeChanged" class='zm-form-select-control '>
                    <el-option v-for="item in listPageTypeOptionData"
                               :key="item.key"
                               :label="item.label"
                               :value="item.key">
                    </el-option>
                </el-select>
            </el-form-item>

                <el-form-item v-if="showCateField" class="form-group" label="类别字段" prop="ListCateNo">
                    <el-select v-model="formData.ListCateNo" id='id_ListCateNo' class='zm-form-select-control '>
                        <el-option v-for="item in allPlCols"
                                   :key="item.SNO"
                                   :label="''+item.Alias+'--'+item.Name"
                                   :value="item.SNO">
                        </el-option>
                    </el-select>
                </el-form-item>

                <el-form-item v-if="showSearchField" class="form-group" label="搜索字段" prop="ListSearchTextNo">
                    <el-select v-model="formData.ListSearchTextNo" id='id_ListSearchTextNo' class='zm-form-select-control '>
                        <el-option v-for="item in allMainCols"
                                   :key="item.SNO"
                                   :label="''+item.Alias+'--'+item.Name"
                                   :value="item.SNO">
                        </el-option>
                    </el-select>
                </el-form-item>
                <el-form-item class="form-group" label="启用分页" prop="listPaged">
""");
            WriteLiteral("\r\n                    ");
            // onlistPagedChanged, like onListPageTypeChanged, runs refreshListOrderTypeValue. The
            // order type choices come from listOrderTypeOptionData: none and one always, two and
            // three only while showDyOrderField holds. The refresh drops two or three to one when
            // showDyOrderField is false, and lifts none to one when paging is on or dynamic order
            // shows. Example: ListOrderType none with listPaged set to 1 becomes one, so a first
            // order field is then required; doSaveCore repeats both checks.
            Write(Html.ElNumSelect("id_listPaged", PickListUtil.Sys_YesNo, "formData.listPaged", null, "onlistPagedChanged"));
            // Order field selects appear by ListOrderType (first field and direction unless none,
            // second for two or three, third for three) and list allOrderCols, which leaves out
            // NA, TEXT, LOB and TIMESTAMP columns. imageList reveals the image and title selects;
            // the title default comes from setDefaultMainCols, which takes the first non-key
            // character column named Name or Alias, else the first non-key character column.
            // Example: Id with KeyType 1, Title, Alias gives Alias; with no such column
            // mainNameCol stays empty.
            WriteLiteral("""

                </el-form-item>
                <el-form-item class="form-group" label="排序类型" prop="ListOrderType">
                    <el-select v-model="formData.ListOrderType" id='id_ListOrderType' class='zm-form-select-control '>
                        <el-option v-for="item in listOrderTypeOptionData"
                                   :key="item.key"
                                   :label="item.label"
                                   :value="item.key">
                        </el-option>
                    </el-select>
                </el-form-item>
                <el-form-item v-if="formData.ListOrderType!='none'" class="form-group" label="排序字段" prop="ListOrderOne">
                    <el-select v-model="formData.ListOrderOne" id='id_ListOrderOne' class='zm-form-select-control '>
                        <el-option v-for="item in allOrderCols"
                                   :key="item.SNO"
                                   :label="''+item.Alias+'--'+item.Name"
                                   :value="item.SNO">
                        </el-option>
                    </el-select>
                </el-form-item>
                <el-form-item v-if="formData.ListOrderType!='none'" class="form-group" label="排序顺序" prop="ListOrderOneType">
                    <el-select v-model="formData.ListOrderOneType" id='id_ListOrderOneType'  class='zm-form-select-control '>
                        <el-option v-for="item in listOrderOneTypeOptionData"
                                   :key="item.key"
                                   :label="item.label"
                                   :value="item.key">
                        </el-option>
                    </el-select>
                </el-form-item>
                <el-form-item v-if="formData.ListOrderType=='two'||formData.ListOrderType=='three'" class="form-group" label="排序字段2" prop="ListOrderTwo">
                    <el-select v-model="formData.ListOrderTwo" id='id_ListOrderTwo' class='zm-form-select-control '>
                        <el-option v-for="item in allOrderCols"
                                   :key="item.SNO"
                                   :label="''+item.Alias+'--'+item.Name"
                                   :value="item.SNO">
                        </el-option>
                    </el-select>
                </el-form-item>
                <el-form-item v-if="formData.ListOrderType=='three'" class="form-group" label="排序字段3" prop="ListOrderThree">
                    <el-select v-model="formData.ListOrderThree" id='id_ListOrderThree' class='zm-form-select-control '>
                        <el-option v-for="item in allOrderCols"
                                   :key="item.SNO"
                                   :label="''+item.Alias+'--'+item.Name"
                                   :value="item.SNO">
                        </el-option>
                    </el-select>
                </el-form-item>
                <el-form-item v-if="isRunAtServer" class="form-group" label="视图类型" prop="ListViewType">
                    <el-select v-model="formData.ListViewType" id='id_ListViewType' v-on:change="onListViewTypeChanged" class='zm-form-select-control '>
                        <el-option v-for="item in listViewTypeOptionData"
                                   :key="item.key"
                                   :label="item.label"
                                   :value="item.key">
                        </el-option>
                    </el-select>
                </el-form-item>
                <el-form-item v-if="formData.ListViewType=='imageList'" class="form-group" label="图片字段" prop="mainImageCol">
                    <el-select v-model="formData.mainImageCol" id='id_mainImageCol' class='zm-form-select-control '>
                        <el-option v-for="item in allImageCols"
                                   :key="item.SNO"
                                   :label="''+item.Alias+'--'+item.Name"
                                   :value="item.SNO">
                        </el-option>
                    </el-select>
                </el-form-item>
                <el-form-item v-if="formData.ListViewType=='imageList'" class="form-group" label="标题字段" prop="mainNameCol">
                    <el-select v-model="formData.mainNameCol" id='id_mainNameCol' class='zm-form-select-control '>
                        <el-option v-for="item in allMainCols"
                                   :key="item.SNO"
                                   :label="''+item.Alias+'--'+item.Name"
                                   :value="item.SNO">
                        </el-option>
                    </el-select>
                </el-form-item>

            </el-tab-pane>

            <el-tab-pane v-if="hasDetailPage" name="id_tab_detail" label="详情页面">
                <el-form-item class="form-group" label="别名(标题)" prop="DetailAlias">
                    <el-input v-model="formData.DetailAlias" id="id_DetailAlias" type="text" class="zm-form-input-control zm-form-input-control-width" placeholder="中文标题/中文名称" />
                </el-form-item>
                <el-form-item class="form-group" label="名称(Code)" prop="DetailName">
                    <el-input v-model="formData.DetailName" id="id_DetailName" type="text" class="zm-form-input-control zm-form-input-control-width" placeholder="英文名称/代码名称" />
                </el-form-item>
            </el-tab-pane>

        </el-tabs>

        <el-form-item class="form-group" label="需要登录" prop="needLogin">
""");
            WriteLiteral("\r\n            ");
            // needLogin starts at 1 and is reset by refreshNeedLogin after each runAt change: 0
            // for runAt 0 and 1 otherwise.
            Write(Html.ElNumSelect("id_needLogin", PickListUtil.Sys_YesNo, "formData.needLogin"));
            // The master select shows only while FreeType is 0, the default that mounted keeps for
            // non-system pages; masterNOChanged finds the masterInfo entry whose value equals the
            // chosen MasterNO and, through masterNOChangedByInfo on the next tick, copies its
            // designType, viewCodeType and generateType into formData. doSaveCore refuses to save
            // while MasterNO is empty.
            WriteLiteral("""

        </el-form-item>

<el-form-item class="form-group"  v-show="formData.FreeType==0"    label="母板(Master)"  prop="MasterNO">
    <el-select v-model="formData.MasterNO"  id='id_MasterNO' class='zm-form-select-control '  v-on:change='masterNOChanged' >
     <el-option
      v-for="item in masterInfo"
      :key="item.value"
      :label="item.label"
      :value="item.value">
    </el-option>
</el-select>		
</el-form-item>
<el-form-item class="form-group"      label="设计类型"  prop="DesignType">
""");
            WriteLiteral("\r\n            ");
            // The last argument carries the disabled binding as attribute text; DesignType is also
            // set by mounted and by masterNOChangedByInfo.
            Write(Html.ElSelect("id_DesignType",PickListUtil.DesignConfig,"formData.DesignType",null,null,false,":disabled='!notSupportFieldShow'"));
            WriteLiteral("""

</el-form-item>

<el-form-item class="form-group"      label="视图代码类型"  prop="ViewCodeType">

""");
            // ViewCodeType is disabled while FreeType is 0 or the page is a system page; its
            // change handler, for FreeType 1, sets GenerateType to MutiPage for VueServer and to
            // SinglePage for any other value.
            Write(Html.ElSelect("id_ViewCodeType",PickListUtil.ViewCodeType,"formData.ViewCodeType",null,"viewCodeTypeChanged",false,":disabled='formData.FreeType==0||isSystem'"));
            WriteLiteral("\t\t\t\r\n");
            WriteLiteral("""
</el-form-item>

<el-form-item class="form-group"      label="生成页面类型"  prop="GenerateType">


""");
            // GenerateType uses the same disabled binding as DesignType and follows ViewCodeType
            // through viewCodeTypeChanged or the chosen master.
            Write(Html.ElSelect("id_GenerateType",PickListUtil.GenerateType,"formData.GenerateType",null,null,false,":disabled='!notSupportFieldShow'"));
            WriteLiteral("\r\n\t\t\t\t\t\r\n");
            WriteLiteral("""
</el-form-item>
<el-form-item class="form-group"      label="支持权限"  prop="SupportFun">

""");
            // SupportFun uses the same Sys_YesNo pick list as runAt, listPaged and needLogin, and
            // defaults to 0.
            Write(Html.ElNumSelect("id_SupportFun",PickListUtil.Sys_YesNo,"formData.SupportFun"));
            WriteLiteral("\t\t\t\r\n</el-form-item>\r\n                ");
            // The shared form partial is written inside el-form, after SupportFun and before the
            // scroller setting.
            PartialView(new Shared_PageFormCommon());
            WriteLiteral("\r\n                <el-form-item class=\"form-group\" v-show=\"formData.FreeType==0\" label=\"整页滚动条\" prop=\"ListScrollerType\">\r\n                    ");
            // ListScrollerType shows only while FreeType is 0, like the master select, and
            // defaults to 0.
            Write(Html.ElNumSelect("id_ListScrollerType", PickListUtil.Sys_RootScrollerType, "formData.ListScrollerType"));
            // After validation, an imageList view with runAt other than 0 falls back to default,
            // then billId and pid are written as SNO and Constroller, along with create and the
            // five context values, into formData itself, since data is the same object. With no
            // callback this is posted to SysFreePage formToFree; when msgStatus is ok, otherData
            // is taken as the new SNO and the browser opens the free page editor in update mode,
            // otherwise msgContent is shown. Cancel returns to FreePage.aspx with the current pid.
            WriteLiteral("""

                </el-form-item>
    </el-form> 
    </div>
<el-row>
  <el-col :span="24">
      <el-button-group class="zm-button-list zm-button-list-center">
                           <el-button  type="primary" class="btn  do-save" v-on:click="doSave">
                               生成
                            </el-button>
                   <el-button   class="btn  do-cancel" v-on:click="doCancel">
                        取消
                    </el-button>
    </el-button-group>
  </el-col>
</el-row>


""");

        }
    }
}
