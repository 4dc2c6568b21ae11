/*
 * Renders the message-template list with add, view, update and delete actions. Rows come from a
 * List<SysMsgTemplate> in ViewData, and each row's tr stores model.SNO in an sno attribute. The
 * script's getCurId reads that id back for doView, doUpdate and doDelete. doAdd, doView and
 * doUpdate all go through doEdit, which opens MsgTemplateEdit.aspx with edtype set to add, detail
 * or update, plus the id (empty for add). doDelete asks for confirmation, deletes through
 * zmutil.deleteData under the typeKey SysMsgTemplate, and reloads the page.
 */
namespace QuanoTec.StartViews
{
    #line 1 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
 using QuanoTec.Sys.Resources;

#line default
#line hidden
#line 2 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
 using System.Web;

#line default
#line hidden

    /// <summary>
    /// Takes no model; the list, culture and message all come from ViewData.
    /// </summary>
    public class MsgTemplate_MsgTemplate : RazorViewBase<object>
    {
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            #line 4 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
  

// The culture feeds every localized header, the add button text and the per-row operation markup.
var CurPageCulture = ViewData["CultureTag"] as string;

#line default
#line hidden
#line 7 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
ViewData["Title"] = "信息模板";

#line default
#line hidden

#line 8 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
ViewData["MenuKey"] = "MsgTemplate";

#line default
#line hidden

#line 9 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
Layout = "../Shared/_Manage.cshtml";

#line default
#line hidden

            
            #line 11 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
  

                // The as-cast gives null if the entry is missing or of another type, and then the
                // message row appears. An empty list renders only the header row.
                var dtlist = ViewData["listData"] as System.Collections.Generic.List<QuanoTec.Sys.Model.SysMsgTemplate>;

                var sbrmsg = ViewData["sbrMsg"] as string;

#line default
#line hidden

            
            #line 16 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
// getCurId climbs two parents from the clicked element to the tr. Any action control must
// therefore sit directly inside a cell of its row. The script is split over two literal writes;
// together they form a ManageVue call whose data() returns an empty object.
DefineSection("Scripts",async () => {
WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n" +
"        var typeKey=\"SysMsgTemplate\";\r\n\r\n\r\n        function getCurId(obj) {\r\n" +
"            return $(obj).parent().parent().attr('sno');\r\n        };\r\n" +
"        function doEdit(billId,edtype){\r\n" +
"            location.href=\"MsgTemplateEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n" +
"        function doAdd(){\r\n\r\n doEdit(\"\",\"add\");\r\n\r\n           \r\n        }\r\n" +
"          function doView(obj){\r\n              var billId=getCurId(obj);\r\n" +
"            doEdit(billId,\"detail\");\r\n        }\r\n" +
"          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n" +
"            doEdit(billId,\"update\");\r\n        }\r\n" +
"          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n" +
"               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n" +
"                   location.reload();\r\n               });\r\n              });\r\n          }\r\n" +
"ManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n    ");

// Finishes that call with an empty mounted hook and an empty methods block. All actions live in
// the plain functions declared above it, not in the component.
WriteLiteral("}\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n" +
"\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
}
);

WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">


                        <el-button type=""primary"" class=""do-add"" onclick=""doAdd()"">
                        ");

            
            #line 98 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
                    // The button's onclick runs doAdd, which calls doEdit("","add"), so the edit
                    // page opens with edtype=add and an empty id.
                    Write(Lang.GetString(CurPageCulture, "_Add_New"));

#line default
#line hidden
WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n" +
"<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n" +
"    <div class=\"table-responsive\">\r\n" +
"    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n" +
"  <tr>\r\n           \r\n <td style=\"width:20% \">\r\n\t\t\t\t");

            
            #line 112 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
           // Header cells are all localized through Lang.GetString with the page culture.
           Write(Lang.GetString(CurPageCulture, "_Operate"));

#line default
#line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");

            
            #line 114 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
           Write(Lang.GetString(CurPageCulture, "_Name"));

#line default
#line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");

            
            #line 116 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
           Write(Lang.GetString(CurPageCulture, "_Alias"));

#line default
#line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");

            
            #line 118 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
           Write(Lang.GetString(CurPageCulture, "_Update_Time"));

#line default
#line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");

            
            #line 121 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
         // Only a null list falls through to the message row; iteration keeps the list's own
         // order.
         if (dtlist != null)
        {
            foreach (var model in dtlist)
            {

#line default
#line hidden
WriteLiteral("                    <tr");

BeginWriteAttribute("sno", " sno=\'", 2869, "\'", 2888, 1);
            
            #line 124 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
// SNO is the id that doView, doUpdate and doDelete pick up from this attribute.
WriteAttributeValue("", 2875, model.SNO, 2875, 13, false);
            
            #line default
#line hidden
EndWriteAttribute();

WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t");

            
            #line 126 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
            // Html.Raw writes the returned string as markup rather than as text. The controller
            // helper therefore supplies this row's action controls, built from the culture and the
            // model.
            Write(Html.Raw(QuanoTec.WebStart.Controllers.MsgTemplateController.MsgTemplateGetOperate(CurPageCulture, model)));

#line default
#line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

            
            #line 128 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
           Write(model.Name);

#line default
#line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

            
            #line 130 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
           // Alias passes through HttpUtility.HtmlEncode before Write. Name and EDT are passed to
           // Write directly.
           Write(HttpUtility.HtmlEncode(model.Alias));

#line default
#line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

            
            #line 132 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
           // EDT is shown under the update-time header.
           Write(model.EDT);

#line default
#line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");

            
            #line 135 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
            }
        }
        else
        {

#line default
#line hidden
WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");

            
            #line 139 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
                   // colspan 20 makes the message span the four columns; sbrmsg can be null when
                   // no message was set.
                   Write(sbrmsg);

#line default
#line hidden
WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");

            
            #line 142 "..\..\..\MyHierarchy\WebViews\MsgTemplate\MsgTemplate.cshtml"
        }

#line default
#line hidden
// Closes the table and its wrapper divs.
WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");

        }
    }
}
#pragma warning restore 1591
