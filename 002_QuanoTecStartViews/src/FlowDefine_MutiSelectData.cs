/*
 * Renders a popup page where the user ticks several fields from one data source and hands the
 * ticked rows back to the parent window. ViewData values are written into script variables, and
 * dataType decides which source types the type select offers. On mount the Vue instance signals
 * the parent through frameReady when popupID is positive, then loads the rows for the initial
 * type. Changing the type, or the sub-type for entity data, replaces the table rows and clears the
 * ticked rows. Saving packs formData plus the ticked rows into a result for
 * window.parent.frameReturnData.
 */
using QuanoTec.Toolkit;
namespace QuanoTec.StartViews
{
    /// <summary>
    /// Page class whose ExecuteAsync writes the script section first and then the form markup.
    /// </summary>
    public class FlowDefine_MutiSelectData : RazorViewBase<object>
    {
        /// <summary>
        /// Sets the title, picks the shared layout, defines the Scripts section and writes the
        /// body. The section lambda runs where the layout places that section, not at this point in
        /// the body.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "多选数据";
            ViewData["MenuKey"] = "CustomFonts";
            
            #nullable restore
#line 7 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_MutiSelectData.cshtml"
  
    // The manage layout wraps the body written at the end of this method and places the Scripts
    // section defined below.
    Layout = "../Shared/_Manage.cshtml";
    var cultureTag = ViewData["CultureTag"];

#line default
#line hidden
#nullable disable

            // The script and style go into the Scripts section, so they reach the page through the
            // layout rather than in body order.
            DefineSection("Scripts", async() => {
                WriteLiteral(@"

    <script type=""text/javascript"">
        var popupID=");
                #nullable restore
#line 15 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_MutiSelectData.cshtml"
              // popupID is written without quotes, so it becomes a JavaScript number. isInIframe
              // multiplies it by 1 and tests > 0: for example 3 means the page is in a popup
              // frame, while 0 or a non-numeric value (NaN) means it is not.
              Write(ViewData["popupID"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var isCreate=");
                #nullable restore
#line 16 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_MutiSelectData.cshtml"
                // isCreate is also written bare and is later compared with == 1, so 1 gives true
                // and any other value gives false.
                Write(ViewData["isCreate"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var rowIndex=");
                #nullable restore
#line 17 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_MutiSelectData.cshtml"
                Write(ViewData["rowIndex"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var dataType =\"");
                #nullable restore
#line 18 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_MutiSelectData.cshtml"
                 // dataType is written inside double quotes, so the script compares it as a
                 // string.
                 Write(ViewData["dataType"]);

#line default
#line hidden
#nullable disable
                // hashbatchsetdata and hashbatchgetdata offer five source types and start on
                // entitydata. pagedata offers only pagedata. Any other dataType leaves the options
                // empty and mutiType as "", which matches no branch of mutiTypeSelectChanged, so
                // the table stays empty.
                WriteLiteral(@""";
        function isInIframe(){
            return (1*popupID)>0;
        }
        var mutiTypeOptions = [];
        var mutiType = """";
        if (dataType == ""hashbatchsetdata"" || dataType == ""hashbatchgetdata"") {
            mutiTypeOptions.push({
                value: ""entitydata"",
                label: ""实体数据""
            });
            mutiTypeOptions.push({
                value: ""sessiondata"",
                label: ""用户登录数据""
            });
            mutiTypeOptions.push({
                value: ""messagedata"",
                label: ""消息数据""
            });
            mutiTypeOptions.push({
                value: ""keyvalsdata"",
                label: ""键值数据""
            });
            mutiTypeOptions.push({
                value: ""pagedata"",
                label: ""页面数据""
            });
            mutiType = ""entitydata"";
        }
        else if (dataType == ""pagedata"") {
            mutiTypeOptions.push({
                value: ""pagedata"",
       ");
                // mutiSelectDataList holds the table rows and multipleSelection holds the rows
                // ticked among them. formData is the object handed back on save.
                // cacheEntitydataList keeps the table list after the first fetch, so switching
                // back to entitydata skips the request.
                WriteLiteral(@"         label: ""页面数据""
            });
            mutiType = ""pagedata"";
        }
        var sres={};
       
sres.myVue = ManageVue({
  data() {
       return {
                    dataType: dataType,
          popupID:popupID,
          rowIndex:rowIndex,
          isCreate:(isCreate==1),
           formData: {
                        mutiType: mutiType,
                        subType:"""",
                        mutiSelectDataList:[],
                        isClear: false,
                        addVariable: false
           },
                    mutiTypeOptions: mutiTypeOptions,
                    cacheEntitydataList: [],
          subTypeOptions: [],
          mutiSelectDataList:[],
          multipleSelection: []
       };
  },
mounted(){ 
    var that = this;
            //that.initConditions();
            if(isInIframe())
            {
                //隐藏框架的上 左 下
                that.hideFrameDiv();
                window.parent.frameReady(popupID, window);
            }");
                // The parent is notified with frameReady before the first data load.
                // mutiTypeSelectChanged(mutiType) then fills the table for the type chosen at page
                // load.
                WriteLiteral(@"
    that.mutiTypeSelectChanged(mutiType);
},
 computed: {
                messagedataList: function () {
                    var that = this;
                    var options = [{
                        name: ""msgStatus"",
                        alias:""消息状态ok/error等""
                    }, {
                        name: ""msgContent"",
                        alias: ""消息内容""
                    }, {
                        name: ""otherData"",
                        alias: ""其他消息数据""
                    }];
                    return that.extOptionsDataList(options);
                },
                keyvalsdataList: function () {
                    var that = this;
                    var options = [{
                        name: ""key"",
                        alias: ""键/隐藏值""
                    }, {
                        name: ""val"",
                        alias: ""值/显示值""
                    }];
                    return that.extOptionsDataList(options);
                },
     ");
                // hasSubType shows the sub-type select only for entitydata. extOptionsDataList
                // mutates each option in place: for example {name:"key", alias:A} gains key "key",
                // val A, type "String" and display "key A String". This gives fixed lists the same
                // row shape as fetched lists.
                WriteLiteral(@"           hasSubType:function() {
                var that = this;
                return that.formData.mutiType == ""entitydata""
        }
 },
    methods: {
        extOptionsDataList:function(options) {
                    var that = this;
            for (var item of options) {
                item.key = item.name;
                item.val = item.alias;
                if (!item.type) {
                    item.type = ""String"";
                }
                item.display = item.name + "" "" + item.alias + "" "" + item.type;
            }
            return options;
        },
                afterRecieveEntityList: function (dataList) {
                    var that = this;
                    that.subTypeOptions = dataList;
                    if (dataList && dataList.length > 0) {
                                var subType = dataList[0].value;
                        that.formData.subType = subType;
                        that.subTypeSelectChanged(subType);
                    }");
                // afterRecieveEntityList selects the first table and loads its columns at once; an
                // empty or missing list leaves subType unchanged. getSessionDataSchema builds rows
                // of the same shape from schemaList, and yields an empty table when the response
                // lacks hasData or schemaList.
                WriteLiteral(@"
                },
                getSessionDataSchema: function () {
                    var that = this;
                    zmutil.getJson(""SysGlobal"", ""getSessionDataSchema"", {}, function (rnobj) {
                        var dataList = [];
                        if (rnobj && rnobj.hasData && rnobj.schemaList) {
                            for (var i = 0; i < rnobj.schemaList.length; i++) {
                                var item = rnobj.schemaList[i]
                                dataList.push(
                                    {
                                        name: item.name,
                                        key: item.name,
                                        val: item.alias,
                                        type: item.type,
                                        display: item.name + "" "" + item.alias + "" "" + item.type
                                    }
                                );
                            }
                        }
   ");
                // Ticked rows are cleared before the rows are swapped, so a save cannot return
                // rows from the previous source.
                WriteLiteral(@"                     that.multipleSelection = [];
                        console.log(dataList);
                        that.mutiSelectDataList = dataList;
                    });
                },
                getEntitydataList: function () {
                    var that = this;
                        var cacheEntitydataList = that.cacheEntitydataList;
                        if (cacheEntitydataList && cacheEntitydataList.length > 0) {
                                    that.afterRecieveEntityList(cacheEntitydataList);
                        }
                        else {
                                    zmutil.getJson(""SysSetTable"", ""getDataList"", {}, function (rnobj) {
                                        var dataList=[]
                                        for (var i = 0; i < rnobj.Tables.length; i++) {
                                            dataList.push(
                                                {
                                                    value: r");
                // Each entry of Tables becomes a select option, with SNO as value and Name as
                // label. The list is cached and then passed to afterRecieveEntityList, which
                // drives the column load for the first table.
                WriteLiteral(@"nobj.Tables[i].SNO,
                                                    label: rnobj.Tables[i].Name
                                                }
                                            );
                                        }
                                        that.cacheEntitydataList = dataList;
                                        that.afterRecieveEntityList(dataList);
                                    });
            
                        }
                    var mutiSelectDataList = window.parent._mutiSelectDataList;
                    return mutiSelectDataList;
                },
                mutiTypeSelectChangedUi: function (e) {
                    var that = this;
                    that.mutiTypeSelectChanged(that.formData.mutiType);
                },
                mutiTypeSelectChanged: function (val) {
                    var that = this;
                    console.log(val);
                    if (val == ""pagedata"") {
                       ");
                // pagedata, messagedata and keyvalsdata swap rows synchronously and clear the
                // ticks here. sessiondata and entitydata fetch asynchronously, and their callbacks
                // replace the rows and clear the ticks.
                WriteLiteral(@"  that.multipleSelection = [];
                         that.mutiSelectDataList = that.getPageDataList();
                    }
                    else if (val == ""messagedata"") {
                        that.multipleSelection = [];
                        that.mutiSelectDataList = that.messagedataList;
                    }
                    else if (val == ""keyvalsdata"") {
                        that.multipleSelection = [];
                        that.mutiSelectDataList = that.keyvalsdataList;
                    }
                    else if (val == ""sessiondata"") {
                        that.getSessionDataSchema();
                    }
                    else if (val == ""entitydata"") {
                        that.getEntitydataList();
                    }
                },

                subTypeSelectChangedUi: function (e) {
                    var that = this;
                    that.subTypeSelectChanged(that.formData.subType);
                },
                subT");
                // Loads the columns of the table whose id is val. Each column object is read by
                // the keys "1", "2" and "3": "1" passes through zmutil.firstLower to give the
                // name, "2" is appended to the label when present, and "3" is the type. When "2"
                // is empty, display is "name type".
                WriteLiteral(@"ypeSelectChanged: function (val) {
                    var that = this;
                    console.log(val);
                    zmutil.getJson(""SysSetTable"", ""getData"", { id: val }, function (rnobj) {
                        console.log(rnobj);
                        var columns = rnobj.Columns;
                        var dataList = []
                        for (var col of columns) {
                            var name = zmutil.firstLower(col[""1""]);
                            var label = name;
                            if (col[""2""]) {
                                label = label +"" ""+col[""2""];
                            }
                            dataList.push({
                                name: name,
                                key: name,
                                val: label,
                                type: col[""3""],
                                display: label + "" "" + col[""3""]
                            });
                        }
                ");
                // getPageDataList reads _mutiSelectDataList from the parent window, so page data
                // shows only what the parent set before the popup opened. el-table passes the full
                // ticked set to handleSelectionChange. A save with nothing ticked shows a message
                // and returns false.
                WriteLiteral(@"        that.multipleSelection = [];
                        that.mutiSelectDataList = dataList;
                    });
                },
        getPageDataList: function () {
             var mutiSelectDataList = window.parent._mutiSelectDataList;
            return mutiSelectDataList;
        },
          handleSelectionChange(val) {
                    var that = this;
            console.log(val);
                    that.multipleSelection = val;
                },
        checkSave: function() {
            var that = this;
                    if ((!that.multipleSelection) || that.multipleSelection.length==0) {
                        that.$message(""没有选中的数据！"");
                return false;
            }
            return true;
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                var data = that.formData;
                data.mutiSelectDataList = that.multipleSelection;
                var citem = {
");
                // formData itself is mutated to carry the ticked rows, and it is posted with
                // popupID so the parent can match the reply. saveIsOk is put on window so the
                // hosting frame can trigger the save and read its true/false result.
                WriteLiteral(@"                    result: ""ok"",
                   data: data,
                };
                window.parent.frameReturnData(popupID, citem);
                return true;
            }
            return false;
        }
    }
});


  window.saveIsOk = function () {
      return sres.myVue.saveIsOkInner();
       };
</script>
<style type=""text/css"">
    .icons_container{
          display:flex;
            flex-direction:row;
            flex-wrap:wrap;
    }
</style>
");
            });
            // The type select binds formData.mutiType, and its change handler reads the model
            // rather than the event. The table's selection column feeds handleSelectionChange, and
            // each row shows its display text.
            WriteLiteral(@"
<div class=""zm-form-wrapper"">
    <el-form  ref=""formData"" :model=""formData"" label-width=""120px"" class=""zm-form"">
        <el-form-item class=""form-group"" id=""fg_mutiType"" label=""类型"" prop=""mutiType"">
            <select v-model=""formData.mutiType"" id='id_mutiType' v-on:change=""mutiTypeSelectChangedUi"" class='zm-form-select-control frame-select'>
                <option v-for=""item in mutiTypeOptions""
                        :key=""item.value""
                        :label=""item.label""
                        :value=""item.value"">
                    {{item.label}}
                </option>
            </select>
        </el-form-item>
        <el-form-item class=""form-group"" v-if=""hasSubType"" id=""fg_subType"" label=""子类型"" prop=""subType"">
            <select v-model=""formData.subType"" id='id_subType' v-on:change=""subTypeSelectChangedUi"" class='zm-form-select-control frame-select'>
                <option v-for=""item in subTypeOptions""
                        :key=""item.value""
                   ");
            // The clear checkbox sets formData.isClear; its value is returned with the selection.
            WriteLiteral(@"     :label=""item.label""
                        :value=""item.value"">
                    {{item.label}}
                </option>
            </select>
        </el-form-item>      
    <el-form-item class=""form-group"" label-width=""0"" prop=""multipleTableProp"">
        <el-table ref=""multipleTable""
                      :data=""mutiSelectDataList""
                  tooltip-effect=""dark""
                  style=""width: 100%""
             v-on:selection-change=""handleSelectionChange"">
            <el-table-column type=""selection""
                             width=""55"">
            </el-table-column>
                <el-table-column prop=""display""
                             label=""内容"">
            </el-table-column>
        </el-table>
    </el-form-item>
        <el-form-item class=""form-group"" label=""清空数据"" prop=""isClear"">
            <el-checkbox v-model=""formData.isClear"">清空现有数据</el-checkbox>
        </el-form-item>
        <el-form-item v-if=""dataType !='pagedata'"" class=""form-group""");
            // The add-variable checkbox is hidden when dataType is pagedata, so addVariable stays
            // false in that case.
            WriteLiteral(@" label=""添加变量"" prop=""addVariable"">
            <el-checkbox v-model=""formData.addVariable"">同时添加变量/默认值</el-checkbox>
        </el-form-item>
    </el-form>
</div>
    
");
        }
    }
}
