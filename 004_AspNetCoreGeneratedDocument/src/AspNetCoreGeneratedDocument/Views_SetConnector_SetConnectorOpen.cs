/*
 * Renders a management page for opening a connector, inside the layout it names. The controller's
 * ViewData decides the content: when `canShowOpenForm` is true the page shows a select bound to
 * `formData.Connector`; otherwise it shows the `sbrMsg` text. The Scripts section creates a
 * ManageVue component. Its `canOpen` flag is written from the same server value, so the save
 * buttons and the form appear or disappear together. Saving validates the form, then calls
 * `zmutil.getJson` with the `SysSetConnector` type key, the `doOpen` action and the chosen
 * connector id. It then alerts and navigates back to SetConnector.aspx.
 */
#pragma warning disable 1591
#pragma warning disable 0414

namespace AspNetCoreGeneratedDocument
{
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 1 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.TagHelpers;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Html;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"
using System.Threading.Tasks;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 9 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 10 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"
using QuanoTec.WebStart.Controllers;

#line default
#line hidden
#nullable disable
#nullable restore
#line 11 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"
using QuanoTec.WebStart.Models;

#line default
#line hidden
#nullable disable
#nullable restore
#line 12 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"
using QuanoTec.WebStart.Helpers;

#line default
#line hidden
#nullable disable
#nullable restore
#line 13 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
#nullable disable
#nullable restore
#line 14 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.TagHelpers;

#line default
#line hidden
#nullable disable
#nullable restore
#line 15 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Razor;

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/SetConnector/SetConnectorOpen.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_SetConnector_SetConnectorOpen : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // These are stored in ViewData, which this page shares with the layout selected below.
            // The layout can therefore use them for the page title and the active menu entry.
            ViewData["Title"] = "开通连接器";
            ViewData["MenuKey"] = "SetConnector";
            
            #line 4 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetConnector\SetConnectorOpen.cshtml"
  
    // The path is relative to this view's folder. Everything written by ExecuteAsync becomes the
    // body that the layout renders.
    Layout = "../Shared/_Manage.cshtml";
    
    
    #line default
    #line hidden
    #nullable restore
#line 7 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetConnector\SetConnectorOpen.cshtml"
     string CultureTag = ViewData["CultureTag"] as string;
    // This unboxing cast is a precondition on the controller. A missing key throws a
    // NullReferenceException, and a value that is not a bool throws an InvalidCastException.
    bool canShowOpenForm = (bool)ViewData["canShowOpenForm"];
    // The `as` cast yields null when the key is absent or not a string. Write(null) then emits
    // nothing inside the message div.
    string sbrMsg = ViewData["sbrMsg"] as string;
  
    

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n");
            // DefineSection only registers this delegate under the name "Scripts". Its body runs
            // when the layout renders that section, not at this point in the page.
            DefineSection("Scripts", async() => {
                WriteLiteral(@"





    <style type=""text/css"">

        .form-show-msg{
            margin:50px;
            color:#333;
        }

    </style>
    <script type=""text/javascript"">

        ManageVue({
            data() {
                return {
                    canOpen: ");
#nullable restore
#line 24 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetConnector\SetConnectorOpen.cshtml"
                           // This writes a bare JavaScript literal, true or false, so `canOpen` on
                           // the client mirrors `canShowOpenForm` on the server.
                           Write(canShowOpenForm ? "true" : "false");

#line default
#line hidden
#nullable disable
                // `formData.Connector` starts empty and is filled by the select rendered below
                // through the same `formData.Connector` path. `typeKey` is the first argument that
                // doSave passes to `zmutil.getJson`.
                WriteLiteral(@",
                    formData: { Connector:""""},
                    formRules: {
                    },
                    typeKey: ""SysSetConnector""
                }

            },


            mounted() {
                var that = this;
            }
            ,
            methods: {
                doCancel: function () {
                    var that = this;
                    location.href = ""SetConnector.aspx"";
                }
                ,
                doSave: function () {
                    var that = this;
                    this.$refs.formData.validate(function (valid, errorRules) {
                        if (valid) {
                            this.loading = true;
                            var data = that.formData;

                            zmutil.getJson(that.typeKey, ""doOpen"", {
                                id: that.formData.Connector
                            }, function (rdata) {
                                this.loading = false;
                                 alert(""开通成功！"");
                                 that.doCancel();
                                
");
                // If validation fails, the errors are passed to `zmutil.validatorShowError` and
                // nothing is sent. doSave relies on `$refs.formData` existing, which holds only
                // when the form branch below was rendered. The `v-if` on the save buttons hides
                // them in the other case.
                WriteLiteral(@"                            });
                        } else {
                            zmutil.validatorShowError(that, errorRules);
                            return false
                        }
                    });
                }
            }
        });

    </script>
");
            });
            // This is the top toolbar. Because the save button carries `v-if="canOpen"`, only
            // cancel is offered when the server refused the open form.
            WriteLiteral("\r\n\r\n\r\n\r\n    <el-row>\r\n        <el-col :span=\"24\">\r\n            <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n" +
"                <el-button type=\"primary\" v-if=\"canOpen\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n  " +
"                  保存\r\n                </el-button>\r\n\r\n                <el-button class" +
"=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                    取消\r\n                <" +
"/el-button>\r\n\r\n            </el-button-group>\r\n        </el-col>\r\n    </el-row>\r\n\r\n    <" +
"div class=\"zm-form-wrapper\">\r\n");
#nullable restore
#line 86 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetConnector\SetConnectorOpen.cshtml"
     // This is a server-side choice. Only one of the form or the message div ever reaches the
     // browser.
     if (canShowOpenForm)
    {

#line default
#line hidden
#nullable disable
            WriteLiteral("        <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\" label-width=\"120" +
"px\" class=\"zm-form\">\r\n\r\n            <el-form-item class=\"form-group\" label=\"连接器\" p" +
"rop=\"Connector\">\r\n                ");
#nullable restore
#line 90 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetConnector\SetConnectorOpen.cshtml"
           // The `(string[,])` cast throws an InvalidCastException if the controller stored
           // another type under `PlAllCanOpenConnectorList`. "formData.Connector" is the
           // client-side path that the Vue form model and its `prop="Connector"` item use.
           Write(Html.ElSelect("id_Connector", (string[,])ViewData["PlAllCanOpenConnectorList"],"formData.Connector",null,null,false,""));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n            </el-form-item>\r\n        </el-form>\r\n");
#nullable restore
#line 93 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetConnector\SetConnectorOpen.cshtml"
    }
    else
    {

#line default
#line hidden
#nullable disable
            WriteLiteral("        <div class=\"form-show-msg\">\r\n            ");
#nullable restore
#line 96 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetConnector\SetConnectorOpen.cshtml"
       // Write HTML-encodes the message, so it appears as text rather than markup.
       Write(sbrMsg);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n        </div>\r\n");
#nullable restore
#line 98 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetConnector\SetConnectorOpen.cshtml"
    }

#line default
#line hidden
#nullable disable
            // The bottom toolbar repeats the top one with centred buttons and the same `canOpen`
            // rule.
            WriteLiteral(@"
    </div>

    <el-row>
        <el-col :span=""24"">
            <el-button-group class=""zm-button-list zm-button-list-center"">

                <el-button type=""primary"" v-if=""canOpen"" class=""btn  do-save"" v-on:click=""doSave"">
                    保存
                </el-button>

                <el-button class=""btn  do-cancel"" v-on:click=""doCancel"">
                    取消
                </el-button>

            </el-button-group>
        </el-col>
    </el-row>

");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Each RazorInject property is assigned by the framework when the page is activated,
        /// before ExecuteAsync runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Html is the helper on which ElSelect is called above.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
