/*
 * Renders an admin page for composing an HTTP request and viewing its debug response, as a Vue
 * instance with Element UI controls. ExecuteAsync sets the page title, menu key and layout,
 * registers a Scripts section with the script editor partial and an inline script, then writes the
 * form markup whose bindings refer to that script's Vue data, computed properties and methods. The
 * script reads popup and row context from ViewData. On mount it posts the current form to the
 * "debugHttpAction" action under the "SysFlowDefine" type key and swaps in the returned
 * debugResponse. When hosted in a parent frame, the parent is told the frame is ready and later
 * calls window.saveIsOk, which validates the form and hands it back through frameReturnData.
 */
using System.Net.Http;
using System.Threading.Tasks;
using MySql.Data.MySqlClient;
using QuanoTec.Util;
using QuanoTec.Toolkit;


namespace QuanoTec.StartViews{


/// <summary>
/// View class over an object model that the shown code never reads; page state comes from ViewData
/// and from the debug call's response.
/// </summary>
public class FlowDefine_HttpRequestDebug: QuanoTec.StartViews.RazorViewBase<object>
{
/// <summary>
/// Writes the page in a fixed order: ViewData and Layout first, then the Scripts section, then the
/// body literals. The body and the script must agree on names: every v-model, v-if, :disabled and
/// v-on in the markup refers to a data field, computed property or method in the Vue options
/// written inside the section, so renaming one side without the other breaks the binding.
/// </summary>
public override async Task ExecuteAsync()
{
ViewData["Title"] = "Http调试";
ViewData["MenuKey"] = "CustomFonts";
 // Relative layout path, resolved from this view's location; the body written below is placed
 // inside the _Manage layout.
 Layout = "../Shared/_Manage.cshtml";
#nullable restore
#line 8 "FlowDefine_HttpRequestDebug.cshtml"
       var cultureTag = ViewData["CultureTag"];

#line default
#line hidden
#nullable disable

WriteLiteral("\r\n");
// Everything written inside this delegate goes to the Scripts section rather than the page body:
// the script editor partial, the inline Vue script and the style block, in that order.
DefineSection("Scripts", async() => {
WriteLiteral("\r\n\r\n    ");
#nullable restore
#line 15 "FlowDefine_HttpRequestDebug.cshtml"
// The shared script editor partial is written ahead of the inline script that builds the Vue
// instance.
PartialView(new Shared_ScriptEditor());

#line default
#line hidden
#nullable disable
// The writes that follow splice server values between script fragments. Each WriteLiteral ends one
// "var x=" statement and opens the next, and each Write inserts one ViewData value in between.
// Each value must therefore render as a JavaScript expression, such as a number, for the statement
// to parse.
WriteLiteral(@"
    <script type=""text/javascript"">
        var popupID=");
#nullable restore
#line 18 "FlowDefine_HttpRequestDebug.cshtml"
               // popupID drives frame detection. isInIframe multiplies it by 1, so a value of 3
               // gives 3>0, true. A value of 0 gives false, and a non-numeric value gives NaN>0,
               // also false.
               Write(ViewData["popupID"]);

#line default
#line hidden
#nullable disable
WriteLiteral(";\r\n        var isCreate=");
#nullable restore
#line 19 "FlowDefine_HttpRequestDebug.cshtml"
                // isCreate is later compared with loose ==1, so both the number 1 and the string
                // "1" make the Vue field isCreate true; any other value makes it false.
                Write(ViewData["isCreate"]);

#line default
#line hidden
#nullable disable
WriteLiteral(";\r\n        var rowIndex=");
#nullable restore
#line 20 "FlowDefine_HttpRequestDebug.cshtml"
                // rowIndex, isConnector and level are copied unchanged into the Vue data object
                // further down.
                Write(ViewData["rowIndex"]);

#line default
#line hidden
#nullable disable
WriteLiteral(";\r\n        var isConnector = ");
#nullable restore
#line 21 "FlowDefine_HttpRequestDebug.cshtml"
                     Write(ViewData["isConnector"]);

#line default
#line hidden
#nullable disable
WriteLiteral(";\r\n        var level = ");
#nullable restore
#line 22 "FlowDefine_HttpRequestDebug.cshtml"
                Write(ViewData["level"]);

#line default
#line hidden
#nullable disable
// Creates the page's Vue instance through ManageVue and keeps it in sres.myVue, so
// window.saveIsOk, defined after the options, can reach its methods. formData is the request being
// edited: method, url and bodyType, plus the querys, heads and posts arrays that the three
// editable tables bind to. debugResponse is the placeholder shape shown until initFormData
// replaces it.
WriteLiteral(@";
        function isInIframe(){
            return (1*popupID)>0;
        }
        var sres={};
        sres.myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
          rowIndex:rowIndex,
                    isConnector: isConnector,
                    level: level,
          isCreate:(isCreate==1),
          allTableValues:{},
          fieldCheckAll:false,
           fieldInRefresh :false,
          activeTabName :""id_base"",
                    typeKey: 'SysFlowDefine',
          queryValuesForRefresh:10000,
          formData:{
                        method:""get"",
                        url:"""",
                        bodyType:""none"",
                        querys: [],
                        heads: [],
                        paths: [],
                        posts: [],
                        debugParams: {},
                        debugResponse: {
                            msgStatus: ""ok"",
                            msgContent: ""ok"",
    ");
// responseHeaders starts as an empty object and ResponseString as an empty string, so the two
// response tabs show "{}" and an empty editor until the debug call returns. valueTypeOptionData
// feeds the value-type select in every query, header and body row; "const" and "code" are its only
// two keys.
WriteLiteral(@"                        responseHeaders: {
                            },
                            responseStatusCode: 200,
                            responseStatusDescription: ""OK"",
                            ResponseString:"""",
                            requestConfig: {
                                method: ""POST"",
                                url: """",
                                query: {
                                    ""ajax"": 1
                                },
                                methodData: {
                                    type: ""json"",
                                    data: """"
                                },
                                header: {},
                                config: {}
                            }
                        }
                    }
                  ,
                    valueTypeOptionData: [{
                        key: ""const"",
                        label: ""常量""
                    }, {
    ");
// On mount, initFormData runs first whether or not the page is framed. Only when popupID is
// positive are the frame borders hidden and the parent handed this window through frameReady. The
// responseHeaders computed getter pretty-prints debugResponse.responseHeaders with 4-space
// indentation for the JSON editor. isDbSelect and isDbEdit depend only on formData.tag, which
// formData does not set initially, so both start false.
WriteLiteral(@"                    key: ""code"",
                        label: ""变量""
                    }],
       };
  },
mounted(){ 
            var that = this;
            that.initFormData();
            if(isInIframe())
            {
                //隐藏框架的上 左 下
                that.hideFrameDiv();
                window.parent.frameReady(popupID, window);
            }
},
    computed: {
         responseHeaders:{
            get: function () { //get函数
                var that=this;
                var data = that.formData.debugResponse.responseHeaders;
                return JSON.stringify(data,null,4);
            },
            set: function (val) { //set函数

            }
        },
        isDbSelect: function() { 
          var that = this;
            return that.formData.tag == ""dbselect"";
        },
        isDbEdit: function() { 
            var that = this;
            return that.formData.tag == ""dbupdate""||that.formData.tag == ""dbinsert"";
        },
        resultTypeOpti");
// resultTypeOptions rebuilds the list from formData.tag on each change. "void" is always first;
// "dbselect" adds Hash and HashList, "dbinsert" adds int and long, and any other tag, including
// none, leaves only "void". Example: tag "dbinsert" gives [void, int, long]. The resultType select
// in the base tab iterates this list.
WriteLiteral(@"ons: function() {
            var that = this;
            var list = [];
              list.push({
                    value: ""void"",
                    label: ""无"",
                });
            if (that.formData.tag == ""dbselect"") {
                list.push({
                    value: ""Hash"",
                    label: ""单个对象Hash"",
                });
                list.push({
                    value: ""HashList"",
                    label: ""对象列表HashList"",
                });
            }
            else {
                if (that.formData.tag == ""dbinsert"") {
                    list.push({
                        value: ""int"",
                        label: ""整数int"",
                    });
                    list.push({
                        value: ""long"",
                        label: ""长整数long"",
                    });
                }
            }
            return list;
        },
        QueryCanNotMoveUp() {
            var that = this;
            ret");
// The CanNotMove computed properties return functions rather than booleans, so each table's
// :disabled binding can pass the row index. Move-up is disabled only at index 0. Move-down reads
// the array length at call time, so with three rows only index 2 is disabled, and with a single
// row both buttons are disabled.
WriteLiteral(@"urn function(row, index) {
                return index == 0;
            };
        },
        QueryCanNotMoveDown() {
            var that = this;
            return function(row, index) {
                var curLen = that.formData.querys.length;
                return (curLen - 1) == index;
            };
                },

                PostCanNotMoveUp() {
                    var that = this;
                    return function (row, index) {
                        return index == 0;
                    };
                },
                PostCanNotMoveDown() {
                    var that = this;
                    return function (row, index) {
                        var curLen = that.formData.posts.length;
                        return (curLen - 1) == index;
                    };
                },
                HeadCanNotMoveUp() {
                    var that = this;
                    return function (row, index) {
                        return index == 0;");
WriteLiteral(@"
                    };
                },
                HeadCanNotMoveDown() {
                    var that = this;
                    return function (row, index) {
                        var curLen = that.formData.heads.length;
                        return (curLen - 1) == index;
                    };
                },
 },
    methods: {

        checkSave: function() {
            var that = this;
            if (!that.formData.url) { 
                that.$message(""没有选择表/视图！"");
                return false;
            }
            if (that.isDbSelect) { 
                if (that.formData.querys && that.formData.querys.length > 0) { 
                    var rowNumber = 0;
                    for (var query of that.formData.querys) {
                        rowNumber++;
                        if (!query[""queryName""]) {
                            that.$message(""表别名不能为空！连接->行"" + rowNumber);
                            return false;
                        }
             ");
// The body-row check restarts its counter at 0, so body rows are numbered from 1 independently of
// the query rows before them.
WriteLiteral(@"           if (!query[""queryValue""]) {
                            that.$message(""字段不能为空！连接->行"" + rowNumber);
                            return false;
                        }
                    }
                }
                        if (that.formData.posts && that.formData.posts.length > 0) {
                            var rowNumber = 0;
                            for (var post of that.formData.posts) {
                                rowNumber++;
                                if (!post[""postName""]) {
                                    that.$message(""表别名不能为空！连接->行"" + rowNumber);
                                    return false;
                                }
                                if (!post[""postValue""]) {
                                    that.$message(""字段不能为空！连接->行"" + rowNumber);
                                    return false;
                                }
                            }
                        }
            }
            return true;
  ");
// saveIsOkInner sends {result: "ok", data: formData} to the parent's frameReturnData under this
// popupID, and only after checkSave passes. It passes the formData object itself and reports true
// or false back to window.saveIsOk. The query delete and move methods work by array position.
// Moving up at index 1 of [a,b,c] removes b, giving [a,c], then inserts it at 0, giving [b,a,c].
// Moving down at index 1 removes b and inserts it at 2, giving [a,c,b].
WriteLiteral(@"      },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                var citem = {
                    result: ""ok"",
                    data: that.formData,
                };
                window.parent.frameReturnData(popupID, citem);
                return true;
            }
            return false;
        }
        ,
        doQueryDelete: function(row, index) {

            var that = this;
            that.formData.querys.splice(index, 1);
        },
        doQueryUp: function(row, index) {
            var that = this;
            var deleteArray = that.formData.querys.splice(index, 1);
            that.formData.querys.splice(index - 1, 0, deleteArray[0]);
        },
        doQueryDown: function(row, index) {
            var that = this;
            var deleteArray = that.formData.querys.splice(index, 1);
            that.formData.querys.splice(index + 1, 0, deleteArray[0]);
        },
        doQueryAdd: funct");
WriteLiteral(@"ion() {
            var that = this;
             var newItem = {
                        queryType: ""code"",
                queryName: """",
                queryValue: """",
                   queryNote: """",
            };
            that.formData.querys.push(newItem);
        },

        initFormData: function() { 
            var that = this;
                    var data = that.formData;
                    zmutil.postJson(that.typeKey, ""debugHttpAction"", {
                        scriptType:""""
                    }, data, function (rdata) {
                        console.log(rdata);
                        Vue.set(that.formData, ""debugResponse"", rdata.debugResponse);
                    });

                },
                doPostDelete: function (row, index) {

                    var that = this;
                    that.formData.posts.splice(index, 1);
                },
                doPostUp: function (row, index) {
                    var that = this;
                ");
// The body-row methods mirror the query methods on formData.posts with the same splice-based
// moves: moving down at index 0 of [a,b] removes a, giving [b], then inserts it at 1, giving
// [b,a]. New body rows use the postType, postName, postValue and postNote keys that the body
// table's inputs bind to.
WriteLiteral(@"    var deleteArray = that.formData.posts.splice(index, 1);
                    that.formData.posts.splice(index - 1, 0, deleteArray[0]);
                },
                doPostDown: function (row, index) {
                    var that = this;
                    var deleteArray = that.formData.posts.splice(index, 1);
                    that.formData.posts.splice(index + 1, 0, deleteArray[0]);
                },
                doPostAdd: function () {
                    var that = this;
                    var newItem = {
                        postType: ""code"",
                        postName: """",
                        postValue: """",
                        postNote: """",
                    };
                    that.formData.posts.push(newItem);
                },




                doHeadDelete: function (row, index) {

                    var that = this;
                    that.formData.heads.splice(index, 1);
                },
                doHeadUp: function (r");
// The header-row methods repeat the same pattern on formData.heads, with new rows keyed headType,
// headName, headValue and headNote. window.saveIsOk is the entry point the parent frame calls; it
// only forwards to saveIsOkInner and returns its true or false result.
WriteLiteral(@"ow, index) {
                    var that = this;
                    var deleteArray = that.formData.heads.splice(index, 1);
                    that.formData.heads.splice(index - 1, 0, deleteArray[0]);
                },
                doHeadDown: function (row, index) {
                    var that = this;
                    var deleteArray = that.formData.heads.splice(index, 1);
                    that.formData.heads.splice(index + 1, 0, deleteArray[0]);
                },
                doHeadAdd: function () {
                    var that = this;
                    var newItem = {
                        headType: ""code"",
                        headName: """",
                        headValue: """",
                        headNote: """",
                    };
                    that.formData.heads.push(newItem);
                },

    }
});


  window.saveIsOk = function () {
      return sres.myVue.saveIsOkInner();
       };
</script>
<style type=""text/css"">
    .icon");
// .icons_container and .cur_select_fun lay children out in a row, with icons wrapping. Under a
// .device_mobi ancestor, .cur_select_fun switches to a column.
WriteLiteral(@"s_container{
          display:flex;
            flex-direction:row;
            flex-wrap:wrap;
    }
    .cur_select_fun{
        display:flex;
        flex-direction:row;
    }
    .device_mobi  .cur_select_fun{
        flex-direction:column;
    }

    .cur_select_fun_right{
         display:flex;
        flex-direction:column;
    }

</style>
");
}
);
// Page body starts here. The el-form binds to formData, and the tabs' v-model activeTabName starts
// at "id_base", so the base tab opens first. The Url input writes formData.url, the one field
// checkSave always requires.
WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n     \r\n    <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n<el-tabs class=\"zm-nav-tabs\" v-model=\"activeTabName\">\r\n    \r\n  <el-tab-pane  name=\"id_base\" label=\"基本\">\r\n\r\n\r\n<el-form-item class=\"form-group\"   label=\"Url\"  prop=\"url\">\r\n<el-input v-model=\"formData.url\"  id=\"id_url\" type=\"text\" class=\"zm-form-input-control\"/>\t\r\n</el-form-item>\r\n\r\n                <el-form-item class=\"form-group\"  label=\"请求方法\" prop=\"method\">\r\n                    ");
#nullable restore
#line 361 "FlowDefine_HttpRequestDebug.cshtml"
                // The method select is built from the Sys_HttpMethod pick list and bound to
                // formData.method, whose initial value is "get".
                Write(Html.ElSelect("id_method",QuanoTec.Util.PickListUtil.Sys_HttpMethod,"formData.method", null, null, false, ""));

#line default
#line hidden
#nullable disable
// The result-type select is a native select whose options come from resultTypeOptions, so the
// choices offered change whenever formData.tag changes. The data-type item after it appears only
// when isDbSelect is true.
WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\"     label=\"结果类型\"  prop=\"resultType\">\r\n\r\n  <select  id=\"id_resultType\"  v-model=\"formData.resultType\"  class=\'zm-form-select-control frame-select frame-min-select\'  >\r\n                                 <option\r\n                                  v-for=\"item in resultTypeOptions\"\r\n                                  :key=\"item.value\"\r\n                                  :label=\"item.label\"\r\n                                  :value=\"item.value\">\r\n                                  {{item.label}}\r\n                                </option>\r\n                         </select>\r\n\r\n\t\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"    v-if=\"isDbSelect\"   label=\"数据类型\"  prop=\"selectType\">\r\n");
#nullable restore
#line 384 "FlowDefine_HttpRequestDebug.cshtml"
// Select built from the DbSelectSelectType pick list and bound to formData.selectType; its value
// decides which of the two limit inputs below are shown.
Write(Html.ElSelect("id_selectType",QuanoTec.Util.PickListUtil.DbSelectSelectType,"formData.selectType", null, null, false, ""));

#line default
#line hidden
#nullable disable
// The row-count input shows for selectType 'top' or 'startLimit', and the start-position input
// only for 'startLimit'. Both are plain text inputs, so the values bound to formData are strings.
WriteLiteral("\t\t\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\" v-if=\"isDbSelect&&(formData.selectType==\'top\'||formData.selectType==\'startLimit\')\"    label=\"查询条数\"  prop=\"dataLimit\">\r\n<el-input v-model=\"formData.dataLimit\"  id=\"id_dataLimit\" type=\"text\" class=\"zm-form-input-control\"/>\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"  v-if=\"isDbSelect&&(formData.selectType==\'startLimit\')\"   label=\"开始位置\"  prop=\"dataStart\">\r\n<el-input v-model=\"formData.dataStart\"  id=\"id_dataStart\" type=\"text\" class=\"zm-form-input-control\"/>\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\" v-if=\"isDbSelect\"  label=\"保留原始名称\"  prop=\"isRawName\">\r\n");
#nullable restore
#line 399 "FlowDefine_HttpRequestDebug.cshtml"
// isRawName uses ElNumSelect rather than ElSelect, with the Sys_YesNo pick list, and is shown only
// when isDbSelect is true.
Write(Html.ElNumSelect("id_isRawName",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.isRawName", null, null, ""));

#line default
#line hidden
#nullable disable
// Query-parameter tab. Each cell input writes straight into its row object through scope.row[key],
// so edits change formData.querys directly without a separate apply step.
WriteLiteral("\t\t\t\r\n</el-form-item> \r\n\r\n\r\n</el-tab-pane>\r\n\r\n<el-tab-pane  name=\"id_query\"    label=\"Url查询参数\">\r\n    <el-form-item class=\"form-group\"     label-width=\"0\"  prop=\"AppScript2\">\r\n    <div class=\"query_div\"> \r\n     \r\n                <el-table :data=\"formData.querys\" style=\"width:100%\">\r\n\r\n                  <el-table-column\r\n                    label=\"参数名\"\r\n                    width=\"80\">\r\n                     <template v-slot=\"scope\">\r\n                             <el-input v-model=\"scope.row[\'queryName\']\" placeholder=\'请输入参数名\' size=\"mini\">\r\n                  </template>\r\n                  </el-table-column>\r\n                            <el-table-column label=\"值类型\"\r\n                                             width=\"100\">\r\n                                <template v-slot=\"scope\">\r\n                                    <el-select v-model=\"scope.row[\'queryType\']\" class=\"zm-form-grid-select-control\">\r\n                                        <el-option v-for=\"item in valueTypeOptionData\" :value=\"item.key\" :key=\"item.key\"");
// The value-type options come from valueTypeOptionData, so once a row's type is chosen in the
// table it holds 'const' or 'code'.
WriteLiteral(@" :label=""item.label""></el-option>
                                    </el-select>
                                </template>
                            </el-table-column>
                   <el-table-column
                    label=""参数值""
                    width=""150"">
                    <template v-slot=""scope"">
                                    <el-input v-model=""scope.row['queryValue']"" placeholder='请输入参数值' size=""mini"">
 
                  </template>
                  </el-table-column>

                    <el-table-column
                    label=""描述""
                    width=""120"">
                    <template v-slot=""scope"">
                                    <el-input v-model=""scope.row['queryNote']"" placeholder='请输入参数描述' size=""mini"">
                  </template>
                  </el-table-column>

                 <el-table-column
                  fixed=""right""
                  label=""操作""
                  align=""center""
                  header-align=""cente");
// The add button sits in the operations column's header slot. The row slot's buttons pass
// scope.$index, so delete and move act on the clicked row's position, and the :disabled bindings
// call the computed functions with that same index.
WriteLiteral(@"r""
                  min-width=""100"">
                   <template slot=""header"" slot-scope=""scope"">
                            <el-button v-on:click=""doQueryAdd"" type=""text"" size=""small"">添加</el-button>
                     </template>
                  <template v-slot=""scope"">
                     <el-button type=""text""   v-on:click=""doQueryDelete(scope.row,scope.$index)"">删除</el-button>
                     <el-button type=""text"" :disabled=""QueryCanNotMoveUp(scope.row,scope.$index)"" v-on:click=""doQueryUp(scope.row,scope.$index)"">上移</el-button>
                     <el-button type=""text"" :disabled=""QueryCanNotMoveDown(scope.row,scope.$index)"" v-on:click=""doQueryDown(scope.row,scope.$index)"">下移</el-button>
                  </template>
               </el-table-column>
            </el-table>
            </div> 
</el-form-item>

<el-form-item class=""form-group"" v-if=""isDbSelect""    label=""连接sql""  prop=""cusQuerys"">
    <el-input v-model=""formData.cusQuerys""  id=""id_cusQuerys"" type=""text"" class");
// The join-SQL input binds formData.cusQuerys and shows only for isDbSelect. The request-header
// tab then starts with a table over formData.heads.
WriteLiteral(@"=""zm-form-input-control""/>	
</el-form-item> 

</el-tab-pane>

 <el-tab-pane name=""id_head"" label=""Http请求头"">
                <el-form-item class=""form-group"" label-width=""0"" prop=""HttpHead"">
                    <div class=""post_div"">

                        <el-table :data=""formData.heads"" style=""width:100%"">

                            <el-table-column label=""参数名""
                                             width=""80"">
                                <template v-slot=""scope"">
                                    <el-input v-model=""scope.row['headName']"" placeholder='请输入参数名' size=""mini"">
                                </template>
                            </el-table-column>
                            <el-table-column label=""值类型""
                                             width=""100"">
                                <template v-slot=""scope"">
                                    <el-select v-model=""scope.row['headType']"" class=""zm-form-grid-select-control"">
                           ");
// Same value-type options as the query table, bound to each header row's headType.
WriteLiteral(@"             <el-option v-for=""item in valueTypeOptionData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
                                    </el-select>
                                </template>
                            </el-table-column>
                            <el-table-column label=""参数值""
                                             width=""150"">
                                <template v-slot=""scope"">
                                    <el-input v-model=""scope.row['headValue']"" placeholder='请输入参数值' size=""mini"">

                                </template>
                            </el-table-column>

                            <el-table-column label=""描述""
                                             width=""120"">
                                <template v-slot=""scope"">
                                    <el-input v-model=""scope.row['headNote']"" placeholder='请输入参数描述' size=""mini"">
                                </template>
                            </el");
WriteLiteral(@"-table-column>

                            <el-table-column fixed=""right""
                                             label=""操作""
                                             align=""center""
                                             header-align=""center""
                                             min-width=""100"">
                                <template slot=""header"" slot-scope=""scope"">
                                    <el-button v-on:click=""doHeadAdd"" type=""text"" size=""small"">添加</el-button>
                                </template>
                                <template v-slot=""scope"">
                                    <el-button type=""text"" v-on:click=""doHeadDelete(scope.row,scope.$index)"">删除</el-button>
                                    <el-button type=""text"" :disabled=""HeadCanNotMoveUp(scope.row,scope.$index)"" v-on:click=""doHeadUp(scope.row,scope.$index)"">上移</el-button>
                                    <el-button type=""text"" :disabled=""HeadCanNotMoveDown(scope.row,scope.$");
// The header row's move buttons use the HeadCanNotMove functions, so the first row cannot move up
// and the last cannot move down.
WriteLiteral(@"index)"" v-on:click=""doHeadDown(scope.row,scope.$index)"">下移</el-button>
                                </template>
                            </el-table-column>
                        </el-table>
                    </div>
                </el-form-item>
            </el-tab-pane>


<el-tab-pane  name=""id_body""  label=""Http请求体"">
                <el-form-item class=""form-group"" label=""提交数据类型"" prop=""bodyType"">
                    ");
#nullable restore
#line 492 "FlowDefine_HttpRequestDebug.cshtml"
                // The body-type select is built from the Sys_HttpPostType pick list and bound to
                // formData.bodyType, which starts as "none".
                Write(Html.ElSelect("id_bodyType",QuanoTec.Util.PickListUtil.Sys_HttpPostType,"formData.bodyType", null, null, false, ""));

#line default
#line hidden
#nullable disable
// Body tab table over formData.posts; like the other tables, each cell writes directly into its
// row object.
WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label-width=\"0\" prop=\"HttpBody\">\r\n                    <div class=\"post_div\">\r\n\r\n                        <el-table :data=\"formData.posts\" style=\"width:100%\">\r\n\r\n                            <el-table-column label=\"参数名\"\r\n                                             width=\"80\">\r\n                                <template v-slot=\"scope\">\r\n                                    <el-input v-model=\"scope.row[\'postName\']\" placeholder=\'请输入参数名\' size=\"mini\">\r\n                                </template>\r\n                            </el-table-column>\r\n                            <el-table-column label=\"值类型\"\r\n                                             width=\"100\">\r\n                                <template v-slot=\"scope\">\r\n                                    <el-select v-model=\"scope.row[\'postType\']\" class=\"zm-form-grid-select-control\">\r\n                                        <el-option v-for=\"item in valueTypeOptionData\" :value=\"item.key\" :");
WriteLiteral(@"key=""item.key"" :label=""item.label""></el-option>
                                    </el-select>
                                </template>
                            </el-table-column>
                            <el-table-column label=""参数值""
                                             width=""150"">
                                <template v-slot=""scope"">
                                    <el-input v-model=""scope.row['postValue']"" placeholder='请输入参数值' size=""mini"">

                                </template>
                            </el-table-column>

                            <el-table-column label=""描述""
                                             width=""120"">
                                <template v-slot=""scope"">
                                    <el-input v-model=""scope.row['postNote']"" placeholder='请输入参数描述' size=""mini"">
                                </template>
                            </el-table-column>

                            <el-table-column fixed=""right""
 ");
// The body operations column wires add, delete and move to the doPost methods and disables moves
// through the PostCanNotMove functions.
WriteLiteral(@"                                            label=""操作""
                                             align=""center""
                                             header-align=""center""
                                             min-width=""100"">
                                <template slot=""header"" slot-scope=""scope"">
                                    <el-button v-on:click=""doPostAdd"" type=""text"" size=""small"">添加</el-button>
                                </template>
                                <template v-slot=""scope"">
                                    <el-button type=""text"" v-on:click=""doPostDelete(scope.row,scope.$index)"">删除</el-button>
                                    <el-button type=""text"" :disabled=""PostCanNotMoveUp(scope.row,scope.$index)"" v-on:click=""doPostUp(scope.row,scope.$index)"">上移</el-button>
                                    <el-button type=""text"" :disabled=""PostCanNotMoveDown(scope.row,scope.$index)"" v-on:click=""doPostDown(scope.row,scope.$index)"">下移</el-button>
       ");
// The response-header tab edits the computed responseHeaders string. Its setter stores nothing, so
// the editor keeps showing debugResponse.responseHeaders as last returned. The response-body tab
// binds debugResponse.ResponseString directly, so edits there do change formData and are sent
// along on save.
WriteLiteral(@"                         </template>
                            </el-table-column>
                        </el-table>
                    </div>
                </el-form-item>
</el-tab-pane>

            <el-tab-pane name=""id_path"" label=""Http响应头"">
                <el-form-item class=""form-group"" label-width=""0"" prop=""responseHeaders"">
                    <json-editor id='id_responseHeaders' v-model=""responseHeaders"" class='script-edit zm-form-script-control script-edit-big'></json-editor>
                </el-form-item>
            </el-tab-pane>


            <el-tab-pane name=""id_where"" label=""Http响应体"">

                <el-form-item class=""form-group"" label-width=""0"" prop=""ResponseString"">
                    <json-editor id='id_ResponseString' v-model=""formData.debugResponse.ResponseString"" class='script-edit zm-form-script-control script-edit-big'></json-editor>
                </el-form-item>
</el-tab-pane>


</el-tabs>

    </el-form>
    
</div>
    
");
}
    }
}
#pragma warning restore 1591
