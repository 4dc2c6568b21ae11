/*
 * Renders the documentation-export page inside the _Manage layout. ExecuteAsync reads the current
 * project and AppEnvironment.CurRequestMonitor, then registers a Scripts section whose Vue app
 * holds the chosen export type and back-end language, and then writes the form. The body opens
 * with a warning alert whose text depends on whether request monitoring is on, and closing it
 * leads to SysGlobalEdit.aspx. Each of the Word, Md and Json buttons sends pid, the file type,
 * exportType and languageType through zmutil.getJson under the CodeTask key with action
 * genDocData.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 1 "XXXXXX"

#line default
#line hidden
#line 2 "XXXXXX"

#line default
#line hidden
#line 3 "XXXXXX"

#line default
#line hidden
#line 4 "XXXXXX"
using Newtonsoft.Json;

#line default
#line hidden
#line 5 "XXXXXX"

#line default
#line hidden
#line 6 "XXXXXX"

#line default
#line hidden
#line 7 "XXXXXX"

#line default
#line hidden
#line 8 "XXXXXX"

#line default
#line hidden
#line 9 "XXXXXX"

#line default
#line hidden
#line 10 "XXXXXX"

#line default
#line hidden
#line 11 "XXXXXX"

#line default
#line hidden
#line 12 "XXXXXX"
using QuanoTec.Sys.Model;

#line default
#line hidden
#line 13 "XXXXXX"

#line default
#line hidden
#line 14 "XXXXXX"

#line default
#line hidden
#line 15 "XXXXXX"

#line default
#line hidden
#line 16 "XXXXXX"
using QuanoTec.Util;

#line default
#line hidden
#line 17 "XXXXXX"

#line default
#line hidden
#line 18 "XXXXXX"
using QuanoTec.WebStart;

#line default
#line hidden
#line 19 "XXXXXX"
using QuanoTec.WebToolkit;

#line default
#line hidden
#line 20 "XXXXXX"

#line default
#line hidden
#line 21 "XXXXXX"

#line default
#line hidden
#line 22 "XXXXXX"

#line default
#line hidden
#line 23 "XXXXXX"

#line default
#line hidden
#line 24 "XXXXXX"

#line default
#line hidden
#line 25 "XXXXXX"

#line default
#line hidden
#line 26 "XXXXXX"

#line default
#line hidden
#line 27 "XXXXXX"

#line default
#line hidden
    using global::Microsoft.AspNetCore.Html;
    using global::Microsoft.AspNetCore.Mvc.Razor;
    using QuanoTec.Sys.Global;
#line 27 "/Users/QuanoTec/Documents/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/GenDoc.cshtml"

#line default
#line hidden
#nullable restore
    /// <summary>
    /// Registers the page under /Views/Code/GenDoc.cshtml for view lookup.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Code/GenDoc.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Code_GenDoc : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// The C# block runs first, so CurRequestMonitor is read before the alert branch in the
        /// body uses it.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 28 "/Users/QuanoTec/Documents/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/GenDoc.cshtml"
 
    ViewData["MenuKey"] = "GenDoc";
    ViewData["Title"] = "生成文档";
    Layout = "../Shared/_Manage.cshtml";
    string CultureTag = ViewData["CultureTag"] as string;
    // CurProject must be present: its ProjectId is written into the script, and a null here throws
    // when the Scripts section renders.
    SysProject CurProject = ViewData["CurProject"] as SysProject;
    string sbrMsg = ViewData["sbrMsg"] as string;
    // Read once into a local, so both alert texts are chosen from this one snapshot of the
    // setting.
    bool CurRequestMonitor = AppEnvironment.CurRequestMonitor;

#line default
#line hidden
#nullable disable
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var pid=");
#nullable restore
#line 38 "/Users/QuanoTec/Documents/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/GenDoc.cshtml"
           // Written bare after var pid=, so the project id's text must stand alone as a
           // JavaScript literal.
           Write(CurProject.ProjectId);

#line default
#line hidden
#nullable disable
                // languageType starts as WinCSharp and exportType as DbDoc. languageTypeShow shows
                // the language select only for SourceDoc or SoftEnvironment, but doGenCodeCore
                // sends languageType every time, hidden or not. Example: with the defaults, a Word
                // click sends pid, fileType Word, exportType DbDoc and languageType WinCSharp.
                WriteLiteral(@";
        var typeKey=""CodeTask"";
        ManageVue({
  data() {
    return {	
        typeKey:typeKey,
                    languageType: ""WinCSharp""
                ,
                    
        exportType:""DbDoc""
    }
            }, computed: {
                languageTypeShow: function () {
                    var that = this;
                    return that.exportType == ""SourceDoc"" || that.exportType == ""SoftEnvironment"";
                }
            },

        mounted(){
              var that=this;
        },
        methods: {

                doGenCodeCore: function (fileType) {
             var that=this;
                var data = {};
                data.pid = pid;
            data.fileType=fileType;
            data.exportType=that.exportType;
                    data.languageType = that.languageType;
            zmutil.getJson(typeKey, ""genDocData"",data, function(obj){
                   console.log(obj);
                   that.$alert(""已经添加到生成任务"");
               });
        }
        ,
         doSysGlobalEdit: function() {
              location.href=""SysGlobalEdit.aspx"";
            }
         
          }//end method
        });
    </script>
");
            }
            );
            WriteLiteral("\r\n\r\n <div class=\"zm-form-wrapper\">\r\n\r\n");
#nullable restore
#line 89 "/Users/QuanoTec/Documents/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/GenDoc.cshtml"
      // Closing either alert calls doSysGlobalEdit, which goes to SysGlobalEdit.aspx. The first
      // text warns that monitoring is on and costs some performance; the second says screenshots
      // and request samples in documents come from monitoring data.
      if (CurRequestMonitor) {

#line default
#line hidden
#nullable disable
            WriteLiteral("          <div style=\"margin-top:20px; margin-bottom:20px;\" class=\"ibox-content form-horizontal\">\r\n               <el-alert\r\n                title=\"当前请求监控已经开启，开启请求监控会有少许性能浪费，在不需要的时候可以关闭\"\r\n                type=\"warning\"\r\n                close-text=\"去关闭\"   \r\n                v-on:close=\"doSysGlobalEdit\">\r\n              </el-alert>\r\n            </div>\r\n");
#nullable restore
#line 98 "/Users/QuanoTec/Documents/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/GenDoc.cshtml"
        } else {

#line default
#line hidden
#nullable disable
            WriteLiteral("            <div style=\"margin-top:20px; margin-bottom:20px;\" class=\"ibox-content form-horizontal\">\r\n               <el-alert\r\n                title=\"您尚未开通请求监控功能，文档中的截图和请求示例来源于请求监控数据，可以开启请求监控功能，然后运行项目的逐个页面。\"\r\n                type=\"warning\"\r\n                close-text=\"去开启\"   \r\n                v-on:close=\"doSysGlobalEdit\">\r\n              </el-alert>\r\n            </div>\r\n");
#nullable restore
#line 107 "/Users/QuanoTec/Documents/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/GenDoc.cshtml"
        }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
<el-form ref=""formData""   label-width=""120px""  class=""zm-form"">

    <el-form-item class=""form-group""      label=""文档类型""  prop=""ExportType"">
");
#nullable restore
#line 111 "/Users/QuanoTec/Documents/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/GenDoc.cshtml"
   // ElSelect receives the Html helper, the element id, PickListUtil.DocExportType as the options
   // and exportType as the Vue field name.
   Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElSelect(Html, "id_ExportType", PickListUtil.DocExportType, "exportType"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\t\t\r\n</el-form-item>\r\n        <el-form-item v-if=\"languageTypeShow\" class=\"form-group\" label=\"后端语言\" prop=\"languageType\">\r\n            ");
#nullable restore
#line 114 "/Users/QuanoTec/Documents/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/GenDoc.cshtml"
       // Same helper for languageType. The surrounding item has v-if="languageTypeShow", so it is
       // removed for other export types while the data value stays and is still sent.
       Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElSelect(Html, "id_languageType", PickListUtil.DocLanguageType, "languageType"));

#line default
#line hidden
#nullable disable
            // Each button passes its file type to doGenCodeCore as fileType; Word, Md and Json are
            // the only values offered.
            WriteLiteral(@"
        </el-form-item>
        <div class=""gendiv"">

           <el-button  type=""button"" v-on:click=""doGenCodeCore('Word')"" class=""btn genBtn"">生成Word</el-button>
            <el-button  type=""button"" v-on:click=""doGenCodeCore('Md')"" class=""btn genBtn"">生成Md</el-button>
           <el-button  type=""button"" v-on:click=""doGenCodeCore('Json')"" class=""btn genBtn"">生成Json</el-button>
                     
    </div>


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
        /// <summary>
        /// Filled by injection when the page is activated, and passed to ElSelect above.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
