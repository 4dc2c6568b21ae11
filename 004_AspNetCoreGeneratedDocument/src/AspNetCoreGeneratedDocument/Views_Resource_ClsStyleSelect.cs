/*
 * Shows a picker of fourteen fixed style entries. Each entry is drawn as a card that previews its
 * label with its font, background and border class names applied. The server side only sets the
 * title, menu key and layout, and embeds popupID and stype into the script. Clicking a card stores
 * it as the selection. When popupID is above zero, mounted hides the frame parts and reports
 * readiness with window.parent.frameReady. The parent later calls window.saveIsOk. That call
 * returns the selected entry through window.parent.frameReturnData and reports true, or shows a
 * message and reports false when nothing is selected.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Localization;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using QuanoTec.WebStart;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Localization;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using QuanoTec.WebStart;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using Microsoft.Extensions.Hosting;

#line default
#line hidden
#nullable disable
#nullable restore
#line 9 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using Microsoft.Extensions.Localization;

#line default
#line hidden
#nullable disable
#nullable restore
#line 10 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using System.Text.Encodings.Web;

#line default
#line hidden
#nullable disable
#nullable restore
#line 11 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using System.ComponentModel.DataAnnotations;

#line default
#line hidden
#nullable disable
#nullable restore
#line 12 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 13 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using QuanoTec.WebStart.Helpers;

#line default
#line hidden
#nullable disable
#nullable restore
#line 14 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using QuanoTec.WebToolkit;

#line default
#line hidden
#nullable disable
#nullable restore
#line 1 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using QuanoTec.Toolkit;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using QuanoTec.Sys.Resources;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
    /// <summary>
    /// Registers the class under this view path. With no typed model, inputs come only from
    /// ViewData.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Resource/ClsStyleSelect.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Resource_ClsStyleSelect : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <summary>
        /// Sets page data, captures the Scripts section, then writes the card list markup.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {

#line 1 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\Resource\ClsStyleSelect.cshtml"
   
    
    ViewData["Title"] = "风格样式选择";
    ViewData["MenuKey"] = "CustomFonts";
    Layout = "../Shared/_Manage.cshtml";
    var cultureTag = ViewData["CultureTag"] as string;

    // stype is later embedded in the script and stored on the component.
    var stype = ViewData["stype"] as string;
    var pathNames= ViewData["pathNames"] as List<string>;

#line default
#line hidden
#nullable disable
            // The section holds four stylesheet links, the script and the page styles. It is
            // written where the layout renders "Scripts".
            DefineSection("Scripts", async() => {
                // Changing a "v" query value makes browsers fetch a fresh copy of that stylesheet
                // instead of a cached one.
                WriteLiteral(@"
    <link href=""/css/appraw.css?v=202009131118"" rel=""stylesheet"" type=""text/css"" />
    <link href=""/RunTime/AppDefaultCss.aspx?v=202009131118"" rel=""stylesheet"" type=""text/css"" />
    <link href=""/RunTime/AppThemeCss.aspx?key=&v=202004051127"" rel=""stylesheet"" type=""text/css"" />
    <link href=""/RunTime/AppCommonCss.aspx?v=202009131119"" rel=""stylesheet"" type=""text/css"" />
    <script type=""text/javascript"">
        var popupID=Number(""");
#nullable restore
#line 20 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\Resource\ClsStyleSelect.cshtml"
               // Convert.ToString on a missing entry gives an empty string, and Number("") is 0,
               // so isInIframe returns false. "3" becomes 3, so 1*3>0 is true. Text that is not a
               // number becomes NaN, and NaN>0 is false.
               Write(Html.Raw(JavaScriptEncoder.Default.Encode(Convert.ToString(ViewData["popupID"]) ?? "")));

#line default
#line hidden
#nullable disable
                WriteLiteral("\");\r\n           var stype= \"");
#nullable restore
#line 21 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\Resource\ClsStyleSelect.cshtml"
            // Encoded so the value stays inside the JavaScript string literal. Html.Raw keeps the
            // escapes from being HTML-encoded again.
            Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(stype)? "":stype)));

#line default
#line hidden
#nullable disable
                // sres keeps the component instance so the global saveIsOk defined later can reach
                // saveIsOkInner. Every opClassList entry carries value, the three class names,
                // type and label. saveIsOkInner copies all of these except type.
                WriteLiteral(@""";

        function isInIframe(){
            return (1*popupID)>0;
        }
        var debug = false;
        var typeKey=""SysResource"";
        var sres={};

sres.myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
          stype:stype,
                    opClassList: [
                        {
                            value: ""block-color-primary"",
                            fontColor: ""theme-selected-text-color"",
                            backgroundColor: ""theme-selected-background-color"",
                            borderColor: ""theme-selected-border-color"",
                            type: ""theme"",
                            label: ""主要""
                        },
                        {
                            value: ""block-color-default"",
                            fontColor: ""theme-button-text-color"",
                            backgroundColor: ""theme-button-background-color"",
                            borderColor: ""theme-button-");
                // The script is split across consecutive WriteLiteral calls at fixed lengths, even
                // mid-word. Each piece depends on the previous one, so they must stay in order.
                WriteLiteral(@"border-color"",
                            type: ""theme"",
                            label: ""默认""
                        },
                        {
                            value: ""block-color-success"",
                            fontColor: ""color-success"",
                            backgroundColor: ""background-color-success"",
                            borderColor: ""border-color-success"",
                            type: ""theme"",
                            label: ""成功""
                        },
                        {
                            value: ""block-color-info"",
                            fontColor: ""color-info"",
                            backgroundColor: ""background-color-info"",
                            borderColor: ""border-color-info"",
                            type: ""theme"",
                            label: ""信息""
                        },
                        {
                            value: ""block-color-warning"",
                            f");
                // "theme" entries use theme-related class names for the first two and status
                // colour classes for the rest.
                WriteLiteral(@"ontColor: ""color-warning"",
                            backgroundColor: ""background-color-warning"",
                            borderColor: ""border-color-warning"",
                            type: ""theme"",
                            label: ""警告""
                        },
                        {
                            value: ""block-color-danger"",
                            fontColor: ""color-danger"",
                            backgroundColor: ""background-color-danger"",
                            borderColor: ""border-color-danger"",
                            type: ""theme"",
                            label: ""危险""
                        },
                        {
                            value: ""block-color-primarydark"",
                            fontColor: ""color-primarydark"",
                            backgroundColor: ""background-color-primarydark"",
                            borderColor: ""border-color-primarydark"",
                            type: ""all"",
          ");
                // block-color-primarydark is the only entry whose type is "all". The other entries
                // in this list from here on are "default".
                WriteLiteral(@"                  label: ""主要/灰色""
                        },
                        {
                            value: ""block-color-blue"",
                            fontColor: ""color-white"",
                            backgroundColor: ""background-color-blue"",
                            borderColor: ""border-color-blue"",
                            type: ""default"",
                            label: ""蓝色""
                        }
                        ,
                        {
                            value: ""block-color-green"",
                            fontColor: ""color-white"",
                            backgroundColor: ""background-color-green"",
                            borderColor: ""border-color-green"",
                            type:""default"",
                            label: ""绿色""
                        }
                        ,
                        {
                            value: ""block-color-bluegreen"",
                            fontColor: ""color-");
                // Most "default" entries share color-white as the font class and vary only the
                // background and border.
                WriteLiteral(@"white"",
                            backgroundColor: ""background-color-bluegreen"",
                            borderColor: ""border-color-bluegreen"",
                            type: ""default"",
                            label: ""蓝绿""
                        },
                        {
                            value: ""block-color-dark"",
                            fontColor: ""color-white"",
                            backgroundColor: ""background-color-dark"",
                            borderColor: ""border-color-dark"",
                            type: ""default"",
                            label: ""灰色""
                        }
                        ,
                        {
                            value: ""block-color-orange"",
                            fontColor: ""color-white"",
                            backgroundColor: ""background-color-orange"",
                            borderColor: ""border-color-orange"",
                            type: ""default"",
                   ");
                // The list ends with block-color-disabled. itemfileSelected starts as an empty
                // object, so nothing counts as selected until a card is clicked.
                WriteLiteral(@"         label: ""橘黄色""
                        }
                        ,
                        {
                            value: ""block-color-red"",
                            fontColor: ""color-white"",
                            backgroundColor: ""background-color-red"",
                            borderColor: ""border-color-red"",
                            type: ""default"",
                            label: ""红色""
                        },
                        {
                            value: ""block-color-disabled"",
                            fontColor: ""color-disabled"",
                            backgroundColor: ""background-color-disabled"",
                            borderColor: ""border-color-disabled"",
                            type: ""default"",
                            label: ""禁用""
                        }
                    ],
          searchText:"""",
          itemfileSelected:{},
          typeKey:typeKey
       };
  },
mounted(){ 
    var that = this;
 ");
                // Outside a frame, mounted does nothing. isClassItemSelected returns a function,
                // so the template can pass each item. It gives ["cls-style-item-selected"] only
                // when the item's value equals the selected value, and an empty array otherwise.
                // dlgWidth picks 30% or 96% from window.isPc.
                WriteLiteral(@"           if(isInIframe())
            {
                //隐藏框架的上 左 下
                that.hideFrameDiv();
                window.parent.frameReady(popupID, window);
            }
},
 computed: {
                isClassItemSelected: function () {
                    var that = this;
                    return function (item) {
                        if (!that.itemfileSelected) {
                            return [];
                        }
                        var val = that.itemfileSelected.value;
                        if (!val) {
                            return [];
                        }
                        if (item.value == val) {
                            return [""cls-style-item-selected""];
                        }
                        return [];
                    };
                },
       dlgWidth: function () {
                    return window.isPc()? ""30%"" : ""96%"";
                }
 },
methods: {
 
    saveIsOkInner:function(){
           ");
                // The parent receives result "ok" together with the value, label and three class
                // names. An empty or missing value takes the else branch, so the parent gets
                // nothing. handleFolderAddClick has an empty body.
                WriteLiteral(@" var that=this;
           if (that.itemfileSelected && that.itemfileSelected.value) {
               var curSelectedItem = that.itemfileSelected;
                    var citem={
                            result:""ok"",
                            value: curSelectedItem.value,
                            label: curSelectedItem.label,
                            backgroundColor: curSelectedItem.backgroundColor,
                            borderColor: curSelectedItem.borderColor,
                            fontColor: curSelectedItem.fontColor
                    };
	                window.parent.frameReturnData(popupID,citem);
                    return true;
            }
            else {
                that.$message(""没有选中的风格项！"");
                return false;
            }
            return false;
    },
        infoitemclick:function(item) {
              var that=this;
                that.itemfileSelected=item;
        },
     handleFolderAddClick:function(cmd){

    }
  }
");
                // window.saveIsOk is the global entry point the parent frame calls. The selected
                // card gets a border; the :hover rule draws the same border while the pointer is
                // over any card.
                WriteLiteral(@"});

  window.saveIsOk = function () {
      return sres.myVue.saveIsOkInner();       
       };

</script>
<style type=""text/css"">
    .clsstyle_container{
            display:flex;
            flex-direction:row;
            flex-wrap:wrap;
            margin:20px;

    }
     .cls-style-item {
              display:flex;
                flex-direction:column;
                width:220px;
                 margin-top:20px;
                 margin-bottom:20px;
                padding-top: 20px;
                padding-bottom: 20px;
             cursor:pointer;
             align-items:center
        }
            .cls-style-item-selected{
                border: 1px solid #ebeef5;
            }
         .cls-style-item:hover {
                border: 1px solid #ebeef5;
          }
         .cls-style-itembottom {
             margin-top:10px;
             height:20px;
             color: #606266;
             font-size:9px;
        }

</style>
");
            }
            );
            // v-for draws one card per opClassList entry. Binding the three class names onto the
            // span makes the preview use the real styles. Clicking a card calls infoitemclick,
            // which sets itemfileSelected.
            WriteLiteral(@"
<div class=""wrapper wrapper-content"">
    <div class=""clsstyle_container"">
        <div class=""cls-style-item"" v-for=""item in opClassList"" :class=""isClassItemSelected(item)""  v-on:click=""infoitemclick(item)"">
            <span class=""cmd-button"" :class=""[item.fontColor,item.backgroundColor,item.borderColor]"">{{item.label}}</span>
                    <span class=""cls-style-itembottom"">{{item.value}}</span>
                    <span class=""cls-style-itembottom"">类型:{{item.type}}</span>
                    <span class=""cls-style-itembottom"">背景:{{item.backgroundColor}}</span>
                    <span class=""cls-style-itembottom"">边框:{{item.borderColor}}</span>
                    <span class=""cls-style-itembottom"">字体:{{item.fontColor}}</span>
        </div>
    </div>
</div>

    
");
        }
        #pragma warning restore 1998
        /// <summary>
        /// RazorInject properties are set by the view activator before ExecuteAsync. Html supplies
        /// Raw in the script above.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        #nullable disable
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        #nullable disable
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        #nullable disable
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        #nullable disable
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
