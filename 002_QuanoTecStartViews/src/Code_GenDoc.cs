/*
 * Renders the document-generation page. ExecuteAsync sets the page metadata and layout, picks a
 * warning banner from the request-monitor flag, and writes a Vue form with document-type and
 * language selects. Each of the three buttons calls doGenCodeCore with a file type, which posts
 * genDocData under the CodeTask type key. That request carries the project id and both current
 * selections.
 */
namespace QuanoTec.StartViews
{
    using QuanoTec.Util;
    using System.Threading.Tasks;
    
    
    /// <summary>
    /// Razor view class whose output is written only by ExecuteAsync.
    /// </summary>
    public class Code_GenDoc : RazorViewBase<object>
    {
        
        public override async Task ExecuteAsync()
        {
ViewData["MenuKey"]="GenDoc";ViewData["Title"]="生成文档";
Layout="../Shared/_Manage.cshtml";
_ = ViewData["CultureTag"];
// `as` yields null for a missing or wrongly typed entry, and ProjectId is read in the Scripts
// section, so a project must be supplied.
global::QuanoTec.Sys.Model.SysProject CurProject = ViewData["CurProject"] as global::QuanoTec.Sys.Model.SysProject;

_ = ViewData["sbrMsg"];
// The flag is read once per render: true shows the banner saying monitoring is on, and false shows
// the prompt to enable it.
bool isrm = QuanoTec.Sys.Global.AppEnvironment.CurRequestMonitor;

DefineSection("Scripts", async () => {
WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var pid=");

            Write(CurProject.ProjectId);

// languageTypeShow shows the language select only for SourceDoc or SoftEnvironment exports.
// doGenCodeCore still always sends languageType, which defaults to WinCSharp, whatever export type
// is chosen.
WriteLiteral(";\r\n        var typeKey=\"CodeTask\";\r\n        ManageVue({\r\n  data() {\r\n    return {\t\r\n        typeKey:typeKey,\r\n                    languageType: \"WinCSharp\"\r\n                ,\r\n                    \r\n        exportType:\"DbDoc\"\r\n    }\r\n            }, computed: {\r\n                languageTypeShow: function () {\r\n                    var that = this;\r\n                    return that.exportType == \"SourceDoc\" || that.exportType == \"SoftEnvironment\";\r\n                }\r\n            },\r\n\r\n        mounted(){\r\n              var that=this;\r\n        },\r\n        methods: {\r\n\r\n                doGenCodeCore: function (fileType) {\r\n             var that=this;\r\n                var data = {};\r\n                data.pid = pid;\r\n            data.fileType=fileType;\r\n            data.exportType=that.exportType;\r\n                    data.languageType = that.languageType;\r\n            zmutil.getJson(typeKey, \"genDocData\",data, function(obj){\r\n                   console.log(obj);\r\n                   that.$alert(\"已经添加到生成任务\");\r\n               });\r\n        }\r\n        ,\r\n         doSysGlobalEdit: function() {\r\n              location.href=\"SysGlobalEdit.aspx\";\r\n            }\r\n         \r\n          }//end method\r\n        });\r\n    </script>\r\n");
});

WriteLiteral("\r\n\r\n <div class=\"zm-form-wrapper\">\r\n\r\n");
#nullable restore
#line 1 "Control/Start/Root/Views/Code_GenDoc.cshtml"
     if(isrm){

#line default
#line hidden
#nullable disable
// Closing either banner runs doSysGlobalEdit, which leaves this page for SysGlobalEdit.aspx.
WriteLiteral("          <div style=\"margin-top:20px; margin-bottom:20px;\" class=\"ibox-content form-horizontal\">\r\n               <el-alert\r\n                title=\"当前请求监控已经开启，开启请求监控会有少许性能浪费，在不需要的时候可以关闭\"\r\n                type=\"warning\"\r\n                close-text=\"去关闭\"   \r\n                v-on:close=\"doSysGlobalEdit\">\r\n              </el-alert>\r\n            </div>\r\n");
#nullable restore
#line 12 "Control/Start/Root/Views/Code_GenDoc.cshtml"
    }else{

#line default
#line hidden
#nullable disable
WriteLiteral("            <div style=\"margin-top:20px; margin-bottom:20px;\" class=\"ibox-content form-horizontal\">\r\n               <el-alert\r\n                title=\"您尚未开通请求监控功能，文档中的截图和请求示例来源于请求监控数据，可以开启请求监控功能，然后运行项目的逐个页面。\"\r\n                type=\"warning\"\r\n                close-text=\"去开启\"   \r\n                v-on:close=\"doSysGlobalEdit\">\r\n              </el-alert>\r\n            </div>\r\n");
#nullable restore
#line 20 "Control/Start/Root/Views/Code_GenDoc.cshtml"
    }

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n<el-form ref=\"formData\"   label-width=\"120px\"  class=\"zm-form\">\r\n\r\n    <el-form-item class=\"form-group\"      label=\"文档类型\"  prop=\"ExportType\">\r\n");
#nullable restore
#line 25 "Control/Start/Root/Views/Code_GenDoc.cshtml"
// The third argument names the Vue data field exportType, whose default is DbDoc; the options come
// from PickListUtil.DocExportType.
Write(Html.ElSelect("id_ExportType",PickListUtil.DocExportType,"exportType",null,null,false,""));

#line default
#line hidden
#nullable disable
WriteLiteral("\t\t\r\n</el-form-item>\r\n        <el-form-item v-if=\"languageTypeShow\" class=\"form-group\" label=\"后端语言\" prop=\"languageType\">\r\n            ");
#nullable restore
#line 28 "Control/Start/Root/Views/Code_GenDoc.cshtml"
       // This select uses the languageType field and lists PickListUtil.DocLanguageType.
       Write(Html.ElSelect("id_languageType",PickListUtil.DocLanguageType,"languageType",null,null,false,""));

#line default
#line hidden
#nullable disable
// The fileType strings Word, Md and Json are sent unchanged in the genDocData request.
WriteLiteral("\r\n        </el-form-item>\r\n        <div class=\"gendiv\">\r\n\r\n           <el-button  type=\"button\" v-on:click=\"doGenCodeCore(\'Word\')\" class=\"btn genBtn\">生成Word</el-button>\r\n            <el-button  type=\"button\" v-on:click=\"doGenCodeCore(\'Md\')\" class=\"btn genBtn\">生成Md</el-button>\r\n           <el-button  type=\"button\" v-on:click=\"doGenCodeCore(\'Json\')\" class=\"btn genBtn\">生成Json</el-button>\r\n                     \r\n    </div>\r\n\r\n\r\n     </el-form>\r\n         </div>\r\n\r\n\r\n\r\n    \r\n\r\n");
        }
    }
}
