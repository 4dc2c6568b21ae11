/*
 * Renders the request-monitoring list page inside the _Manage layout. ViewData supplies the
 * culture tag, a DataTable of request records and a fallback message, and AppEnvironment supplies
 * the monitor switch. A warning banner reflects that switch. The table then prints one row per
 * DataRow, with a running serial number and the row's sno value written on the tr element. Script
 * in the Scripts section reads that sno back when a detail link is clicked and opens the detail
 * page, and both banners lead to the global settings page.
 */
namespace AspNetCoreGeneratedDocument
{
    using System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuanoTec.WebToolkit;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys;
    using global::System.Data;
    using global::System.Web;
    using global::QuanoTec.Sys.Global;
    using global::QuanoTec.WebStart.Controllers;
    using global::QuanoTec.Sys.Resources;
    
    /// <summary>
    /// The Identifier metadata binds this class to /Views/Monitor/Monitor.cshtml, the path the view
    /// engine finds it by. The dynamic model goes unused; every input comes through ViewData.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Monitor/Monitor.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Monitor_Monitor : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <summary>
        /// Emits markup in document order: WriteLiteral sends fixed HTML unchanged, while Write
        /// HTML-encodes each value. The as-casts yield null for a missing or differently typed
        /// ViewData entry instead of throwing.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
    ViewData["Title"]="请求监控";
    ViewData["MenuKey"]="Monitor";
      
    Layout="../Shared/_Manage.cshtml";
    var CultureTag=ViewData["CultureTag"] as string;
    var listData=ViewData["listData"] as DataTable;
    // Read from AppEnvironment at render time rather than from ViewData, so the banner shows the
    // setting as it stands when the page renders.
    var bReqMonitor=QuanoTec.Sys.Global.AppEnvironment.CurRequestMonitor;
    var sbrMsg=ViewData["sbrMsg"] as string;

            // getCurId climbs two parents from the clicked link (a to td to tr) and reads the
            // row's sno. For a row with sno='17', doDetail therefore goes to
            // MonitorDetail.aspx?id=17, and changing the cell nesting breaks this lookup.
            // doSysGlobalEdit sits in the methods passed to ManageVue because the banners call it
            // through v-on:close.
            DefineSection("Scripts", async() => {
                WriteLiteral(@"
    <style type=""text/css"">
        .error
        {
            background-color:#ff0;
            color:#000;
        }
    </style>
    <script type=""text/javascript"">
               function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
      function doDetail(obj){
              var billId=getCurId(obj);
              location.href=""MonitorDetail.aspx?id=""+billId;
        }

  ManageVue({
  data() {
    return {		
    }
  },
mounted(){
},
methods: {
     doSysGlobalEdit: function() {
              location.href=""SysGlobalEdit.aspx"";
            }
  }
});
    </script>
");
            }
            );
            WriteLiteral("\r\n<div class=\"row wrapper wrapper-content\">  \r\n");

      // Both branches render the same alert and differ only in wording and button text. Closing
      // either one fires doSysGlobalEdit, so the close button takes the user to the settings page.
      if (bReqMonitor){

                WriteLiteral("          <div style=\"margin-top:20px; margin-bottom:20px;\" class=\"ibox-content form-horizontal\">\r\n               <el-alert\r\n                title=\"当前请求监控已经开启，开启请求监控会有少许性能浪费，在不需要的时候可以关闭\"\r\n                type=\"warning\"\r\n                close-text=\"去关闭\"   \r\n                v-on:close=\"doSysGlobalEdit\">\r\n              </el-alert>\r\n            </div>\r\n");

            }else {

                WriteLiteral("            <div style=\"margin-top:20px; margin-bottom:20px;\" class=\"ibox-content form-horizontal\">\r\n               <el-alert\r\n                title=\"您尚未开通请求监控功能，下表的数据只有在请求监控功能开启以后才会采集。\"\r\n                type=\"warning\"\r\n                close-text=\"去开启\"   \r\n                v-on:close=\"doSysGlobalEdit\">\r\n              </el-alert>\r\n            </div>\r\n");

                }

                WriteLiteral("    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n                <tr class=\"R_Grid_Head\">\r\n                    <td style=\"width: 5%\">\r\n                        ");

// Only the serial-number heading is looked up through Lang.GetString; the other headings are fixed
// text.
Write(Lang.GetString(CultureTag,"_SN"));

            WriteLiteral(@"
                    </td>
                    <td style=""width: 10%"">
                        操作
                    </td>
                    <td style=""width: 10%"">
                        时间
                    </td>
                    <td style=""width: 10%"">
                        标识
                    </td>

                    <td style=""width: 10%"">
                        方法
                    </td>
                    <td style=""width: 45%"">
                       参数
                    </td>
                    
                </tr>
");

// sn increments before output, so the first row shows 1. It numbers display order and is unrelated
// to sno.
var sn=0;

// Only a null table falls to the message row; a non-null table with zero rows prints the header
// alone.
if(listData!=null){
                        foreach(DataRow drtSub in listData.Rows){
                            sn++;

                WriteLiteral("                            <tr");

                // Writes sno='…' on the row for getCurId to read. The single value part is
                // non-literal, so the DataRow value is HTML-encoded inside the quotes.
                BeginWriteAttribute("sno", "  sno='", 3083, "'", 3101, 1);
                WriteAttributeValue("", 3090, drtSub["sno"], 3090, 11, false);
                EndWriteAttribute();

                WriteLiteral(">\r\n                                <td class=\"t_c\">\r\n                                    ");

Write(sn);

                WriteLiteral(@"
                                </td>
                                <td>
                                <a href=""javascript:void(0)"" onclick=""doDetail(this)"">详情</a>
                                </td>
                                <td>
                                    ");

// Written through the value's own string form, so a DateTime column prints in the current
// culture's default format and a DBNull prints empty.
Write(drtSub["dtime"]);

                WriteLiteral(@"
                                </td>
                                <td class=""t_c"">
                                    ");

Write(drtSub["code"]);

                WriteLiteral(@"
                                </td>
                                <td class=""t_c"">
                                    ");

Write(drtSub["method"]);

                WriteLiteral(@"
                                </td>
                                <td class=""t_c"">
                                    ");

Write(drtSub["query"]);

                WriteLiteral(@"
                                </td>
                            </tr>
");

                        }

                    }else{

                // colspan 20 lets the message cell span the whole row whatever the column count;
                // sbrMsg is encoded, so markup in it shows as text.
                WriteLiteral("                        <tr>\r\n                            <td colspan=\"20\">\r\n                                ");

Write(sbrMsg);

                WriteLiteral("\r\n                            </td>\r\n                        </tr>\r\n");

}

                WriteLiteral("</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n    \r\n\r\n");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
