/*
 * Renders the request-monitoring list page from four inputs: a culture tag, a DataTable of logged
 * requests and a status message from ViewData, plus the global AppEnvironment.CurRequestMonitor
 * flag. The flag picks one of two warning banners. The close button of either banner runs
 * doSysGlobalEdit, which navigates to SysGlobalEdit.aspx. Each DataRow becomes a table row whose
 * sno attribute carries the record id; the Scripts section's getCurId reads that id back so the
 * detail link can open MonitorDetail.aspx for it. When no table is supplied, one full-width row
 * shows the status message instead.
 */
namespace QuanoTec.StartViews
{
    #line 1 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
 using QuanoTec.Sys.Resources;

#line default
#line hidden
#line 2 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
 using QuanoTec.Sys.Global;

#line default
#line hidden

    /// <summary>
    /// Uses object as its model type and never reads a model; every input arrives through ViewData
    /// or AppEnvironment.
    /// </summary>
    public class Monitor_Monitor : RazorViewBase<object>
    {
        /// <summary>
        /// Writes markup strictly in document order: settings, Scripts section, banner, header row,
        /// data rows or message row, closing tags.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            #line 4 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
  

// The as-cast yields null when the key is missing or not a string. This value is only passed to
// Lang.GetString for the serial-number header.
var CurPageCulture = ViewData["CultureTag"] as string;

#line default
#line hidden
#line 7 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
ViewData["Title"] = "请求监控";

#line default
#line hidden

#line 8 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
// Uses the same MenuKey value as the detail page, so both pages set the same key.
ViewData["MenuKey"] = "Monitor";

#line default
#line hidden

#line 9 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
Layout = "../Shared/_Manage.cshtml";

#line default
#line hidden

            
            #line 11 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
  

                // dtlist is null when the entry is missing or is not a DataTable, and then the
                // message row is rendered. An empty DataTable is not null, so it produces the
                // header row alone, with no message.
                var dtlist = ViewData["listData"] as System.Data.DataTable;
                // Read once at render time. It decides only which banner text appears; the table
                // renders either way.
                var enable = AppEnvironment.CurRequestMonitor;

                var sbrmsg = ViewData["sbrMsg"] as string;

#line default
#line hidden

            
            #line 17 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
// getCurId climbs two parents from the clicked link (anchor, then cell, then row) to reach the
// tr's sno attribute. The detail link must therefore stay directly inside a td of its row, or the
// id comes back undefined.
DefineSection("Scripts",async () => {
WriteLiteral("\r\n    <style type=\"text/css\">\r\n        .error\r\n        {\r\n            background-color:#ff0;\r\n" +
"            color:#000;\r\n        }\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n" +
"               function getCurId(obj) {\r\n            return $(obj).parent().parent().attr('sno');\r\n        };\r\n" +
"      function doDetail(obj){\r\n              var billId=getCurId(obj);\r\n" +
"              location.href=\"MonitorDetail.aspx?id=\"+billId;\r\n        }\r\n\r\n" +
"  ManageVue({\r\n  data() {\r\n    return {\t\t\r\n    }\r\n  },\r\nmounted(){\r\n},\r\nmethods: {\r\n" +
"     doSysGlobalEdit: function() {\r\n              location.href=\"SysGlobalEdit.aspx\";\r\n            }\r\n" +
"  }\r\n});\r\n    </script>\r\n");
}
);

WriteLiteral("\r\n<div class=\"row wrapper wrapper-content\">  \r\n");

            
            #line 68 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
     // Both branches wire v-on:close to doSysGlobalEdit, so the alert's close text acts as a link
     // to the settings page that turns monitoring on or off.
     if(enable){

#line default
#line hidden
WriteLiteral(@"          <div style=""margin-top:20px; margin-bottom:20px;"" class=""ibox-content form-horizontal"">
               <el-alert
                title=""当前请求监控已经开启，开启请求监控会有少许性能浪费，在不需要的时候可以关闭""
                type=""warning""
                close-text=""去关闭""   
                v-on:close=""doSysGlobalEdit"">
              </el-alert>
            </div>
");

            
            #line 77 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
    }else{

#line default
#line hidden
WriteLiteral("            <div style=\"margin-top:20px; margin-bottom:20px;\" class=\"ibox-content form-h" +
"orizontal\">\r\n               <el-alert\r\n                title=\"您尚未开通请求监控功能，下表的数据只有在请求监控功能开启以后才会采集。\"\r\n                type=\"w" +
"arning\"\r\n                close-text=\"去开启\"   \r\n                v-on:close=\"doSysGlobalEdit\">\r\n " +
"             </el-alert>\r\n            </div>\r\n");

            
            #line 86 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
    }

#line default
#line hidden
WriteLiteral(@"    <div  class=""ibox-content form-horizontal"">
    <div class=""table-responsive"">
    <table  class=""table table-bordered table-hover"" border=""0"" cellpadding=""2"" cellspacing=""1"">
                <tr class=""R_Grid_Head"">
                    <td style=""width: 5%"">
                        ");

            
            #line 92 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
                   // Only the serial-number header is localized; the other header texts are fixed
                   // literals.
                   Write(Lang.GetString(CurPageCulture, "_SN"));

#line default
#line hidden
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

            
            #line 121 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
                  // sno is a display counter starting at 1 and is independent of the stored id.
                  // For example, the third row shows 3 while its sno attribute holds whatever that
                  // row's "sno" column contains.
                  int sno = 0;
                   
                    if (dtlist != null)
                    {
                        // Rows are written in the DataTable's own order; this view applies no
                        // sorting or paging.
                        foreach (System.Data.DataRow dtrow in dtlist.Rows)
                        {
                            sno++;

#line default
#line hidden

WriteLiteral("                            <tr");

// Puts the row's "sno" column into the tr attribute. This is the value doDetail sends as
// MonitorDetail.aspx?id=.
BeginWriteAttribute("sno", "  sno=\'", 3083, "\'", 3101, 1);
            
            #line 128 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
// Indexing a DataRow by a column name it lacks throws ArgumentException. The table must therefore
// carry sno, dtime, code, method and query columns.
WriteAttributeValue("", 3090, dtrow["sno"], 3090, 11, false);
            
            #line default
#line hidden
EndWriteAttribute();

WriteLiteral(">\r\n                                <td class=\"t_c\">\r\n                                    ");

            
            #line 130 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
                               Write(sno);

#line default
#line hidden
// The detail link uses onclick rather than an href, so navigation happens only through doDetail
// and the row's sno attribute.
WriteLiteral(@"
                                </td>
                                <td>
                                <a href=""javascript:void(0)"" onclick=""doDetail(this)"">详情</a>
                                </td>
                                <td>
                                    ");

            
            #line 134 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
                               Write(dtrow["dtime"]);

#line default
#line hidden
WriteLiteral(@"
                                </td>
                                <td class=""t_c"">
                                    ");

            
            #line 136 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
                               Write(dtrow["code"]);

#line default
#line hidden
WriteLiteral(@"
                                </td>
                                <td class=""t_c"">
                                    ");

            
            #line 138 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
                               Write(dtrow["method"]);

#line default
#line hidden
WriteLiteral(@"
                                </td>
                                <td class=""t_c"">
                                    ");

            
            #line 140 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
                               // The query value fills the widest column, at 45 percent.
                               Write(dtrow["query"]);

#line default
#line hidden
WriteLiteral(@"
                                </td>
                            </tr>
");

            
            #line 143 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
                        }
                    }
                    else
                    {

#line default
#line hidden
// colspan 20 is more than the six header cells, so the message spans the whole table width.
WriteLiteral("                        <tr>\r\n                            <td colspan=\"20\">\r\n       " +
"                         ");

            
            #line 148 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
                               // sbrmsg may be null here, since the as-cast gives null when the
                               // controller set no message.
                               Write(sbrmsg);

#line default
#line hidden
WriteLiteral("\r\n                            </td>\r\n                        </tr>\r\n");

            
            #line 151 "..\..\..\MyHierarchy\WebViews\Monitor\Monitor.cshtml"
                    }

#line default
#line hidden
// Closes the table and the three wrapper divs opened above.
WriteLiteral("</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n    \r\n\r\n");

        }
    }
}
#pragma warning restore 1591
