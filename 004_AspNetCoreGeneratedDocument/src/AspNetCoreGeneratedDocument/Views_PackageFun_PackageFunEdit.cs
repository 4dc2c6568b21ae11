/*
 * Renders the add, edit and detail page for one record saved under the typeKey SysPackageFun,
 * inside the ../Shared/_Manage.cshtml layout. ExecuteAsync reads edtype, id, pid, ptype,
 * CultureTag and firstAppKey from ViewData, then sets the title, menu key and layout. It then
 * registers a Scripts section and writes the form body. The Scripts section renders three shared
 * partials that all get the same ViewData, and emits a Vue options object whose data is seeded
 * from those ViewData values. The body writes Element UI form markup bound to that object's
 * formData, with server-built select lists and labels looked up per CultureTag.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line hidden
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using Microsoft.AspNetCore.Routing;

#nullable restore
#line 1 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
using QuanoTec.Sys.Resources;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
using QuanoTec.WebStart.Helpers;

#line default
#line hidden
#nullable disable
    /// <summary>
    /// Registers this page under the identifier /Views/PackageFun/PackageFunEdit.cshtml. The page
    /// is typed as RazorPage&lt;dynamic&gt;, so it has no strongly typed model, and every input it
    /// uses arrives through ViewData.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/PackageFun/PackageFunEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_PackageFun_PackageFunEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <summary>
        /// Holds the tag helper context that is currently open. Begin on the scope manager replaces
        /// it, and End restores the enclosing one, so it is only valid between a matched Begin and
        /// End pair.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private string __tagHelperStringValueBuffer;
        /// <summary>
        /// Backing store for the lazily created scope manager. It stays null until the first
        /// partial tag in the Scripts section asks for it.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Scope manager that stacks tag helper execution contexts. It wires each context to the
        /// page's writing-scope methods so that any child content is buffered rather than written
        /// straight to the response.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                // The manager is only created on first use. Later Begin/End calls therefore share
                // one stack, which keeps nested contexts correctly paired.
                if (__backed__tagHelperScopeManager == null)
                {
                    // StartTagHelperWritingScope and EndTagHelperWritingScope are passed as
                    // delegates, so the manager can redirect page output into a buffer while a tag
                    // helper's content runs.
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// A single field is reused for all three partial tags. Each one assigns a fresh instance
        /// from CreateTagHelper, so nothing set for one partial carries over to the next.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        #line hidden
        #pragma warning disable 0169
        /// <summary>
        /// Static, so the name/value pair is built once and shared by every render of this page.
        /// Its value is cast to string to set the partial's Name.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/ScriptEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #pragma warning restore 0169
        #line hidden
        #pragma warning disable 0169
        /// <summary>
        /// Same shape as the ScriptEditor attribute, naming the FlowEditor partial rendered second
        /// in the Scripts section.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/FlowEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #pragma warning restore 0169
        #line hidden
        #pragma warning disable 0169
        /// <summary>
        /// Names the NamePackageEditor partial, rendered third in the Scripts section.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_2 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/NamePackageEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #pragma warning restore 0169
        #line hidden
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole page. It runs its setup code first, then registers the Scripts section,
        /// then writes body markup in document order. The section's delegate is stored here and
        /// runs only when the layout renders that section.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 6 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
      
    // All four values are read with "as string", so a missing key or a non-string entry gives null
    // instead of throwing. Later code replaces null or empty edtype, id, pid and ptype with
    // defaults.
    string edtype = ViewData["edtype"] as string;
    string id = ViewData["id"] as string;
    string pid = ViewData["pid"] as string;
    string ptype = ViewData["ptype"] as string;

    // The title is built from edtype by a project helper, and the fixed caption is passed along
    // with it. MenuKey is set next, for the layout to use.
    ViewData["Title"] = HtmlHelperExt.MakeTitleByEditType(Html, edtype, "模板包功能");
    ViewData["MenuKey"] = "PackageFun";
    // A relative layout path, resolved from this view's folder. The Scripts section defined below
    // only appears where that layout renders it.
    Layout = "../Shared/_Manage.cshtml";
    // CultureTag selects the language for every Lang.GetString label lookup in the form rules and
    // in the form labels.
    String CultureTag = ViewData["CultureTag"] as String;
    string firstAppKey = ViewData["firstAppKey"] as String;

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
#nullable restore
#line 30 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
 // Registers the Scripts section. The async delegate is not run here; it runs when the layout
 // calls for the section, after this body has been written.
 DefineSection("Scripts", async() => {
                WriteLiteral("\r\n\r\n    ");
                // Opens a self-closing partial tag with empty child content. Every Begin here is
                // matched by End after the output is written. Skipping End would leave the wrong
                // context current for the next partial.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "7f14d7a8111f5c777c8c381858ab1cba789d34a7fcdff52817630558813ba1865801", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                // The partial to render comes from the static attribute's value. The attribute is
                // also recorded on the context so that it shows in the tag's attribute list.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
#nullable restore
#line 32 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
// Passes this page's own ViewData to the partial, so it can read the same keys, such as
// CultureTag, that this page reads.
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;

#line default
#line hidden
#nullable disable
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                // Runs the partial tag helper, which renders the named partial into the tag's
                // output.
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                // Only if the helper left the content unmodified is the empty child content
                // executed and used. Either way, the output is written next.
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n    ");
                // Second partial, with the same Begin, create, set Name, set ViewData, run, write,
                // End sequence as the first one.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "7f14d7a8111f5c777c8c381858ab1cba789d34a7fcdff52817630558813ba1867471", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_1.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
#nullable restore
#line 33 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;

#line default
#line hidden
#nullable disable
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n    ");
                // Third partial, with the same sequence. After it, the section switches to literal
                // script text.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "7f14d7a8111f5c777c8c381858ab1cba789d34a7fcdff52817630558813ba1869141", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_2.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_2);
#nullable restore
#line 34 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;

#line default
#line hidden
#nullable disable
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                // Starts the inline script. ManageVue receives a Vue options object whose data()
                // values are partly filled in by the server writes that follow.
                WriteLiteral("\r\n\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\tplAllConditionCols:");
#nullable restore
#line 52 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
                          // Html.Raw skips encoding, so whatever the helper returns becomes a
                          // JavaScript expression inside data(). The explicit cast throws
                          // InvalidCastException if ViewData holds some other type under
                          // PlAllConditionCols. ValueNoChanged later searches this list by value
                          // and reads each item's label.
                          Write(Html.Raw(HtmlHelperExt.GetDataValueLabelList(Html, (string[,])ViewData["PlAllConditionCols"])));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n\t\t\t edtype:\"");
#nullable restore
#line 53 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
                          // An empty or missing edtype becomes "add". For example, a null edtype
                          // is written as edtype:"add", and mounted() then builds a blank record
                          // instead of loading one.
                          Write(string.IsNullOrEmpty(edtype) ? "add":edtype);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n                    firstAppKey: \"");
#nullable restore
#line 54 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
                             // Unlike the neighbouring values, firstAppKey has no fallback; a null
                             // value writes nothing, so the literal becomes firstAppKey: "". Write
                             // HTML-encodes the text inside the double quotes.
                             Write(firstAppKey);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n         billId:\"");
#nullable restore
#line 55 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
                          // billId is empty when no id was given. On save, this value is copied
                          // into data.SNO.
                          Write(string.IsNullOrEmpty(id) ? "":id );

#line default
#line hidden
#nullable disable
                // formRules are el-form validation rules keyed by prop name. For example,
                // ValuePath fails on blur past 25 characters, and Name is required with at most 50
                // characters. Part of each message is a label looked up per CultureTag.
                WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n                   \r\nformRules:{\r\n\t\t\t\t\tValuePath:[{ trigger: \'blur\', max:25, message:\'字段 长度不能大于25\' }],\r\n\t\t\t\t\tName:[{ required: true, trigger: \'blur\', message:\'");
#nullable restore
#line 59 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
                                                                                                                          // Inserts the localized Name label into the
                                                                                                                          // required-field message. The same lookup is
                                                                                                                          // repeated for the length message.
                                                                                                                          Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', max:50, message:\'");
#nullable restore
#line 60 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
                                                 Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));

#line default
#line hidden
#nullable disable
                // Further max lengths are ValueKey 250, ValueString 750, ScriptMethods 250 and
                // Remark 250. RNO is checked by zmutil.intValidator rather than by a length limit.
                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tValueKey:[{ trigger: \'blur\', max:250, message:\'ValueKey 长度不能大于250\' }],\r\n\t\t\t\t\tValueString:[{ trigger: \'blur\', max:750, message:\'ValueString 长度不能大于750\' }],\r\n\t\t\t\t\tScriptMethods:[{ trigger: \'blur\', max:250, message:\'附加数据 长度不能大于250\' }],\r\n\t\t\t\t\tRNO:[{ trigger: \'blur\', validator:zmutil.intValidator}],\r\n\t\t\t\t\tRemark:[{ trigger: \'blur\', max:250, message:\'");
#nullable restore
#line 64 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
                                                                                                                                         Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 长度不能大于250\' }]},\r\n pid :\"");
#nullable restore
#line 66 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
             // pid and ptype fall back to empty strings. Both are later appended to the cancel
             // URL, and pid also becomes ParentSNO on save.
             Write(string.IsNullOrEmpty(pid) ? "":pid);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n ptype :\"");
#nullable restore
#line 67 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
              Write(string.IsNullOrEmpty(ptype) ? "":ptype);

#line default
#line hidden
#nullable disable
                // typeKey is the key sent to zmutil.doSave and zmutil.fillData. parametersCssData
                // lists the parameter names and types given to the script editor bound to CssData.
                // labelValueKey returns a label for the ValueKey field that depends on
                // PackageOverrideType: Query, Session, Script and Const each get their own text,
                // and anything else gets the generic key label.
                WriteLiteral("\",\r\n\r\n         typeKey:\"SysPackageFun\"\r\n         ,\r\n                    parametersCssData: [{\r\n                        name: \"conditions\",\r\n                        type: \"ZmQueryConditionList\"\r\n                    }, {\r\n                        name: \"sorter\",\r\n                        type: \"ZmSorter\"\r\n                    }\r\n                        , {\r\n                        name: \"retMsg\",\r\n                        type: \"ZmPageData<ZmHash>\"\r\n                    }\r\n                        ,\r\n                    {\r\n                        name: \"pager\",\r\n                        type: \"ZmPager\"\r\n                    }\r\n                    ],\r\n\r\n\r\n    }\r\n\r\n            },\r\n    computed: {\r\n            labelValueKey: function () {\r\n                        var that = this;\r\n                        var valueSourceType = that.formData.PackageOverrideType;\r\n                        if (valueSourceType == \"Query\") {\r\n                            return \"参数的键key\";\r\n                        }\r\n                        else i");
                // mounted() chooses the mode. Any edtype other than "add" loads the record through
                // fillData(billId). "add" builds a default formData: ParentSNO is pid,
                // PackageOverrideType is "Query", PackageFunType is "Equal", DataType is
                // "VarChar", RNO is 1 and Acv is true. The add branch then calls setCtrStatus.
                WriteLiteral("f (valueSourceType == \"Session\") {\r\n                            return \"用户数据的键key\";\r\n                        }\r\n                        else if (valueSourceType == \"Script\") {\r\n                            return \"脚本变量名\";\r\n                        }\r\n                    else if (valueSourceType == \"Const\") {\r\n                        return \"变量名\";\r\n                    }\r\n                        return \"键key\";\r\n            }\r\n    },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n                this.formData={\r\n\t\t\"Name\": \"\",\r\n\t\t\"ParentSNO\":that.pid,\r\n\t\t\"ScriptFlow\": \"\",\r\n\t\t\"ScriptMethods\": \"\",\r\n\t\t\"Acv\": true,\r\n\t\t\"PackageOverrideType\": \"Query\",\r\n\t\t\"PackageFunType\": \"Equal\",\r\n\t\t\"DataType\": \"VarChar\",\r\n\t\t\"JsData\": \"\",\r\n\t\t\"ValueNo\": \"\",\r\n\t\t\"ValuePath\": \"\",\r\n\t\t\"JsFlow\": \"\",\r\n\t\t\"ValueKey\": \"\",\r\n\t\t\"JsMethods\": \"\",\r\n\t\t\"ValueString\": \"\",\r\n\t\t\"RNO\": 1,\r\n                        \"PackageNo\": '',\r\n  ");
                // valueSourceTypeChanged pre-fills ValueKey whenever the source type changes.
                // AppKeySession copies firstAppKey; Const or Script prefix "var" to Name, so a
                // Name of Amount gives varAmount; any other type clears it. doCancel goes back to
                // PackageFun.aspx, carrying pid and ptype in the query string.
                WriteLiteral("                      \"NamePackage\": '',\r\n                        \"ParentType\":1,\r\n                        \"ReserveType\": 0,\r\n                        \"SubFunType\": 0,\r\n                        \"ConfigJson\": '',\r\n                        \"ConfigPath\": '',\r\n                        \"CssData\": '',\r\n\t\t\"Remark\": \"\"\r\n\t};\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n                valueSourceTypeChanged: function (valueSourceType) {\r\n                    var that = this;\r\n                if (valueSourceType == \"AppKeySession\") {\r\n                    that.formData.ValueKey = that.firstAppKey;\r\n                }\r\n                else if (valueSourceType == \"Const\" || valueSourceType == \"Script\") {\r\n                    that.formData.ValueKey = \"var\" + that.formData.Name;\r\n                }\r\n                else { \r\n                    that.formData.ValueKey = \"\";\r\n                }\r\n            },\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n\r\n\r\n\t\t\t\t\t\t\r\n\t\t\t\r\n            location.href=");
                // doSave runs el-form validation first. When valid, it writes SNO and ParentSNO
                // straight onto formData, since data is the same object, and passes it to
                // zmutil.doSave. On success, an edit reloads the page and an add returns to the
                // list through doCancel. On failure, the failing rules are shown instead.
                WriteLiteral("\"PackageFun.aspx\"+\'?pid=\'+that.pid+\"&ptype=\"+that.ptype;\r\n        }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid) {\r\n          this.loading = true;\r\n            var data=that.formData;\r\n                data[\"SNO\"]=that.billId;\r\n\r\ndata[\"ParentSNO\"]=that.pid;\r\n\r\n                zmutil.doSave(that.typeKey,that.edtype,data, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n                    if(that.edtype!=\"add\"){\r\n                        location.reload();\r\n                    }\r\n                    else\r\n                    {\r\n                        that.doCancel();\r\n                    }\r\n                 });\r\n\t\t\t}else {\r\n\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\r\n    //that.ValueNoChanged(that.formData.ValueNo);\r\n    \r\n\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.fil");
                // fillData replaces formData with the loaded object. It overwrites pid only when
                // the record has a truthy ParentSNO, so a later save or cancel uses the record's
                // parent. ValueNoChanged returns early when ValueNo is empty or matches no item in
                // plAllConditionCols.
                WriteLiteral("lData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n\r\n\r\nif(obj[\"ParentSNO\"]){\r\n\t\t\t\t\tthat.pid=obj[\"ParentSNO\"];\r\n\t\t\t\t}\r\n\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n\r\n  \r\n    , ValueNoChanged: function(obj) {\r\n\r\n        var that=this;\r\n        if(!that.formData.ValueNo){\r\n            return;\r\n        }\r\n        var curData=zmutil.getListDataByKeyValue(that.plAllConditionCols,\"value\",that.formData.ValueNo);\r\n        if(!curData)\r\n        {\r\n              return;\r\n        }\r\n        var selecttext = curData.label;//选中的文本\r\n        var selectvalue = curData.value;//选中的value\r\n        if (selecttext && selecttext.indexOf(\'(\') > 0) {\r\n            var list = selecttext.split(\'(\');\r\n            var text = list[1];\r\n            if (text.indexOf(\')\') > 0) {\r\n\r\n                var textlist = text.split(\')\');\r\n                var colname = zmutil.stringTrim(list[0]);\r\n                text = zmutil.stringTrim(textlist[0]);\r\n                var datatype = zmutil.stringTrim(textlist[1]);\r\n         ");
                // The selected label is parsed as column (text) type. For example, "Amount (Total)
                // Decimal" splits on '(' and then ')', giving ValuePath and Name "Amount", Remark
                // "Total" and DataType "Decimal", each passed through zmutil.stringTrim. Both
                // indexOf checks need a result above 0, so a label that starts with '(' is
                // ignored. ValueKey becomes "fvalue" when ptype is picklist and the column name
                // otherwise.
                WriteLiteral("       that.formData.ValuePath = colname;\r\n                that.formData.Name= colname;\r\n                that.formData.Remark= text;\r\n                that.formData.DataType = datatype;\r\n\r\n                if(that.ptype==\"picklist\")\r\n                {\r\n                    that.formData.ValueKey=\"fvalue\";\r\n                }\r\n                else{\r\n                     that.formData.ValueKey=colname;\r\n                }\r\n                \r\n\r\n            }\r\n\r\n        }\r\n    }\r\n    \r\n\r\n  }\r\n});\r\n\r\n    </script>\r\n");
                // Ends the section delegate. The body writes below run during ExecuteAsync itself,
                // before the layout renders this section.
                return;
            }
            );
                WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
#nullable restore
#line 183 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
           // This is a server-side test on the raw edtype, not the defaulted one. Null, "add" or
           // "edit" all show Save, and only "detail" hides it. The same test guards the bottom
           // button row.
           if(edtype!="detail") {

#line default
#line hidden
#nullable disable
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
#nullable restore
#line 186 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
                           }

#line default
#line hidden
#nullable disable
                // Cancel is always shown. The form binds to formData and formRules through ref
                // "formData", which doSave uses to validate.
                WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"     label=\"模板包功能数据\"  prop=\"ScriptFlow\">\r\n\r\n");
#nullable restore
#line 200 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
// Select for ScriptFlow, with options from PickListUtil.ConditionLinkType and bound to
// formData.ScriptFlow. It is shown only under notSupportFieldShow.
Write(HtmlHelperExt.ElSelect(Html, "id_ScriptFlow",QuanoTec.Util.PickListUtil.ConditionLinkType,"formData.ScriptFlow"));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  v-if=\"notSupportFieldShow\"       label=\"左括号\"  prop=\"JsFlow\">\r\n\r\n");
                // The ValueNo select lists plAllConditionCols and fires ValueNoChanged on change,
                // which fills Name, ValuePath, Remark, DataType and ValueKey from the chosen
                // label.
                WriteLiteral("\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"列字段\"  prop=\"ValueNo\">\r\n    <el-select v-model=\"formData.ValueNo\"  id='id_ValueNo' class='zm-form-select-control '  v-on:change='ValueNoChanged'>\r\n        <el-option\r\n      v-for=\"item in plAllConditionCols\"\r\n      :key=\"item.value\"\r\n      :label=\"item.label\"\r\n      :value=\"item.value\">\r\n    </el-option>\r\n    </el-select>\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"   v-if=\"notSupportFieldShow\"      label=\"字段\"  prop=\"ValuePath\">\r\n\r\n<el-input v-model=\"formData.ValuePath\"  id=\"id_ValuePath\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
                // Opens a label attribute with one dynamic value. If that value turns out null,
                // the whole attribute is left out rather than written empty.
                BeginWriteAttribute("label", "      label=\"", 9493, "\"", 9585, 1);
#nullable restore
#line 225 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
// Writes the Name label looked up for CultureTag. Since it is marked non-literal, the value is
// HTML-encoded.
WriteAttributeValue("", 9506, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"), 9506, 79, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                // The Name input is disabled whenever notSupportFieldShow is falsy. In that case
                // Name is normally set through ValueNoChanged.
                WriteLiteral("  prop=\"Name\">\r\n\r\n<el-input v-model=\"formData.Name\" :disabled='!notSupportFieldShow' id=\"id_Name\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"数据类型\"  prop=\"DataType\">\r\n");
#nullable restore
#line 231 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
 // DataType select with options from PickListUtil.Sys_DataType. ValueNoChanged overwrites it when
 // a column is picked.
 Write(HtmlHelperExt.ElSelect(Html, "id_DataType", QuanoTec.Util.PickListUtil.Sys_DataType,"formData.DataType"));

#line default
#line hidden
#nullable disable
                WriteLiteral("\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"模板包功能类型\"  prop=\"PackageFunType\">\r\n");
                WriteLiteral("</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"值来源类型\"  prop=\"PackageOverrideType\">\r\n    ");
#nullable restore
#line 236 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
// The options for the value source type come from ViewData["valueSourceType"], cast to string[,].
// The final argument names the Vue method valueSourceTypeChanged defined in the Scripts section.
Write(HtmlHelperExt.ElSelect(Html, "id_PackageOverrideType",(string[,])ViewData["valueSourceType"],"formData.PackageOverrideType", null, "valueSourceTypeChanged"));

#line default
#line hidden
#nullable disable
                // Two form items share prop ValueKey, but their v-if conditions exclude each
                // other. A free-text input with the computed labelValueKey covers every type
                // except AppKeySession.
                WriteLiteral("\t\t\t\r\n</el-form-item>\r\n         <el-form-item class=\"form-group\" v-if=\"formData.PackageOverrideType!='AppKeySession'\" :label=\"labelValueKey\" prop=\"ValueKey\">\r\n                    <el-input v-model=\"formData.ValueKey\" id=\"id_ValueKey\" type=\"text\" class=\"zm-form-input-control\"/>\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"formData.PackageOverrideType=='AppKeySession'\" label=\"角色终端\" prop=\"ValueKey\">\r\n            ");
#nullable restore
#line 243 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
       // For AppKeySession, ValueKey is picked from ViewData["sysSettingList"].
       // valueSourceTypeChanged first presets it to firstAppKey.
       Write(HtmlHelperExt.ElSelect(Html, "id_select_ValueKey",(string[,])ViewData["sysSettingList"],"formData.ValueKey"));

#line default
#line hidden
#nullable disable
                // Const shows the ValueString input. Script shows a script editor bound to CssData
                // and given typeKey and parametersCssData, with a tooltip saying the script should
                // assign the variable named in ValueKey.
                WriteLiteral("\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"formData.PackageOverrideType=='Const'\" label=\"固定值\" prop=\"ValueString\">\r\n            <el-input v-model=\"formData.ValueString\"  id=\"id_ValueString\" type=\"text\" class=\"zm-form-input-control\"/>\r\n        </el-form-item>\r\n\r\n     \r\n        <el-form-item class=\"form-group\" v-if=\"formData.PackageOverrideType=='Script'\" label=\"公式脚本\" prop=\"CssData\">\r\n            <template slot=\"label\">\r\n                <span>\r\n                    公式脚本\r\n                    <el-tooltip class=\"item\" effect=\"dark\" placement=\"right\">\r\n                        <i class=\"el-icon-question\"></i>\r\n                        <div slot=\"content\">\r\n                            <p>在公式脚本中，将脚本变量名{{formData.ValueKey}}声明名赋值，后续将会使用该变量名</p>\r\n                        </div>\r\n                    </el-tooltip>\r\n                </span>\r\n            </template>\r\n            <flow-script-editor sname=\"取值脚本\" id='id_CssData' v-bind:parameters=\"parametersCssData\" v-model=\"formData.CssData\" v-bind");
                // NamePackage uses v-show, not v-if, so its editor stays mounted and only hides
                // when the type is not Script. The PackageNo, ReserveType and SubFunType inputs
                // appear only under notSupportFieldShow.
                WriteLiteral(":typekey=\"typeKey\" subkey=\"CssData\" class=\'script-edit zm-form-script-control \'></flow-script-editor>\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-show=\"formData.PackageOverrideType==\'Script\'\" label=\"命名空间/包名\" prop=\"NamePackage\">\r\n            <name-package-editor id=\'id_NamePackage\' v-model=\"formData.NamePackage\" field=\"fieldNamePackage\"></name-package-editor>\r\n        </el-form-item>\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"PackageNo\" prop=\"PackageNo\">\r\n            <el-input v-model=\"formData.PackageNo\" id=\"id_PackageNo\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveType\" prop=\"ReserveType\">\r\n            <el-input v-model=\"formData.ReserveType\" id=\"id_ReserveType\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"SubFunType\" prop=\"SubFunType\"");
                // ConfigJson and ConfigPath are plain text inputs, also shown only under
                // notSupportFieldShow. ParentType follows, labelled with a tooltip.
                WriteLiteral(">\r\n            <el-input v-model=\"formData.SubFunType\" id=\"id_SubFunType\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ConfigJson\" prop=\"ConfigJson\">\r\n            <el-input v-model=\"formData.ConfigJson\" id=\"id_ConfigJson\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ConfigPath\" prop=\"ConfigPath\">\r\n            <el-input v-model=\"formData.ConfigPath\" id=\"id_ConfigPath\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" label=\"仅过滤\" prop=\"ParentType\">\r\n            <template slot=\"label\">\r\n                <span>\r\n                    仅过滤\r\n                    <el-tooltip class=\"item\" effect=\"dark\" placement=\"right\">\r\n                        <i class=\"el-icon-question\"></i>\r\n                        <div slot=\"content\">\r\n                   ");
                WriteLiteral("         <p>在表单和报表页面中，如果不是仅过滤，将会在页面上出现该字段，并对该字段做关联处理</p>\r\n                        </div>\r\n                    </el-tooltip>\r\n                </span>\r\n            </template>\r\n            ");
#nullable restore
#line 312 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
       // ParentType uses a numeric select over PickListUtil.Sys_YesNo. The add defaults set it to
       // 1.
       Write(HtmlHelperExt.ElNumSelect(Html, "id_ParentType",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.ParentType"));

#line default
#line hidden
#nullable disable
                // ScriptMethods shares the 250-character rule from formRules and is only visible
                // under notSupportFieldShow.
                WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"     label=\"附加数据\"  prop=\"ScriptMethods\">\r\n\r\n<el-input v-model=\"formData.ScriptMethods\"  id=\"id_ScriptMethods\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"   v-if=\"notSupportFieldShow\"      label=\"右括号\"  prop=\"JsMethods\">\r\n\r\n");
                WriteLiteral("\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
                // Label attribute for RNO, written with the same single-value rule: a null lookup
                // drops the attribute.
                BeginWriteAttribute("label", "      label=\"", 14793, "\"", 14884, 1);
#nullable restore
#line 324 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
WriteAttributeValue("", 14806, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_RNO"), 14806, 78, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                // RNO is a text input, but its blur rule uses zmutil.intValidator. The add
                // defaults set it to 1.
                WriteLiteral("  prop=\"RNO\">\r\n\r\n<el-input v-model=\"formData.RNO\"  id=\"id_RNO\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"");
                // Label for Acv, shown only under notSupportFieldShow, looked up with the "_ACV"
                // key.
                BeginWriteAttribute("label", "    label=\"", 15075, "\"", 15164, 1);
#nullable restore
#line 331 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
WriteAttributeValue("", 15086, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_ACV"), 15086, 78, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral("  prop=\"Acv\">\r\n\r\n");
#nullable restore
#line 333 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
// Acv uses a numeric select over PickListUtil.Sys_Bool. The add defaults set it to true.
Write(HtmlHelperExt.ElNumSelect(Html, "id_Acv",QuanoTec.Util.PickListUtil.Sys_Bool,"formData.Acv"));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
                // Label for Remark. The same "_Remark" text also appears in Remark's length-rule
                // message.
                BeginWriteAttribute("label", "      label=\"", 15306, "\"", 15400, 1);
#nullable restore
#line 335 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
WriteAttributeValue("", 15319, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"), 15319, 81, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                // Remark is a five-row textarea. After it the form closes, and a bottom button row
                // repeats the Save and Cancel buttons.
                WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
#nullable restore
#line 345 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
           // Same server-side detail check as the top row, so both Save buttons appear or both are
           // hidden.
           if(edtype!="detail") {

#line default
#line hidden
#nullable disable
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
#nullable restore
#line 348 "G:\QuanoTecFun\WebStart\Views\PackageFun\PackageFunEdit.cshtml"
                           }

#line default
#line hidden
#nullable disable
                // Cancel closes the bottom row. This is the last body output; the layout places
                // the Scripts section wherever it renders it.
                WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }
        #pragma warning restore 1998

        /// <summary>
        /// Properties marked with this attribute are set by the view activator before ExecuteAsync
        /// runs. default! only covers the time before that.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// The page's HTML helper. It is passed to every HtmlHelperExt call and wrapped by Html.Raw
        /// for the condition column list.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
        /// <summary>
        /// Created once per page instance and used for each partial tag to run the tag helper added
        /// to the current context.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
    }
}
#pragma warning restore 1591
