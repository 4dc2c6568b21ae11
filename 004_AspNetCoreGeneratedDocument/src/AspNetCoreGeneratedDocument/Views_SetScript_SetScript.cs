/*
 * Renders a management page that lists SysSetScript records in an HTML table inside the shared
 * _Manage layout. ExecuteAsync reads a culture tag, the record list and a fallback message from
 * ViewData. It then registers a Scripts section whose browser functions open the edit page or
 * delete a row, keyed by the row's sno attribute. After that it writes a toolbar, a header row and
 * one row per record. When the list is null, it writes a single row showing the message instead.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Resources;
    using QuanoTec.Util;
    using QuanoTec.WebStart.Helpers;

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/SetScript/SetScript.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_SetScript_SetScript : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Output is written strictly in source order. The Scripts section is only registered here,
        /// and its body is written later, when the layout renders that section.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#line 2 "D:\VSCodeProjects\ZmDLL\WebStart\Views\SetScript\SetScript.cshtml"
  
    // ViewData is shared with the layout page, so the layout can read Title and MenuKey. Layout is
    // a path relative to this view's folder.
    ViewData["Title"] = "脚本代码";
    ViewData["MenuKey"] = "SetScript";
    Layout = "../Shared/_Manage.cshtml";

    // The "as" casts give null when a key is missing or holds another type. A null cultureTag is
    // passed unchanged to every Lang.GetString call, and a null listData selects the message
    // branch further down.
    string cultureTag = ViewData["CultureTag"] as string;
    List<SysSetScript> listData =ViewData["listData"] as List<SysSetScript>;
    string sbrMsg = ViewData["sbrMsg"] as string;
     

#line default
#line hidden
#nullable disable

            // In the browser, doEdit navigates to SetScriptEdit.aspx with edtype and id in the
            // query string. doAdd sends an empty id with "add". getCurId climbs from the clicked
            // link to its cell and then to its row to read sno. Delete asks for confirmation,
            // calls zmutil.deleteData with typeKey "SysSetScript", and reloads the page in its
            // callback.
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysSetScript\";\r\n\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr(\'sno\');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"SetScriptEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n doEdit(\"\",\"add\");\r\n\r\n           \r\n        }\r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
            }
            );
            // The only toolbar button calls doAdd, which opens the edit page in add mode with no
            // id.
            WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">


                        <el-button type=""primary"" class=""do-add"" onclick=""doAdd()"">
                        ");
#nullable restore
#line 60 "D:\VSCodeProjects\ZmDLL\WebStart\Views\SetScript\SetScript.cshtml"
                   // Lang.GetString looks up the resource key "_Add_New" for the given culture tag
                   // and returns the label text.
                   Write(Lang.GetString(cultureTag, "_Add_New"));

#line default
#line hidden
#nullable disable
            // The five header column widths add up to 100 percent: 20 + 15 + 20 + 30 + 15.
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
           
                        <td style=""width:20% "">
				");
#nullable restore
#line 80 "D:\VSCodeProjects\ZmDLL\WebStart\Views\SetScript\SetScript.cshtml"
           Write(Lang.GetString(cultureTag, "_Operate"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
			</td> 
 <td style=""width:15% "">
				名称
			</td> 
 <td style=""width:20% "">
				备注
			</td> 
 <td style=""width:30% "">
				类型
			</td> 
 <td style=""width:15% "">
				");
#nullable restore
#line 93 "D:\VSCodeProjects\ZmDLL\WebStart\Views\SetScript\SetScript.cshtml"
           Write(Lang.GetString(cultureTag, "_Update_Time"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n\r\n        </tr>\r\n");
#nullable restore
#line 101 "D:\VSCodeProjects\ZmDLL\WebStart\Views\SetScript\SetScript.cshtml"
         // Only null selects the message row. A non-null empty list writes no data rows and no
         // message, so the table shows just the header.
         if (listData != null)
        {
           
            foreach (SysSetScript one in listData)
            {
            
#line default
#line hidden
#nullable disable
            WriteLiteral("                    <tr");
            // Each row carries the record's SNO in an sno attribute, which is how the row's links
            // identify the record they act on.
            BeginWriteAttribute("sno", " sno=\'", 2772, "\'", 2791, 1);
#nullable restore
#line 105 "D:\VSCodeProjects\ZmDLL\WebStart\Views\SetScript\SetScript.cshtml"
// The final argument is false, so SNO is treated as a value rather than literal markup and is
// HTML-encoded.
WriteAttributeValue("", 2778, one.SNO, 2778, 13, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Passing "this" hands the clicked anchor to doUpdate and doDelete. getCurId relies on
            // that anchor sitting directly inside a td inside the tr; changing this nesting breaks
            // the id lookup.
            WriteLiteral(">\r\n                     <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                            ");
#nullable restore
#line 107 "D:\VSCodeProjects\ZmDLL\WebStart\Views\SetScript\SetScript.cshtml"
                       Write(Lang.GetString(cultureTag, "_Edit"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </a>
                        | <a href=""javascript:void(0)"" onclick=""doDelete(this)"">
                            ");
#nullable restore
#line 110 "D:\VSCodeProjects\ZmDLL\WebStart\Views\SetScript\SetScript.cshtml"
                       Write(Lang.GetString(cultureTag, "_Delete"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 114 "D:\VSCodeProjects\ZmDLL\WebStart\Views\SetScript\SetScript.cshtml"
           // Write HTML-encodes Name and Remark, so markup stored in these fields appears as text.
           Write(one.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 117 "D:\VSCodeProjects\ZmDLL\WebStart\Views\SetScript\SetScript.cshtml"
           Write(one.Remark);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n ");
#nullable restore
#line 119 "D:\VSCodeProjects\ZmDLL\WebStart\Views\SetScript\SetScript.cshtml"
// ScriptType is converted to a string and looked up in the Sys_ScriptType pick list through the
// injected Html helper, so the cell shows display text rather than the raw value.
Write(Html.GetPickListDisplayText(PickListUtil.Sys_ScriptType, one.ScriptType.ToString())); 

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 122 "D:\VSCodeProjects\ZmDLL\WebStart\Views\SetScript\SetScript.cshtml"
           // EDT is written with its default string form under the update-time header.
           Write(one.EDT);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
#nullable restore
#line 126 "D:\VSCodeProjects\ZmDLL\WebStart\Views\SetScript\SetScript.cshtml"
            }
          
        }
        else{

#line default
#line hidden
#nullable disable
            // A colspan of 20 is larger than the five columns, so this cell spans the whole row.
            WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
#nullable restore
#line 131 "D:\VSCodeProjects\ZmDLL\WebStart\Views\SetScript\SetScript.cshtml"
                   // A null sbrMsg writes nothing, which leaves an empty row.
                   Write(sbrMsg);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    </td>\r\n\r\n                </tr>\r\n");
#nullable restore
#line 136 "D:\VSCodeProjects\ZmDLL\WebStart\Views\SetScript\SetScript.cshtml"
        }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The view activator assigns these injected helpers before ExecuteAsync runs. Html is the
        /// one this page uses, for the script-type display text.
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
