/*
 * Lists the dependency records of one parent item, given by pid and ptype in ViewData, as a table
 * with edit and delete links on each row. The ptype value chooses a label and the name of the
 * parent's edit page, which the script uses to link back to the parent's detail view. The Scripts
 * section embeds pid and ptype as JavaScript strings, defines navigation functions that build
 * SetDependencyEdit.aspx URLs, and sets showCreateBtn for the Add button. Each row stores its
 * record's SNO in a sno attribute, which the row links read back to learn which record to view,
 * update or delete.
 */
namespace QuanoTec.StartViews
{
	using QuanoTec.Util;
	using System.Collections.Generic;
	using System.Text;
	using System.Text.Encodings.Web;
	using System.Web;
	using QuanoTec.Sys.Model;
	using QuanoTec.Sys.Resources;


	public class SetDependency_SetDependency : RazorViewBase<object>
	{

public override async global::System.Threading.Tasks.Task ExecuteAsync()
{
    ViewData["Title"] = "依赖关系";
    ViewData["MenuKey"] = "SetDependency";
    Layout = "../Shared/_Manage.cshtml";
    string culture = ViewData["CultureTag"] as string;
    var pid = ViewData["pid"] as string;
    var ptype = ViewData["ptype"] as string;
    
    // Any ptype other than the four matched below, null included, keeps these form defaults. For
    // ptype "report", type becomes the report label and pageName becomes ReportEdit, so
    // doParentView goes to ReportEdit.aspx?ptype=report&edtype=detail&id= followed by pid.
    var type = "表单";
    var pageName = "FormEdit";
    if (ptype == "report") {
        type = "报表";
        pageName = "ReportEdit";
    }else if (ptype == "freePage") {
        type = "自由页面";
        pageName = "FreePageEdit";
    }else if(ptype == "picklist") {
        type = "字典";
        pageName = "PickListEdit"; 
    }else if(ptype == "appPackage") {
        type = "功能模板";
        pageName = "AppPackageEdit"; 
    }

    // The as cast gives null when the key is missing or holds another type. Null selects the
    // message row below, while an empty list leaves only the header row.
    List<SysSetDependency> dataList = ViewData["listData"] as List<SysSetDependency>;

    
    string sbrMsg = ViewData["sbrMsg"] as string;


DefineSection("Scripts", async() => {
WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n" +
"        var typeKey=\"SysSetDependency\";\r\n\r\nvar pid =\"");

     // A null or empty pid becomes an empty string. Otherwise the value is encoded so that quotes
     // and other special characters are escaped inside the surrounding JavaScript string literal.
     WriteLiteral(string.IsNullOrEmpty(pid)? "":JavaScriptEncoder.Default.Encode(pid));

WriteLiteral("\";\r\nvar ptype =\"");

      WriteLiteral(string.IsNullOrEmpty(ptype) ? "" : JavaScriptEncoder.Default.Encode(ptype));

// getCurId climbs two parents from the clicked link, from a to td to tr, and reads the row's sno,
// so it depends on the row markup written in the loop below. doAdd passes the parent's pid, while
// doEdit passes the record id with an edtype of detail or update. doDelete asks for confirmation
// first and reloads the page once the delete call returns.
WriteLiteral("\";\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr" +
"(\'sno\');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.hre" +
"f=\"SetDependencyEdit.aspx?ptype=\"+ptype+\"&edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n    " +
"    function doAdd(){\r\n\r\n location.href=\"SetDependencyEdit.aspx?ptype=\"+ptype+\"&edtype=add&p" +
"id=\"+pid;\r\n\r\n           \r\n        }\r\n        function doParentView(obj) {\r\n            lo" +
"cation.href = \"");

                    // Inserts the page chosen from ptype into doParentView's URL.
                    Write(pageName);

WriteLiteral(".aspx?ptype=\" + ptype + \"&edtype=detail&id=\" + pid;\r\n        }\r\n\r\n        function" +
" doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"de" +
"tail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId" +
"(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(ob" +
"j){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId" +
"=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n               " +
"    location.reload();\r\n               });\r\n              });\r\n          }\r\nManageVue" +
"({\r\n  data() {\r\n    return {\r\n\t\t\tshowCreateBtn:");

            // The unboxing cast requires showCreateBtn to be set to a bool, or rendering throws.
            // The value is written as a lowercase literal because bool.ToString gives True or
            // False.
            Write((bool)ViewData["showCreateBtn"] ? "true" : "false");

WriteLiteral("\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n" +
"\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
});
// The first button returns to the parent item's detail page and is labelled with the type chosen
// from ptype.
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-" +
"button-list-right\">\r\n            <el-button class=\"do-add\" onclick=\"doParentView()\">\r\n              " +
"  ");

                Write(type);

WriteLiteral("详情\r\n            </el-button>\r\n\r\n                        <el-button v-show=\"showCr" +
"eateBtn\" type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");

                    Write(QuanoTec.Sys.Resources.Lang.GetString(culture, "_Add_New"));

WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n" +
"  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n" +
"    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n" +
"    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n" +
"  <tr>\r\n           \r\n <td style=\"width:20% \">\r\n\t\t\t\t");

           Write(QuanoTec.Sys.Resources.Lang.GetString(culture, "_Operate"));

WriteLiteral("\r\n\t\t\t</td>\r\n                    <td style=\"width:20% \">\r\n                        类型\r\n" +
"                    </td>\r\n                    <td style=\"width:20% \">\r\n\t\t\t\t名称\r\n\t\t\t</td> \r\n" +
" <td style=\"width:20% \">\r\n\t\t\t\t备注\r\n\t\t\t</td> \r\n <td style=\"width:5% \">\r\n\t\t\t\t");

           Write(QuanoTec.Sys.Resources.Lang.GetString(culture, "_RNO"));

WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");

           Write(QuanoTec.Sys.Resources.Lang.GetString(culture, "_Update_Time"));

WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");

         if (dataList != null)
        {

             foreach (var model in dataList)
            {

WriteLiteral("                    <tr");

// Puts the record's SNO on the row, which getCurId reads when that row's edit or delete link is
// clicked.
BeginWriteAttribute("sno", " sno='", 4075, "'", 4094, 1);

WriteAttributeValue("", 4081, model.SNO, 4081, 13, false);

EndWriteAttribute();
WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doUp" +
"date(this)\">\r\n                            ");

                       Write(QuanoTec.Sys.Resources.Lang.GetString(culture, "_Edit"));

WriteLiteral("\r\n                        </a>\r\n                        | <a href=\"javascript:void(0)" +
"\" onclick=\"doDelete(this)\">\r\n                            ");

                       Write(QuanoTec.Sys.Resources.Lang.GetString(culture, "_Delete"));

WriteLiteral("\r\n                        </a>\r\n\t\t\t</td>\r\n                                <td>\r\n" +
"                                    ");

                               // Turns DependencyType into display text by looking up its string
                               // form in the Sys_DependencyType pick list.
                               Write(PickListUtil.GetPickText(PickListUtil.Sys_DependencyType, model.DependencyType.ToString()));

WriteLiteral("\r\n                                </td>\r\n                                <td>\r\n\t\t\t\t");

           Write(model.Name);

WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

           Write(model.Remark);

WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

           Write(model.RowNo);

WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

           Write(model.EDT);

WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");

            }

        }
        else
        {

// A single row spanning the table, written only when no list was supplied, with sbrMsg as its
// text.
WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                     " +
"   ");

               Write(sbrMsg);

WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");

        }

WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
}
}
}
