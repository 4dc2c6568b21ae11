/*
 * Renders the report list page inside the _Manage layout. It reads a culture tag, a list of
 * SysReportMain records and a fallback message from ViewData. It then registers a Scripts section
 * holding the page's JavaScript, and writes an add button and a table with one row per record.
 * Each row stores its record's SNO in an sno attribute. The script's getCurId climbs from a
 * clicked link to that row to learn which record to view, edit, delete, copy or configure. When
 * the list is missing, one row shows the message instead.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using global::System.Collections.Generic;
    using global::QuanoTec.Sys.Resources;
    using global::QuanoTec.Sys.Model;
    using global::QuanoTec.Sys.GenCode;
    
    /// <summary>
    /// The Identifier metadata ties this class to the /Views/Report/Report.cshtml path. The second
    /// attribute makes a hot reload edit produce a new type rather than patch this one in place.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Report/Report.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Report_Report : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        public Views_Report_Report()
        {
        }
        /// <summary>
        /// Runs once per render. It sets the title, menu key and layout, reads ViewData, registers
        /// the Scripts section, then writes the markup in page order. Every ViewData read uses an
        /// as-cast, so a missing key or a value of another type yields null instead of throwing.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "报表";

            ViewData["MenuKey"] = "Report";
            // The layout is a relative path. It must render the Scripts section defined below, or
            // ASP.NET Core fails the render with an unrendered-section error.
            Layout = "../Shared/_Manage.cshtml";
string CultureTag = ViewData["CultureTag"] as string;
            
 

#line default
#line hidden
 
    // A null list, from a missing key or a different type, sends the table to the message branch.
    // An empty but non-null list renders only the header row, with no message.
    var listData = ViewData["listData"] as List<SysReportMain>;
    var sbrMsg = ViewData["sbrMsg"] as string;

#line default
#line hidden
WriteLiteral("\r\n");



            // The lambda is only registered here and runs when the layout renders the section. Its
            // output therefore lands where the layout places the section, not at this point in the
            // body.
            DefineSection("Scripts", async() => {
// getCurId reads sno from the link's grandparent, so every action link must stay a direct child of
// a td inside the row's tr. For example, Edit in a row with sno 42 gives billId 42 and navigates
// to ReportEdit.aspx?edtype=update&id=42, while doAdd passes an empty id with edtype add. doCopy
// takes the dialog result, sets SNO to the row id and Alias to the returned Remark, and posts it
// as copyReportData. The delete and copy callbacks reload the page.
WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysReportMain"";


        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""ReportEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

 doEdit("""",""add"");

           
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

			  function doCopy(obj) {
                var billId = getCurId(obj);
                zmutil.showCopyWin(function (retdata) {
                    var data = retdata;
                    data[""SNO""] = billId;
                    data[""Alias""] = retdata[""Remark""];
                    zmutil.postJson(typeKey, ""copyReportData"", { }, data, function (obj) {
                        location.reload();
                    });
                });
            }



        //字段
        function doReportField(obj) {
            var billId = getCurId(obj);
            location.href = ""ReportField.aspx?pid="" + billId;
        }
        //分组
        function doReportGroupBy(obj) {
            var billId = getCurId(obj);
            location.href = ""ReportGroupBy.aspx?pid="" + billId;
        }
            //打印
        function doPrint(obj) {
            var billId = getCurId(obj);
            location.href = ""Print.aspx?ptype=report&pid="" + billId;
        }
        //嵌套
        function doReportNested(obj) {
            var billId = getCurId(obj);
            location.href = ""ReportNested.aspx?pid="" + billId;
        }
        //图表
        function doReportChart(obj) {
            var billId = getCurId(obj);
            location.href = ""ReportChart.aspx?pid="" + billId;
        }
        //按钮
        function doOperate(obj) {
            var billId = getCurId(obj);
            location.href = ""Operate.aspx?ptype=report&pid="" + billId;
        }
        //条件
        function doSetCondition(obj) {
            var billId = getCurId(obj);
            location.href = ""SetCondition.aspx?ptype=report&pid="" + billId;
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
// Button and header labels come from Lang.GetString keyed by CultureTag. Write HTML-encodes that
// text, while WriteLiteral emits markup unchanged.
WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">


                        <el-button type=""primary"" class=""do-add"" onclick=""doAdd()"">
                        ");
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
 <td style=""width:15% "">
				");
           Write(Lang.GetString(CultureTag, "_Name"));

#line default
#line hidden
WriteLiteral(@"
			</td> 
 <td style=""width:20% "">
				标题
			</td> 
 <td style=""width:15% "">
				");
           Write(Lang.GetString(CultureTag, "_Update_Time"));

#line default
#line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
          
        // This check only tests for null, choosing between data rows and the single message row;
        // it does not test for an empty list.
        if (listData != null)
        {
            foreach (var dt in listData)
            {

#line default
#line hidden
WriteLiteral("                    <tr");
            // getCurId reads this sno value, so every action link in the row resolves to dt.SNO.
            BeginWriteAttribute("sno", " sno=\'", 4472, "\'", 4491, 1);
WriteAttributeValue("", 4478, dt.SNO, 4478, 13, false);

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
                            | <a href=""javascript:void(0)"" onclick=""doCopy(this)"">
                                ");
                           Write(Lang.GetString(CultureTag, "_Copy"));

#line default
#line hidden
            WriteLiteral(@"
                            </a>
                            |<a href=""javascript:void(0)"" onclick=""doOperate(this)"">按钮</a>
                            | <a href=""javascript:void(0)"" onclick=""doSetCondition(this)"">条件</a>
                             | <a href=""javascript:void(0)"" onclick=""doPrint(this)"">
                                打印
                            </a>
                                    | <a");
            // The design link is "/" followed by ZmNameSpace.JoinNotEmpty over the app code,
            // category code, report name and the fixed segment report, with ".html" appended. It
            // opens in a new tab.
            BeginWriteAttribute("href", " href=\'", 5817, "\'", 5965, 2);
            WriteAttributeValue("", 5824, "/", 5824, 1, true);
WriteAttributeValue("", 5825, ZmNameSpace.JoinNotEmpty("/", new string[]{dt.AppCodeIgnoreName, dt.CategoryCodeIgnoreName, dt.Name, "report"})+".html", 5825, 140, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" target=\"_blank\">设计</a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
           // Name, alias and edit time go through Write, so their text is HTML-encoded on output.
           Write(dt.Name);

#line default
#line hidden
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
           Write(dt.Alias);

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
            // A colspan of 20 spans well past the four header columns, so the message fills the
            // whole row. sbrMsg is encoded like other Write output.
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
        /// The framework fills these RazorInject properties after construction and before
        /// ExecuteAsync runs. The private setters keep page code from replacing them.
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
