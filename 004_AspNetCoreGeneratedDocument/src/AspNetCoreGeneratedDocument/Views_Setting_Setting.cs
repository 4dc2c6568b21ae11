/*
 * Renders the list of role terminals as a table. Each row carries its record key in an sno
 * attribute. Row links call plain global functions. These find the key by walking up from the
 * clicked link, then either go to SettingEdit.aspx with an edtype or delete the record after a
 * confirm and reload the page. When the list is absent, one row shows the controller's message
 * instead.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using AspNetCoreGeneratedDocument;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Http.Features;
    using Microsoft.AspNetCore.Routing;
    using Microsoft.Extensions.Configuration;
    using Microsoft.AspNetCore.Html;
    using System.Text.Encodings.Web;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    using Microsoft.AspNetCore.Mvc.ViewComponents;
    using QuanoTec.Sys.Resources;
    using QuanoTec.Util;
    using QuanoTec.Sys.Model;
    using Microsoft.AspNetCore.Mvc.Razor.Infrastructure;
    using QuanoTec.WebStart.Helpers;
#line default
#line hidden
#nullable disable
    /// <summary>
    /// The Identifier ties this class to /Views/Setting/Setting.cshtml for view lookup.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Setting/Setting.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Setting_Setting : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        /// <summary>
        /// The Scripts section is registered before the locals below are read. Its lambda uses none
        /// of them, so the order does not matter here.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The row links use onclick attributes rather than Vue bindings, so their handlers
            // must be global functions. ManageVue gets empty data and methods.
            DefineSection("Scripts", async() => {
                // getCurId climbs from the clicked link to its cell and then to its row, and reads
                // the row's sno attribute. For example, the link in a row with sno='A1' gives
                // "A1". doAdd reuses doEdit with an empty id and edtype "add".
                WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysSetting"";


        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""SettingEdit.aspx?edtype=""+edtype+""&id=""+billId;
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
ManageVue({
  data() {
    return {
			
    }

  }");
                WriteLiteral(",\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
            }
            );
#nullable restore
#line 5 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\Setting.cshtml"
       
    // The layout path is relative to this view's folder.
    ViewData["Title"] = "角色终端";
    ViewData["MenuKey"] = "Setting";

    Layout = "../Shared/_Manage.cshtml";

    string CultureTag = ViewData["CultureTag"] as string;

    // 'as' turns a missing entry, or one of another type, into null, which selects the sbrMsg row.
    // A non-null empty list writes neither rows nor the message.
    List<SysSetting> listData = ViewData["listData"] as List<SysSetting>;
    var sbrMsg = ViewData["sbrMsg"] as string;
    
#line default
#line hidden
#nullable disable

            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
#nullable restore
#line 66 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\Setting.cshtml"
                   // The button calls the global doAdd, which opens SettingEdit.aspx with
                   // edtype=add and an empty id.
                   Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Add_New"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:25% \">\r\n\t\t\t\t");
#nullable restore
#line 75 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\Setting.cshtml"
           Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Operate"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
#nullable restore
#line 78 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\Setting.cshtml"
           Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t忽略名称\r\n\t\t\t</td> \r\n <td style=\"width:7% \">\r\n\t\t\t\t名称\r\n\t\t\t</td> \r\n <td style=\"width:8% \">\r\n\t\t\t\t");
#nullable restore
#line 86 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\Setting.cshtml"
           Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_ACV"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
#nullable restore
#line 89 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\Setting.cshtml"
           Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Update_Time"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
#nullable restore
#line 94 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\Setting.cshtml"
 // A null list is the only case that writes sbrMsg.
 if (listData != null)
    {
        foreach (var item in listData)
        {

#line default
#line hidden
#nullable disable
            WriteLiteral("                    <tr");
            // getCurId depends on this attribute sitting on the tr two levels above each link.
            // Moving the links deeper breaks edit and delete.
            BeginWriteAttribute("sno", " sno=\'", 2933, "\'", 2952, 1);
#nullable restore
#line 97 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\Setting.cshtml"
WriteAttributeValue("", 2939, item.SNO, 2939, 13, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                            ");
#nullable restore
#line 100 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\Setting.cshtml"
                       // The edit link passes the anchor itself, so doUpdate can find the row. No
                       // link on this page calls doView.
                       Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Edit"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </a>\r\n                        | <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                            ");
#nullable restore
#line 103 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\Setting.cshtml"
                       Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Delete"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 106 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\Setting.cshtml"
           Write(item.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 109 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\Setting.cshtml"
           // IgnoreName is shown as a yes or no word rather than as the raw boolean.
           Write(item.IgnoreName?"是":"否");

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 112 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\Setting.cshtml"
           Write(item.Title);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 115 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\Setting.cshtml"
           // IsEnabled is shown as On or Off.
           Write(item.IsEnabled?"On":"Off");

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 118 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\Setting.cshtml"
           Write(item.EDT);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
#nullable restore
#line 122 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\Setting.cshtml"
        }
    }
    else
    {

#line default
#line hidden
#nullable disable
            WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
#nullable restore
#line 126 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\Setting.cshtml"
                   // colspan 20 is more than the table's six columns, so the message spans the
                   // full row.
                   Write(sbrMsg);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
#nullable restore
#line 129 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\Setting.cshtml"
    }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The view activator sets these injected helpers before ExecuteAsync runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
