/*
 * Renders the add/edit/detail page for a dependency record, driven by ViewData values for edit
 * mode, record id, parent id, parent type, culture and first app key. It writes a "Scripts"
 * section that holds two shared partials and an inline script. That script builds a Vue instance
 * whose option lists, edit mode, ids and validation messages are written in by server expressions.
 * The form markup that follows binds to that instance through Element UI tags. Add mode seeds a
 * blank record on the client, while other modes load the record by id. Save validates and posts
 * through zmutil helpers.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "D:\QuanoTec2024\zmtool\WebStart\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "D:\QuanoTec2024\zmtool\WebStart\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http.Extensions;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "D:\QuanoTec2024\zmtool\WebStart\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http.Features;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "D:\QuanoTec2024\zmtool\WebStart\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "D:\QuanoTec2024\zmtool\WebStart\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "D:\QuanoTec2024\zmtool\WebStart\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
#nullable disable
#nullable restore
#line 1 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
using QuanoTec.WebStart.Helpers;
using QuanoTec.Util;

#line default
#line hidden
#nullable disable
    // Typed with a dynamic model, but the page reads no model: every input comes from ViewData,
    // and a missing key simply yields null.
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/SetDependency/SetDependencyEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_SetDependency_SetDependencyEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        /// <summary>
        /// Shared static partial names. _0 selects the script editor partial and _1 the flow editor
        /// partial. Each is assigned to PartialTagHelper.Name and also recorded as an attribute on
        /// its execution context.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/ScriptEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/FlowEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Context of the tag helper now rendering. Begin on the scope manager replaces it, and End
        /// hands back the enclosing one, so every Begin must be paired with an End.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// One runner per page instance. It runs every tag helper added to the current execution
        /// context.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Created on first use because it needs this page's StartTagHelperWritingScope and
        /// EndTagHelperWritingScope. The manager calls these to redirect output while a tag
        /// helper's child content is captured.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// One field serves both partial tags. Each use creates, configures and runs a fresh helper
        /// before the next Begin, so the second assignment never disturbs the first while this
        /// order holds.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page top to bottom into the response buffer. The "Scripts" delegate is only
        /// registered here; the layout produces its output when it renders that section.
        /// </summary>
        public override async Task ExecuteAsync()
        {
#nullable restore
#line 6 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
  
    // The `as string` casts turn a missing key or a non-string value into null. Later writes map
    // null to "" for ids and to "add" for the mode.
    var edtype=ViewData["edtype"] as string;
    var id=ViewData["id"] as string;
    var pid=ViewData["pid"] as string;
    var ptype=ViewData["ptype"] as string;
    // Passes edtype and the fixed entity label to MakeTitleByEditType, and stores its result as
    // the page title.
    ViewData["Title"] = Html.MakeTitleByEditType(edtype,"依赖关系");
    
    // Kept in the shared ViewData, which the partials below also receive.
    ViewData["MenuKey"]="SetDependency";
	// With this layout in place, ASP.NET Core requires the layout to render the "Scripts" section
	// defined below, or the request fails.
	Layout = "../Shared/_Manage.cshtml";
    // Culture key passed to Lang.GetString for every localized label and validation message on
    // this page.
    var CultureTag=ViewData["CultureTag"] as string;
   var firstAppKey=ViewData["firstAppKey"] as string;

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
            // Section body: the two editor partials first, then an empty style block, then the Vue
            // script that depends on them being written earlier on the page.
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n\r\n    ");
                // Self-closing partial tag with an empty child body. The string argument is only a
                // unique id for this tag instance.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "113613df5ac3375fd49fb036de98c79d14be9d39f86a4071f0503babc4dc60655523", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                // The partial name is copied from the static attribute and also added to the
                // context, so the helper and its attribute list agree.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name =(string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                // Hands the whole page ViewData to the partial, so it sees edtype, id, CultureTag
                // and the other keys read above.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                // After the helpers run, the child content is filled in only when no helper
                // changed it. Then the finished output is written and the scope closes.
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n    ");
                // Same sequence as the first partial, but with the flow editor name. A new helper
                // instance is created, so nothing carries over from the previous tag.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "113613df5ac3375fd49fb036de98c79d14be9d39f86a4071f0503babc4dc60657199", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name =(string)__tagHelperAttribute_1.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>");
                // The Vue data object is assembled from literal fragments and server values in
                // turn. The script is only valid JavaScript if each Write below emits a
                // well-formed array or string content.
                WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue({\r\n  data() {\r\n    return {\r\n                    dependencyTypeOptions: ");
#nullable restore
#line 176 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
                                       // GetDataValueLabelList turns the dependency type picklist
                                       // into a list the script reads as items with value and
                                       // label. Html.Raw writes it unencoded, because HTML
                                       // encoding would break the array literal.
                                       Write(Html.Raw(Html.GetDataValueLabelList(PickListUtil.Sys_DependencyType)));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n                    plAllEntitys: ");
#nullable restore
#line 177 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
                             // The (string[,]) cast gives null when the key is missing, and throws
                             // InvalidCastException when the stored value is of another type,
                             // which aborts rendering.
                             Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllEntitys"])));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n                    plAllPickLists: ");
#nullable restore
#line 178 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
                               // The picklist list backs the dictionary select, and
                               // PicklistSnoChanged searches it for the chosen label.
                               Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllPickLists"])));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n                    plAllAppPackages: ");
#nullable restore
#line 179 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
                                // The app package list backs the template select, and
                                // AppPackageSnoChanged searches it for the chosen label.
                                Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllAppPackages"])));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n\r\n\t\t\t edtype:\"");
#nullable restore
#line 181 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
                    // A missing or empty mode becomes "add", which makes mounted seed a blank
                    // record instead of loading one. Write HTML-encodes the value inside the
                    // JavaScript string literal.
                    Write(string.IsNullOrEmpty(edtype)?"add":edtype);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n                    firstAppKey: \"");
#nullable restore
#line 182 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
                             // A null firstAppKey writes nothing, leaving an empty string literal
                             // in the script.
                             Write(firstAppKey);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n         billId:\"");
#nullable restore
#line 183 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
            // billId is "" when no id was given. mounted never loads with it in add mode, but
            // doSave still copies it into SNO.
            Write(string.IsNullOrEmpty(id)?"":id);

#line default
#line hidden
#nullable disable
                // Element UI validation rules keyed by formData property and checked on blur. The
                // max values are character limits, for example Name is capped at 50, with messages
                // built around localized field names.
                WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n                   \r\nformRules:{\r\n\t\t\t\t\tFieldSNO:[{ trigger: \'blur\', max:25, message:\'字段 长度不能大于25\' }],\r\n\t\t\t\t\tName:[{ required: true, trigger: \'blur\', message:\'");
#nullable restore
#line 187 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
           // The localized text lands inside a single-quoted JavaScript string; Write HTML-encodes
           // it there.
           Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', max:50, message:\'");
#nullable restore
#line 188 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
                       Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tValueKey:[{ trigger: \'blur\', max:250, message:\'ValueKey 长度不能大于250\' }],\r\n\t\t\t\t\tValueString:[{ trigger: \'blur\', max:750, message:\'ValueString 长度不能大于750\' }],\r\n\t\t\t\t\tOtherNo:[{ trigger: \'blur\', max:250, message:\'附加数据 长度不能大于250\' }],\r\n\t\t\t\t\tRNO:[{ trigger: \'blur\', validator:zmutil.intValidator}],\r\n\t\t\t\t\tRemark:[{ trigger: \'blur\', max:250, message:\'");
#nullable restore
#line 192 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
                            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 长度不能大于250\' }]},\r\n pid :\"");
#nullable restore
#line 193 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
            // pid feeds ParentSNO for a new record and for every save, and doCancel uses it to
            // build the return query.
            Write(string.IsNullOrEmpty(pid)?"":pid);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n ptype :\"");
#nullable restore
#line 194 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
             // ptype "appPackage" turns isParentAppPackage on, which changes the type options, the
             // default type and the visibility of the PackageNo field.
             Write(string.IsNullOrEmpty(ptype)?"":ptype);

#line default
#line hidden
#nullable disable
                // With ptype "appPackage", dependencyTypeOptionsCalc keeps only the "appPackage"
                // option and a new record defaults to that type. With any other ptype, that option
                // is dropped and the default is "picklist". doSave first runs checkData, which
                // requires the target matching DependencyType, for example PicklistSno for
                // "picklist", then runs the form rules, sets SNO and ParentSNO, and calls
                // zmutil.doSave. After a save, edit mode reloads the page and add mode returns to
                // the list. fillData replaces formData and takes pid from ParentSNO when present.
                WriteLiteral("\",\r\n\r\n         typeKey:\"SysSetDependency\"\r\n         ,\r\n                    parametersReserveScript: [{\r\n                        name: \"conditions\",\r\n                        type: \"ZmQueryDependencyList\"\r\n                    }, {\r\n                        name: \"sorter\",\r\n                        type: \"ZmSorter\"\r\n                    }\r\n                        , {\r\n                        name: \"retMsg\",\r\n                        type: \"ZmPageData<ZmHash>\"\r\n                    }\r\n                        ,\r\n                    {\r\n                        name: \"pager\",\r\n                        type: \"ZmPager\"\r\n                    }\r\n                    ],\r\n\r\n\r\n    }\r\n\r\n            },\r\n    computed: {\r\n        isParentAppPackage: function () {\r\n                    var that = this;\r\n            return that.ptype == \"appPackage\";\r\n        },\r\n                dependencyTypeOptionsCalc: function () {\r\n                    var that = this;\r\n                    var dependencyTypeOptions = that.dependencyTypeOptions;\r\n                    var newList=[]\r\n                    for (var item of dependencyTypeOptions) {\r\n                        if (that.isParentAppPackage) {\r\n                            if (item.value == \"appPackage\") {\r\n                                newList.push(item);\r\n                            }\r\n                        }\r\n                        else {\r\n                            if (item.value != \"appPackage\") {\r\n                                newList.push(item);\r\n                            }\r\n                        }\r\n                    }\r\n                    return newList;\r\n                }\r\n    },\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n                                var dependencyType = \"picklist\";\r\n                if (that.isParentAppPackage) {\r\n                        dependencyType = \"appPackage\";\r\n                }\r\n                this.formData={\r\n\t\t\"Name\": \"\",\r\n\t\t\"ParentSNO\":that.pid,\r\n\t\t\"PackageNo\": \"\",\r\n\t\t\"OtherNo\": \"\",\r\n\t\t\"Acv\": true,\r\n\t\t\"SourceType\": \"Query\",\r\n                        \"DependencyType\": dependencyType,\r\n                        \"ParentType\": that.ptype,\r\n\t\t\"AppNO\": \"\",\r\n\t\t\"TableSNO\": \"\",\r\n\t\t\"FieldSNO\": \"\",\r\n\t\t\"PicklistSno\": \"\",\r\n\t\t\"ValueKey\": \"\",\r\n\t\t\"AppPackageSno\": \"\",\r\n\t\t\"ValueString\": \"\",\r\n\t\t\"RNO\": 1,\r\n                        \"RefType\": \'\',\r\n                        \"RefNo\": \'\',\r\n                        \"PageFilterType\":1,\r\n                        \"ReserveType\": 0,\r\n                        \"ReserveInt\": 0,\r\n                        \"ReserveString\": \'\',\r\n                        \"ReserveData\": \'\',\r\n                        \"ReserveScript\": \'\',\r\n\t\t\"Remark\": \"\"\r\n\t};\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n                valueSourceTypeChanged: function (valueSourceType) {\r\n                    var that = this;\r\n            },\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n            location.href=\"SetDependency.aspx\"+\'?pid=\'+that.pid+\"&ptype=\"+that.ptype;\r\n        },\r\n                checkData: function () {\r\n                    var that = this;\r\n                    var formData = that.formData;\r\n                    var dependencyType = formData.DependencyType;\r\n                    if (dependencyType == \'picklist\' && !formData.PicklistSno) {\r\n                        alert(\"依赖字典不能为空！\");\r\n                        return false;\r\n                    }\r\n                    else if (dependencyType == \'table\' && !formData.TableSNO) {\r\n                        alert(\"依赖表不能为空！\");\r\n                        return false;\r\n                    }\r\n                    else if (dependencyType == \'appPackage\' && !formData.AppPackageSno) {\r\n                        alert(\"依赖功能模板不能为空！\");\r\n                        return false;\r\n                    }\r\n                    return true;\r\n                }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n                    if (!that.checkData()) {\r\n                        return;\r\n                    }\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid) {\r\n            \r\n                this.loading = true;\r\n                var data=that.formData;\r\n                data[\"SNO\"]=that.billId;\r\n                data[\"ParentSNO\"]=that.pid;\r\n\r\n                zmutil.doSave(that.typeKey,that.edtype,data, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n                    if(that.edtype!=\"add\"){\r\n                        location.reload();\r\n                    }\r\n                    else\r\n                    {\r\n                        that.doCancel();\r\n                    }\r\n                 });\r\n\t\t\t}else {\r\n\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n\r\n\r\nif(obj[\"ParentSNO\"]){\r\n\t\t\t\t\tthat.pid=obj[\"ParentSNO\"];\r\n\t\t\t\t}\r\n\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        },\r\n        setNameAliasByVal: function(list, val){\r\n                    var that = this;\r\n                    for (var item of list) {\r\n                        if (item.value == val) {\r\n                            console.log(item.label);\r\n                            that.formData.Name = item.label;\r\n                     // var ary = item.label.split(\"--\");\r\n                     // that.formData.Name = ary[1];\r\n                     // that.formData.Alias = ary[0];\r\n                }\r\n            }\r\n                },\r\n                AppPackageSnoChanged: function (val) {\r\n\r\n                    var that = this;\r\n                    console.log(val);\r\n                    that.setNameAliasByVal(that.plAllAppPackages, val);\r\n                }\r\n                       ,\r\n                    TableSNOChanged: function (val) {\r\n\r\n                        var that = this;\r\n                        console.log(val);\r\n                        that.setNameAliasByVal(that.plAllEntitys, val);\r\n                    }\r\n               ,\r\n     PicklistSnoChanged: function (val) {\r\n\r\n                    var that=this;\r\n                    console.log(val);\r\n                    that.setNameAliasByVal(that.plAllPickLists, val);\r\n                    \r\n       \r\n    }\r\n    \r\n\r\n  }\r\n});\r\n\r\n    </script>\r\n");
            }
            );
            // Top button bar. Whether Save appears is decided on the server, not by Vue.
            WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">

");
#nullable restore
#line 455 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
            // Only the exact value "detail" hides Save. A null or "add" edtype still shows it, and
            // Cancel is always written.
            if (edtype != "detail")
           {

#line default
#line hidden
#nullable disable
                WriteLiteral(@"                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                               保存
                            </el-button>
");
#nullable restore
#line 460 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
                       }

#line default
#line hidden
#nullable disable
                // The DependencyType select lists dependencyTypeOptionsCalc rather than the raw
                // options. Each target select below renders only for its matching type. Choosing
                // an item calls its change handler, which copies that item's label into
                // formData.Name through setNameAliasByVal.
                WriteLiteral(@"
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

                   </el-button-group>
  </el-col>
</el-row>

            <div class=""zm-form-wrapper"">
              
    <el-form ref=""formData"" :model=""formData"" :rules=""formRules""  label-width=""120px""  class=""zm-form"">

        <el-form-item class=""form-group"" label=""依赖类型"" prop=""DependencyType"">
            <el-select v-model=""formData.DependencyType"" id='id_DependencyType'  class='zm-form-select-control '>
                <el-option v-for=""item in dependencyTypeOptionsCalc""
                           :key=""item.value""
                           :label=""item.label""
                           :value=""item.value"">
                </el-option>
            </el-select>
        </el-form-item>
        <el-form-item v-if=""formData.DependencyType=='picklist'"" class=""form-group"" label=""依赖字典"" prop=""PicklistSno"">
            <el-select v-model=""formData.PicklistSno"" id='id_PicklistSno' v-on:change=""PicklistSnoChanged"" class='zm-form-select-control '>
                <el-option v-for=""item in plAllPickLists""
                           :key=""item.value""
                           :label=""item.label""
                           :value=""item.value"">
                </el-option>
            </el-select>" + "\t\t\t\t" + @"
</el-form-item>
        <el-form-item v-if=""formData.DependencyType=='table'"" class=""form-group"" label=""依赖表"" prop=""TableSNO"">
            <el-select v-model=""formData.TableSNO"" id='id_TableSNO' v-on:change=""TableSNOChanged"" class='zm-form-select-control '>
                <el-option v-for=""item in plAllEntitys""
                           :key=""item.value""
                           :label=""item.label""
                           :value=""item.value"">
                </el-option>
            </el-select>
        </el-form-item> 

        <el-form-item v-if=""formData.DependencyType=='appPackage'"" class=""form-group"" label=""依赖功能模板"" prop=""AppPackageSno"">
            <el-select v-model=""formData.AppPackageSno"" id='id_AppPackageSno' v-on:change=""AppPackageSnoChanged"" class='zm-form-select-control '>
                <el-option v-for=""item in plAllAppPackages""
                           :key=""item.value""
                           :label=""item.label""
                           :value=""item.value"">
                </el-option>
            </el-select>
        </el-form-item>

        <el-form-item class=""form-group""   v-if=""notSupportFieldShow""      label=""字段""  prop=""FieldSNO"">

<el-input v-model=""formData.FieldSNO""  id=""id_FieldSNO"" type=""text"" class=""zm-form-input-control""/>

</el-form-item>
        <el-form-item class=""form-group""");
            // The label value is the localized Name text. It is passed as a non-literal attribute
            // value, so it is HTML-encoded when written.
            BeginWriteAttribute("label", "  label=\"", 11941, "\"", 12029, 1);
#nullable restore
#line 516 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
WriteAttributeValue("", 11950, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"), 11950, 79, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Name is disabled, so it changes only through the target-select handlers or a loaded
            // record.
            WriteLiteral(@" prop=""Name"">
<el-input v-model=""formData.Name"" id=""id_Name"" :disabled=""true"" type=""text"" class=""zm-form-input-control""/>
</el-form-item> 
<el-form-item class=""form-group""      label=""父页面类型""  prop=""ParentType"">
            ");
#nullable restore
#line 522 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
       // Parent type is shown read-only. Its value comes from ptype in add mode or from the loaded
       // record otherwise.
       Write(Html.ElSelect("id_ParentType",PickListUtil.Sys_ParentType, "formData.ParentType",null,null,false," :disabled='true' "));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""值来源类型"" prop=""SourceType"">
    ");
#nullable restore
#line 526 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
// Source type options come from ViewData["valueSourceType"] under the same cast rules as above.
// The change handler named here is valueSourceTypeChanged in the script.
Write(Html.ElSelect("id_SourceType",(string[,])ViewData["valueSourceType"], "formData.SourceType",onchange:"valueSourceTypeChanged"));

#line default
#line hidden
#nullable disable
            // One value editor per source type follows. "AppKeySession" shows a ValueKey select,
            // "Const" shows ValueString, and "Script" shows the script editor that receives
            // parametersReserveScript and typeKey.
            WriteLiteral("\t\t\t" + @"
</el-form-item>
        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""无"" prop=""ValueKey"">
                    <el-input v-model=""formData.ValueKey"" id=""id_ValueKey"" type=""text"" class=""zm-form-input-control""/>
        </el-form-item>
        <el-form-item class=""form-group"" v-if=""formData.SourceType=='AppKeySession'"" label=""角色终端"" prop=""ValueKey"">
            ");
#nullable restore
#line 531 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
       // This select and the text input above both bind formData.ValueKey and use different
       // element ids, so whichever is visible edits the same property.
       Write(Html.ElSelect("id_select_ValueKey",(string[,])ViewData["sysSettingList"], "formData.ValueKey"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""formData.SourceType=='Const'"" label=""固定值"" prop=""ValueString"">
            <el-input v-model=""formData.ValueString""  id=""id_ValueString"" type=""text"" class=""zm-form-input-control""/>
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""formData.SourceType=='Script'"" label=""公式脚本"" prop=""ReserveScript"">
            <flow-script-editor sname=""取值脚本"" id='id_ReserveScript' v-bind:parameters=""parametersReserveScript"" v-model=""formData.ReserveScript"" v-bind:typekey=""typeKey"" subkey=""ReserveScript"" class='script-edit zm-form-script-control '></flow-script-editor>
        </el-form-item>

        <el-form-item class=""form-group"" v-show=""formData.SourceType=='Script'"" label=""命名空间/包名"" prop=""RefNo"">

        </el-form-item>


        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""RefType"" prop=""RefType"">
            <el-input v-model=""formData.RefType"" id=""id_RefType"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>

       ");
            // These reserve fields render only while notSupportFieldShow is truthy. For a new
            // record they still start from the defaults set in mounted.
            WriteLiteral(@" <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveType"" prop=""ReserveType"">
            <el-input v-model=""formData.ReserveType"" id=""id_ReserveType"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveInt"" prop=""ReserveInt"">
            <el-input v-model=""formData.ReserveInt"" id=""id_ReserveInt"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveString"" prop=""ReserveString"">
            <el-input v-model=""formData.ReserveString"" id=""id_ReserveString"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveData"" prop=""ReserveData"">
            <el-input v-model=""formData.ReserveData"" id=""id_ReserveData"" type=""text"" class=""zm-form-input-contr");
            WriteLiteral(@"ol"" />
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""仅过滤"" prop=""PageFilterType"">
            ");
#nullable restore
#line 562 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
       // A numeric select over the yes/no picklist. A new record starts with PageFilterType 1.
       Write(Html.ElNumSelect("id_PageFilterType",PickListUtil.Sys_YesNo, "formData.PageFilterType"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
        </el-form-item>
        <el-form-item class=""form-group""    v-if=""notSupportFieldShow""     label=""附加数据""  prop=""OtherNo"">

<el-input v-model=""formData.OtherNo""  id=""id_OtherNo"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 

<el-form-item class=""form-group""");
            // The RNO label is localized. Its rule calls zmutil.intValidator on blur, and a new
            // record starts at 1.
            BeginWriteAttribute("label", "      label=\"", 15746, "\"", 15837, 1);
#nullable restore
#line 570 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
WriteAttributeValue("", 15759, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_RNO"), 15759, 78, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"RNO\">\r\n\r\n<el-input v-model=\"formData.RNO\"  id=\"id_RNO\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"");
            BeginWriteAttribute("label", "    label=\"", 16028, "\"", 16117, 1);
#nullable restore
#line 575 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
// Localized label for the active flag. A new record starts with Acv true, shown through a numeric
// select over the boolean picklist.
WriteAttributeValue("", 16039, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_ACV"), 16039, 78, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"Acv\">\r\n\r\n");
#nullable restore
#line 577 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
Write(Html.ElNumSelect("id_Acv",PickListUtil.Sys_Bool, "formData.Acv"));

#line default
#line hidden
#nullable disable
            // PackageNo is hidden when the parent is an app package. The options come from
            // ViewData["PlAllPackages"] under the same cast rules.
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n\r\n        <el-form-item v-if=\"!isParentAppPackage\" class=\"form-group\" label=\"功能模板\" prop=\"PackageNo\">\r\n            ");
#nullable restore
#line 580 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
       Write(Html.ElSelect("id_PackageNo",(string[,])ViewData["PlAllPackages"], "formData.PackageNo"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n        </el-form-item>\r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 16491, "\"", 16585, 1);
#nullable restore
#line 582 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
// Localized Remark label. The form rule limits Remark to 250 characters.
WriteAttributeValue("", 16504, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"), 16504, 81, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(@"  prop=""Remark"">

<el-input v-model=""formData.Remark""  id=""id_Remark"" type=""textarea"" :rows=""5""  class=""zm-form-input-control""/>

</el-form-item>

    </el-form>
    
    </div>

 <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">

");
#nullable restore
#line 595 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
            // The bottom bar repeats the top bar's rule, so Save is hidden in both places for
            // "detail".
            if (edtype != "detail")
           {

#line default
#line hidden
#nullable disable
                WriteLiteral(@"                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                               保存
                            </el-button>
");
#nullable restore
#line 600 "D:\QuanoTec2024\zmtool\WebStart\Views\SetDependency\SetDependencyEdit.cshtml"
                       }

#line default
#line hidden
#nullable disable
                WriteLiteral(@"
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

    </el-button-group>
  </el-col>
</el-row>
");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Set by the view activator before ExecuteAsync runs. Html, used throughout the page, is
        /// one of these properties, so none of them can be used from a constructor.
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
        #nullable disable
    }
}
#pragma warning restore 1591
