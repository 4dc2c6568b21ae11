/*
 * Renders a bare fragment of Element UI form items for a Vue 2 page, each holding a script editor
 * whose v-model is bound to one field of the client-side formData object. ExecuteAsync reads
 * pageKey and typekey from ViewData and then writes markup strictly top to bottom. pageKey decides
 * on the server which groups of hooks are written: shared items for every page, a "Free" or
 * non-"Free" load group, extra groups for "FormEdit", for "FormList", and for "FormList" or
 * "Report". The alp lambda turns each field key into the bound expression, adding a "List" prefix
 * on list and report pages. Items that are written can still be shown or hidden in the browser
 * through v-show and v-if on isPageSubControl and isSubForm.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    /// <summary>
    /// The Identifier metadata ties this class to the view path
    /// "/Views/Shared/ClientScriptHtm.cshtml", which is what the view engine matches when a caller
    /// asks for this shared view by name. CreateNewOnMetadataUpdate makes hot reload build a fresh
    /// type rather than patch this one in place.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/ClientScriptHtm.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Shared_ClientScriptHtm : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Builds the whole fragment in one synchronous pass. It contains no await, so the task it
        /// returns is already complete, and warning 1998 is silenced for that reason. The markup
        /// comes out in the exact order of the Write calls below, so moving a call moves its
        /// markup. Several tags are opened in one call and closed in a later one.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line (7,3)-(23,1) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"

// A null Layout keeps any default layout from wrapping this output. The caller receives only the
// form items, which suits a view rendered inside another page's form.
this.Layout = null;
    // The `as string` cast yields null when the entry is missing or is not a string. With null,
    // none of the equality tests below match. Only the shared items and the non-"Free" branch
    // (load start, load end, data arrival) are then written, and alp falls back to the plain
    // "formData." prefix.
    string pageKey = ViewData["pageKey"] as string;
    // This value is read under the key "typekey", spelled with a lower-case k, unlike "pageKey".
    // It is written unchanged into the typekey attribute of most editors.
    string typeKey = ViewData["typekey"] as string;
    // Turning null or empty into "" keeps the typekey attribute in the markup. Razor leaves out an
    // attribute whose only value is null, so without this step a missing entry would drop typekey
    // from every editor instead of writing typekey="".
    if(string.IsNullOrEmpty(typeKey))
    {
        typeKey="";
    }

    // Maps a field key to the Vue binding expression used in each v-model. On "Report" or
    // "FormList" pages, alp("PageEditStart") gives "formData.ListPageEditStart", which matches the
    // item's label and id. On any other page, including a null pageKey, alp("PageBegin") gives
    // "formData.PageBegin". The list items below therefore pass keys without "List": passing
    // "ListPageEdit" would give "formData.ListListPageEdit". The lambda captures pageKey, so the
    // earlier cast decides its branch for the whole render.
    Func<string, string> alp = (key) => {//key传入页面字段的关键数据
        if(pageKey == "Report" || pageKey == "FormList")
        {
            return "formData.List"+key;
        }
        return "formData."+key;
    };


#line default
#line hidden
#nullable disable
            // Every item follows the same sequence. A literal writes the el-form-item, its label
            // slot with tooltip and the editor's opening tag up to its id. The v-model attribute
            // comes next, then typekey, then a literal that adds subkey and the CSS classes and
            // closes the editor and the item. The editor tag stays open between these writes, so
            // the attribute calls must stay between the two literals.
            WriteLiteral(@"<el-form-item class=""form-group""      label=""PageBegin""  prop=""PageBegin"">
<template slot=""label"">
            <span>开始(begin)
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>页面开始脚本</p>
                </div>
              </el-tooltip>
            </span>
          </template>
    <flow-js-editor sname=""开始(begin)"" id='id_PageBegin'");
            // Opens the v-model attribute with one value to follow; the last argument is that
            // value count. The leading space in the prefix separates it from the id attribute just
            // written, and EndWriteAttribute supplies the closing quote.
            BeginWriteAttribute("v-model", " v-model=\"", 1217, "\"", 1258, 1);
#nullable restore
#line (27,102)-(27,116) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// The value is passed with isLiteral false, so it is HTML-encoded before it is written.
// "formData.PageBegin", or "formData.ListPageBegin" on list and report pages, has nothing to
// encode.
WriteAttributeValue("", 1227, alp("PageBegin"), 1227, 31, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Adds typekey after v-model, using the value normalized above. Because that value
            // comes from ViewData, a quote or angle bracket in it is HTML-encoded rather than
            // written raw.
            BeginWriteAttribute("typekey", " typekey=\"", 1259, "\"", 1277, 1);
#nullable restore
#line (27,122)-(27,131) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 1269, typeKey, 1269, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // This literal supplies subkey "pagebegin" and ends the open editor tag, so both
            // attributes above land inside that same tag. It then closes the form item. PageBegin
            // is rendered for every pageKey.
            WriteLiteral(" subkey=\"pagebegin\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n</el-form-item>\r\n\r\n");
            // PageDatas uses class-js-editor instead of flow-js-editor and is written for every
            // pageKey. With v-bind, "true" is evaluated as a JavaScript expression, so the
            // component receives the boolean true rather than the string "true".
            WriteLiteral(@"<el-form-item class=""form-group""      label=""Datas""  prop=""PageDatas"">
    <template slot=""label"">
            <span>数据(data)
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>页面数据脚本</p>
                </div>
              </el-tooltip>
            </span>
          </template>
    <class-js-editor id='id_PageDatas'");
            // On a "FormEdit" page this binds to "formData.PageDatas", on a "Report" page to
            // "formData.ListPageDatas".
            BeginWriteAttribute("v-model", " v-model=\"", 1838, "\"", 1879, 1);
#nullable restore
#line (39,50)-(39,64) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 1848, alp("PageDatas"), 1848, 31, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" v-bind:has-fields=\"true\" v-bind:hide-tab=\"true\"");
            // The prefix carries two leading spaces. The literal before it ends right after a
            // closing quote, so this whitespace alone separates typekey from the hide-tab
            // attribute.
            BeginWriteAttribute("typekey", "  typekey=\"", 1928, "\"", 1947, 1);
#nullable restore
#line (39,105)-(39,114) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 1939, typeKey, 1939, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"pDatas\" class=\'script-edit zm-form-script-control \'></class-js-editor>\r\n</el-form-item>\r\n");
            // PageProps is always sent in the HTML, whatever the pageKey.
            // v-show="isPageSubControl" only toggles its display in the browser. The load-cycle
            // items near the end use !isPageSubControl, so this item and that group are never
            // visible together.
            WriteLiteral(@"<el-form-item v-show=""isPageSubControl"" class=""form-group""      label=""PageProps""  prop=""PageProps"">
        <template slot=""label"">
            <span>属性(props)
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>对象属性（props）脚本</p>
                </div>
              </el-tooltip>
            </span>
            </template>
    <class-js-editor id='id_PageProps'");
            BeginWriteAttribute("v-model", " v-model=\"", 2548, "\"", 2589, 1);
#nullable restore
#line (52,50)-(52,64) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 2558, alp("PageProps"), 2558, 31, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // has-props is set here where the PageDatas editor sets has-fields; the two editors
            // are otherwise configured alike.
            WriteLiteral(" v-bind:has-props=\"true\" v-bind:hide-tab=\"true\"");
            BeginWriteAttribute("typekey", " typekey=\"", 2637, "\"", 2655, 1);
#nullable restore
#line (52,105)-(52,114) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 2647, typeKey, 2647, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"pprops\" class=\'script-edit zm-form-script-control \'></class-js-editor>\r\n</el-form-item>\r\n\r\n");
            // PageObservers and PageComputed below carry the same has-methods and hide-tab flags.
            // Only the method-type value ("watch" here, "computed" there) and the subkey tell them
            // apart.
            WriteLiteral(@"<el-form-item class=""form-group""      label=""Observers""  prop=""PageObservers"">
        <template slot=""label"">
            <span>监听(watch)
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>数据监听，observers，watch脚本</p>
                </div>
              </el-tooltip>
            </span>
            </template>
    <class-js-editor id='id_PageObservers'");
            BeginWriteAttribute("v-model", " v-model=\"", 3249, "\"", 3294, 1);
#nullable restore
#line (66,52)-(66,69) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// This binds to "formData.PageObservers", or "formData.ListPageObservers" on list and report
// pages.
WriteAttributeValue("", 3259, alp("PageObservers"), 3259, 35, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // method-type is a plain attribute, not v-bind, so the editor receives the literal
            // string "watch".
            WriteLiteral(" v-bind:has-methods=\"true\" v-bind:hide-tab=\"true\" method-type=\"watch\"");
            BeginWriteAttribute("typekey", " typekey=\"", 3364, "\"", 3382, 1);
#nullable restore
#line (66,116)-(66,125) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 3374, typeKey, 3374, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"observers\" class=\'script-edit zm-form-script-control \'></class-js-editor>\r\n</el-form-item>\r\n\r\n");
            // PageComputed is written for every pageKey and follows the same pattern as
            // PageObservers.
            WriteLiteral(@"<el-form-item class=""form-group""      label=""PageComputed""  prop=""PageComputed"">
     <template slot=""label"">
            <span>计算(computed)
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>计算(computed)脚本</p>
                </div>
              </el-tooltip>
            </span>
            </template>
    <class-js-editor id='id_PageComputed'");
            BeginWriteAttribute("v-model", " v-model=\"", 3972, "\"", 4016, 1);
#nullable restore
#line (79,54)-(79,72) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// This binds to "formData.PageComputed", or "formData.ListPageComputed" on "FormList" and "Report"
// pages.
WriteAttributeValue("", 3982, alp("PageComputed"), 3982, 34, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // method-type "computed" is the only editor setting that differs from the observers
            // item.
            WriteLiteral(" v-bind:has-methods=\"true\" v-bind:hide-tab=\"true\" method-type=\"computed\"");
            BeginWriteAttribute("typekey", " typekey=\"", 4089, "\"", 4107, 1);
#nullable restore
#line (79,121)-(79,130) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 4099, typeKey, 4099, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"computeds\" class=\'script-edit zm-form-script-control \'></class-js-editor>\r\n</el-form-item>\r\n\r\n\r\n");
            // PageMethods sets has-methods but no method-type attribute, unlike the watch and
            // computed items.
            WriteLiteral(@"<el-form-item class=""form-group""      label=""PageMethods""  prop=""PageMethods"">
     <template slot=""label"">
            <span>方法(methods)
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>方法(methods)脚本</p>
                </div>
              </el-tooltip>
            </span>
            </template>
    <class-js-editor id='id_PageMethods'");
            BeginWriteAttribute("v-model", " v-model=\"", 4694, "\"", 4737, 1);
#nullable restore
#line (93,52)-(93,70) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// This binds to "formData.PageMethods", or "formData.ListPageMethods" on list and report pages.
WriteAttributeValue("", 4704, alp("PageMethods"), 4704, 33, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" v-bind:has-methods=\"true\" v-bind:hide-tab=\"true\"");
            BeginWriteAttribute("typekey", " typekey=\"", 4787, "\"", 4805, 1);
#nullable restore
#line (93,114)-(93,123) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 4797, typeKey, 4797, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"methods\" class=\'script-edit zm-form-script-control \'></class-js-editor>\r\n</el-form-item>\r\n");
#nullable restore
#line (96,3)-(108,1) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
if(pageKey == "Free_notused")
{

#line default
#line hidden
#nullable disable
            WriteLiteral(@"    <el-form-item class=""form-group""      label=""PageEvents""  prop=""PageEvents"">
    <template slot=""label"">
            <span>事件(events)
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>事件(events)脚本</p>
                </div>
              </el-tooltip>
            </span>
            </template>
        <class-js-editor id='id_PageEvents'");
            BeginWriteAttribute("v-model", " v-model=\"", 5424, "\"", 5466, 1);
#nullable restore
#line (106,52)-(106,74) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 5434, alp("PageEvents"), 5434, 32, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" v-bind:has-methods=\"true\" v-bind:hide-tab=\"true\"");
            BeginWriteAttribute("typekey", " typekey=\"", 5516, "\"", 5534, 1);
#nullable restore
#line (106,121)-(106,130) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 5526, typeKey, 5526, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"evts\" class=\'script-edit zm-form-script-control \'></class-js-editor>\r\n</el-form-item>\r\n");
#nullable restore
#line (108,3)-(108,4) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
}

#line default
#line hidden
#nullable disable
#nullable restore
#line 108 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
 // The two branches here cannot both run. "Free" pages get only the OnLoad editor. Every other
 // pageKey, including null, gets the else branch: load start, load end, the "FormEdit" pair and
 // the data-arrival item. So OnLoad never appears beside PageLoadStart.
 if(pageKey == "Free"){

#line default
#line hidden
#nullable disable
            // OnLoad is reached only when pageKey is "Free", so alp never adds "List" here and the
            // binding is always "formData.OnLoad".
            WriteLiteral(@"    <el-form-item class=""form-group""      label=""OnLoad""  prop=""OnLoad"">
      <template slot=""label"">
            <span>加载(onLoad)
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>加载(onLoad)脚本</p>
                </div>
              </el-tooltip>
            </span>
            </template>
        <flow-js-editor sname=""加载(onLoad)"" id='id_OnLoad'");
            BeginWriteAttribute("v-model", " v-model=\"", 6152, "\"", 6190, 1);
#nullable restore
#line (120,90)-(120,104) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 6162, alp("OnLoad"), 6162, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 6191, "\"", 6209, 1);
#nullable restore
#line (120,110)-(120,119) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 6201, typeKey, 6201, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"load\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (121,3)-(142,1) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
}
else{

#line default
#line hidden
#nullable disable
            // The v-if and v-else spans only switch the label text between the sub-form and normal
            // wording when isSubForm changes in the browser. The editor and its binding stay the
            // same in both cases.
            WriteLiteral(@"    <el-form-item class=""form-group""      label=""PageLoadStart""  prop=""PageLoadStart"">
        <template slot=""label"">
            <span v-if=""isSubForm"">
                通用加载前
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>子表单新建或者修改时，正式把选中的数据显示到页面编辑字段上(obj->f_表单名称_字段名称)前</p>
                </div>
              </el-tooltip>
            </span>
            <span v-else>
                加载开始时
                <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                    <i class=""el-icon-question""></i>
                    <div slot=""content"">
                        <p>加载开始时脚本，在onLoad函数开始时候执行</p>
                    </div>
                </el-tooltip>
            </span>
            </template>
        <flow-js-editor sname=""加载开始时"" id='id_PageLoadStart'");
            // On a "FormEdit" page this yields "formData.PageLoadStart"; on a "FormList" page,
            // "formData.ListPageLoadStart".
            BeginWriteAttribute("v-model", " v-model=\"", 7253, "\"", 7298, 1);
#nullable restore
#line (145,103)-(145,121) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 7263, alp("PageLoadStart"), 7263, 35, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 7299, "\"", 7317, 1);
#nullable restore
#line (145,127)-(145,136) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 7309, typeKey, 7309, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // This literal closes the PageLoadStart item and opens PageLoadEnd, but it stops in
            // the middle of a tag at `<template slot=`. The next literal supplies the quoted
            // "label" value, so the two calls must stay adjacent and in this order.
            WriteLiteral(" subkey=\"loadStart\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    </el-form-item>\r\n     <el-form-item class=\"form-group\"      label=\"PageLoadEnd\"  prop=\"PageLoadEnd\">\r\n      <template slot=");
            WriteLiteral(@"""label"">
            <span v-if=""isSubForm"">
                通用加载后
                <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                    <i class=""el-icon-question""></i>
                    <div slot=""content"">
                        <p>子表单新建或者修改时，正式把选中的数据显示到页面编辑字段上(obj->f_表单名称_字段名称)后</p>
                    </div>
                </el-tooltip>
            </span>
            <span v-else>
                加载处理后
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>加载开始时脚本，在onLoad函数中，处理完页面参数options数据后，在正式请求单条数据前</p>
                </div>
              </el-tooltip>
            </span>
            </template>
        <flow-js-editor snam");
            // This completes the attribute name begun at the end of the previous literal ("snam"
            // plus "e="), so together they write sname="加载结束时". Nothing may be written between the
            // two calls.
            WriteLiteral("e=\"加载结束时\" id=\'id_PageLoadEnd\'");
            BeginWriteAttribute("v-model", " v-model=\"", 8371, "\"", 8414, 1);
#nullable restore
#line (175,60)-(175,78) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// This binds to "formData.PageLoadEnd", or "formData.ListPageLoadEnd" on "FormList" and "Report"
// pages.
WriteAttributeValue("", 8381, alp("PageLoadEnd"), 8381, 33, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 8415, "\"", 8433, 1);
#nullable restore
#line (175,84)-(175,93) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 8425, typeKey, 8425, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"loadEnd\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (176,5)-(196,1) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// This test sits inside the non-"Free" branch, and "FormEdit" is never "Free", so it passes
// exactly when pageKey is "FormEdit". Both items it writes go to the browser; isSubForm then picks
// which one Vue shows.
if (pageKey == "FormEdit"){

#line default
#line hidden
#nullable disable
            // This item carries v-if and the next item carries v-else. Vue pairs a v-else with the
            // element directly before it, so only whitespace may ever be written between these two
            // items.
            WriteLiteral(@"        <el-form-item v-if=""isSubForm"" class=""form-group"" label=""OnPreSyncAdd"" prop=""OnPreSyncAdd"">
            <template slot=""label"">
                <span>
                    子表单默认值
                    <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                        <i class=""el-icon-question""></i>
                        <div slot=""content"">
                            <p>设置子表单的数据默认值，在点击创建或者新增子表单行的时候</p>
                        </div>
                    </el-tooltip>
                </span>
            </template>
            <flow-js-editor sname=""数据到达时"" id='id_OnPreSyncAdd'");
            BeginWriteAttribute("v-model", " v-model=\"", 9193, "\"", 9237, 1);
#nullable restore
#line (187,107)-(187,126) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// Only reached on "FormEdit" pages, so the binding is always "formData.OnPreSyncAdd" and never
// List-prefixed.
WriteAttributeValue("", 9203, alp("OnPreSyncAdd"), 9203, 34, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 9238, "\"", 9256, 1);
#nullable restore
#line (187,132)-(187,141) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 9248, typeKey, 9248, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"pageSubSetDefaultData\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n        </el-form-item>\r\n");
#nullable restore
#line 189 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
        
            // This is the v-else partner of the sub-form defaults item, shown when isSubForm is
            // false. Its class-js-editor gets v-model and has-fields but no typekey or subkey
            // attribute, unlike the flow-js-editor items around it.
            WriteLiteral(@"        <el-form-item v-else class=""form-group"" label=""OnPageLoadSetData"" prop=""OnPageLoadSetData"">
            <template slot=""label"">
            <span>
                数据赋值
                <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                    <i class=""el-icon-question""></i>
                    <div slot=""content"">
                        <p>数据赋值脚本，页面加载后，异步获取数据到达后，进行页面数据setData的赋值的内容</p>
                    </div>
                </el-tooltip>
            </span>
            </template>
            <class-js-editor id='id_OnPageLoadSetData'");
            BeginWriteAttribute("v-model", " v-model=\"", 9964, "\"", 10013, 1);
#nullable restore
#line (202,101)-(202,124) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// Always "formData.OnPageLoadSetData", since this code runs only when pageKey is "FormEdit".
WriteAttributeValue("", 9974, alp("OnPageLoadSetData"), 9974, 39, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" v-bind:has-fields=\"true\" v-bind:hide-tab=\"true\" class=\'script-edit zm-form-script-control \'></class-js-editor>\r\n        </el-form-item>\r\n");
#nullable restore
#line (203,15)-(203,22) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
}

#line default
#line hidden
#nullable disable
            // This space is written for every non-"Free" page, after the "FormEdit" pair or
            // directly after PageLoadEnd.
            WriteLiteral(" ");
            // PageAfterLoadData closes the non-"Free" branch and is written for "FormEdit",
            // "FormList", "Report" and any other non-"Free" key. As with the load items, isSubForm
            // only changes which label span is shown.
            WriteLiteral(@"    <el-form-item class=""form-group""      label=""PageAfterLoadData""  prop=""PageAfterLoadData"">
        <template slot=""label"">
        <span v-if=""isSubForm"">
                子表单显示前
            <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                    <p>子表单将要显示的时候</p>
                </div>
            </el-tooltip>
        </span>
        <span v-else>数据到达时
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>页面加载后，异步获取数据到达时候，加载单条异步数据到页面前 执行</p>
                </div>
              </el-tooltip>
            </span>
            </template>
        <flow-js-editor sname=""数据到达时"" id='id_PageAfterLoadData'");
            BeginWriteAttribute("v-model", " v-model=\"", 11022, "\"", 11071, 1);
#nullable restore
#line (224,104)-(224,127) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// On a "Report" page this yields "formData.ListPageAfterLoadData"; on "FormEdit",
// "formData.PageAfterLoadData".
WriteAttributeValue("", 11032, alp("PageAfterLoadData"), 11032, 39, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 11072, "\"", 11090, 1);
#nullable restore
#line (224,130)-(224,139) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 11082, typeKey, 11082, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"afterLoadData\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (225,3)-(225,4) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
}

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
#nullable restore
#line (227,3)-(261,1) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// Writes six edit and delete hooks only for "FormList"; "Report" pages do not get them. Each call
// passes a key without "List" because alp adds it here. For example, alp("PageMutiDeleteStart")
// yields "formData.ListPageMutiDeleteStart", which matches the item's label and id.
if (pageKey == "FormList"){

#line default
#line hidden
#nullable disable
            WriteLiteral(@"    <el-form-item class=""form-group""      label=""ListPageEditStart""  prop=""ListPageEditStart"">
      <template slot=""label"">
            <span>编辑前
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>点击编辑按钮进行编辑操作前执行的脚本</p>
                </div>
              </el-tooltip>
            </span>
            </template>
        <flow-js-editor sname=""编辑前"" id='id_ListPageEditStart'");
            BeginWriteAttribute("v-model", " v-model=\"", 11752, "\"", 11797, 1);
#nullable restore
#line (235,96)-(235,114) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// The key "PageEditStart" becomes "formData.ListPageEditStart", which lines up with
// id_ListPageEditStart above.
WriteAttributeValue("", 11762, alp("PageEditStart"), 11762, 35, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 11798, "\"", 11816, 1);
#nullable restore
#line (235,120)-(235,129) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 11808, typeKey, 11808, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"pageEditStart\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (236,5)-(236,12) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
 
        
#line default
#line hidden
#nullable disable
            // The edit-time item follows the same pattern as the edit-start item before it.
            WriteLiteral(@"     <el-form-item class=""form-group""      label=""ListPageEdit""  prop=""ListPageEdit"">
      <template slot=""label"">
            <span>编辑时
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>点击编辑按钮执行核心操作时</p>
                </div>
              </el-tooltip>
            </span>
            </template>
        <flow-js-editor sname=""编辑时"" id='id_ListPageEdit'");
            BeginWriteAttribute("v-model", " v-model=\"", 12426, "\"", 12466, 1);
#nullable restore
#line (245,88)-(245,102) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// "PageEdit" becomes "formData.ListPageEdit".
WriteAttributeValue("", 12436, alp("PageEdit"), 12436, 30, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 12467, "\"", 12485, 1);
#nullable restore
#line (245,112)-(245,121) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 12477, typeKey, 12477, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // The + joins the two halves into one string before it is written, so the split inside
            // "slot" has no effect on the output. This single call closes the edit editor and
            // writes the whole delete-start item up to its id.
            WriteLiteral(" subkey=\"pageEdit\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    </el-form-item>\r\n     <el-form-item class=\"form-group\"      label=\"ListPageDeleteStart\"  prop=\"ListPageDeleteStart\">\r\n      <template s" +
    "lot=\"label\">\r\n            <span>删除前\r\n              <el-tooltip class=\"item\" effect=\"dark\" placement=\"right\">\r\n                <i class=\"el-icon-question\"></i>\r\n                <div slot=\"content\">\r\n                  <p>删除数据操作前执行脚本</p>\r\n                </div>\r\n              </el-tooltip>\r\n            </span>\r\n            </template>\r\n        <flow-js-editor sname=\"删除前\" id=\'id_ListPageDeleteStart\'");
            BeginWriteAttribute("v-model", " v-model=\"", 13105, "\"", 13152, 1);
#nullable restore
#line (255,99)-(255,119) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// "PageDeleteStart" becomes "formData.ListPageDeleteStart".
WriteAttributeValue("", 13115, alp("PageDeleteStart"), 13115, 37, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 13153, "\"", 13171, 1);
#nullable restore
#line (255,125)-(255,134) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 13163, typeKey, 13163, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // This closes delete-start and writes the delete-end item up to its id in one call, so
            // the v-model written next attaches to the delete-end editor.
            WriteLiteral(" subkey=\"pageDeleteStart\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    </el-form-item>\r\n     <el-form-item class=\"form-group\"      label=\"ListPageDeleteEnd\"  prop=\"ListPageDeleteEnd\">\r\n      <template slot=\"label\">\r\n            <span>删除后\r\n              <el-tooltip class=\"item\" effect=\"dark\" placement=\"right\">\r\n                <i class=\"el-icon-question\"></i>\r\n                <div slot=\"content\">\r\n                  <p>删除数据以后执行脚本</p>\r\n                </div>\r\n              </el-tooltip>\r\n            </span>\r\n            </template>\r\n        <flow-js-editor sname=\"删除后\" id=\'id_ListPageDeleteEnd\'");
            BeginWriteAttribute("v-model", " v-model=\"", 13791, "\"", 13836, 1);
#nullable restore
#line (265,97)-(265,115) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// "PageDeleteEnd" becomes "formData.ListPageDeleteEnd".
WriteAttributeValue("", 13801, alp("PageDeleteEnd"), 13801, 35, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 13837, "\"", 13855, 1);
#nullable restore
#line (265,121)-(265,130) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 13847, typeKey, 13847, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // This closes delete-end and opens the batch delete-start item; the joined halves of
            // "template" form one string.
            WriteLiteral(" subkey=\"pageDeleteEnd\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    </el-form-item>\r\n     <el-form-item class=\"form-group\"      label=\"ListPageMutiDeleteStart\"  prop=\"ListPageMutiDeleteStart\">\r\n      <tem" +
    "plate slot=\"label\">\r\n            <span>批量删除前\r\n              <el-tooltip class=\"item\" effect=\"dark\" placement=\"right\">\r\n                <i class=\"el-icon-question\"></i>\r\n                <div slot=\"content\">\r\n                  <p>批量删除执行前的脚本</p>\r\n                </div>\r\n              </el-tooltip>\r\n            </span>\r\n            </template>\r\n        <flow-js-editor sname=\"批量删除前\" id=\'id_ListPageMutiDeleteStart\'");
            BeginWriteAttribute("v-model", " v-model=\"", 14495, "\"", 14546, 1);
#nullable restore
#line (275,110)-(275,134) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// "PageMutiDeleteStart" becomes "formData.ListPageMutiDeleteStart".
WriteAttributeValue("", 14505, alp("PageMutiDeleteStart"), 14505, 41, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 14547, "\"", 14565, 1);
#nullable restore
#line (275,140)-(275,149) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 14557, typeKey, 14557, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // This closes batch delete-start and writes the batch delete-end item up to its id.
            WriteLiteral(" subkey=\"mutiDeleteStart\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    </el-form-item>\r\n      <el-form-item class=\"form-group\"      label=\"ListPageMutiDeleteEnd\"  prop=\"ListPageMutiDeleteEnd\">\r\n      <templ" +
    "ate slot=\"label\">\r\n            <span>批量删除后\r\n              <el-tooltip class=\"item\" effect=\"dark\" placement=\"right\">\r\n                <i class=\"el-icon-question\"></i>\r\n                <div slot=\"content\">\r\n                  <p>批量删除执行以后的脚本</p>\r\n                </div>\r\n              </el-tooltip>\r\n            </span>\r\n            </template>\r\n        <flow-js-editor sname=\"批量删除后\" id=\'id_ListPageMutiDeleteEnd\'");
            BeginWriteAttribute("v-model", " v-model=\"", 15203, "\"", 15252, 1);
#nullable restore
#line (285,108)-(285,130) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// "PageMutiDeleteEnd" becomes "formData.ListPageMutiDeleteEnd".
WriteAttributeValue("", 15213, alp("PageMutiDeleteEnd"), 15213, 39, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 15253, "\"", 15271, 1);
#nullable restore
#line (285,136)-(285,145) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 15263, typeKey, 15263, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"mutiDeleteEnd\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (286,5)-(290,1) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
 }


// List-shaped hooks shared by "FormList" and "Report" pages. A "FormList" page gets both this
// block and the edit and delete block above; a "Report" page gets only this one. alp prefixes in
// both cases, so alp("AfterSetDataScript") yields "formData.ListAfterSetDataScript" on either
// page.
if(pageKey == "FormList" || pageKey == "Report" ){

#line default
#line hidden
#nullable disable
            WriteLiteral(@"    <el-form-item class=""form-group"" label=""ListAfterSetDataScript"" prop=""ListAfterSetDataScript"">
      <template slot=""label"">
            <span>设置列表字段
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>设置列表字段的显示值</p>
                </div>
              </el-tooltip>
            </span>
            </template>
        <flow-js-editor sname=""设置列表字段的显示值"" id='id_ListAfterSetDataScript'");
            BeginWriteAttribute("v-model", " v-model=\"", 15965, "\"", 16015, 1);
#nullable restore
#line (301,98)-(301,123) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// Always List-prefixed here, since this block runs only on "FormList" or "Report" pages.
WriteAttributeValue("", 15975, alp("AfterSetDataScript"), 15975, 40, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 16016, "\"", 16034, 1);
#nullable restore
#line (301,129)-(301,138) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 16026, typeKey, 16026, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"afterSetDataScript\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (302,5)-(314,1) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
 
        
#line default
#line hidden
#nullable disable
            // The advanced-search item has no v-show, so it is visible whenever the page type lets
            // it be written.
            WriteLiteral(@"    <el-form-item class=""form-group"" label=""ListAdvSearchConfirmScript"" prop=""ListAdvSearchConfirmScript"">
        <template slot=""label"">
            <span>
                点击高级查询
                <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                    <i class=""el-icon-question""></i>
                    <div slot=""content"">
                        <p>点击高级查询后</p>
                    </div>
                </el-tooltip>
            </span>
        </template>
        <flow-js-editor sname=""点击高级查询后"" id='id_ListAdvSearchConfirmScript'");
            BeginWriteAttribute("v-model", " v-model=\"", 16723, "\"", 16777, 1);
#nullable restore
#line (325,112)-(325,143) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// "AdvSearchConfirmScript" becomes "formData.ListAdvSearchConfirmScript".
WriteAttributeValue("", 16733, alp("AdvSearchConfirmScript"), 16733, 44, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 16778, "\"", 16796, 1);
#nullable restore
#line (325,149)-(325,158) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 16788, typeKey, 16788, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"advSearchConfirmScript\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (326,5)-(330,5) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
    
        
#line default
#line hidden
#nullable disable
            // Follows the same editor pattern with subkey "afterGenSearchScript".
            WriteLiteral(@"    <el-form-item class=""form-group"" label=""ListAfterGenSearchScript"" prop=""ListAfterGenSearchScript"">
      <template slot=""label"">
            <span>搜索条件后
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>搜索数据时创建搜索条件后</p>
                </div>
              </el-tooltip>
            </span>
            </template>
        <flow-js-editor sname=""生成搜索条件后"" id='id_ListAfterGenSearchScript'");
            BeginWriteAttribute("v-model", " v-model=\"", 17449, "\"", 17501, 1);
#nullable restore
#line (338,107)-(338,135) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// "AfterGenSearchScript" becomes "formData.ListAfterGenSearchScript".
WriteAttributeValue("", 17459, alp("AfterGenSearchScript"), 17459, 42, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 17502, "\"", 17520, 1);
#nullable restore
#line (338,141)-(338,150) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 17512, typeKey, 17512, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"afterGenSearchScript\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (339,5)-(352,1) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
 
        
#line default
#line hidden
#nullable disable
            // The next three items (begin, row, end) differ only in label, id, binding key and
            // subkey.
            WriteLiteral(@"    <el-form-item class=""form-group"" label=""ListPageChangedBegin"" prop=""ListPageChangedBegin"">
        <template slot=""label"">
            <span>
                数据变化前
                <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                    <i class=""el-icon-question""></i>
                    <div slot=""content"">
                        <p>当列表数据发生了变化以后首先执行，数据变化包含数据加载，删除，修改等</p>
                    </div>
                </el-tooltip>
            </span>
        </template>
        <flow-js-editor sname=""列表数据变化前"" id='id_ListPageChangedBegin'");
            BeginWriteAttribute("v-model", " v-model=\"", 18219, "\"", 18267, 1);
#nullable restore
#line (363,109)-(363,133) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// "PageChangedBegin" becomes "formData.ListPageChangedBegin".
WriteAttributeValue("", 18229, alp("PageChangedBegin"), 18229, 38, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 18268, "\"", 18286, 1);
#nullable restore
#line (363,139)-(363,148) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 18278, typeKey, 18278, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"pageChangedBegin\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (364,5)-(378,1) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
 
        
#line default
#line hidden
#nullable disable
            WriteLiteral(@"    <el-form-item class=""form-group"" label=""ListPageChangedRow"" prop=""ListPageChangedRow"">
        <template slot=""label"">
            <span>
                数据变化每行
                <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                    <i class=""el-icon-question""></i>
                    <div slot=""content"">
                        <p>当列表数据变化以后，对于变化的列表每一行执行，行元素为item</p>
                    </div>
                </el-tooltip>
            </span>
        </template>
        <flow-js-editor sname=""列表数据变化每行"" id='id_ListPageChangedRow'");
            BeginWriteAttribute("v-model", " v-model=\"", 18972, "\"", 19018, 1);
#nullable restore
#line (389,99)-(389,124) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// "PageChangedRow" becomes "formData.ListPageChangedRow".
WriteAttributeValue("", 18982, alp("PageChangedRow"), 18982, 36, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 19019, "\"", 19037, 1);
#nullable restore
#line (389,130)-(389,139) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 19029, typeKey, 19029, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"pageChangedRow\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (390,5)-(404,1) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
 
        
#line default
#line hidden
#nullable disable
            WriteLiteral(@"    <el-form-item class=""form-group""  label=""ListPageChangedEnd"" prop=""ListPageChangedEnd"">
        <template slot=""label"">
            <span>
                数据变化后
                <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                    <i class=""el-icon-question""></i>
                    <div slot=""content"">
                        <p>当列表数据发生了变化以后最后执行，数据变化包含数据加载，删除，修改等</p>
                    </div>
                </el-tooltip>
            </span>
        </template>
        <flow-js-editor sname=""列表数据变化后"" id='id_ListPageChangedEnd'");
            BeginWriteAttribute("v-model", " v-model=\"", 19723, "\"", 19769, 1);
#nullable restore
#line (415,98)-(415,123) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// "PageChangedEnd" becomes "formData.ListPageChangedEnd".
WriteAttributeValue("", 19733, alp("PageChangedEnd"), 19733, 36, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 19770, "\"", 19788, 1);
#nullable restore
#line (415,129)-(415,138) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 19780, typeKey, 19780, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"pageChangedEnd\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n\r\n    </el-form-item>\r\n");
#nullable restore
#line (417,3)-(417,4) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
}

#line default
#line hidden
#nullable disable
#nullable restore
#line (417,5)-(439,1) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// This is a second "FormEdit" test, separate from the one inside the non-"Free" branch. A
// "FormEdit" page passes both, so it gets the load-time pair earlier and this finish-load and save
// group here. alp never adds "List" anywhere in this block.
if (pageKey == "FormEdit"){

#line default
#line hidden
#nullable disable
            WriteLiteral(@"    <el-form-item class=""form-group"" label=""PageFinishLoadData"" prop=""PageFinishLoadData"">
        <template slot=""label"">
            <span v-if=""isSubForm"">
                子表单显示后
                <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                    <i class=""el-icon-question""></i>
                    <div slot=""content"">
                        <p>子表单显示后的时候</p>
                    </div>
                </el-tooltip>
            </span>
            <span v-else>
                加载完成时
                <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                    <i class=""el-icon-question""></i>
                    <div slot=""content"">
                        <p>加载完成时，异步获取数据到达并且加载到页面数据以后，此时页面数据已经被赋值</p>
                    </div>
                </el-tooltip>
            </span>
        </template>
        <flow-js-editor sname=""加载完成时"" id='id_PageFinishLoadData'");
            BeginWriteAttribute("v-model", " v-model=\"", 20876, "\"", 20926, 1);
#nullable restore
#line (442,107)-(442,137) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// Always "formData.PageFinishLoadData", since pageKey is "FormEdit" here.
WriteAttributeValue("", 20886, alp("PageFinishLoadData"), 20886, 40, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 20927, "\"", 20945, 1);
#nullable restore
#line (442,143)-(442,152) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 20937, typeKey, 20937, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"pageFinishLoadData\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (444,5)-(467,1) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
    
        
#line default
#line hidden
#nullable disable
            // This save-stage item and the four after it write v-model only, with no typekey or
            // subkey attribute. Their v-model prefix has two leading spaces, which only widens the
            // gap after the id attribute.
            WriteLiteral(@"    <el-form-item class=""form-group""      label=""OnPageSaveOkOrCancel""  prop=""OnPageSaveOkOrCancel"">
      <template slot=""label"">
            <span>操作完成时
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>操作完成时，点击取消或者保存完成，页面如果跳转等</p>
                </div>
              </el-tooltip>
            </span>
            </template>
           <flow-js-editor sname=""操作完成时""  id='id_OnPageSaveOkOrCancel'");
            BeginWriteAttribute("v-model", "  v-model=\"", 21600, "\"", 21653, 1);
#nullable restore
#line (456,100)-(456,130) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// This binds to "formData.OnPageSaveOkOrCancel".
WriteAttributeValue("", 21611, alp("OnPageSaveOkOrCancel"), 21611, 42, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // The four leading spaces keep the class attribute apart from the v-model value's
            // closing quote, since there is no typekey or subkey between them.
            WriteLiteral("    class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (458,5)-(480,1) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
     
        
#line default
#line hidden
#nullable disable
            // The before-save item follows the same three-call pattern as the item above.
            WriteLiteral(@"     <el-form-item class=""form-group""      label=""OnPageBeforeSave""  prop=""OnPageBeforeSave"">
      <template slot=""label"">
            <span>开始保存时
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>开始保存时，点击保存按钮时候</p>
                </div>
              </el-tooltip>
            </span>
            </template>
           <flow-js-editor sname=""开始保存时""  id='id_OnPageBeforeSave'");
            BeginWriteAttribute("v-model", "  v-model=\"", 22264, "\"", 22313, 1);
#nullable restore
#line (469,95)-(469,125) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// This binds to "formData.OnPageBeforeSave".
WriteAttributeValue("", 22275, alp("OnPageBeforeSave"), 22275, 38, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("    class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (471,5)-(493,1) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
     
        
#line default
#line hidden
#nullable disable
            // The save-time validation item follows the same pattern.
            WriteLiteral(@"     <el-form-item class=""form-group""      label=""OnPageSaveCheckData""  prop=""OnPageSaveCheckData"">
      <template slot=""label"">
            <span>保存时数据校验
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>保存时数据校验，再数据提交前的校验操作</p>
                </div>
              </el-tooltip>
            </span>
            </template>
           <flow-js-editor sname=""保存时数据校验""  id='id_OnPageSaveCheckData'");
            BeginWriteAttribute("v-model", "  v-model=\"", 22938, "\"", 22990, 1);
#nullable restore
#line (482,99)-(482,129) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// This binds to "formData.OnPageSaveCheckData".
WriteAttributeValue("", 22949, alp("OnPageSaveCheckData"), 22949, 41, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("    class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (484,5)-(506,1) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
     
        
#line default
#line hidden
#nullable disable
            // The before-post item follows the same pattern.
            WriteLiteral(@"     <el-form-item class=""form-group""      label=""OnPageSaveBeforePostData""  prop=""OnPageSaveBeforePostData"">
      <template slot=""label"">
            <span>保存提交数据时
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>保存提交数据时，向后台提交数据时候</p>
                </div>
              </el-tooltip>
            </span>
            </template>
           <flow-js-editor sname=""保存提交数据时""  id='id_OnPageSaveBeforePostData'");
            BeginWriteAttribute("v-model", "  v-model=\"", 23628, "\"", 23685, 1);
#nullable restore
#line (495,103)-(495,135) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// This binds to "formData.OnPageSaveBeforePostData".
WriteAttributeValue("", 23639, alp("OnPageSaveBeforePostData"), 23639, 46, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("    class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (497,5)-(519,1) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
     
        
#line default
#line hidden
#nullable disable
            // The after-save item is the last one written only for "FormEdit".
            WriteLiteral(@"     <el-form-item class=""form-group""      label=""OnPageAfterSave""  prop=""OnPageAfterSave"">
      <template slot=""label"">
            <span>保存后
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>保存完数据后</p>
                </div>
              </el-tooltip>
            </span>
            </template>
           <flow-js-editor sname=""保存后""  id='id_OnPageAfterSave'");
            BeginWriteAttribute("v-model", "  v-model=\"", 24277, "\"", 24325, 1);
#nullable restore
#line (508,97)-(508,127) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// This binds to "formData.OnPageAfterSave".
WriteAttributeValue("", 24288, alp("OnPageAfterSave"), 24288, 37, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("    class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (510,5)-(510,6) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
}

#line default
#line hidden
#nullable disable
            // From here to the end every item is written for every pageKey. OnReady and the five
            // items after OnUnload carry v-show="!isPageSubControl", so they hide when PageProps
            // shows. OnUnload itself has no v-show and stays visible in both states.
            WriteLiteral(@"<el-form-item v-show=""!isPageSubControl"" class=""form-group"" label=""OnReady"" prop=""OnReady"">
     <template slot=""label"">
            <span>准备(onReady)
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>准备(onReady)脚本</p>
                </div>
              </el-tooltip>
            </span>
            </template>
    <flow-js-editor sname=""准备(onReady)"" id='id_OnReady'");
            BeginWriteAttribute("v-model", " v-model=\"", 24926, "\"", 24965, 1);
#nullable restore
#line (521,94)-(521,108) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// This binds to "formData.OnReady", or "formData.ListOnReady" on "FormList" and "Report" pages.
WriteAttributeValue("", 24936, alp("OnReady"), 24936, 29, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 24966, "\"", 24984, 1);
#nullable restore
#line (521,114)-(521,123) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 24976, typeKey, 24976, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"ready\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n</el-form-item>\r\n\r\n");
            // OnUnload has no v-show, so it is shown whatever isPageSubControl holds.
            WriteLiteral(@"<el-form-item class=""form-group""      label=""OnUnload""  prop=""OnUnload"">
     <template slot=""label"">
            <span>卸载(onUnload)
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>卸载(OnUnload)脚本</p>
                </div>
              </el-tooltip>
            </span>
            </template>
    <flow-js-editor sname=""卸载(OnUnload)"" id='id_OnUnload'");
            BeginWriteAttribute("v-model", " v-model=\"", 25577, "\"", 25617, 1);
#nullable restore
#line (533,92)-(533,106) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// This binds to "formData.OnUnload", or "formData.ListOnUnload" on list and report pages.
WriteAttributeValue("", 25587, alp("OnUnload"), 25587, 30, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 25618, "\"", 25636, 1);
#nullable restore
#line (533,112)-(533,121) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 25628, typeKey, 25628, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"unload\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n</el-form-item>\r\n\r\n");
            // The show item is hidden when isPageSubControl is true, like the items around it.
            WriteLiteral(@"<el-form-item v-show=""!isPageSubControl"" class=""form-group"" label=""OnShow"" prop=""OnShow"">
     <template slot=""label"">
            <span>显示(OnShow)
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>显示(OnShow)脚本</p>
                </div>
              </el-tooltip>
            </span>
            </template>
    <flow-js-editor sname=""显示(OnShow)脚本"" id='id_OnShow'");
            BeginWriteAttribute("v-model", " v-model=\"", 26241, "\"", 26279, 1);
#nullable restore
#line (546,88)-(546,102) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// This binds to "formData.OnShow", or "formData.ListOnShow" on list and report pages.
WriteAttributeValue("", 26251, alp("OnShow"), 26251, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 26280, "\"", 26298, 1);
#nullable restore
#line (546,108)-(546,117) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 26290, typeKey, 26290, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"show\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n</el-form-item>\r\n\r\n\r\n");
            // The binding key here is "PageHide", not "OnHide", even though the label text uses
            // OnHide.
            WriteLiteral(@"<el-form-item v-show=""!isPageSubControl"" class=""form-group"" label=""PageHide"" prop=""PageHide"">
    <template slot=""label"">
        <span>
            隐藏(OnHide)
            <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                    <p>隐藏(OnHide)脚本</p>
                </div>
            </el-tooltip>
        </span>
    </template>
    <flow-js-editor sname=""隐藏(OnHide)脚本"" id='id_PageHide'");
            BeginWriteAttribute("v-model", " v-model=\"", 26904, "\"", 26944, 1);
#nullable restore
#line (569,82)-(569,96) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// This binds to "formData.PageHide", or "formData.ListPageHide" on "FormList" and "Report" pages.
WriteAttributeValue("", 26914, alp("PageHide"), 26914, 30, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 26945, "\"", 26963, 1);
#nullable restore
#line (569,102)-(569,111) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 26955, typeKey, 26955, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"hide\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n</el-form-item>\r\n\r\n\r\n");
            // The pull-down item follows the same pattern with subkey "pullDown".
            WriteLiteral(@"<el-form-item v-show=""!isPageSubControl"" class=""form-group"" label=""OnPullDownRefresh"" prop=""OnPullDownRefresh"">
     <template slot=""label"">
            <span>下拉刷新
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>下拉刷新(OnPullDownRefresh)脚本</p>
                </div>
              </el-tooltip>
            </span>
            </template>
    <flow-js-editor sname=""下拉刷新脚本"" id='id_OnPullDownRefresh'");
            BeginWriteAttribute("v-model", " v-model=\"", 27602, "\"", 27651, 1);
#nullable restore
#line (582,100)-(582,114) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// This binds to "formData.OnPullDownRefresh", or "formData.ListOnPullDownRefresh" on list and
// report pages.
WriteAttributeValue("", 27612, alp("OnPullDownRefresh"), 27612, 39, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 27652, "\"", 27670, 1);
#nullable restore
#line (582,120)-(582,129) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 27662, typeKey, 27662, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"pullDown\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n</el-form-item>\r\n\r\n");
            // The reach-bottom item follows the same pattern with subkey "reachBottom".
            WriteLiteral(@"<el-form-item v-show=""!isPageSubControl"" class=""form-group"" label=""OnReachBottom"" prop=""OnReachBottom"">
     <template slot=""label"">
            <span>页面触底
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>页面触底(OnReachBottom)脚本</p>
                </div>
              </el-tooltip>
            </span>
            </template>
    <flow-js-editor sname=""页面触底脚本"" id='id_OnReachBottom'");
            BeginWriteAttribute("v-model", " v-model=\"", 28295, "\"", 28340, 1);
#nullable restore
#line (593,91)-(593,105) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// This binds to "formData.OnReachBottom", or "formData.ListOnReachBottom" on list and report
// pages.
WriteAttributeValue("", 28305, alp("OnReachBottom"), 28305, 35, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 28341, "\"", 28359, 1);
#nullable restore
#line (593,111)-(593,120) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 28351, typeKey, 28351, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" subkey=\"reachBottom\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n</el-form-item>\r\n\r\n");
            // The share item is the last item written for every page type.
            WriteLiteral(@"<el-form-item v-show=""!isPageSubControl"" class=""form-group"" label=""OnShareAppMessage"" prop=""OnShareAppMessage"">
     <template slot=""label"">
            <span>分享
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>分享(OnShareAppMessage)脚本</p>
                </div>
              </el-tooltip>
            </span>
            </template>
    <flow-js-editor sname=""分享脚本"" id='id_OnShareAppMessage'");
            BeginWriteAttribute("v-model", " v-model=\"", 28997, "\"", 29046, 1);
#nullable restore
#line (604,96)-(604,110) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
// This binds to "formData.OnShareAppMessage", or "formData.ListOnShareAppMessage" on list and
// report pages.
WriteAttributeValue("", 29007, alp("OnShareAppMessage"), 29007, 39, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("typekey", " typekey=\"", 29047, "\"", 29065, 1);
#nullable restore
#line (604,116)-(604,125) 1 "D:\Source\代码\Web\QuanoTec.WebStart\Views\Shared\ClientScriptHtm.cshtml"
WriteAttributeValue("", 29057, typeKey, 29057, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // This literal closes the last editor and form item and ends the fragment. Nothing
            // follows it, so the caller's markup continues directly after this item.
            WriteLiteral(" subkey=\"shareMsg\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n</el-form-item>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// RazorInject marks the properties the view activator fills before ExecuteAsync runs. The
        /// private setter leaves that activation step as the only place they are assigned.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        /// <summary>
        /// The URL helper for the current request, set when the page is activated.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        /// <summary>
        /// The view-component helper, set when the page is activated.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        /// <summary>
        /// The JSON helper, set when the page is activated.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// The HTML helper is typed to dynamic, matching the page's RazorPage&lt;dynamic&gt; model
        /// type.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
