/*
 * Renders the detail form for one monitored request. It takes the DataRow, the posted body, the
 * response body and a display-formatted time from ViewData. What appears depends on row["method"].
 * IMAGE rows hide the URL and show a screenshot fetched from /ConfigTime/MonitorImage.aspx, keyed
 * by code and raw dtime. POST rows add the posted content. Every other row shows the response. Two
 * cancel buttons, at the top and the bottom, both call doCancel, which returns to Monitor.aspx.
 * Without a row, only the buttons and an empty form are written.
 */
namespace QuanoTec.StartViews
{
    #line 1 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
 using System.Data

    
;

#line default
#line hidden
#line 4 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
 using System.Web;

#line default
#line hidden

    public class Monitor_MonitorDetail : RazorViewBase<object>
    {
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {

// row is null when the key is missing or holds something other than a DataRow; the whole field
// block below is then skipped.
var row = ViewData["row"] as DataRow;
#line default
#line hidden
#line 7 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
ViewData["Title"] = "请求监控详情";

#line default
#line hidden

#line 8 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
ViewData["MenuKey"] = "Monitor";

#line default
#line hidden

#line 9 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
Layout = "../Shared/_Manage.cshtml";

#line default
#line hidden

#line 10 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
  
var CurPageCulture = ViewData["CultureTag"] as string;     

// Holds the posted request body. It is written only for rows whose method is exactly POST.
var queryString= ViewData["postContent"] as string;
// The response text, shown for every row whose method is not IMAGE.
var resString= ViewData["resContent"] as string;
// The display-formatted time is shown on the page. The raw row["dtime"] is still used to build the
// screenshot URL.
var rowdtime= ViewData["rowdtime"] as string;

#line default
#line hidden
WriteLiteral("\r\n");

#line 15 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
// formData starts as an empty object bound to the el-form model, and no input binds to it, so the
// form is read-only. doCancel is the only method defined.
DefineSection("Scripts",async () => {
WriteLiteral("\r\n\r\n\t\t\t\r\n\t\t    \r\n\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n" +
"    <script type=\"text/javascript\">\r\nManageVue({\r\n  data() {\r\n    return {\r\n\r\n" +
"\t\t formData:{},\r\n         typeKey:\"SysMonitor\"\r\n    }\r\n\r\n  },\r\n\r\n\r\n" +
"\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n" +
"\t\tmethods: {\r\n    \r\n\t\tdoCancel:function(){\r\n\t\t\t\tvar that=this;\r\n" +
"            location.href=\"Monitor.aspx\";\r\n        }\r\n\r\n  }\r\n});\r\n\r\n    </script>\r\n");
}
);

WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

                   </el-button-group>
  </el-col>
</el-row>

<div class=""zm-form-wrapper"">
              
    <el-form ref=""formData"" :model=""formData""  label-width=""120px""  class=""zm-form"">


");

            
            #line 62 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
     // Everything up to the matching closing brace depends on this null check.
     if(row!=null){

#line default
#line hidden
// Fixed labels are used; unlike the list page, no localized strings appear here.
WriteLiteral("<el-form-item class=\"form-group\"      label=\"标识\"  prop=\"Name\">\r\n\r\n<span>");

            
            #line 64 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
     Write(row["code"]);

#line default
#line hidden
WriteLiteral("</span>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"方法\"  prop=\"D" +
"isplayName\">\r\n\r\n<span>");

            
            #line 68 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
     Write(row["method"]);

#line default
#line hidden
WriteLiteral("</span>\r\n\r\n</el-form-item>\r\n");

            
            #line 70 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
 // The comparison is case-sensitive and exact. A DBNull method gives an empty string from
 // ToString, so such a row counts as non-IMAGE: its URL is shown and, further down, its response.
 if(row["method"].ToString()!="IMAGE")
{

#line default
#line hidden
WriteLiteral(@"                <el-form-item class=""form-group"" label=""url:"" prop=""url"">
                    <span>");

            
            #line 72 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
                     Write(row["url"]);

#line default
#line hidden
WriteLiteral("</span>\r\n                </el-form-item>\r\n");

            
            #line 74 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
}

#line default
#line hidden
// Shows rowdtime from ViewData rather than the row's own dtime column.
WriteLiteral("<el-form-item class=\"form-group\"      label=\"时间\"  prop=\"dtime\">\r\n\r\n<span>");

            
            #line 76 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
     Write(rowdtime);

#line default
#line hidden
WriteLiteral("</span>\r\n\r\n</el-form-item>\r\n");

WriteLiteral("<el-form-item class=\"form-group\"      label=\"参数\"  prop=\"query\">\r\n\r\n<span>");

            
            #line 80 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
     Write(row["query"]);

#line default
#line hidden
WriteLiteral("</span>\r\n\r\n</el-form-item>\r\n");

            
            #line 82 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
     // The same method test as above, reversed. IMAGE rows get the screenshot, and every other row
     // goes to the else branch for the POST body and the response.
     if(row["method"].ToString()=="IMAGE"){

#line default
#line hidden
WriteLiteral("                <el-form-item class=\"form-group\"      label=\"截图:\"  prop=\"image\">\r\n     " +
"           </el-form-item>\r\n                <img");

// The src value is assembled from four parts: the fixed path, row["code"], the literal "&dtime="
// and row["dtime"]. A code of A1 gives /ConfigTime/MonitorImage.aspx?code=A1&dtime= followed by
// the dtime value.
BeginWriteAttribute("src", " src=\'", 2243, "\'", 2316, 4);
WriteAttributeValue("", 2249, "/ConfigTime/MonitorImage.aspx?code=", 2249, 35, true);
            
            #line 85 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
WriteAttributeValue("", 2284, row["code"], 2284, 12, false);
            
            #line default
#line hidden
WriteAttributeValue("", 2296, "&dtime=", 2296, 7, true);
            
            #line 85 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
WriteAttributeValue("", 2303, row["dtime"], 2303, 13, false);
            
            #line default
#line hidden
EndWriteAttribute();

WriteLiteral(" alt=\"截图\"/>\r\n");

            
            #line 86 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
    }else{
            // Nested inside the non-IMAGE branch, so only POST shows the posted body. GET and any
            // other methods show just the response.
            if(row["method"].ToString()=="POST")
            {

#line default
#line hidden
WriteLiteral("                        <el-form-item class=\"form-group\" label=\"提交\"  prop=\"postContent\">" +
"\r\n                            <span>");

            
            #line 89 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
                             Write(queryString);

#line default
#line hidden
WriteLiteral("</span>\r\n                        </el-form-item>\r\n");

            
            #line 91 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
            }

#line default
#line hidden
// Written for every non-IMAGE row, whatever its method.
WriteLiteral("                <el-form-item class=\"form-group\"      label=\"响应\"  prop=\"resContent\">\r\n   " +
"                <span>");

            
            #line 93 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
                    Write(resString);

#line default
#line hidden
WriteLiteral("</span>\r\n                </el-form-item>\r\n");

            
            #line 95 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
    }

#line default
#line hidden

            
            #line 97 "..\..\..\MyHierarchy\WebViews\Monitor\MonitorDetail.cshtml"
     }

#line default
#line hidden
// Repeats the cancel button centred below the form; it calls the same doCancel as the top one.
WriteLiteral("\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-" +
"button-group class=\"zm-button-list zm-button-list-center\">\r\n                   <el-butt" +
"on   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n             " +
"       </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");

        }
    }
}
#pragma warning restore 1591
