/*
 * Renders a management page that lists connector records. ExecuteAsync reads a culture tag, a
 * record list and a fallback message from ViewData, then sets the title, menu key and layout. It
 * registers a "Scripts" section of client-side helpers and writes a toolbar and a table. Each
 * table row carries its record's SNO in a sno attribute, which the script reads back from the
 * clicked link to build edit and delete actions. Localized labels come from Lang.GetString keyed
 * by the culture tag, and a null list produces a single message row instead.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line hidden
    using System.Collections.Generic;
    using System.Text;
    using System.Threading.Tasks;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Resources;
    using QuanoTec.Toolkit;
    
    #line default
    #line hidden

    
    #line 2 "StartCode/FG14/SetConnector/SetConnector.cshtml"
    /// <summary>
    /// The model type is object, so all page data arrives through ViewData rather than a typed
    /// model.
    /// </summary>
    public class SetConnector_SetConnector : RazorViewBase<object>

    #line default
    #line hidden
    {
#line hidden

        #line 10 "StartCode/FG14/SetConnector/SetConnector.cshtml"

        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "连接器";
            ViewData["MenuKey"] = "SetConnector";
            Layout = "../Shared/_Manage.cshtml";
            // The "as" casts yield null instead of throwing when a key is absent or holds another
            // type; a null listData sends rendering to the message branch below.
            string cultureTag = ViewData["CultureTag"] as string;
            List<SysSetConnector> listData = ViewData["listData"] as List<SysSetConnector>;
            string sbrMsg = ViewData["sbrMsg"] as string;
            // The delegate passed here is stored as the "Scripts" section, and its content is
            // written wherever the layout renders that section, not at this point in the body.
            DefineSection("Scripts",async ()=>{
        
        #line default
        #line hidden

        // getCurId climbs two parents from the clicked link, the td and then the tr, to read sno,
        // so each link must sit directly inside a cell of a row that carries sno. doEdit puts
        // edtype (add, detail or update) and the id into the edit URL, and doAdd passes an empty
        // id. doDelete asks for confirmation, sends typeKey and the id to zmutil.deleteData, and
        // reloads the page once the callback runs.
        WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysSetConnector\";\r\n\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr(\'sno\');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"SetConnectorEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n            doEdit(\"\",\"add\");\r\n        }\r\n        function doOpen() {\r\n            location.href = \"SetConnectorOpen.aspx\";\r\n        }\r\n        \r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");

        #line 104 "StartCode/FG14/SetConnector/SetConnector.cshtml"
        // Ends the section delegate; the page body continues below.
        return;
            });
        
        #line default
        #line hidden
// The add button calls doAdd from the Scripts section, and the next button navigates to the open
// page through doOpen.
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");

            
            #line 5 "StartCode/FG14/SetConnector/SetConnector.cshtml"
                   Write(Lang.GetString(cultureTag, "_Add_New"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </el-button>\r\n\r\n            <el-button type=\"default\" class=\"do-add\" onclick=\"doOpen()\">\r\n                开通\r\n            </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n                        <td style=\"width:20% \">\r\n\t\t\t\t");

            
            #line 40 "StartCode/FG14/SetConnector/SetConnector.cshtml"
           Write(Lang.GetString(cultureTag,"_Operate"));

            
            #line default
            #line hidden
// Header widths of 20, 15, 20, 30 and 15 percent total 100 across five columns, and each row below
// fills the same five cells.
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n                        标识code\r\n\t\t\t</td> " +
"\r\n <td style=\"width:20% \">\r\n\t\t\t\t标题\r\n\t\t\t</td> \r\n <td style=\"width:30% \">\r\n               " +
"         备注\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");

            
            #line 56 "StartCode/FG14/SetConnector/SetConnector.cshtml"
           Write(Lang.GetString(cultureTag, "_Update_Time"));

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n\r\n        </tr>\r\n");

            
            #line 63 "StartCode/FG14/SetConnector/SetConnector.cshtml"
         // Only null is checked here. An empty list still takes this branch, so the table shows
         // just its header and sbrMsg is not displayed.
         if(listData != null) {

            
            #line default
            #line hidden
            
            #line 64 "StartCode/FG14/SetConnector/SetConnector.cshtml"
                    // Each record becomes one row, in list order.
                    foreach(SysSetConnector BD in listData) {

            
            #line default
            #line hidden
WriteLiteral("                    <tr");

            // Opens the sno attribute with a single value part. getCurId depends on this attribute
            // to find the record a link belongs to.
            BeginWriteAttribute("sno", " sno=\'", 3055, "\'", 3074, 1);

            
            #line 65 "StartCode/FG14/SetConnector/SetConnector.cshtml"
// The row's sno value is the record's SNO, which is the id passed to the edit and delete actions.
WriteAttributeValue("", 3061, BD.SNO, 3061, 13, false);

            
            #line default
            #line hidden
            EndWriteAttribute();
WriteLiteral(">\r\n                     <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doUpdate(th" +
"is)\">\r\n                            ");

            
            #line 68 "StartCode/FG14/SetConnector/SetConnector.cshtml"
                       // The edit link passes itself to doUpdate, which resolves the row id and
                       // opens the update form.
                       Write(Lang.GetString(cultureTag, "_Edit"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </a>\r\n                        | <a href=\"javascript:vo" +
"id(0)\" onclick=\"doDelete(this)\">\r\n                            ");

            
            #line 71 "StartCode/FG14/SetConnector/SetConnector.cshtml"
                       // The delete link goes through doDelete, so nothing is removed until the
                       // user confirms.
                       Write(Lang.GetString(cultureTag, "_Delete"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

            
            #line 74 "StartCode/FG14/SetConnector/SetConnector.cshtml"
           // Name, Alias, Remark and EDT fill the four data columns in the same order as the
           // header after the operate column.
           Write(BD.Name);

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n                                    ");

            
            #line 76 "StartCode/FG14/SetConnector/SetConnector.cshtml"
                               Write(BD.Alias);

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n                                    ");

            
            #line 78 "StartCode/FG14/SetConnector/SetConnector.cshtml"
                               Write(BD.Remark);

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

            
            #line 80 "StartCode/FG14/SetConnector/SetConnector.cshtml"
           // EDT is written as is, without an explicit format.
           Write(BD.EDT);

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");

            
            #line 84 "StartCode/FG14/SetConnector/SetConnector.cshtml"
                    }

            
            #line default
            #line hidden
            
            #line 85 "StartCode/FG14/SetConnector/SetConnector.cshtml"
        } else {

            
            #line default
            #line hidden
// A colspan of 20 is larger than the five header columns, so the message cell stretches across the
// whole row.
WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");

            
            #line 88 "StartCode/FG14/SetConnector/SetConnector.cshtml"
                   Write(sbrMsg);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </td>\r\n\r\n                </tr>\r\n");

            
            #line 93 "StartCode/FG14/SetConnector/SetConnector.cshtml"
        }

            
            #line default
            #line hidden
// Closes the table and its wrapper divs, and this runs after either branch.
WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");

        }
    }
}
#pragma warning restore 1591
