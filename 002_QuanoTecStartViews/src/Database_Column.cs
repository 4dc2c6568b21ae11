/*
 * Renders the column list for one table definition, identified by pid, inside the _Manage layout.
 * The action passes the SysSetColumn rows in listData and, in sbrMsg, a message to show when that
 * list is null. Each row is written with its SNO in an sno attribute so that the row links can
 * find it. The Scripts section defines global functions that either navigate to other pages
 * carrying pid or a row id, or call zmutil against the SysSetColumn and SysSetTable type keys and
 * reload the page on success. The Vue component registered through ManageVue has no data or
 * methods of its own.
 */
using QuanoTec.Sys.Model;
using QuanoTec.Util;
using QuanoTec.Toolkit;
using QuanoTec.Sys;
using QuanoTec.Sys.Resources;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Text;
using System.Web;

#nullable restore
#line default
#line hidden
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
namespace QuanoTec.StartViews
{
    #line default
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    public class Database_Column : QuanoTec.StartViews.RazorViewBase<object>
    {
        #line hidden
        public override async Task ExecuteAsync()
        {

            // Title and MenuKey are fixed for this page and are set in ViewData before the layout
            // is chosen, so the layout can read them.
            ViewData["Title"] = "字段";
            ViewData["MenuKey"] = "Table";

            Layout = "../Shared/_Manage.cshtml";
            string culture = ViewData["CultureTag"] as string;
            // pid identifies the table whose columns are listed. A missing value reads as null and
            // is written into the script as an empty string.
            string pid = ViewData["pid"] as string;
            // The as cast gives null both when listData is missing and when it holds another type.
            // Null selects the empty-message branch below, while a non-null empty list renders no
            // data rows and no message.
            List<SysSetColumn> items = ViewData["listData"] as List<SysSetColumn>;
            string emptyMsg = ViewData["sbrMsg"] as string;

            DefineSection("Scripts",async() => {
                WriteLiteral("\r\n");

                WriteLiteral(@"    <style type=""text/css"">


            .operate556 {
                background-color: #fff;
                margin: 1px;
                line-height: 22px;
                height: 22px;
                color: #135294;
            }
            

    </style>
    <script type=""text/javascript"">
        var typeKey=""SysSetColumn"";

var pid =""");
                    #nullable restore
#line 41 "Documents/Database_Column.cshtml"
        // pid is placed inside a quoted JavaScript string and reused by the add, batch-edit,
        // export, import, copy, sync and clear actions below.
        Write(string.IsNullOrEmpty(pid)?"":pid);

#line default
#line hidden
#nullable disable
                // getCurId climbs two parents from the clicked link (a, then td, then tr) and
                // reads the row's sno attribute, so each link must stay directly inside a td of
                // the tr that carries sno. doAdd sends pid, while doView and doUpdate send the row
                // id with edtype detail or update. ColumnEdit therefore receives either a parent
                // id or a row id.
                WriteLiteral(@""";

        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""ColumnEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

 location.href=""ColumnEdit.aspx?edtype=add&pid=""+pid;

           
        }  function doColumnMutiEdit(){

location.href=""ColumnMutiEdit.aspx?pid=""+pid+""&type=table"";

           
        }
         function doback(){

             location.href = ""Table.aspx"";

           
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
               var ");
                // Delete, clear and sync all reload the page in their success callbacks so the
                // table is rebuilt on the server. Delete and clear ask for confirmation first;
                // sync does not. Export opens a new window, while import and copy navigate the
                // current one. Clearing calls deleteDataByTableId with pid, so it targets every
                // column of this table.
                WriteLiteral("billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                 location.reload();\r\n               });\r\n              });\r\n          }\r\n\r\n        function doExport() {\r\n            var url = \"exportExcel.aspx?id=\" + pid + \"&edtype=table\";\r\n\r\n            window.open(url);\r\n        }\r\n        function doImport() {\r\n            location.href = \"ExcelImport.aspx?id=\" + pid + \"&edtype=table\";\r\n        }\r\n        function doCopyAddFields() {\r\n            location.href = \"CopyAddFields.aspx?id=\" + pid + \"&formid=&formalias=&edtype=table\";\r\n        }\r\n        \r\n\r\n            function doFetchColumnFromDb() {\r\n                zmutil.getJson(\'SysSetTable\', \"fetchColumnFromDb\", { pid: pid }, function (obj) {\r\n                    location.reload();\r\n                });\r\n            }\r\n           function doColumnClear () {\r\n               zmutil.confirm(\"确定要清除所有字段吗？\", function () {\r\n                   zmutil.getJson(\'SysSetTable\', \"deleteDataByTableId\", { pid: pid }, function (obj) {\r\n                        location.reload();\r\n                    });\r\n               " +
                    " });\r\n            }\r\n            \r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n                var readyList = \"\";\r\n                \r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
            });
// The toolbar buttons use plain onclick attributes, so they call the global functions defined
// above rather than Vue methods.
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n                          <el-button  class=\"btn btn-default \" onclick=\"doFetchColumnFromDb()\">\r\n                              从数据表同步\r\n                          </el-button>\r\n                          <el-button  class=\"btn btn-default \" onclick=\"doColumnClear()\">\r\n                              清除所有字段\r\n                          </el-button>\r\n                          <el-button  class=\"btn btn-default \" onclick=\"doColumnMutiEdit()\">\r\n                              批量编辑列\r\n                          </el-button>\r\n                            <el-button class=\"btn btn-default \" onclick=\"doExport()\">\r\n                                导出\r\n                            </el-button>\r\n           \r\n\r\n                        <el-button class=\"btn btn-default \" onclick=\"doImport()\">\r\n                            导入\r\n                        </el-button>\r\n\r\n  ");
            WriteLiteral("                      <el-button class=\"btn btn-default \" onclick=\"doCopyAddFields()\">\r\n                            复制添加字段\r\n                        </el-button>\r\n\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
            #nullable restore
#line 96 "Documents/Database_Column.cshtml"
                   // Button and header captions are looked up by key through Lang.GetString with
                   // the culture tag read from ViewData.
                   Write(Lang.GetString(culture, "_Add_New"));

            #nullable disable
            WriteLiteral("\r\n                        </el-button>\r\n\r\n                         <el-button  class=\"btn btn-default \" onclick=\"doback()\">\r\n                              返回\r\n                          </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
            #nullable restore
#line 121 "Documents/Database_Column.cshtml"
           Write(Lang.GetString(culture, "_Operate"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
            #nullable restore
#line 124 "Documents/Database_Column.cshtml"
           Write(Lang.GetString(culture, "_Name"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
            #nullable restore
#line 127 "Documents/Database_Column.cshtml"
           Write(Lang.GetString(culture, "_Alias"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t属性类型\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
            #nullable restore
#line 133 "Documents/Database_Column.cshtml"
           Write(Lang.GetString(culture, "_Update_Time"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
            #nullable restore
#line 136 "Documents/Database_Column.cshtml"
              
                // Only a null list shows emptyMsg; a list that exists but is empty leaves the
                // header row alone.
                if(items !=null){
                    foreach (SysSetColumn item in items)
                    {

#line default
#line hidden
#nullable disable
            WriteLiteral("                        <tr");
            // Each row carries its SNO in an sno attribute, which getCurId reads when View, Edit
            // or Delete is clicked in that row.
            BeginWriteAttribute("sno", " sno=\'", 5685, "\'", 5704, 1);
#nullable restore
#line 139 "Documents/Database_Column.cshtml"
WriteAttributeValue("", 5691, item.SNO, 5691, 13, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                           \r\n     <td>\r\n                    <a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                                         ");
            #nullable restore
#line 144 "Documents/Database_Column.cshtml"
                                    Write(Lang.GetString(culture, "_View"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                     </a>\r\n                                     | <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                         ");
            #nullable restore
#line 147 "Documents/Database_Column.cshtml"
                                    Write(Lang.GetString(culture, "_Edit"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                     </a>\r\n                                     | <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                                         ");
            #nullable restore
#line 150 "Documents/Database_Column.cshtml"
                                    Write(Lang.GetString(culture, "_Delete"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                     </a>\r\n                </td> \r\n     <td>\r\n                    ");
            #nullable restore
#line 154 "Documents/Database_Column.cshtml"
               Write(item.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                </td> \r\n     <td>\r\n                    ");
            #nullable restore
#line 157 "Documents/Database_Column.cshtml"
               // Alias is passed through HttpUtility.HtmlEncode before being written, so any
               // markup characters in it display as text.
               Write(HttpUtility.HtmlEncode(item.Alias));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                </td> \r\n     <td>\r\n                    ");
            #nullable restore
#line 160 "Documents/Database_Column.cshtml"
               Write(item.PropType);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                </td> \r\n     <td>\r\n                    ");
            #nullable restore
#line 163 "Documents/Database_Column.cshtml"
               // EDT fills the column whose header uses the _Update_Time caption.
               Write(item.EDT);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                </td> \r\n\r\n                        </tr>\r\n");
            #nullable restore
#line 167 "Documents/Database_Column.cshtml"
                    }
                }
                else
                {

#line default
#line hidden
#nullable disable
            // The message row uses a single cell with a wide colspan, so the text spans the whole
            // table.
            WriteLiteral("                    <tr>\r\n                        <td colspan=\"20\">\r\n                            ");
            #nullable restore
#line 173 "Documents/Database_Column.cshtml"
                       Write(emptyMsg);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </td>\r\n                    </tr>\r\n");
            #nullable restore
#line 176 "Documents/Database_Column.cshtml"
                }

#line default
#line hidden
#nullable disable

WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
