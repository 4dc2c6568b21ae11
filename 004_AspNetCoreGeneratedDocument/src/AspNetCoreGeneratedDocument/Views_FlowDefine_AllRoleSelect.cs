/*
 * Renders a role picker that runs inside an iframe popup of a parent window and hands the chosen
 * roles back to that parent. ExecuteAsync sets the title and layout, registers a Scripts section
 * that writes popupID, isCreate and appSno ahead of a Vue component, then writes the card holding
 * the role table. In the browser, mounting calls frameReady when popupID is positive, loads roles
 * with getSendData and re-selects the rows the parent exposes in allSelectRoleData. The parent
 * later calls window.saveIsOk, which refuses an empty selection and otherwise passes the selected
 * rows to frameReturnData.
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
#line 1 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\AllRoleSelect.cshtml"
using QuanoTec.Toolkit;

#line default
#line hidden
#line 2 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\AllRoleSelect.cshtml"

#line default
#line hidden
    using Microsoft.AspNetCore.Razor.Hosting;
    // Razor page with a dynamic model; the Identifier metadata ties the class to its view path,
    // which is how the view engine finds it.
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FlowDefine/AllRoleSelect.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    
    #nullable restore
    internal sealed class Views_FlowDefine_AllRoleSelect : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        #pragma warning disable 1998
        /// <summary>
        /// Runs in a fixed order: ViewData and Layout, then the Scripts section registration, then
        /// the body markup. The section lambda is only stored here and runs when the layout renders
        /// Scripts, so its output lands where the layout puts it. Nothing is awaited, which is why
        /// warning 1998 is switched off around this method.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 4 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\AllRoleSelect.cshtml"
  
    // Title and MenuKey travel in ViewData, which the layout shares with this page, so the layout
    // can read them while it renders.
    ViewData["Title"] = "角色选择";
    ViewData["MenuKey"] = "CustomFonts";
    // Resolved relative to this view's folder; this layout has to render the Scripts section
    // defined below, otherwise ASP.NET Core reports a section that was defined but not rendered.
    Layout = "../Shared/_Manage.cshtml";
   var _app_CultureTag = ViewData["CultureTag"] as string;
    var appSno = ViewData["appSno"] as string;

#line default
#line hidden
#nullable disable

#nullable restore
#line 9 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\AllRoleSelect.cshtml"
  
    // The script written here needs names that already exist when it runs: ManageVue and zmutil on
    // the page, and frameReady, frameReturnData and allSelectRoleData on the parent window.
    DefineSection("Scripts", async () =>
    {

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
#nullable restore
#line 13 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\AllRoleSelect.cshtml"
               // A popupID of "7" is written as the number 7, so isInIframe computes 1*7>0 and
               // takes the iframe path; a missing popupID is written as null, 1*null is 0, and the
               // page acts as a standalone page.
               Write(ScriptLiteral(ViewData["popupID"]));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        var isCreate=");
#nullable restore
#line 14 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\AllRoleSelect.cshtml"
                 // The script tests isCreate==1, so "1" (written as the number 1) gives true,
                 // while "0" or a missing value gives false.
                 Write(ScriptLiteral(ViewData["isCreate"]));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        var appSno=\'");
#nullable restore
#line 15 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\AllRoleSelect.cshtml"
               // Written between single quotes without JSON serialization; Write outputs nothing
               // for null, so a missing appSno becomes '' and is sent as the id of the data
               // request.
               Write(appSno);

#line default
#line hidden
#nullable disable
            // Each doubled quote in these verbatim strings is emitted as one quote, and the script
            // runs on across consecutive WriteLiteral calls, split even mid-token, so only the
            // joined text must be valid JavaScript. allSelectRoleData is read from the parent
            // once, when the script runs; getRowKeys keys rows by row.value for the
            // reserve-selection column.
            WriteLiteral(@"';
        function isInIframe(){
            return (1*popupID)>0;
        }
        var sres={};
        var allSelectRoleData = window.parent.allSelectRoleData;
      
sres.myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
          appSno:appSno,
          isCreate:(isCreate==1),
          curSelectData:{},
          allSelectRoleData:allSelectRoleData,
   
                    // 获取row的key值
                    getRowKeys(row) {
                        return row.value;
                    },
                    // 用户表格数据
                    roleList: [],
                    selectedData: [],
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
            }
               ");
            // Roles are requested whether or not the page is in an iframe; only the frameReady
            // handshake depends on isInIframe. getSendData sends appSno as the id of
            // getFlowConfigAndData and uses only roleList from the reply, merely logging the other
            // lists.
            WriteLiteral(@" that.getSendData(that.appSno);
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
                uncheckAllRole: function () {
                    var that = this;
                    this.$refs.roleTable.clearSelection();
                },
                checkAllRole: function () {
                    var that = this;
                    this.$refs.roleTable.toggleAllSelection();
                    
                },
                getSendData: function (billId) {
                    var that = this;
                    zmutil.getJson(""SysFlowDefine"", ""getFlowConfigAndData"", { id: billId }, function (obj) {
                        console.log(obj);
                        var departmentList ");
            // Pre-selection runs inside the reply callback, after roleList is assigned. Each entry
            // of allSelectRoleData goes to toggleRowSelection without a state argument, which
            // flips that row, so a row listed twice ends unselected; an empty or missing list
            // selects nothing.
            WriteLiteral(@"= obj.departmentList;
                        var departmentUserList = obj.departmentUserList;
                        var userList = obj.userList;
                        var roleList = obj.roleList;
                        var setting = obj.setting;
                        console.log(userList);
                        console.log(roleList);
                        console.log(departmentList);
                        console.log(departmentUserList);
                        console.log(setting);
                        that.roleList = roleList;
                        if (that.allSelectRoleData && that.allSelectRoleData.length > 0) {
                            that.allSelectRoleData.forEach(row => {
                                that.$refs.roleTable.toggleRowSelection(row);
                            });
                        }
         
                    });
                },
                checkSave: function () {
                    var that = this;
                    if (!");
            // selectedData is only replaced by handleSelectionChangeRole, which the table's
            // selection-change event calls with the whole current selection. checkSave shows a
            // message and returns false when it is empty; otherwise saveIsOkInner sends { result:
            // "ok", data: selectedData } to frameReturnData and returns true.
            WriteLiteral(@"that.selectedData || that.selectedData.length == 0) {
                        that.$message(""至少选择一条数据！"");
                        return false;
                    }
                    return true;
                },
                // 用户多选框选中数据
                handleSelectionChangeRole(selection) {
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
            display:flex;
            flex-direction:column;
            ");
            WriteLiteral("flex-wrap:nowrap;\r\n    }\r\n</style>\r\n");

#line default
#line hidden
#nullable disable
                }
            );

#line 184 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\AllRoleSelect.cshtml"
  

#line default
#line hidden
#nullable disable
#nullable restore
#line 185 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\AllRoleSelect.cshtml"
   

#line default
#line hidden
#nullable disable

            // These tags are bound by name to the component above: the click handlers,
            // ref="roleTable", roleList, getRowKeys and handleSelectionChangeRole must match the
            // script, and renaming one side alone breaks the binding. toggleAllSelection clears
            // the table when every row is already checked.
            WriteLiteral(@"


<div class=""zm-form-wrapper"">

            <el-card class=""box-card box-card-dept"">
                <div slot=""header"" class=""clearfix"">
                    <span>角色</span>
                <el-button v-on:click=""uncheckAllRole"" style=""float: right; padding: 3px 0"" type=""text"">全不选</el-button>
                <el-button v-on:click=""checkAllRole"" style=""float: right;margin-right:10px; padding: 3px 0"" type=""text"">全选</el-button>
                </div>
                <div class=""box-card-content"">
                <el-table :data=""roleList"" v-on:selection-change=""handleSelectionChangeRole""
                          :row-key=""getRowKeys""  ref=""roleTable"" style=""width: 100%"">
                    <el-table-column type=""selection"" :reserve-selection=""true"" width=""50"" ></el-table-column>
                    <el-table-column label=""名称""  prop=""content"" width=""150"" ></el-table-column>
                </el-table>
                </div>
            </el-card>

</div>
    
");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Converts a ViewData value into a JavaScript literal. A string that parses as a finite
        /// number under the invariant culture is serialized as that number, so "12" gives 12 and
        /// "1.5e3" gives 1500; other strings such as "1,5", which the invariant culture rejects,
        /// stay quoted JSON strings; non-strings are serialized as they are.
        /// </summary>
        private global::Microsoft.AspNetCore.Html.IHtmlContent ScriptLiteral(object value)
        {
            // Text such as "NaN", "Infinity" or "1e999" parses to a non-finite double, so IsFinite
            // sends it down the string path and it comes out quoted.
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
        /// Set by the framework when the page is activated; ScriptLiteral calls it, so it must be
        /// in place before ExecuteAsync runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
