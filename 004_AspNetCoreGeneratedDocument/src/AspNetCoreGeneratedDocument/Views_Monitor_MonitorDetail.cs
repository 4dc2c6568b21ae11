/*
 * Renders the detail page for one monitored request from a DataRow plus ready-made strings for the
 * time, posted body and response, all taken from ViewData. The fields shown depend on
 * row["method"]. IMAGE rows show a screenshot loaded from MonitorImage.aspx in place of the url
 * and response. POST rows add the posted content, and other methods show url, query and response.
 * Cancel buttons above and below the form run doCancel, which returns to Monitor.aspx.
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
    
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Monitor/MonitorDetail.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Monitor_MonitorDetail : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
// A missing entry or a value of another type leaves row null, which skips every field and leaves
// an empty form between the two button rows.
DataRow row = ViewData["row"] as DataRow;
 
    ViewData["Title"]="请求监控详情";
    ViewData["MenuKey"]="Monitor";
      
    Layout="../Shared/_Manage.cshtml";
    var CultureTag=ViewData["CultureTag"] as string;
    var postContent=ViewData["postContent"] as string;
    var resContent=ViewData["resContent"] as string;
    // rowdtime is a display string; the screenshot URL below uses the raw row["dtime"] instead, so
    // the two can differ in format.
    var rowdtime=ViewData["rowdtime"] as string;

            WriteLiteral("\r\n");

            // formData stays an empty object. Field values are printed by the server as spans, not
            // bound inputs, so nothing in formData reflects them.
            DefineSection("Scripts", async() => {
                WriteLiteral(@"

			
		    



		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">
ManageVue({
  data() {
    return {

		 formData:{},
         typeKey:""SysMonitor""
    }

  },


						mounted(){
							

		var that=this;
			
						}
						,
				



		methods: {
    
		doCancel:function(){
				var that=this;
            location.href=""Monitor.aspx"";
        }

  }
});

    </script>
");
            }
            );
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n<div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n\r\n");

 if(row!=null)
{

                WriteLiteral("<el-form-item class=\"form-group\"      label=\"标识\"  prop=\"Name\">\r\n\r\n<span>");

Write(row["code"]);

                WriteLiteral("</span>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"方法\"  prop=\"DisplayName\">\r\n\r\n<span>");

Write(row["method"]);

                WriteLiteral("</span>\r\n\r\n</el-form-item>\r\n");

// An empty DataRow field holds DBNull, whose ToString() is an empty string. A row with no method
// is therefore treated as non-IMAGE and non-POST.
if(row["method"].ToString()!="IMAGE")
                {
                    
                WriteLiteral("                <el-form-item class=\"form-group\" label=\"url:\" prop=\"url\">\r\n                    <sp" +
"an>");

Write(row["url"]);

                WriteLiteral("</span>\r\n                </el-form-item>\r\n");

                }

                WriteLiteral("<el-form-item class=\"form-group\"      label=\"时间\"  prop=\"dtime\">\r\n\r\n<span>");

// Uses the preformatted rowdtime rather than row["dtime"].
Write(rowdtime);

                WriteLiteral("</span>\r\n\r\n</el-form-item>\r\n");

                WriteLiteral("<el-form-item class=\"form-group\"      label=\"参数\"  prop=\"query\">\r\n\r\n<span>");

Write(row["query"]);

                WriteLiteral("</span>\r\n\r\n</el-form-item>\r\n");

// Example: method IMAGE shows code, method, time, query and the image. GET shows code, method,
// url, time, query and response. POST additionally shows the submitted content before the
// response.
if(row["method"].ToString()=="IMAGE")
                {
                    
                WriteLiteral("                <el-form-item class=\"form-group\"      label=\"截图:\"  prop=\"image\">\r\n                " +
"</el-form-item>\r\n                <img");

                // Four value parts build the src: two literal pieces written as-is, plus the code
                // and dtime values, which are HTML-encoded. Together they give
                // /ConfigTime/MonitorImage.aspx?code=<code>&dtime=<dtime>.
                BeginWriteAttribute("src", " src='", 2243, "'", 2316, 4);
                WriteAttributeValue("", 2249, "/ConfigTime/MonitorImage.aspx?code=", 2249, 35, true);
                WriteAttributeValue("", 2284, row["code"], 2284, 12, false);
                WriteAttributeValue("", 2296, "&dtime=", 2296, 7, true);
                WriteAttributeValue("", 2303, row["dtime"], 2303, 13, false);
                EndWriteAttribute();

                WriteLiteral(" alt=\"截图\"/>\r\n");

                }else
                {
                    // postContent is shown only for POST; for other non-IMAGE methods it is
                    // ignored even when ViewData holds it.
                    if(row["method"].ToString()=="POST"){
                        
                WriteLiteral("                        <el-form-item class=\"form-group\" label=\"提交\"  prop=\"p" +
"ostContent\">\r\n                            <span>");

Write(postContent);

                WriteLiteral("</span>\r\n                        </el-form-item>\r\n");

                        
                    }
                    
                // The response block appears for every non-IMAGE method, including POST, after any
                // submitted content.
                WriteLiteral("                <el-form-item class=\"form-group\"      label=\"响应\"  prop=\"resContent\">" +
"\r\n                   <span>");

Write(resContent);

                WriteLiteral("</span>\r\n                </el-form-item>\r\n");

                }
                
}

            // Closes the form and repeats the cancel button centred below it, wired to the same
            // doCancel.
            WriteLiteral(@"
    </el-form>
    
    </div>

 <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

    </el-button-group>
  </el-col>
</el-row>
");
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
