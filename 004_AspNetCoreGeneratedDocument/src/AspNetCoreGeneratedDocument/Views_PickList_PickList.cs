/*
 * Renders the pick-list management page from ViewData alone: it reads a culture tag, a list of
 * SysPickList records and a fallback message, then writes one table row per record, or a single
 * message row when the list is null. A "Scripts" section first renders the shared FilterSearch
 * partial through the partial tag helper, then emits client script whose row actions read each
 * row's sno attribute to find the record id. The script's Vue data holds option lists built on the
 * server by Html helper extensions. The filter-search element in the body binds to those same
 * names, so the names must match on both sides.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;

    #line 1 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/_ViewImports.cshtml"
    using System;

#line default
#line hidden
using System.Net.Http;
    using System.Collections.Generic;

    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;

    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc.Diagnostics;


        #line 2 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Localization;

#line default
#line hidden
    using QuanoTec.Sys.Model;

    using QuanoTec.Sys.Resources;

#nullable restore
#line 1 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
using System.Data;


#line default
#line hidden
#nullable disable
#nullable restore
#line 1 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/_ViewImports.cshtml"
using QuanoTec.WebStart.Helpers;

#line default
#line hidden
#nullable disable

#nullable restore
#line 2 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
using QuanoTec.Util;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"

#line default
#line hidden
#nullable disable
    // The page is found by the view path given in this identifier. It takes no typed model
    // (dynamic) and receives all of its input through ViewData.
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/PickList/PickList.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_PickList_PickList : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        /// <summary>
        /// Holds the context of the tag helper being run. Begin sets it and End restores it inside
        /// the Scripts section, so it is only meaningful between those two calls.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// The scope manager is built on first use so that it can be handed this page's
        /// StartTagHelperWritingScope and EndTagHelperWritingScope callbacks, which it uses to
        /// buffer tag helper content.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (this.__backed__tagHelperScopeManager == null)
                {
                    this.__backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return this.__backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Reassigned each time the partial element renders; CreateTagHelper supplies a new
        /// instance for each render.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        /// <summary>
        /// A shared, immutable name attribute for the partial element. Its value is also copied
        /// into the helper's Name, so the FilterSearch view is resolved relative to this view's
        /// folder.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/FilterSearch", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #line hidden
        /// <summary>
        /// Properties marked with RazorInjectAttribute are filled by the view activator before
        /// ExecuteAsync runs. Html is the helper the Scripts section uses to build its option
        /// lists.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
        /// <summary>
        /// One runner per page instance, reused for every tag helper run on this page.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page body in order. The Scripts section is only registered here; its body
        /// runs later, when the layout renders that section.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            
        #line 5 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
  
    // The layout renders after this body, so values placed in ViewData here are available to it.
    ViewData["Title"] = "字典列表";
    ViewData["MenuKey"] = "PickList";
   Layout = "../Shared/_Manage.cshtml";
// Each read uses "as", so a missing key or a value of another type gives null rather than an
// exception. A null listData selects the message row further down, and a null cultureTag is passed
// unchanged to Lang.GetString.
String cultureTag = ViewData["CultureTag"] as String;
List<SysPickList> listData = ViewData["listData"] as List<SysPickList>;
String sbrMsg = ViewData["sbrMsg"] as String;

#line default
#line hidden
#nullable disable

            // The lambda is stored and called only when the layout renders the Scripts section, so
            // everything it writes appears at that point in the layout.
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n    ");
                // Opens a tag helper scope for a self-closing partial element with no child
                // content. The matching End call below must come before another element is begun.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "e4449562e0b3691bd8f10949719820991177a49537365e42e66d7672f8dc29384976", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                // Name and ViewData are each set on the helper and also recorded as attributes on
                // the context, so the helper sees the values and the output carries the
                // attributes.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                // Hands the partial this page's ViewData, so it sees the same entries this page
                // reads.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                // If no helper replaced the content, the element's own empty child content is
                // rendered so that Output is complete before it is written.
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                // Closes the scope opened by Begin and returns the enclosing context.
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                // Every row action climbs two parents from the clicked link (link, then td, then
                // tr) to read that row's sno. Delete asks for confirmation, deletes by typeKey and
                // id, then reloads the page to redraw the table.
                WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysPickList"";


        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""PickListEdit.aspx?edtype=""+edtype+""&id=""+billId;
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
         function doConditionEdit(obj){
              var billId=getCurId(obj);
               location.href=""SetCondition.aspx?ptype=picklist&pid=""+billId;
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
                    SysPickListUnitType: ");
                #nullable restore
#line 52 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
                    // Html.Raw writes the helper's result without HTML encoding, so it lands in
                    // the script as literal text. The empty value and the label 全部 are passed as
                    // the extra entry's arguments.
                    Write(Html.Raw(Html.GetDataValueLabelListWithAdd(PickListUtil.SysPickListUnitType, "", "全部")));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n                    IsSysBillTypeList: ");
                #nullable restore
#line 53 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
                    Write(Html.Raw(Html.GetDataValueLabelList(PickListUtil.IsSysBillTypeList)));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n                    plListAllPackages: ");
                #nullable restore
#line 54 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
                    // The ViewData entry is cast directly to String[,]. A missing entry becomes
                    // null, but a value of any other type throws InvalidCastException here, while
                    // the section is rendering.
                    Write(Html.Raw(Html.GetDataValueLabelList((String[,]) ViewData["PlListAllPackages"])));

#line default
#line hidden
#nullable disable
                // The three option lists above are the only Vue data. The mounted hook and the
                // methods block are emitted empty.
                WriteLiteral(@",
    }

  },


						mounted(){
							
			

			

						}
						,
				



		methods: {
    
  }
});

    </script>
");
            }
            );
            // Body output starts here. The add button calls doAdd, which opens the edit page with
            // an empty id and edtype add.
            WriteLiteral(@"<el-row>
  <el-col :span=""24"">
        <filter-search :hasstime=""true"" :hasmtype=""true"" mtypetxt=""类别"" :mtypeoptions=""SysPickListUnitType"" :pkgoptions=""plListAllPackages""
                       :hasstype=""true"" stypetxt=""系统"" :stypeoptions=""IsSysBillTypeList""></filter-search>
      <el-button-group class=""zm-button-list zm-button-list-right"">


                        <el-button type=""primary"" class=""do-add"" onclick=""doAdd()"">
                        ");
#nullable restore
#line 109 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
                   // Localized labels come from Lang.GetString, keyed by cultureTag and a resource
                   // key. Headers without a key are fixed text.
                   Write(Lang.GetString(cultureTag, "_Add_New"));

#line default
#line hidden
#nullable disable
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
           
 <td style=""width:25% "">
				");
#nullable restore
#line 123 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
           Write(Lang.GetString(cultureTag, "_Operate"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
			</td> 
 <td style=""width:20% "">
				代码
			</td> 
 <td style=""width:15% "">
				类型
			</td> 
 <td style=""width:15% "">
				名称
			</td> 
 <td style=""width:20% "">
				");
#nullable restore
#line 135 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
           Write(Lang.GetString(cultureTag, "_Update_Time"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
			</td> 

        </tr>
");
#nullable restore
#line 139 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
         // A null list (missing key or wrong type in ViewData) shows sbrMsg in one row. An empty
         // list writes only the header row, with no message.
         if (listData !=null)
        {
            foreach (SysPickList record in listData)
            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                    <tr");
            // Puts sno on every row so that getCurId can find the record id from any link inside
            // that row.
            BeginWriteAttribute("sno", " sno=\'", 3585, "\'", 3604, 1);
#nullable restore
#line 142 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
// isLiteral is false, so record.SNO is HTML-encoded as it is written into the attribute.
WriteAttributeValue("", 3591, record.SNO, 3591, 13, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                                ");
#nullable restore
#line 145 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
                           Write(Lang.GetString(cultureTag, "_View"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                ");
#nullable restore
#line 147 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
                           Write(Lang.GetString(cultureTag, "_Edit"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\r\n\r\n");
#nullable restore
#line 148 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
                             // Only records of PickListType.Table get the filter-condition link,
                             // which opens SetCondition.aspx with ptype=picklist and the row's id.
                             if (record.PickListType == PickListType.Table)
                            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                            <span>|</span><a href=\"javascript:void" +
"(0)\" onclick=\"doConditionEdit(this)\">过滤条件</a>\r\n");
#nullable restore
#line 150 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
                            }

#line default
#line hidden
#nullable disable
            WriteLiteral("                            | <a href=\"javascript:void(0)\" onclick=\"doDelete(th" +
"is)\">\r\n                                ");
#nullable restore
#line 151 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
                           Write(Lang.GetString(cultureTag, "_Delete"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</a>
			</td> 
 <td>
				");
#nullable restore
#line 154 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
           // Write HTML-encodes each value, and a null value writes nothing, leaving an empty
           // cell.
           Write(record.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
			</td> 
 <td>
				");
#nullable restore
#line 157 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
           Write(record.PickListType);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
			</td> 
 <td>
				");
#nullable restore
#line 160 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
           Write(record.Alias);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
			</td> 
 <td>
				");
#nullable restore
#line 163 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
           Write(record.EDT);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
			</td> 

                    </tr>
");
#nullable restore
#line 167 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
            }
        }
        else
        {

#line default
#line hidden
#nullable disable
            // A colspan of 20 is more than the five header columns, so the message cell stretches
            // across the whole row.
            WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                  " +
"      ");
#nullable restore
#line 172 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
                   Write(sbrMsg);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
#nullable restore
#line 174 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickList.cshtml"
        }

#line default
#line hidden
#nullable disable
            // Closes the table and its wrappers whichever branch ran.
            WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
