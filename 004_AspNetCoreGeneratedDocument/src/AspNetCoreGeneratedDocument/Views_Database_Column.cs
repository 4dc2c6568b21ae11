#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "D:\quanotec\idm\Src\WebAdmin\Views\_ViewImports.cshtml"
using QuanoTec.Sys.Model;

#line default
#line hidden
#nullable disable
    using QuanoTec.Sys.Resources;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Razor.Hosting;
    using Microsoft.AspNetCore.Razor;
    /// <summary>
    /// View generated from `/Views/Database/Column.cshtml`
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Database/Column.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_Database_Column : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        #pragma warning disable 1998
        /// <inheritdoc />
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 4 "D:\quanotec\idm\Src\WebAdmin\Views\Database\Column.cshtml"
   
    ViewData["Title"] = "字段";
    ViewData["MenuKey"] = "Table";
    Layout="../Shared/_Manage.cshtml";

    string CultureTag=ViewData["CultureTag"] as string;
    string pid=ViewData["pid"] as string;

    List<SysSetColumn> dataList=ViewData["listData"] as List<SysSetColumn>;
    string sbrMsg=ViewData["sbrMsg"] as string;

#line default
#line hidden
#nullable disable

            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n            .operate556 {\r\n                background-color: #fff;\r\n                margin: 1px;\r\n                line-height: 22px;\r\n                height: 22px;\r\n                color: #135294;\r\n            }\r\n            \r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysSetColumn\";\r\n\r\nvar pid =\"");
#nullable restore
#line 31 "D:\quanotec\idm\Src\WebAdmin\Views\Database\Column.cshtml"
Write((string.IsNullOrEmpty(pid) ? "" : pid) );

#line default
#line hidden
#nullable disable
                WriteLiteral("\";\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr(\'sno\');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"ColumnEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n location.href=\"ColumnEdit.aspx?edtype=add&pid=\"+pid;\r\n\r\n           \r\n        }  function doColumnMutiEdit(){\r\n\r\nlocation.href=\"ColumnMutiEdit.aspx?pid=\"+pid+\"&type=table\";\r\n\r\n           \r\n        }\r\n         function doback(){\r\n\r\n             location.href = \"Table.aspx\";\r\n\r\n           \r\n        }\r\n        \r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n  ");
                WriteLiteral("                 location.reload();\r\n               });\r\n              });\r\n          }\r\n\r\n        function doExport() {\r\n            var url = \"exportExcel.aspx?id=\" + pid + \"&edtype=table\";\r\n\r\n            window.open(url);\r\n        }\r\n        function doImport() {\r\n            location.href = \"ExcelImport.aspx?id=\" + pid + \"&edtype=table\";\r\n        }\r\n        function doCopyAddFields() {\r\n            location.href = \"CopyAddFields.aspx?id=\" + pid + \"&formid=&formalias=&edtype=table\";\r\n        }\r\n        \r\n\r\n            function doFetchColumnFromDb() {\r\n                zmutil.getJson(\'SysSetTable\', \"fetchColumnFromDb\", { pid: pid }, function (obj) {\r\n                    location.reload();\r\n                });\r\n            }\r\n           function doColumnClear () {\r\n               zmutil.confirm(\"确定要清除所有字段吗？\", function () {\r\n                   zmutil.getJson(\'SysSetTable\', \"deleteDataByTableId\", { pid: pid }, function (obj) {\r\n                        location.reload();\r\n                    });\r\n               ");
                WriteLiteral(" });\r\n            }\r\n            \r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n                var readyList = \"\";\r\n                \r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
            }
            );
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n                          <el-button  class=\"btn btn-default \" onclick=\"doFetchColumnFromDb()\">\r\n                              从数据表同步\r\n                          </el-button>\r\n                          <el-button  class=\"btn btn-default \" onclick=\"doColumnClear()\">\r\n                              清除所有字段\r\n                          </el-button>\r\n                          <el-button  class=\"btn btn-default \" onclick=\"doColumnMutiEdit()\">\r\n                              批量编辑列\r\n                          </el-button>\r\n                            <el-button class=\"btn btn-default \" onclick=\"doExport()\">\r\n                                导出\r\n                            </el-button>\r\n           \r\n\r\n                        <el-button class=\"btn btn-default \" onclick=\"doImport()\">\r\n                            导入\r\n                        </el-button>\r\n\r\n                        <el-button class=\"btn btn-default \" onclick=");
            WriteLiteral("\"doCopyAddFields()\">\r\n                            复制添加字段\r\n                        </el-button>\r\n\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
#nullable restore
#line 114 "D:\quanotec\idm\Src\WebAdmin\Views\Database\Column.cshtml"
                   Write(Lang.GetString(CultureTag, "_Add_New"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </el-button>\r\n\r\n                         <el-button  class=\"btn btn-default \" onclick=\"doback()\">\r\n                              返回\r\n                          </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
#nullable restore
#line 130 "D:\quanotec\idm\Src\WebAdmin\Views\Database\Column.cshtml"
           Write(Lang.GetString(CultureTag, "_Operate"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
#nullable restore
#line 132 "D:\quanotec\idm\Src\WebAdmin\Views\Database\Column.cshtml"
           Write(Lang.GetString(CultureTag, "_Name"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
#nullable restore
#line 134 "D:\quanotec\idm\Src\WebAdmin\Views\Database\Column.cshtml"
           Write(Lang.GetString(CultureTag, "_Alias"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t属性类型\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
#nullable restore
#line 138 "D:\quanotec\idm\Src\WebAdmin\Views\Database\Column.cshtml"
           Write(Lang.GetString(CultureTag, "_Update_Time"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
#nullable restore
#line 142 "D:\quanotec\idm\Src\WebAdmin\Views\Database\Column.cshtml"
         if (dataList != null)
        {
            foreach (SysSetColumn item in dataList)
            {

#line default
#line hidden
#nullable disable
                WriteLiteral("                        <tr");
                BeginWriteAttribute("sno", " sno=\'", 5685, "\'", 5704, 1);
#nullable restore
#line 146 "D:\quanotec\idm\Src\WebAdmin\Views\Database\Column.cshtml"
WriteAttributeValue("", 5691, item.SNO, 5691, 13, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral(">\r\n                           \r\n     <td>\r\n                    <a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                                         ");
#nullable restore
#line 149 "D:\quanotec\idm\Src\WebAdmin\Views\Database\Column.cshtml"
                                    Write(Lang.GetString(CultureTag, "_View"));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                     </a>\r\n                                     | <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                         ");
#nullable restore
#line 152 "D:\quanotec\idm\Src\WebAdmin\Views\Database\Column.cshtml"
                                    Write(Lang.GetString(CultureTag, "_Edit"));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                     </a>\r\n                                     | <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                                         ");
#nullable restore
#line 155 "D:\quanotec\idm\Src\WebAdmin\Views\Database\Column.cshtml"
                                    Write(Lang.GetString(CultureTag, "_Delete"));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                     </a>\r\n                </td> \r\n     <td>\r\n                    ");
#nullable restore
#line 158 "D:\quanotec\idm\Src\WebAdmin\Views\Database\Column.cshtml"
               Write(item.Name);

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                </td> \r\n     <td>\r\n                    ");
#nullable restore
#line 161 "D:\quanotec\idm\Src\WebAdmin\Views\Database\Column.cshtml"
               Write(System.Web.HttpUtility.HtmlEncode(item.Alias) );

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                </td> \r\n     <td>\r\n                    ");
#nullable restore
#line 164 "D:\quanotec\idm\Src\WebAdmin\Views\Database\Column.cshtml"
               Write(item.PropType);

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                </td> \r\n     <td>\r\n                    ");
#nullable restore
#line 167 "D:\quanotec\idm\Src\WebAdmin\Views\Database\Column.cshtml"
               Write(item.EDT);

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                </td> \r\n\r\n                        </tr>\r\n");
#nullable restore
#line 170 "D:\quanotec\idm\Src\WebAdmin\Views\Database\Column.cshtml"
            }
        }
        else
        {

#line default
#line hidden
#nullable disable
                WriteLiteral("                    <tr>\r\n                        <td colspan=\"20\">\r\n                            ");
#nullable restore
#line 175 "D:\quanotec\idm\Src\WebAdmin\Views\Database\Column.cshtml"
                       Write(sbrMsg);

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                        </td>\r\n                    </tr>\r\n");
#nullable restore
#line 178 "D:\quanotec\idm\Src\WebAdmin\Views\Database\Column.cshtml"
        }

#line default
#line hidden
#nullable disable

                WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
        #pragma warning restore 1998
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
        #nullable disable
    }
}
#pragma warning restore 1591
