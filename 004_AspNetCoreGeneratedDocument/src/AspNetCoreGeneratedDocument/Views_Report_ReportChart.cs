/*
 * Renders the chart list for one report inside the _Manage layout. It reads a culture tag, the
 * parent id pid, a list of SysReportChart records and a fallback message from ViewData. The
 * Scripts section embeds pid in a JavaScript variable, so the add button opens the edit page for a
 * new chart under that report. Each table row carries its chart's SNO for view, edit and delete.
 * When the list is missing, a single row shows the message.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using global::System.Collections.Generic;
    using global::QuanoTec.Sys.Model;
    using global::QuanoTec.Sys.Resources;
    using global::QuanoTec.Sys.GenCode;
    
    /// <summary>
    /// The Identifier metadata ties this class to /Views/Report/ReportChart.cshtml. The hot reload
    /// attribute makes an edit produce a new type.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Report/ReportChart.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Report_ReportChart : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        public Views_Report_ReportChart()
        {
        }
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "图表";

            ViewData["MenuKey"] = "Report";
            Layout = "../Shared/_Manage.cshtml";
string CultureTag = ViewData["CultureTag"] as string;
            
 

#line default
#line hidden
 
    // pid may be null when the key is missing or holds a non-string value. Later code turns that
    // case into an empty string.
    var pid = ViewData["pid"] as string;
    var listData = ViewData["listData"] as List<SysReportChart>;
    // A null listData switches the table to the message row. An empty list renders only the
    // header.
    var sbrMsg = ViewData["sbrMsg"] as string;

#line default
#line hidden
WriteLiteral("\r\n");



            // The lambda runs when the layout renders the Scripts section, so the layout must
            // render it for the page to complete.
            DefineSection("Scripts", async() => {
WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysReportChart"";

var pid =""");
    // A null or empty pid writes nothing between the quotes, giving var pid ="" and making doAdd
    // send an empty pid parameter.
    Write(string.IsNullOrEmpty(pid) ? "" : pid);

#line default
#line hidden
// For a row with sno 7, doUpdate goes to ReportChartEdit.aspx?edtype=update&id=7. doAdd uses the
// page's pid instead, so pid 3 gives ReportChartEdit.aspx?edtype=add&pid=3. getCurId depends on
// each link sitting in a td directly inside the row's tr.
WriteLiteral(@""";

        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""ReportChartEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

 location.href=""ReportChartEdit.aspx?edtype=add&pid=""+pid;

           
        }
          function doView(obj){
              var billId=getCurId(obj);
            doEdit(billId,""detail"");
        }
          function doUpdate(obj){
              var billId=getCurId(obj);
            doEdit(billId,""update"");
        }
          function doDelete(obj){
              zmutil.confirm(""确定要删除当前数据吗？"",function(){
               var billId=getCurId(obj);
               zmutil.deleteData(typeKey,billId,function(obj){
                   location.reload();
               });
              });
          }
ManageVue({
  data() {
    return {
			
    }

  },


						mounted(){
							
			

			

						}
						,
				



		methods: {
    
  }
});

    </script>
");
            });
WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">


                        <el-button type=""primary"" class=""do-add"" onclick=""doAdd()"">
                        ");
// Labels come from Lang.GetString with the CultureTag read at the top of the method. Write encodes
// the result.
Write(Lang.GetString(CultureTag, "_Add_New"));
WriteLiteral(@"
                        </el-button>
                   </el-button-group>
  </el-col>
</el-row>
<div class=""row wrapper wrapper-content"">  
    <div  class=""ibox-content form-horizontal"">
    <div class=""table-responsive"">
    <table  class=""table table-bordered table-hover"" border=""0"" cellpadding=""2"" cellspacing=""1"">
  <tr>
           
 <td style=""width:15% "">
				");
           Write(Lang.GetString(CultureTag, "_Operate"));

#line default
#line hidden
WriteLiteral(@"
			</td> 
 <td style=""width:20% "">
				");
           Write(Lang.GetString(CultureTag, "_Name"));

#line default
#line hidden
WriteLiteral(@"
			</td> 
 <td style=""width:10% "">
				");
           Write(Lang.GetString(CultureTag, "_Update_Time"));

#line default
#line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
          
        // Only null is tested here. A non-null empty list skips both the rows and the message.
        if (listData != null)
        {
            foreach (var dt in listData)
            {

#line default
#line hidden
WriteLiteral("                    <tr");
            // The sno attribute holds dt.SNO, which getCurId reads when a row link is clicked.
            BeginWriteAttribute("sno", " sno=\'", 2869, "\'", 2888, 1);
WriteAttributeValue("", 2875, dt.SNO, 2875, 13, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                                ");
                           Write(Lang.GetString(CultureTag, "_View"));

#line default
#line hidden
            WriteLiteral(@"
                            </a>
                            | <a href=""javascript:void(0)"" onclick=""doUpdate(this)"">
                                ");
                           Write(Lang.GetString(CultureTag, "_Edit"));

#line default
#line hidden
            WriteLiteral(@"
                            </a>
                            | <a href=""javascript:void(0)"" onclick=""doDelete(this)"">
                                ");
                           Write(Lang.GetString(CultureTag, "_Delete"));

#line default
#line hidden
            WriteLiteral(@"
                            </a>
			</td> 
 <td>
				");
           Write(System.Web.HttpUtility.HtmlEncode(dt.Name));

#line default
#line hidden
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
           Write(dt.EDT);

#line default
#line hidden
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
            }
        }
        else
        {

#line default
#line hidden
            // The message row spans every column through colspan 20. sbrMsg goes through Write and
            // is encoded.
            WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
                   Write(sbrMsg);

#line default
#line hidden
            WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
        }
        

#line default
#line hidden
            WriteLiteral(@"
</table>
    </div>
       </div>
    
    </div>
");
        }
        #line default
        /// <summary>
        /// These properties are set through RazorInject before ExecuteAsync runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
