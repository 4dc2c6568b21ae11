/*
 * Renders a popup page, shown inside a frame, that edits one block of code text and hands the
 * result back to the parent window. The initial text comes from
 * window.parent._singleCodeEditorContent, not from the server. popupId ties each call to the
 * parent: frameReady is called on document ready, and frameReturnData is called when the parent
 * invokes window.saveIsOk.
 */
using QuanoTec.Sys.Model;
using QuanoTec.Util;
using QuanoTec.Toolkit;
using QuanoTec.Sys;
using QuanoTec.Sys.Resources;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Mvc;
using System.Web;

#nullable restore
#line default
#line hidden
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
    public class ConfigTime_SingleCodeEditor : QuanoTec.StartViews.RazorViewBase<object>
    {
        #line hidden
        public override async Task ExecuteAsync()
        {
WriteLiteral("\r\n");

            #nullable restore
#line 9 "Documents/ConfigTime_SingleCodeEditor.cshtml"
  
    Layout = "../Shared/_DesignManageLayout.cshtml";
    string culture = ViewData["CultureTag"] as string;
    string mainDomain = ViewData["MainDomain"] as string;
    string language = ViewData["language"] as string;
    // The cast requires ViewData["popupID"] to hold a boxed int. A missing key throws
    // NullReferenceException and any other type throws InvalidCastException, so the action must
    // always set it.
    int popupId = (int)ViewData["popupID"];
    ViewData["IsServer"] = true;

#line default
#line hidden
#nullable disable

WriteLiteral("\r\n");
            DefineSection("Scripts",async() => {
                WriteLiteral("\r\n    ");
                    // The shared script-editor partial is rendered into the Scripts section, for
                    // the layout to place with the page's other scripts.
                    PartialView(new Shared_ScriptEditor());

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n");
            });
WriteLiteral(@"
<div id=""app"" class=""popupTabBody"">
     <el-form ref=""formData""   label-width=""120px""  class=""zm-form dlg-content"">
            <el-form-item class=""form-group""     label-width=""0"" >

        <html-editor  v-model=""srcContent""  class='script-edit zm-form-script-control script-edit-big'></html-editor>
        
    </el-form-item>
   
    </el-form>

</div>
<script type='text/javascript'>
    var popupID=");
            #nullable restore
#line 50 "Documents/ConfigTime_SingleCodeEditor.cshtml"
            // popupId is written as a bare number and language is written inside quotes, so both
            // become JavaScript globals that the Vue data then copies.
            Write(popupId);

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n    var language=\"");
            #nullable restore
#line 51 "Documents/ConfigTime_SingleCodeEditor.cshtml"
             Write(language);

#line default
#line hidden
#nullable disable
            // save always reports result "ok" together with the current srcContent and returns
            // true. It is exposed as window.saveIsOk so the parent decides when saving happens.
            // frameReady waits for document ready, so the parent receives this window only after
            // the Vue app has been created.
            WriteLiteral("\";\r\n    var srcContent=window.parent._singleCodeEditorContent;\r\n\r\n   var vueApp = new Vue({\r\n        el: \"#app\",\r\n        data: {\r\n            popupID:popupID,\r\n            srcContent:srcContent,\r\n            language:language\r\n        },\r\n        methods: {\r\n            save: function () {\r\n                var that=this;\r\n                 var rdata={\r\n                        result:\"ok\",\r\n                        content:that.srcContent\r\n                 };\r\n                  window.parent.frameReturnData(that.popupID, rdata);\r\n                  return true;\r\n            }\r\n        }\r\n   });\r\n\r\n  window.saveIsOk = function () {\r\n      return vueApp.save();\r\n }\r\n\r\n  $(document).ready(function(){\r\n         window.parent.frameReady(popupID, window);\r\n    });\r\n  \r\n</script>\r\n");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
