/*
 * Writes the markup of the partial view named by __tagHelperAttribute_0, then a script block that
 * defines PageFormCommon. PageFormCommon takes a Vue options object, first hands it to
 * PackageCommon, adds computed properties for menu choices and menu-type flags plus two form
 * methods, and returns the same object. The partial's output is written ahead of the script, which
 * calls PackageCommon and setPackageDataCommon without defining them. The computed functions read
 * typeKey, menuInfo, menuSubInfo, formAppNO, formData and edtype from the Vue instance, so the
 * object passed in must supply those.
 */
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    
    #line 1 "Views/Shared/PageFormCommonScript.cshtml"
 using System;

#line default
#line hidden
    
    #line 2 "Views/Shared/PageFormCommonScript.cshtml"
 using Microsoft.AspNetCore.Http;

#line default
#line hidden
    
    #line 3 "Views/Shared/PageFormCommonScript.cshtml"

#line default
#line hidden
    
    #line 4 "Views/Shared/PageFormCommonScript.cshtml"
 using QuanoTec.WebToolkit;

#line default
#line hidden
    
    #line 5 "Views/Shared/PageFormCommonScript.cshtml"

#line default
#line hidden
    
    #line 6 "Views/Shared/PageFormCommonScript.cshtml"

#line default
#line hidden
    
    #line 7 "Views/Shared/PageFormCommonScript.cshtml"

#line default
#line hidden
    
    #line 8 "Views/Shared/PageFormCommonScript.cshtml"
 using System.Threading.Tasks;

#line default
#line hidden
    
    #line 9 "Views/Shared/PageFormCommonScript.cshtml"
 using QuanoTec.Toolkit;

#line default
#line hidden
    
    #line 10 "Views/Shared/PageFormCommonScript.cshtml"
  using TalreLio;

#line default
#line hidden

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/PageFormCommonScript.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_Shared_PageFormCommonScript : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        /// <summary>
        /// Context of the single partial element; it is set by Begin and replaced by the value End
        /// returns once the element has been written.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private string __tagHelperStringValueBuffer;
        /// <summary>
        /// Backing field for the lazily created scope manager below; it stays null until the first
        /// access.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            get
            {
                // The manager is built on first use and tied to this page's
                // StartTagHelperWritingScope and EndTagHelperWritingScope, so any content it
                // captures is buffered by this page.
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Holds the PartialTagHelper made during ExecuteAsync; each render creates it again
        /// through CreateTagHelper.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Renders in a fixed order: the partial element is begun, configured, run and written, and
        /// its scope is ended; only then are the script literals written.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // With no layout, the response holds only the partial's output and the script block.
            Layout = null;

            // Opens a self-closing "partial" element whose child-content delegate is empty. The id
            // string is passed through unchanged.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "82d61df68fc26c6df4a25236fec85f08995ddc9e42dbd2dff9e3a65b35b013b44633", async() => {
            }
            );
            // The helper is created and added to the context before its properties are set, so the
            // runner finds it when it executes the context.
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
            // The partial name and the recorded "name" attribute come from the same static
            // attribute, so the two always agree.
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
#nullable restore
#line 1 "Views/Shared/PageFormCommonScript.cshtml"
// The partial receives this page's ViewData dictionary, so it sees the same entries as the page.
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;

#line default
#line hidden
#nullable disable
            // Records the view-data value as a double-quoted attribute on the element's context.
            __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            // Running the context executes PartialTagHelper, which renders the named partial into
            // the element's output.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // When the helper left the content untouched, the output is filled from the empty
            // child delegate instead.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // End closes this element's scope; it has to follow the Write so the element is
            // emitted before the scope is dropped.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            // optionsMenu gives SysFreePage the whole menuInfo. fastbill and SysSetForm look up by
            // formAppNO, and any other type looks up by formData.AppNO. The first entry with a
            // matching AppNO wins, and no match yields an empty list. optionsMenuAdd picks Sub the
            // same way.
            WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n    function PageFormCommon(vobj) {\r\n\r\n        PackageCommon(vobj);\r\n        vobj.computed.optionsMenu = function () {\r\n            var that = this;\r\n            if (that.typeKey == \"SysFreePage\"){\r\n                return that.menuInfo;\r\n            }\r\n            var curApp = (that.typeKey == \"fastbill\" || (that.typeKey == \"SysSetForm\")) ? that.formAppNO : that.formData.AppNO;\r\n            for (var i in that.menuInfo) {\r\n                var info = that.menuInfo[i];\r\n                if (info.AppNO == curApp) {\r\n                    return info.Val;\r\n                }\r\n            }\r\n            return [];\r\n        };\r\n        vobj.computed.optionsMenuAdd = function () {\r\n            var that = this;\r\n            var list=[];\r\n            if (that.typeKey == \"SysFreePage\") {\r\n                    list= that.menuSubInfo;\r\n            }\r\n            else{\r\n                var curApp = (that.typeKey == \"fastbill\" || (that.typeKey == \"SysSetForm\")) ? that.formAppNO : that.formData.AppNO;\r\n                for (va");
            // optionsMenuAdd always puts an entry with an empty value first and copies the chosen
            // list after it, so with no matching AppNO the result holds just that one entry. For
            // SysFreePage it copies menuSubInfo. The menutype flags multiply AddMenuType by 1 so
            // that strings compare as numbers: "2" gives menutypeIsParent true, and "4" gives
            // menutypeIsParentText true.
            WriteLiteral("r i in that.menuInfo) {\r\n                var info = that.menuInfo[i];\r\n                    if (info.AppNO == curApp) {\r\n                    list = info.Sub;\r\n                    break;\r\n                }\r\n            }\r\n            }\r\n            var menuList = list;\r\n            var ary=[];\r\n            ary.push({\r\n                value: \'\', label: \'自动\'\r\n            });\r\n            for (var item of menuList) {\r\n                ary.push(item);\r\n            }\r\n            return ary;\r\n        };\r\n        vobj.computed.menutypeIsParent = function () {\r\n            var that = this;\r\n            return 1 * that.formData.AddMenuType == 2;\r\n        };\r\n        vobj.computed.menutypeIsParentText = function () {\r\n            var that = this;\r\n            return 1 * that.formData.AddMenuType == 4;\r\n        };\r\n\r\n        vobj.computed.isEdtypeAdd = function () {\r\n            var that = this;\r\n            return that.edtype == \"add\";\r\n        };\r\n        vobj.methods.checkPageFormCommonData = function () {\r\n    ");
            // checkPageFormCommonData returns true without checking anything. setFormDataCommon
            // changes the given formData in place, zeroing AddMenuType and DataFun and blanking
            // the parent, menu key and DataFunCfg fields. It then returns whatever
            // setPackageDataCommon returns for that object.
            WriteLiteral("        var that = this;\r\n            return true;\r\n        };\r\n\r\n        //当前主题\r\n        vobj.methods.setFormDataCommon = function (formData) {\r\n            var that = this;\r\n            formData.AddMenuType=0;\r\n            formData.AddMenuParentSno= \'\';\r\n            formData.AddMenuParentText= \'\';\r\n            formData.MenuKey=\'\';\r\n            formData.DataFun = 0;\r\n            formData.DataFunCfg = \'\';\r\n            return that.setPackageDataCommon(formData);\r\n        };\r\n    \r\n\r\n        return vobj;\r\n    }\r\n    </script>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Shared by all renders; its value gives the partial path for both PartialTagHelper.Name
        /// and the recorded attribute.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/PackageCommonScript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// The properties marked RazorInject are set by the framework when it activates the page,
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
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
        /// <summary>
        /// Executes the tag helpers registered in a context; ExecuteAsync uses it once for the
        /// partial element.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
    }
}
#pragma warning restore 1591
