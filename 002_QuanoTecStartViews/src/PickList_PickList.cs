/*
 * Renders the pick-list admin page: a filter bar, an add button and a table with one row per
 * SysPickList taken from ViewData["listData"]. Each row stores the record's SNO in a sno
 * attribute. The row links call page functions that read that attribute and then open PickListEdit
 * in view or update mode, open SetCondition, or delete the record through zmutil.deleteData and
 * reload. The Vue data holds only the option lists for the filter-search component.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Util;
using System.Collections.Generic;
namespace QuanoTec.StartViews
{
    #nullable restore
    public class PickList_PickList : RazorViewBase<dynamic>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "字典列表";
            ViewData["MenuKey"] = "PickList";
            Layout = "../Shared/_Manage.cshtml";
			string CultureTag = ViewData["CultureTag"] as string;
			// listData is null when the ViewData key is missing or holds another type. In that
			// case the table shows a single row with sbrMsg instead of records.
			List<SysPickList> listData = ViewData["listData"] as List<SysPickList>;
			string sbrMsg = ViewData["sbrMsg"] as string;
DefineSection("Scripts", async() => {
WriteLiteral("\r\n    ");
 PartialView(new Shared_FilterSearch()); 
// getCurId climbs two levels from the clicked link, anchor to td to tr, so it depends on the links
// sitting directly inside a cell of a row that carries sno. doAdd opens the edit page with an
// empty id in add mode, and doDelete asks for confirmation before it reads the id and deletes.
WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysPickList\";\r\n\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr(\'sno\');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"PickListEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n doEdit(\"\",\"add\");\r\n\r\n           \r\n        }\r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n         function doConditionEdit(obj){\r\n              var billId=getCurId(obj);\r\n               location.href=\"SetCondition.aspx?ptype=picklist&pid=\"+billId;\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\nManageVue({\r\n  data() {\r\n    return {\r\n                    SysPickListUnitType: ");
// The type filter options include an extra entry with an empty value, labelled as the all choice,
// on top of PickListUtil.SysPickListUnitType.
Write(Html.Raw(Html.GetDataValueLabelListWithAdd(PickListUtil.SysPickListUnitType, "", "全部")));
WriteLiteral(",\r\n                    IsSysBillTypeList: ");
Write(Html.Raw(Html.GetDataValueLabelList(PickListUtil.IsSysBillTypeList)));
WriteLiteral(",\r\n                    plListAllPackages: ");
// The package options come from ViewData["PlListAllPackages"]; the cast throws if that entry is
// not a string[,].
Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlListAllPackages"])));
WriteLiteral(",\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
}
);
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n        <filter-search :hasstime=\"true\" :hasmtype=\"true\" mtypetxt=\"类别\" :mtypeoptions=\"SysPickListUnitType\" :pkgoptions=\"plListAllPackages\"\r\n                       :hasstype=\"true\" stypetxt=\"系统\" :stypeoptions=\"IsSysBillTypeList\"></filter-search>\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
Write(Lang.GetString(CultureTag, "_Add_New"));
WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:25% \">\r\n\t\t\t\t");
Write(Lang.GetString(CultureTag, "_Operate"));
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t代码\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t类型\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t名称\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
Write(Lang.GetString(CultureTag, "_Update_Time"));
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
 // A non-null but empty list renders only the header row, while a null list renders the sbrMsg
 // row.
 if(listData != null) { 
foreach (var element in listData) { 
WriteLiteral("                    <tr");
// The sno attribute written here is the value getCurId reads when any link in this row is clicked.
BeginWriteAttribute("sno", " sno=\'", 3585, "\'", 3604, 1);
WriteAttributeValue("", 3591, element.SNO, 3591, 13, false);
EndWriteAttribute();
WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                                ");
Write(Lang.GetString(CultureTag, "_View"));
WriteLiteral("</a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                ");
Write(Lang.GetString(CultureTag, "_Edit"));
WriteLiteral("</a>\r\n\r\n");
 // The condition-filter link appears only for PickListType.Table rows, so other list types offer
 // only view, edit and delete.
 if(@element.PickListType==PickListType.Table){ 
WriteLiteral("                                            <span>|</span><a href=\"javascript:void(0)\" onclick=\"doConditionEdit(this)\">过滤条件</a>\r\n");
 } 
WriteLiteral("                            | <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                                ");
Write(Lang.GetString(CultureTag, "_Delete"));
WriteLiteral("</a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
Write(element.Name);
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
// PickListType is written as its enum value text, and EDT is written in the second-to-last... in
// the last column as the update time.
Write(element.PickListType);
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
Write(element.Alias);
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
Write(element.EDT);
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
}
 }else { 
WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
Write(sbrMsg);
WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
}
WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");

        }
        #pragma warning restore 1998
    }
}
#nullable restore
