#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    #nullable restore
    #line 3 "D:\work\project_outweb\QuanoTec\npc2025\WebStart\Views\Shared\CtrSelectScript.cshtml"
    using System.Text.Json;
    
    #line default
    #line hidden
    #nullable disable

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/CtrSelectScript.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Shared_CtrSelectScript : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 1 "D:\work\project_outweb\QuanoTec\npc2025\WebStart\Views\Shared\CtrSelectScript.cshtml"
  
    Layout = null;

#line default
#line hidden
#nullable disable
            WriteLiteral("    <script type=\"text/javascript\">\r\n        \r\n\r\n          var ctrDlgData={\r\n               key:35");
            WriteLiteral(@"
           };

           function ctrDlgFrameReady(key, window) {
               if (key == ctrDlgData.key) { 
                   ctrDlgData.dlgWindow=window;
                   return true;
               }
              return false;
            };

function ctrDlgFrameReturnData(key, data) {
    if (key == ctrDlgData.key) {
        ctrDlgData.dlgRetData = data;
        return true;
    }
    return false;
};

function ctrDlgExtData(datas) {

    datas.ctrDlgActive = false;
    datas.ctrDlgSrc = """";
    return datas;
}

function ctrDlgExtMethod(methods) {

    methods.configSelectComponent = function(cdata) {
        var that = this;
        that.ctrDlgSelectShow( cdata);
    };

    methods.ctrDlgSelectShow = function(cdata) {
        var that = this;
        ctrDlgData.cdata = cdata;
        that.ctrDlgSrc = ""/ConfigTime/AllControlsSelect.aspx?popupID="" + ctrDlgData.key +");
            WriteLiteral(@" ""&viewCodeType=0&level=2"";
        that.ctrDlgActive = true;
    }
        ;
    methods.ctrDlgClose = function() {
        var that = this;
        that.ctrDlgSrc = """";
        that.ctrDlgActive = false;
    }
        ;


    methods.onSelectConfigComponent = function(retData, inputData) {
        var that = this;
        that.$refs.pageConfig.onSelectConfigComponent(retData, inputData);

    };

    methods.ctrDlgOk = function() {
        var that = this;
        var childWin = ctrDlgData.dlgWindow;
        if (childWin.saveIsOk) {
            if (childWin.saveIsOk()) {
                console.log(ctrDlgData);
                var callbackData = ctrDlgData.dlgRetData;
                console.log(callbackData);
                if (callbackData && callbackData.result=='ok') {
                    that.onSelectConfigComponent(callbackData.data,ctrDlgData.cdata)
                }
                that.ctrDlgClose();
            }
        }
    };

       return methods;

}
    
    </script>");
        }
        #pragma warning restore 1998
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
