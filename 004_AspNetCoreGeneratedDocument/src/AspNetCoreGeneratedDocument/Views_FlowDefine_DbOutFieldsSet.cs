#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 1 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\DbOutFieldsSet.cshtml"
using System.Text.Encodings.Web;

#line default
#line hidden
#line 5 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\DbOutFieldsSet.cshtml"

#line default
#line hidden
#line 6 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\DbOutFieldsSet.cshtml"

#line default
#line hidden
#line 7 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\DbOutFieldsSet.cshtml"

#line default
#line hidden
#line 8 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\DbOutFieldsSet.cshtml"

#line default
#line hidden
#line 9 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\DbOutFieldsSet.cshtml"
using QuanoTec.Sys.Resources;

#line default
#line hidden
#line 10 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\DbOutFieldsSet.cshtml"
using QuanoTec.Sys;

#line default
#line hidden
#line 11 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\DbOutFieldsSet.cshtml"

#line default
#line hidden
#line 12 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\DbOutFieldsSet.cshtml"

#line default
#line hidden
#line 13 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\DbOutFieldsSet.cshtml"
using QuanoTec.Sys.Model;

#line default
#line hidden
#line 14 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\DbOutFieldsSet.cshtml"

#line default
#line hidden
#line 15 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\DbOutFieldsSet.cshtml"

#line default
#line hidden
    
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FlowDefine/DbOutFieldsSet.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FlowDefine_DbOutFieldsSet : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<
#nullable restore
#line 1 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\DbOutFieldsSet.cshtml"
dynamic

#line default
#line hidden
#nullable disable
    >
    {
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../FlowDefine/DbCommonFieldsScript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../FlowDefine/DbCommonFields", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private string __tagHelperStringValueBuffer;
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
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#line 2 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\DbOutFieldsSet.cshtml"
  
    ViewData["Title"] = "输出字段设置";
    ViewData["MenuKey"] = "CustomFonts";
    Layout = "../Shared/_Manage.cshtml";
    string CultureTag = ViewData["CultureTag"] as string;

#line default
#line hidden
#line 7 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\DbOutFieldsSet.cshtml"
    
    DefineSection("Scripts", async() => {
        WriteLiteral("\r\n    ");
        __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "4c0da343e187c765c51f9457d27fd3cf648dd12fb680b745897d2722e2c8bc275198", async() => {
        }
        );
        __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
        __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
        __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
        __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
#line 36 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\DbOutFieldsSet.cshtml"
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;

#line default
#line hidden
        __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
        if (!__tagHelperExecutionContext.Output.IsContentModified)
        {
            await __tagHelperExecutionContext.SetOutputContentAsync();
        }
        Write(__tagHelperExecutionContext.Output);
        __tagHelperExecutionContext = __tagHelperScopeManager.End();
        WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n\r\n        function DbCommonManageVue(vobj) {\r\n            DbCommonFieldsScriptManageVue(vobj);\r\n            return ManageVue(vobj);\r\n        }\r\n        var popupID=");
#line 43 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\DbOutFieldsSet.cshtml"
               Write(ViewData["popupID"]);

#line default
#line hidden
        WriteLiteral(";\r\n        var isCreate=");
#line 44 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\DbOutFieldsSet.cshtml"
                Write(ViewData["isCreate"]);

#line default
#line hidden
        WriteLiteral(";\r\n        var rowIndex=");
#line 45 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\DbOutFieldsSet.cshtml"
               Write(ViewData["rowIndex"]);

#line default
#line hidden
        WriteLiteral(@";
        function isInIframe(){
            return (1*popupID)>0;
        }
        var sres={};
        var allTableValues = window.parent._allTableValues;
        var dbCommonData=window.parent._dbCommonData;
        var allTables = window.parent._allTables;
sres.myVue = DbCommonManageVue({
  data() {
                var datas = {
          popupID:popupID,
          rowIndex:rowIndex,
          isCreate:(isCreate==1),
                    allTableValues: allTableValues,
                    allTables: allTables,
          fieldCheckAll:false,
           fieldInRefresh :false,
                    hasSeniorFieldType: false,
          formData:dbCommonData
       };
                DbCommonFieldsScriptExtData(datas);
                return datas;
  },
mounted(){ 
            var that = this;
            if(isInIframe())
            {
                //隐藏框架的上 左 下
                that.hideFrameDiv();
                window.parent.frameReady(popupID, window);
            }
},
    ");
        WriteLiteral(@"computed: {
        isDbSelect: function() { 
            var that = this;
            return true;
        },
        isDbEdit: function() { 
            var that = this;
            return false;
        },
                onJoinTables: function () {
                    var that = this;
                    return function (row) {
                        return that.allTables;
                    };
                },
 },
    methods: {
                findColumnByName: function (table, colName) {
                    for (var col of table.Columns) {
                        var value = col[""8""];
                        if (value == colName) {
                            return col;
                        }
                    }
                    return null;
                },
                columnToOptions: function (table) {
                    var colums = [];
                    for (var col of table.Columns) {
                        var label = col[""8""];
               ");
        WriteLiteral(@"         if (col[""2""]) {
                            label = label + col[""2""];
                        }
                        colums.push({
                            value: col[""8""],
                            label: label
                        });
                    }
                    return colums;
                },
        checkSave: function() {
            var that = this;
            if (!that.checkSaveFields()) {
                 return false;
            }
            return true;
        },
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
    }
});


  window.saveIsOk = function () {
      return sres.myVue.saveIsOkInner();
       };
</scri");
        WriteLiteral("pt>\r\n<style type=\"text/css\">\r\n    .icons_container{\r\n          display:flex;\r\n            flex-direction:row;\r\n            flex-wrap:wrap;\r\n    }\r\n    .cur_select_fun{\r\n        display:flex;\r\n        flex-direction:row;\r\n    }\r\n    .device_mobi  .cur_select_fun{\r\n        flex-direction:column;\r\n    }\r\n\r\n    .cur_select_fun_right{\r\n         display:flex;\r\n        flex-direction:column;\r\n    }\r\n\r\n</style>\r\n");
    }
            );

#line default
#line hidden
        WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">     \r\n    <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n        ");
        __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "4c0da343e187c765c51f9457d27fd3cf648dd12fb680b745897d2722e2c8bc2711663", async() => {
        }
        );
        __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
        __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
        __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_1.Value;
        __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
#line 195 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\DbOutFieldsSet.cshtml"
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;

#line default
#line hidden
        __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
        if (!__tagHelperExecutionContext.Output.IsContentModified)
        {
            await __tagHelperExecutionContext.SetOutputContentAsync();
        }
        Write(__tagHelperExecutionContext.Output);
        __tagHelperExecutionContext = __tagHelperScopeManager.End();
        WriteLiteral(@"
    </el-form>
    
</div>
    
");
    }
    #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
