/*
 * Renders a user picker shown in an iframe popup of a parent window: a department tree filters a
 * user table, and the chosen users go back to the parent. ExecuteAsync sets the title and layout,
 * registers a Scripts section carrying popupID, isCreate and appSno ahead of a Vue component, then
 * writes the tree and table cards. A single getFlowConfigAndData reply feeds the page:
 * departmentList becomes the tree, userList fills the table, and departmentUserList links the two
 * for filtering and for the department column. Clicking a department fills filterUserIdList and
 * clears isUsersAll, state that rowStyle and checkAllUser read, and the parent calls
 * window.saveIsOk to collect the selection.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Razor;
#line 1 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 2 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 3 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 4 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
#line 5 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"
using System.ComponentModel;

#line default
#line hidden
#line 6 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 7 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"
using System.Threading.Tasks;

#line default
#line hidden
#line 8 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"
using System.Linq.Expressions;

#line default
#line hidden
#line 9 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 10 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc;

#line default
#line hidden
#line 11 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
#line 12 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
#line 1 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\AllUserSelect.cshtml"
using QuanoTec.Toolkit;

#line default
#line hidden
#line 2 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\AllUserSelect.cshtml"

#line default
#line hidden
    using Microsoft.AspNetCore.Razor.Hosting;
    // Razor page with a dynamic model, located by the view path in its Identifier metadata.
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FlowDefine/AllUserSelect.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    
    #nullable restore
    internal sealed class Views_FlowDefine_AllUserSelect : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        #pragma warning disable 1998
        /// <summary>
        /// Sets ViewData and Layout, registers the Scripts section, then writes the body; the
        /// section lambda runs only when the layout renders Scripts, so its script lands where the
        /// layout places it rather than before the body markup. Warning 1998 is off because nothing
        /// is awaited.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 4 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\AllUserSelect.cshtml"
  
    ViewData["Title"] = "人员选择";
    ViewData["MenuKey"] = "CustomFonts";
    // Relative to this view's folder; this layout must render the Scripts section, or ASP.NET Core
    // reports it as defined but not rendered.
    Layout = "../Shared/_Manage.cshtml";
   var _app_CultureTag = ViewData["CultureTag"] as string;
    var appSno = ViewData["appSno"] as string;

#line default
#line hidden
#nullable disable

#nullable restore
#line 10 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\AllUserSelect.cshtml"
  
    // The section's script needs ManageVue and zmutil on the page, and frameReady, frameReturnData
    // and allSelectUserData on the parent window.
    DefineSection("Scripts", async () =>
    {

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
#nullable restore
#line 14 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\AllUserSelect.cshtml"
               // ScriptLiteral turns "3" into the number 3, so isInIframe sees 1*3>0; an empty
               // string fails to parse and is written as "", and 1*"" is 0, so the page treats
               // itself as standalone.
               Write(ScriptLiteral(ViewData["popupID"]));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        var isCreate=");
#nullable restore
#line 15 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\AllUserSelect.cshtml"
                 // A boolean true is serialized as true, and true==1 holds in JavaScript, so
                 // isCreate ends up true in the component just as it would for "1".
                 Write(ScriptLiteral(ViewData["isCreate"]));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        var appSno=\'");
#nullable restore
#line 16 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\AllUserSelect.cshtml"
               // Written raw between single quotes; a null appSno writes nothing and leaves ''.
               Write(appSno);

#line default
#line hidden
#nullable disable
            // Doubled quotes in these verbatim strings become single quotes in the output, and the
            // script continues across consecutive WriteLiteral calls, breaking even inside
            // identifiers. In the data, isUsersAll true means no department filter,
            // filterUserIdList holds the user ids of the clicked department, and defaultProps
            // tells the tree to read children and label, where label is filled in while the tree
            // is built.
            WriteLiteral(@"';
        function isInIframe(){
            return (1*popupID)>0;
        }
        var sres={};
        var allSelectUserData = window.parent.allSelectUserData;
     
sres.myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
          appSno:appSno,
          isCreate:(isCreate==1),
          curSelectData:{},
          allSelectUserData:allSelectUserData,
                    isUsersAll: true,
                    filterUserIdList: [],
                
                    // 获取row的key值
                    getRowKeys(row) {
                        return row.value;
                    },
                    // 用户表格数据
                    userList: [],
                    selectedData: [],
                    departmentUserList: [],
                    departmentList: [],
                    userId: null,
                    deptOptions: [],
                    defaultProps: {
                        children: ""children"",
                        label: ""label""
                    }
       };
  },");
            // The frameReady handshake happens only in an iframe, but getSendData always runs,
            // with appSno as the request id.
            WriteLiteral(@"
mounted(){ 
    var that = this;
            //that.initConditions();
            if(isInIframe())
            {
                //隐藏框架的上 左 下
                that.hideFrameDiv();
                window.parent.frameReady(popupID, window);
            }
                that.getSendData(that.appSno);
},
 computed: {
        curSelectDataParams() {
            var that = this;
         if (that.curSelectData.params && that.curSelectData.params.length > 0) { 
             var list = [];
             for (var p of that.curSelectData.params) { 
                 list.push(p.name+""  ""+p.note+"" ""+p.paramType);

             }
             return list.join();
         }
         return """";
        }
 },
    methods: {
                uncheckAllUser: function () {
                    var that = this;
                    this.$refs.userTable.clearSelection();
                },
                checkAllUser: function () {
                    var that = this;
                    if (that.isUsersAll) {
                    this.$refs.");
            // With no filter, toggleAllSelection flips all rows, clearing them when every row is
            // already checked. With a department filter, only rows whose value is in
            // filterUserIdList are set to selected, and hidden rows and earlier selections stay as
            // they were. selectAllDept drops the filter. rowStyle hides filtered-out rows with
            // display:none; they stay in userList and keep their selection. indexOf compares
            // strictly, so userId values must have the same type as row.value.
            WriteLiteral(@"userTable.toggleAllSelection();
                    } else {
                        that.userList.forEach(row => {
                            if (that.filterUserIdList.indexOf(row.value) >= 0) {
                                that.$refs.userTable.toggleRowSelection(row, true);
                            }
                        });
                    }
                    
                },
                selectAllDept: function () {
                    var that = this;
                    that.isUsersAll=true;
                        that.filterUserIdList=[];
                },
                rowStyle({ row, rowIndex }) {
                    var that = this;
                    if (!that.isUsersAll){
                        if (that.filterUserIdList.indexOf(row.value)<0){
                            return {
                                ""display"": ""none"",
                                ""background"": ""skyblue"",
                                ""color"": ""green""
                            }
                        }
                    }
                    return {
                    };
                },
                getSendData: function (billId) {
                    var that = this;
                    zmutil.getJson(""SysFlowDefine"", ""getFlowConfigAndData"", { id: billId }, function (obj) ");
            // The reply fills all four lists; roleList and setting are only logged.
            // treeBuildFromList turns departmentList into treelist, and its callback copies each
            // item's content into label, the field defaultProps names for display.
            WriteLiteral(@"{
                        console.log(obj);
                        var departmentList = obj.departmentList;
                        var departmentUserList = obj.departmentUserList;
                        var userList = obj.userList;
                        var roleList = obj.roleList;
                        var setting = obj.setting;
                        console.log(userList);
                        console.log(roleList);
                        console.log(departmentList);
                        console.log(departmentUserList);
                        console.log(setting);

                        var treelist=[];
                        zmutil.treeBuildFromList(departmentList, treelist,
                            ""parentValue"", 0, ""value"", function(item){
                                item.label = item.content;
                            });

                        that.userList = userList;
                        that.deptOptions = treelist;
                        that.de");
            // allSelectUserData is re-selected once the table data is set; toggleRowSelection
            // without a state flips each row, so a user listed twice ends unselected. checkSave
            // shows a message and returns false when nothing is selected. handleNodeClick collects
            // the userId of every departmentUserList link whose departId loosely equals the
            // clicked node's value, so "2" matches 2.
            WriteLiteral(@"partmentUserList = departmentUserList;
                        that.departmentList = departmentList;
                        if (that.allSelectUserData && that.allSelectUserData.length>0){
                            that.allSelectUserData.forEach(row => {
                                that.$refs.userTable.toggleRowSelection(row);
                            });
                        }

                    });
                },
        checkSave: function() {
            var that = this;
                    if (!that.selectedData || that.selectedData.length == 0) {
                        that.$message(""至少选择一条数据！"");
                return false;
            }
            return true;
        },
                // 节点单击事件
                handleNodeClick(data) {
                    var that = this;
                    var depid=data.value;
                 //   isUsersAll: true,
                     var   filterUserIdList= [];
                    for (var item of that.departmentUserList){
                        if (item.departId == depid){

                            filte");
            // Example: links {departId:2,userId:10}, {departId:3,userId:11} and
            // {departId:2,userId:12}, with a click on node 2, give filterUserIdList [10, 12], and
            // rowStyle then shows only rows 10 and 12. deptFormatter comma-joins the names of
            // every department in departmentList linked to the row's user, scanning departmentList
            // once per link for each row. saveIsOkInner returns true after sending { result: "ok",
            // data }, or false when checkSave fails.
            WriteLiteral(@"rUserIdList.push(item.userId);

                        }
                    }
                    console.log(filterUserIdList);
                    that.filterUserIdList = filterUserIdList;
                    that.isUsersAll = false;
                },
                deptFormatter(row) {
                    var that = this;
                    var names = [];
                    for (var item of that.departmentUserList){
                        var dept = that.departmentList.find(d => d.value == item.departId);
                        if (item.userId == row.value && dept){
                            names.push(dept.content);
                        }
                    }
                    return names.join("","");
                },
                // 用户多选框选中数据
                handleSelectionChangeUser(selection) {
                    console.log(selection);
                    this.selectedData = selection;

                },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                var citem = {
                    result: ""ok"",
                            data: that.selectedData,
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
        .fl-layout {
 ");
            // Under an ancestor with class device_pc the two cards sit side by side at 30% and 66%
            // with a 2% gap; otherwise they stack at full width.
            WriteLiteral(@"           display:flex;
            flex-direction:column;
            flex-wrap:nowrap;
    }

        .device_pc .fl-layout {
            flex-direction: row;
        }

        .fl-layout-left {
            width:100%;
        }

        .device_pc .fl-layout-left {
            width: 30%;
        }

        .fl-layout-right {
            width: 100%;
        }

        .device_pc .fl-layout-right {
            margin-left:2%;
            width: 66%;
        }
</style>
");

#line default
#line hidden
#nullable disable
                }
            );

#line 208 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\AllUserSelect.cshtml"
  

#line default
#line hidden
#nullable disable
#nullable restore
#line 209 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\AllUserSelect.cshtml"
   

#line default
#line hidden
#nullable disable

            // Bound by name to the component: node-click calls handleNodeClick, the header button
            // calls selectAllDept, and empty-text shows until deptOptions is filled.
            WriteLiteral(@"


<div class=""zm-form-wrapper fl-layout"">

    <div class="" fl-layout-left"">
            <el-card class=""box-card box-card-dept"">
                <div slot=""header"" class=""clearfix"">
                    <span>部门</span>
                <el-button v-on:click=""selectAllDept"" style=""float: right; padding: 3px 0"" type=""text"">所有</el-button>
                </div>
                <div class=""box-card-content"">
                    <el-tree ref=""usertree"" :data=""deptOptions"" default-expand-all node-key=""id""
                             :expand-on-click-node=""false"" empty-text=""加载中，请稍后"" :props=""defaultProps""
                             v-on:node-click=""handleNodeClick""></el-tree>
                </div>
            </el-card>
        </div>
    <div class="" fl-layout-right"">
            <el-card class=""box-card box-card-dept"">
                <div slot=""header"" class=""clearfix"">
                    <span>人员</span>
                <el-button v-on:click=""uncheckAllUser"" style=""float: right; padd");
            // reserve-selection with row-key getRowKeys keeps checked users by value across data
            // changes; rowStyle hides filtered rows and deptFormatter fills the department column.
            WriteLiteral(@"ing: 3px 0"" type=""text"">全不选</el-button>
                <el-button v-on:click=""checkAllUser"" style=""float: right;margin-right:10px; padding: 3px 0"" type=""text"">全选</el-button>
                </div>
                <div class=""box-card-content"">
                <el-table :data=""userList"" :row-style=""rowStyle"" v-on:selection-change=""handleSelectionChangeUser""
                          :row-key=""getRowKeys""  ref=""userTable"" style=""width: 100%"">
                    <el-table-column type=""selection"" :reserve-selection=""true"" width=""50"" ></el-table-column>
                    <el-table-column label=""用户昵称""  prop=""content"" width=""150"" ></el-table-column>
                    <el-table-column label=""部门""  :formatter=""deptFormatter"" width=""150""  ></el-table-column>
                </el-table>
                </div>
            </el-card>
        </div>
   
</div>
    
");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Converts a ViewData value into a JavaScript literal: strings that parse as finite
        /// invariant-culture numbers become numbers, e.g. "0.5" gives 0.5 and "2e2" gives 200;
        /// other strings stay quoted JSON strings, and non-strings are serialized unchanged.
        /// </summary>
        private global::Microsoft.AspNetCore.Html.IHtmlContent ScriptLiteral(object value)
        {
            // Parses that are not finite, such as "NaN" or "Infinity", fail IsFinite and are
            // written quoted.
            if (value is string text && double.TryParse(text, global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture, out var number) && double.IsFinite(number))
            {
                return Json.Serialize(number);
            }
            return Json.Serialize(value);
        }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        /// <summary>
        /// Filled in by the framework on activation; ScriptLiteral depends on it.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
