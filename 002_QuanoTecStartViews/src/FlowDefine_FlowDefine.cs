/*
 * Lists flow definitions with edit, delete and design links when the flow feature is on, and shows
 * a prompt to enable it when it is off. ViewData supplies the feature flag, the rows, a fallback
 * message and the culture tag used to localise button and header text. The Scripts section defines
 * page-level functions. Row links find their record id by walking from the clicked anchor up to
 * the enclosing tr's sno attribute, so the table markup and getCurId must keep the same nesting.
 * Edits navigate to FlowDefineEdit.aspx, and deletes go through zmutil.deleteData and then reload
 * the page.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuanoTec.Toolkit;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
namespace QuanoTec.StartViews
{
    public class FlowDefine_FlowDefine : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {
    ViewData["Title"] = "流程设计";
    ViewData["MenuKey"] = "FlowDefine";
    Layout = "../Shared/_Manage.cshtml";

    var cultureTag=ViewData["CultureTag"] as string;
    // Unboxing a missing or null entry to bool throws, so the controller must always set hasFlow.
    bool hasFlow=(bool)ViewData["hasFlow"];
    // Anything that is not a List<SysFlowDefine> becomes null here, which makes the table show
    // sbrMsg instead of rows.
    var listData=ViewData["listData"] as List<SysFlowDefine>;
    var sbrMsg=ViewData["sbrMsg"] as string;

 DefineSection("Scripts", async () => {
// getCurId goes parent twice from the anchor (a to td to tr) to read sno. doAdd passes an empty id
// with edtype "add". Detail and update pass the row's id. Delete asks for confirmation first and
// reloads only inside the deleteData callback.
WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n" +
"        var typeKey=\"SysFlowDefine\";\r\n\r\n\r\n        function getCurId(obj) {\r\n" +
"            return $(obj).parent().parent().attr('sno');\r\n        };\r\n" +
"        function doEdit(billId,edtype){\r\n" +
"            location.href=\"FlowDefineEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n" +
"        function doAdd(){\r\n\r\n doEdit(\"\",\"add\");\r\n\r\n           \r\n        }\r\n" +
"          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n" +
"          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n" +
"          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n" +
"               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n" +
"                   location.reload();\r\n               });\r\n              });\r\n          }\r\n" +
"ManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n    }\r\n\r\n  },\r\n\r\n\r\n" +
"\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n                            \r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n" +
"\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n");
// doStartFlow is the handler that the disabled-feature alert's close button calls, and it sends
// the user to Setting.aspx.
WriteLiteral("\t\tmethods: {\r\n            doStartFlow: function() {\r\n              location.href=\"Setting.aspx\";\r\n            }\r\n" +
"  }\r\n});\r\n\r\n    </script>\r\n");
}
                                                                              );

     // Only when the flag is true does the page render the add button and the table. Otherwise it
     // renders the alert in the else branch.
     if (hasFlow) {
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm" +
"-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" class=" +
"\"do-add\" onclick=\"doAdd()\">\r\n                        ");

                   Write(Lang.GetString(cultureTag,"_Add_New"));

WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r" +
"\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  cla" +
"ss=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <tab" +
"le  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspa" +
"cing=\"1\">\r\n  <tr>\r\n           \r\n                        <td style=\"width:20% \">" +
"\r\n\t\t\t\t");

           Write(Lang.GetString(cultureTag,"_Operate"));

WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t名称\r\n\t\t\t</td> \r\n" +
" <td style=\"width:20% \">\r\n\t\t\t\t标识\r\n\t\t\t</td> \r\n" +
" <td style=\"width:30% \">\r\n\t\t\t\t备注\r\n\t\t\t</td> \r\n" +
" <td style=\"width:15% \">\r\n\t\t\t\t");

           Write(Lang.GetString(cultureTag,"_Update_Time"));

WriteLiteral("\r\n\t\t\t</td> \r\n\r\n\r\n        </tr>\r\n");

             // A null list yields one full-width row holding sbrMsg. An empty, non-null list
             // yields only the header row and no message.
             if (listData!=null) {
                 foreach (var item in listData)
                 {
WriteLiteral("                                <tr");

// The sno attribute carries item.SNO, which getCurId reads back for the edit and delete links in
// this row.
BeginWriteAttribute("sno", " sno=\'", 2969, "\'", 2988, 1);

WriteAttributeValue("", 2975, item.SNO, 2975, 13, false);

EndWriteAttribute();
WriteLiteral(">\r\n                                 <td>\r\n                            <a href=\"ja" +
"vascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                 " +
"       ");

                                   Write(Lang.GetString(cultureTag,"_Edit") );

WriteLiteral("\r\n                                    </a>\r\n                                    " +
"| <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                      " +
"                  ");

                                   Write(Lang.GetString(cultureTag,"_Delete") );

WriteLiteral("\r\n                                    </a>\r\n                               " +
"      | <a target=\"_blank\"");

// Opens the designer in a new tab, with ft=wf and the row's SNO as the id in the query string.
BeginWriteAttribute("href", " href=\"", 3594, "\"", 3651, 2);

WriteAttributeValue("", 3601, "/ConfigTime/FlowDesign.aspx?ft=wf&id=", 3601, 37, true);

WriteAttributeValue("", 3638, item.SNO, 3638, 13, false);

EndWriteAttribute();
WriteLiteral(">设计流程</a>\r\n                        </td> \r\n             <td>\r\n           " +
"                 ");

                           // Cells follow the header order, so Alias fills the first text column
                           // and Name the second.
                           Write(item.Alias);

WriteLiteral("\r\n                        </td> \r\n             <td>\r\n                   " +
"         ");

                           Write(item.Name);

WriteLiteral("\r\n                        </td> \r\n             <td>\r\n             ");

        Write(item.Remark);

WriteLiteral("\r\n                        </td> \r\n             <td>\r\n                   " +
"         ");

                           // item.EDT fills the column headed by the localised _Update_Time text.
                           Write(item.EDT);

WriteLiteral("\r\n                        </td> \r\n\r\n                                </tr>\r\n");

                 }
               } else
{
// colspan is set wide enough to cover all five columns of the table.
WriteLiteral("                            <tr>\r\n                                <td colspan=\"20" +
"\">\r\n                                    ");

                               Write(sbrMsg);

WriteLiteral("\r\n                                </td>\r\n\r\n                            </tr>\r" +
"\n");

                       }

WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");

   } else{

// The alert's close button, labelled by close-text, runs doStartFlow through v-on:close instead of
// just hiding the alert.
WriteLiteral("    <div class=\"row wrapper wrapper-content\">  \r\n" +
"    <div style=\"margin-top:100px;\" class=\"ibox-content form-horizontal\">\r\n" +
"       <el-alert\r\n    title=\"您尚未开通工作流功能，请到系统管理-角色终端-添加功能开通\"\r\n" +
"    type=\"warning\"\r\n    close-text=\"去开通\"   \r\n    v-on:close=\"doStartFlow\">\r\n" +
"  </el-alert>\r\n        \r\n    </div>\r\n    </div>\r\n");

     }

        }
    }
}
