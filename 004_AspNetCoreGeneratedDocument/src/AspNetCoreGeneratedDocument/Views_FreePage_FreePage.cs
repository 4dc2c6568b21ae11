/*
 * Renders a management list of free-page records (SysFreePage) inside a shared management layout,
 * using the title, menu key, list, parent id, culture tag and message that the controller puts in
 * ViewData. A Scripts section carries the browser-side functions: per-row actions find the record
 * id by reading the sno attribute of the enclosing table row, then navigate to edit pages or call
 * zmutil helpers keyed by typeKey. The body writes a button bar and a table with one row per
 * record. Which action links a row gets depends on IsSystem, FreeType and DesignType. When the
 * list is null, a single row shows the message text instead.
 */
#pragma warning disable 1591, SA1601, SA1600

namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Razor;
    using Microsoft.AspNetCore.Mvc.Razor;
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FreePage/FreePage.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_FreePage_FreePage : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        /// <summary>
        /// Builds the whole response in one pass. The prologue sets layout and ViewData values
        /// first, then registers the Scripts section, then writes the body. Writing the body before
        /// the section is rendered is fine, because the section is kept as a callback until the
        /// layout asks for it.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 1 "Views/FreePage/FreePage.cshtml"
  
    // Values written into ViewData here share the same dictionary the layout reads. Assigning
    // Title and MenuKey in this view makes them visible there without passing a model.
    ViewData["Title"] = "自由页面";
    ViewData["MenuKey"] = "FreeController";
    // The relative layout path is resolved against this view's own location. From
    // /Views/FreePage/FreePage.cshtml, ../Shared/_Manage.cshtml points to
    // /Views/Shared/_Manage.cshtml.
    Layout = "../Shared/_Manage.cshtml";
    // Each read uses an `as` cast, so a missing key or a value of another type yields null instead
    // of throwing. Everything below must therefore tolerate null inputs.
    string CultureTag = ViewData["CultureTag"] as string;
    string pid = ViewData["pid"] as string;
    List<QuanoTec.Sys.Model.SysFreePage> listData = ViewData["listData"] as List<QuanoTec.Sys.Model.SysFreePage>;
    string sbrMsg = ViewData["sbrMsg"] as string;

#line default
#line hidden
#nullable disable
            // The callback runs only when the layout renders the "Scripts" section. It emits an
            // empty style block and the page script, so the functions exist only if the layout
            // renders this section.
            DefineSection("Scripts", async() => {
                // typeKey names the data type for every zmutil call below (deleteData, getJson,
                // postJson). pid is placed inside a double-quoted JavaScript string literal.
                WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysFreePage\";\r\n\r\nvar pid =\"");
#nullable restore
#line 20 "Views/FreePage/FreePage.cshtml"
// A null or empty pid becomes "", so the add link ends in "pid=" and the controller-edit link ends
// in "id=". Write HTML-encodes the value before it reaches the script.
Write(string.IsNullOrEmpty(pid)?"":pid);

#line default
#line hidden
#nullable disable
                // getCurId walks from the clicked anchor to its parent cell and then to that
                // cell's row, where sno holds the record id. The action anchors must stay direct
                // children of the td, or the lookup returns the wrong element. doView and doUpdate
                // both go through doEdit, passing edtype "detail" or "update". doDelete asks for
                // confirmation first and reloads the page only in the deleteData callback.
                WriteLiteral("\";\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr(\'sno\');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"FreePageEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n location.href=\"FreePageEdit.aspx?edtype=add&pid=\"+pid;\r\n\r\n           \r\n        }\r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n\r\n          //按钮\r\n        function doOperate(obj) {\r\n            var billId = getCurId(obj);\r\n            location.href = \"Operate.aspx?ptype=free&pid=\" + billId;\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n              ");
                // doDesignRun sends the row id and the isrun flag to the "doDesignRun" action. It
                // follows obj.url when status is "ok" and otherwise alerts obj.msg; doDesign
                // passes false and doRun passes true. In doCopy, data is the same object as
                // retdata, so setting SNO and ALIAS (copied from Remark) also changes retdata
                // before it is posted to "copyData".
                WriteLiteral(" });\r\n              });\r\n          }\r\n        function doDesignRun(obj, isrun) {\r\n                var billId = getCurId(obj);\r\n                 zmutil.getJson(typeKey, \"doDesignRun\", { id: billId, isrun: isrun }, function (obj) {\r\n                    if (obj.status == \"ok\") {\r\n                        location.href = obj.url;\r\n                    }\r\n                    else {\r\n                        alert(obj.msg);\r\n                    }\r\n                    \r\n                });\r\n        }\r\n        function doDesign(obj) {\r\n            doDesignRun(obj,false);\r\n        }\r\n        function doRun(obj) {\r\n            doDesignRun(obj, true);\r\n        }\r\n\r\n\t\t\t  function doCopy(obj) {\r\n                var billId = getCurId(obj);\r\n                zmutil.showCopyWin(function (retdata) {\r\n                    var data = retdata;\r\n                    data[\"SNO\"] = billId;\r\n                    data[\"ALIAS\"] = retdata[\"Remark\"];\r\n                    zmutil.postJson(typeKey, \"copyData\", { }, data, function (obj) {\r\n       ");
                // The Vue instance supplies doNavControllerPage and doCancel, which the body
                // buttons call through v-on:click. Its data and mounted hook are empty.
                // doNavControllerPage reuses pid as the id of the controller being edited.
                WriteLiteral("                 location.reload();\r\n                    });\r\n                });\r\n            }\r\n\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n       doNavControllerPage:function(){\r\n\t\t\t\tvar that=this;\r\n            location.href=\"/ConfigTime/FreeControllerEdit.aspx?edtype=update&id=\"+pid;\r\n        }\r\n,\r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n            location.href=\"FreeController.aspx\";\r\n        }\r\n  }\r\n});\r\n\r\n    </script>\r\n");
            }
            );
            // The add button uses a plain onclick that calls the global doAdd. The two buttons
            // that follow depend on the Vue methods above being mounted.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
#nullable restore
#line 163 "Views/FreePage/FreePage.cshtml"
                   // Button and header captions come from Lang.GetString, looked up by culture tag
                   // and resource key.
                   Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Add_New"));

#line default
#line hidden
#nullable disable
            // Header cells set column widths of 30, 20, 15, 10, 10 and 15 percent, six columns
            // that add up to 100.
            WriteLiteral("\r\n                        </el-button>\r\n                    <el-button   class=\"btn\" v-on:click=\"doNavControllerPage\">\r\n                        编辑控制器\r\n                    </el-button>\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        自由控制器\r\n                    </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:30% \">\r\n\t\t\t\t");
#nullable restore
#line 191 "Views/FreePage/FreePage.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Operate"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
#nullable restore
#line 194 "Views/FreePage/FreePage.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
#nullable restore
#line 197 "Views/FreePage/FreePage.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Alias"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:10% \">\r\n\t\t\t\t类型\r\n\t\t\t</td> \r\n <td style=\"width:10% \">\r\n\t\t\t\t");
#nullable restore
#line 203 "Views/FreePage/FreePage.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_System"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
#nullable restore
#line 206 "Views/FreePage/FreePage.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Update_Time"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
#nullable restore
#line 210 "Views/FreePage/FreePage.cshtml"
         // Only a null list reaches the message branch. A non-null empty list produces just the
         // header row and no message.
         if (listData != null)
        {
            

#line default
#line hidden
#nullable disable
#nullable restore
#line 212 "Views/FreePage/FreePage.cshtml"
             foreach (QuanoTec.Sys.Model.SysFreePage model in listData)
            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                <tr");
            // Opens the row's sno attribute, which getCurId reads to identify the record for every
            // action link in the row.
            BeginWriteAttribute("sno", " sno=\'", 4980, "\'", 4999, 1);
#nullable restore
#line 214 "Views/FreePage/FreePage.cshtml"
// The SNO value is written as the single, encoded part of the attribute.
WriteAttributeValue("", 4986, model.SNO, 4986, 13, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                                   \r\n                                <td>\r\n                                 <a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                                                    详情\r\n                                </a>\r\n");
#nullable restore
#line 221 "Views/FreePage/FreePage.cshtml"
                                 // Only non-system records get Edit and Delete links. System
                                 // records keep Detail, plus whichever links the checks below add.
                                 if (!model.IsSystem)
                                {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                                    <span>|</span>  <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                                        ");
#nullable restore
#line 223 "Views/FreePage/FreePage.cshtml"
                                                   Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Edit"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                    </a>\r\n                                                    <span>|</span> <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                                                        ");
#nullable restore
#line 226 "Views/FreePage/FreePage.cshtml"
                                                   Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Delete"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                    </a>\r\n");
#nullable restore
#line 228 "Views/FreePage/FreePage.cshtml"
                                }

#line default
#line hidden
#nullable disable
#nullable restore
#line 228 "Views/FreePage/FreePage.cshtml"
                                 // Only FreeType 0 gets the button-configuration link, which opens
                                 // Operate.aspx with ptype=free and the row id as pid.
                                 if (model.FreeType == 0)
                                {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                <span>|</span><a href=\"javascript:void(0)\" onclick=\"doOperate(this)\">\r\n                                            按钮\r\n                                        </a>\r\n");
#nullable restore
#line 234 "Views/FreePage/FreePage.cshtml"
                                }

#line default
#line hidden
#nullable disable
            // Copy is offered on every row, system or not.
            WriteLiteral("                                | <a href=\"javascript:void(0)\" onclick=\"doCopy(this)\">\r\n                                复制\r\n                                                </a>\r\n");
#nullable restore
#line 238 "Views/FreePage/FreePage.cshtml"
                                 // Any FreeType other than 1 gets Run, and also Design when
                                 // DesignType is OnLine. For example, a non-system FreeType 0
                                 // OnLine record shows Detail, Edit, Delete, buttons, Copy, Design
                                 // and Run. A FreeType 1 record shows neither Design nor Run.
                                 if (model.FreeType != 1)
                                {
                                    

#line default
#line hidden
#nullable disable
#nullable restore
#line 240 "Views/FreePage/FreePage.cshtml"
                                     // Design is offered only for online design; other design
                                     // types still get the Run link written after this block.
                                     if (model.DesignType == QuanoTec.Sys.Model.DesignTypeEnum.OnLine)
                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                                    <span>|</span>  <a href=\"javascript:void(0)\" onclick=\"doDesign(this)\">\r\n                                                        设计\r\n                                                    </a>\r\n");
#nullable restore
#line 244 "Views/FreePage/FreePage.cshtml"
                                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("                                                    <span>|</span> <a href=\"javascript:void(0)\" onclick=\"doRun(this)\">\r\n                                                        运行\r\n                                                    </a>\r\n");
#nullable restore
#line 247 "Views/FreePage/FreePage.cshtml"
                                }

#line default
#line hidden
#nullable disable
            WriteLiteral("                            </td> \r\n             <td>\r\n                            ");
#nullable restore
#line 250 "Views/FreePage/FreePage.cshtml"
                       // Write HTML-encodes the name before output.
                       Write(model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </td> \r\n             <td>\r\n                            ");
#nullable restore
#line 253 "Views/FreePage/FreePage.cshtml"
                       Write(System.Web.HttpUtility.HtmlEncode(model.Alias));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </td> \r\n             <td>\r\n                            ");
#nullable restore
#line 256 "Views/FreePage/FreePage.cshtml"
                       // FreeType 1 prints the component label. Every other value, including 0,
                       // prints the page label.
                       Write(model.FreeType == 1 ? "组件" : "页面");

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </td> \r\n             <td>\r\n                            ");
#nullable restore
#line 259 "Views/FreePage/FreePage.cshtml"
                       // The system column prints a fixed yes or no label from the IsSystem flag.
                       Write(model.IsSystem ? "是" : "否");

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </td> \r\n             <td>\r\n                            ");
#nullable restore
#line 262 "Views/FreePage/FreePage.cshtml"
                       // The update time is written through Write, so its text comes from the
                       // value's own string form and is encoded.
                       Write(model.EDT);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </td> \r\n\r\n                                </tr>\r\n");
#nullable restore
#line 266 "Views/FreePage/FreePage.cshtml"
            }

#line default
#line hidden
#nullable disable
#nullable restore
#line 266 "Views/FreePage/FreePage.cshtml"
             
        }
        else
        {

#line default
#line hidden
#nullable disable
            // colspan 20 is more than the six header columns, so the message cell spans the full
            // table width.
            WriteLiteral("                            <tr>\r\n                                <td colspan=\"20\">\r\n                                    ");
#nullable restore
#line 270 "Views/FreePage/FreePage.cshtml"
                               // The message is encoded by Write like the other dynamic values.
                               Write(sbrMsg);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                </td>\r\n                            </tr>\r\n");
#nullable restore
#line 273 "Views/FreePage/FreePage.cshtml"
        }

#line default
#line hidden
#nullable disable
            // Closes the table and the three wrapping divs opened before the header row.
            WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The framework fills these RazorInject properties when the page is activated. The
        /// default! initializers only keep them typed as non-null until then.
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
