
/*
 * Renders the client-script part of a page designer as a run of el-form-item blocks, each holding
 * a flow-js-editor or class-js-editor bound with v-model to one formData property that stores one
 * page script hook. ExecuteAsync reads two ViewData entries, pageKey and typekey, and streams
 * markup top to bottom through WriteLiteral and Write, so the order of the calls is the order of
 * the editors. pageKey decides which hook editors appear: "Free", "FormEdit", "FormList", "Report"
 * and any other value each get a different set. For "Report" and "FormList" it also points the
 * shared hooks at List-prefixed properties. typekey is copied into every editor that has a typekey
 * attribute, beside a fixed subkey that names the hook.
 */
namespace QuanoTec.StartViews
{
    /// <summary>
    /// 这里是自动生成，请不要编辑 
    /// </summary>
	public class Shared_ClientScriptHtm : RazorViewBase<object>
	{
   
		/// <summary>
		/// Builds the whole fragment in one pass with no loops: fixed literals around a few
		/// computed values, split into sections by if-blocks on pageKey. Sections that sit outside
		/// any if are written for every pageKey.
		/// </summary>
		public override async System.Threading.Tasks.Task ExecuteAsync()
		{
			// With no layout, nothing wraps the output, so the result is only these el-form-item
			// elements and the page that includes them supplies the surrounding form.
			this.Layout = null;
// A missing entry or a non-string value gives null. Every later test uses == on strings, which is
// ordinal and case-sensitive, so null or "formlist" matches nothing: the editors use the plain
// formData names, and only the sections written for every pageKey plus the non-"Free" load editors
// appear.
var pageKey = ViewData["pageKey"] as string; 
var typekey = ViewData["typekey"] as string;
// Turns a null or empty typekey into "" so that each editor gets typekey="" and no Write call
// below ever receives null.
if (string.IsNullOrEmpty(typekey))
{
    typekey = "";
}
// Each editor tag is built from several pieces: a literal that ends right after v-model=", a Write
// of the model path, a literal that closes that quote and opens typekey=", a Write of typekey, and
// a literal that closes the tag with its subkey. Any edit to a piece must keep those quotes
// balanced with the pieces next to it.
WriteLiteral(@"<el-form-item class=""form-group""
      label=""PageBegin""
      prop=""PageBegin"">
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
    <flow-js-editor sname=""开始(begin)""  id='id_PageBegin'  v-model=""");
#nullable restore
#line (11,49)-(11,89) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// The same ternary recurs for every shared hook. For example, pageKey "Report" gives
// v-model="formData.ListPageBegin", while "FormEdit", "Free" or null give "formData.PageBegin".
Write(pageKey == "Report" || pageKey == "FormList" ? "formData.ListPageBegin" : "formData.PageBegin");

#line default
#line hidden
#nullable disable
// Closes the v-model value and opens the typekey attribute for the value written next.
WriteLiteral("\" typekey=\"");
#nullable restore
#line (11,101)-(11,108) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// Puts the normalized typekey inside the double-quoted attribute opened by the previous literal.
Write(typekey);

#line default
#line hidden
#nullable disable
// Finishes the begin editor with subkey "pagebegin" and opens the data item. Its label is "Datas"
// but its prop is "PageDatas", and it uses a class-js-editor rather than a flow-js-editor.
WriteLiteral("\"  subkey=\"pagebegin\" class=\'script-edit zm-form-script-control \'></flow-js-edi"+
"tor>\r\n</el-form-item>\r\n\r\n<el-form-item class=\"form-group\"\r\n      label=\"Datas\"\r\n " +
"     prop=\"PageDatas\">\r\n    <template slot=\"label\">\r\n            <span>数据(data" +
")\r\n              <el-tooltip class=\"item\" effect=\"dark\" placement=\"right\">\r\n     " +
"           <i class=\"el-icon-question\"></i>\r\n                <div slot=\"content\">\r\n " +
"                 <p>页面数据脚本</p>\r\n                </div>\r\n              </el-tooltip>" +
"\r\n            </span>\r\n          </template>\r\n    <class-js-editor id=\'id_PageDa" +
"tas\' v-model=\"");
#nullable restore
#line (22,113)-(22,153) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// "Report" or "FormList" bind formData.ListPageDatas; any other pageKey binds formData.PageDatas.
Write(pageKey == "Report" || pageKey == "FormList" ? "formData.ListPageDatas" : "formData.PageDatas");

#line default
#line hidden
#nullable disable
// v-bind makes Vue evaluate "true" as a boolean, so has-fields and hide-tab reach the component as
// true rather than as the string "true".
WriteLiteral("\" v-bind:has-fields=\"true\" v-bind:hide-tab=\"true\"  typekey=\"");
#nullable restore
#line (22,225)-(22,232) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes the data editor with subkey "pDatas". The props item that follows uses
// v-show="isPageSubControl", so it is visible only while that flag is true. Several lifecycle
// items at the end use the opposite test.
WriteLiteral("\" subkey=\"pDatas\" class=\'script-edit zm-form-script-control \'></class-js-edito" +
"r>\r\n</el-form-item>\r\n<el-form-item v-show=\"isPageSubControl\"  class=\"form-group\" " +
" label=\"PageProps\"\r\n      prop=\"PageProps\">\r\n        <template slot=\"label\">\r\n " +
"           <span>属性(props)\r\n              <el-tooltip class=\"item\" effect=\"dark\" p" +
"lacement=\"right\">\r\n                <i class=\"el-icon-question\"></i>\r\n                 " +
"<div slot=\"content\">\r\n                  <p>对象属性（props）脚本</p>\r\n                " +
"</div>\r\n              </el-tooltip>\r\n            </span>\r\n            </template>\r\n  " +
"  <class-js-editor id=\'id_PageProps\' v-model=\"");
#nullable restore
#line (37,60)-(37,99) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// "Report"/"FormList" give formData.ListPageProps; other values give formData.PageProps.
Write(pageKey == "Report" || pageKey == "FormList" ? "formData.ListPageProps" : "formData.PageProps");

#line default
#line hidden
#nullable disable
// This editor passes has-props where the data editor passed has-fields.
WriteLiteral("\" v-bind:has-props=\"true\" v-bind:hide-tab=\"true\"  typekey=\"");
#nullable restore
#line (37,170)-(37,177) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes the props editor with subkey "pprops" and opens the observers (watch) item.
WriteLiteral("\" subkey=\"pprops\" class=\'script-edit zm-form-script-control \'></class-js-edito" +
"r>\r\n</el-form-item>\r\n\r\n<el-form-item class=\"form-group\"\r\n      label=\"Observe" +
"rs\"\r\n      prop=\"PageObservers\">\r\n        <template slot=\"label\">\r\n           " +
" <span>监听(watch)\r\n              <el-tooltip class=\"item\" effect=\"dark\" placement=" +
"\"right\">\r\n                <i class=\"el-icon-question\"></i>\r\n                <div sl" +
"ot=\"content\">\r\n                  <p>数据监听，observers，watch脚本</p>\r\n              " +
"  </div>\r\n              </el-tooltip>\r\n            </span>\r\n            </templat" +
"e>\r\n    <class-js-editor id=\'id_PageObservers\' v-model=\"");
#nullable restore
#line (51,58)-(51,98) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// Picks formData.ListPageObservers for "Report"/"FormList", otherwise formData.PageObservers.
Write(pageKey == "Report" || pageKey == "FormList" ? "formData.ListPageObservers" : "formData.PageObservers");

#line default
#line hidden
#nullable disable
// has-methods together with method-type="watch" sets this editor apart from the computed editor,
// which passes method-type="computed", and from the methods editor, which passes no method-type.
WriteLiteral("\" v-bind:has-methods=\"true\" v-bind:hide-tab=\"true\" method-type=\"watch\"  typeke" +
"y=\"");
#nullable restore
#line (51,177)-(51,184) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes the observers editor with subkey "observers" and opens the computed item.
WriteLiteral("\" subkey=\"observers\" class=\'script-edit zm-form-script-control \'></class-js-e" +
"ditor>\r\n</el-form-item>\r\n\r\n<el-form-item class=\"form-group\"\r\n      label=\"PageC" +
"omputed\"\r\n      prop=\"PageComputed\">\r\n     <template slot=\"label\">\r\n          " +
"  <span>计算(computed)\r\n              <el-tooltip class=\"item\" effect=\"dark\" placeme" +
"nt=\"right\">\r\n                <i class=\"el-icon-question\"></i>\r\n                <div" +
" slot=\"content\">\r\n                  <p>计算(computed)脚本</p>\r\n                </di" +
"v>\r\n              </el-tooltip>\r\n            </span>\r\n            </template>\r\n " +
"   <class-js-editor id=\'id_PageComputed\' v-model=\"");
#nullable restore
#line (65,59)-(65,101) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// Picks formData.ListPageComputed for "Report"/"FormList", otherwise formData.PageComputed.
Write(pageKey == "Report" || pageKey == "FormList" ? "formData.ListPageComputed" : "formData.PageComputed");

#line default
#line hidden
#nullable disable
WriteLiteral("\" v-bind:has-methods=\"true\" v-bind:hide-tab=\"true\" method-type=\"computed\"  typek" +
"ey=\"");
#nullable restore
#line (65,181)-(65,188) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes the computed editor with subkey "computeds" and opens the methods item.
WriteLiteral("\" subkey=\"computeds\" class=\'script-edit zm-form-script-control \'></class-js-e" +
"ditor>\r\n</el-form-item>\r\n\r\n\r\n<el-form-item class=\"form-group\"\r\n      label=\"P" +
"ageMethods\"\r\n      prop=\"PageMethods\">\r\n     <template slot=\"label\">\r\n         " +
"   <span>方法(methods)\r\n              <el-tooltip class=\"item\" effect=\"dark\" placem" +
"ent=\"right\">\r\n                <i class=\"el-icon-question\"></i>\r\n                <di" +
"v slot=\"content\">\r\n                  <p>方法(methods)脚本</p>\r\n                </" +
"div>\r\n              </el-tooltip>\r\n            </span>\r\n            </template>\r\n" +
"    <class-js-editor id=\'id_PageMethods\' v-model=\"");
#nullable restore
#line (79,57)-(79,97) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// Picks formData.ListPageMethods for "Report"/"FormList", otherwise formData.PageMethods.
Write(pageKey == "Report" || pageKey == "FormList" ? "formData.ListPageMethods" : "formData.PageMethods");

#line default
#line hidden
#nullable disable
// Same flags as the observers editor but with no method-type attribute.
WriteLiteral("\" v-bind:has-methods=\"true\" v-bind:hide-tab=\"true\"  typekey=\"");
#nullable restore
#line (79,168)-(79,175) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes the methods editor with subkey "methods". Every pageKey, null included, has now received
// the same six editors: begin, data, props, observers, computed and methods.
WriteLiteral("\" subkey=\"methods\" class=\'script-edit zm-form-script-control \'></class-js-edit" +
"or>\r\n</el-form-item>\r\n");
#nullable restore
#line (83,1)-(84,1) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// The events editor is written only when pageKey is exactly "Free_notused". None of the other
// branches test that value.
if(pageKey == "Free_notused"){

#line default
#line hidden
#nullable disable
WriteLiteral(@"    <el-form-item class=""form-group""
      label=""PageEvents""
      prop=""PageEvents"">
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
        <class-js-editor id='id_PageEvents' v-model=""");
#nullable restore
#line (95,54)-(95,94) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// Inside this block pageKey equals "Free_notused", so the ternary always yields
// formData.PageEvents.
Write(pageKey == "Report" || pageKey == "FormList" ? "formData.ListPageEvents" : "formData.PageEvents");

#line default
#line hidden
#nullable disable
WriteLiteral("\" v-bind:has-methods=\"true\" v-bind:hide-tab=\"true\"  typekey=\"");
#nullable restore
#line (95,165)-(95,172) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes the events editor with subkey "evts" and ends its block.
WriteLiteral("\" subkey=\"evts\" class=\'script-edit zm-form-script-control \'></class-js-edito" +
"r>\r\n</el-form-item>\r\n");
#nullable restore
#line (99,1)-(100,1) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
}
// "Free" gets a single onLoad editor. Every other value, null included, takes the else branch and
// gets the load-start editor, the load-end editor and the data-arrived editor, plus the
// FormEdit-only pair.
if(pageKey == "Free"){

#line default
#line hidden
#nullable disable
// Opens the onLoad item, whose flow-js-editor sname repeats the label text.
WriteLiteral(@"    <el-form-item class=""form-group""
      label=""OnLoad""
      prop=""OnLoad"">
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
        <flow-js-editor sname=""加载(onLoad)""  id='id_OnLoad'  v-model=""");
#nullable restore
#line (111,73)-(111,109) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// This branch runs only for "Free", so the ternary always gives formData.OnLoad.
Write(pageKey == "Report" || pageKey == "FormList" ? "formData.ListOnLoad" : "formData.OnLoad");

#line default
#line hidden
#nullable disable
WriteLiteral("\" typekey=\"");
#nullable restore
#line (111,121)-(111,128) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes the onLoad editor with subkey "load" and ends the "Free" branch.
WriteLiteral("\" subkey=\"load\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r" +
"\n    </el-form-item>\r\n");
#nullable restore
#line (113,1)-(114,1) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
}else{

#line default
#line hidden
#nullable disable
// Load-start item. Its label has two spans chosen on the client by v-if="isSubForm" / v-else, so
// one editor shows sub-form wording or page wording depending on that flag.
WriteLiteral("    <el-form-item class=\"form-group\"\r\n      label=\"PageLoadStart\"\r\n      prop" +
"=\"PageLoadStart\">\r\n        <template slot=\"label\">\r\n            <span v-if=\"isS" +
"ubForm\">\r\n                通用加载前\r\n              <el-tooltip class=\"item\" e" +
"ffect=\"dark\" placement=\"right\">\r\n                <i class=\"el-icon-question\"></i>" +
"\r\n                <div slot=\"content\">\r\n                  <p>子表单新建或者修改" +
"时，正式把选中的数据显示到页面编辑字段上(obj->f_表单名称_字段名称)前</p>\r\n                </div>" +
"\r\n              </el-tooltip>\r\n            </span>\r\n            <span v-else>" +
"\r\n                加载开始时\r\n                <el-tooltip class=\"item\" effect=\"dark" +
"\" placement=\"right\">\r\n                    <i class=\"el-icon-question\"></i>\r\n       " +
"             <div slot=\"content\">\r\n                        <p>加载开始时脚本，在onL" +
"oad函数开始时候执行</p>\r\n                    </div>\r\n                </el-tooltip>\r\n " +
"           </span>\r\n            </template>\r\n        <flow-js-editor sname=\"加载开始时\"" +
"  id='id_PageLoadStart'  v-model=\"");
#nullable restore
#line (133,40)-(133,85) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// For example, "FormList" binds formData.ListPageLoadStart, while "FormEdit" binds
// formData.PageLoadStart.
Write(pageKey == "Report" || pageKey == "FormList" ? "formData.ListPageLoadStart" : "formData.PageLoadStart");

#line default
#line hidden
#nullable disable
WriteLiteral("\" typekey=\"");
#nullable restore
#line (133,97)-(133,104) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes the load-start editor with subkey "loadStart" and writes the load-end item, which uses
// the same two-span isSubForm label switch.
WriteLiteral("\" subkey=\"loadStart\" class=\'script-edit zm-form-script-control \'></flow-js-ed" +
"itor>\r\n    </el-form-item>\r\n     <el-form-item class=\"form-group\"\r\n      label" +
"=\"PageLoadEnd\"\r\n      prop=\"PageLoadEnd\">\r\n      <template slot=\"label\">\r\n   " +
"         <span v-if=\"isSubForm\">\r\n                通用加载后\r\n                <el-" +
"tooltip class=\"item\" effect=\"dark\" placement=\"right\">\r\n                    <i " +
"class=\"el-icon-question\"></i>\r\n                    <div slot=\"content\">\r\n      " +
"                  <p>子表单新建或者修改时，正式把选中的数据显示到页面编辑字段上(obj->f_表单名称_字段名称)后</p>\r" +
"\n                    </div>\r\n                </el-tooltip>\r\n            </span>" +
"\r\n            <span v-else>\r\n                加载处理后\r\n              <el-tooltip" +
" class=\"item\" effect=\"dark\" placement=\"right\">\r\n                <i class=\"el-icon" +
"-question\"></i>\r\n                <div slot=\"content\">\r\n                  <p>加载" +
"开始时脚本，在onLoad函数中，处理完页面参数options数据后，在正式请求单条数据前</p>\r\n                </div>" +
"\r\n              </el-tooltip>\r\n            </span>\r\n            </template>\r\n  " +
"      <flow-js-editor sname=\"加载结束时\"  id='id_PageLoadEnd'  v-model=\"");
#nullable restore
#line (156,38)-(156,81) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// "Report"/"FormList" bind formData.ListPageLoadEnd; other non-"Free" values bind
// formData.PageLoadEnd.
Write(pageKey == "Report" || pageKey == "FormList" ? "formData.ListPageLoadEnd" : "formData.PageLoadEnd");

#line default
#line hidden
#nullable disable
WriteLiteral("\" typekey=\"");
#nullable restore
#line (156,93)-(156,100) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes the load-end editor with subkey "loadEnd".
WriteLiteral("\" subkey=\"loadEnd\" class=\'script-edit zm-form-script-control \'></flow-js-editor" +
">\r\n    </el-form-item>\r\n");
#nullable restore
#line (158,1)-(159,1) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// Only "FormEdit" gets these two items. They are siblings joined by v-if="isSubForm" and v-else,
// and Vue needs the v-else element to follow its v-if sibling directly. Nothing may be written
// between these two literals.
if (pageKey == "FormEdit"){

#line default
#line hidden
#nullable disable
// Sub-form default-values editor. It binds formData.OnPreSyncAdd directly, with no List variant,
// because this code runs only for "FormEdit".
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
            <flow-js-editor sname=""数据到达时"" id='id_OnPreSyncAdd' v-model=""formData.OnPreSyncAdd"" typekey=""");
#nullable restore
#line (172,187)-(172,194) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// Fills the typekey of the default-values editor.
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes that editor with subkey "pageSubSetDefaultData".
WriteLiteral("\" subkey=\"pageSubSetDefaultData\" class=\'script-edit zm-form-script-control \'></" +
"flow-js-editor>\r\n        </el-form-item>\r\n");
#nullable restore
#line (174,1)-(175,1) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
            // The v-else partner is a class-js-editor with has-fields. It has no typekey or subkey
            // attribute, and this literal stops after its class attribute so that the next literal
            // closes the tag.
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
            <class-js-editor id='id_OnPageLoadSetData' v-model=""formData.OnPageLoadSetData"" v-bind:has-fields=""true"" v-bind:hide-tab=""true"" class=""script-edit zm-form-script-control """);

#line default
#line hidden
#nullable disable
// Finishes the set-data editor tag and its form item, which ends the "FormEdit" pair.
WriteLiteral("></class-js-editor>\r\n        </el-form-item>\r\n");
#nullable restore
#line (186,1)-(190,1) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"

}
#line default
#line hidden
#nullable disable
// Data-arrived item, written for every non-"Free" pageKey. Its label also switches on isSubForm
// between sub-form wording and page wording.
WriteLiteral(@"     <el-form-item class=""form-group""
      label=""PageAfterLoadData""
      prop=""PageAfterLoadData"">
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
        <flow-js-editor sname=""数据到达时""  id='id_PageAfterLoadData'  v-model=""");
#nullable restore
#line (211,57)-(211,98) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// "Report"/"FormList" bind formData.ListPageAfterLoadData; other non-"Free" values bind
// formData.PageAfterLoadData.
Write(pageKey == "Report" || pageKey == "FormList" ? "formData.ListPageAfterLoadData" : "formData.PageAfterLoadData");

#line default
#line hidden
#nullable disable
WriteLiteral("\" typekey=\"");
#nullable restore
#line (211,110)-(211,117) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes that editor with subkey "afterLoadData". The closing brace that follows ends the else
// branch begun at the "Free" test.
WriteLiteral("\" subkey=\"afterLoadData\" class=\'script-edit zm-form-script-control \'></flow-j" +
"s-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (213,1)-(214,1) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
}//endif

#line default
#line hidden
#nullable disable
// A bare line break written for every pageKey between the load section and the list sections.
WriteLiteral("\r\n");
#nullable restore
#line (217,1)-(218,1) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// Only "FormList" gets the edit and delete hooks. They bind fixed ListPage* properties, so no
// ternary is needed.
if(pageKey == "FormList"){

#line default
#line hidden
#nullable disable
// Before-edit item, bound to formData.ListPageEditStart.
WriteLiteral(@"    <el-form-item class=""form-group""
      label=""ListPageEditStart""
      prop=""ListPageEditStart"">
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
        <flow-js-editor sname=""编辑前""  id='id_ListPageEditStart'  v-model=""formData.ListPageEditStart"" typekey=""");
#nullable restore
#line (229,106)-(229,113) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes the before-edit editor with subkey "pageEditStart".
WriteLiteral("\" subkey=\"pageEditStart\" class=\'script-edit zm-form-script-control \'></flow-js-" +
"editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (231,1)-(245,1) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// Edit-time item, bound to formData.ListPageEdit.
WriteLiteral(@"     <el-form-item class=""form-group""
      label=""ListPageEdit""
      prop=""ListPageEdit"">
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
        <flow-js-editor sname=""编辑时""  id='id_ListPageEdit'  v-model=""formData.ListPageEdit"" typekey=""");
#nullable restore
#line (243,82)-(243,89) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes the edit editor with subkey "pageEdit" and opens the before-delete item bound to
// formData.ListPageDeleteStart.
WriteLiteral("\" subkey=\"pageEdit\" class=\'script-edit zm-form-script-control \'></flow-js-edito" +
"r>\r\n    </el-form-item>\r\n     <el-form-item class=\"form-group\"\r\n      label=\"Li" +
"stPageDeleteStart\"\r\n      prop=\"ListPageDeleteStart\">\r\n      <template slot=\"" +
"label\">\r\n            <span>删除前\r\n              <el-tooltip class=\"item\" effect=" +
"\"dark\" placement=\"right\">\r\n                <i class=\"el-icon-question\"></i>\r\n   " +
"             <div slot=\"content\">\r\n                  <p>删除数据操作前执行脚本</p>\r\n      " +
"          </div>\r\n              </el-tooltip>\r\n            </span>\r\n            <" +
"/template>\r\n        <flow-js-editor sname=\"删除前\"  id='id_ListPageDeleteStart'  v-mode" +
"l=\"formData.ListPageDeleteStart\" typekey=\"");
#nullable restore
#line (262,49)-(262,56) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes before-delete with subkey "pageDeleteStart" and opens the after-delete item bound to
// formData.ListPageDeleteEnd.
WriteLiteral("\" subkey=\"pageDeleteStart\" class=\'script-edit zm-form-script-control \'></flow-" +
"js-editor>\r\n    </el-form-item>\r\n     <el-form-item class=\"form-group\"\r\n      l" +
"abel=\"ListPageDeleteEnd\"\r\n      prop=\"ListPageDeleteEnd\">\r\n      <template slo" +
"t=\"label\">\r\n            <span>删除后\r\n              <el-tooltip class=\"item\" effec" +
"t=\"dark\" placement=\"right\">\r\n                <i class=\"el-icon-question\"></i>\r\n  " +
"              <div slot=\"content\">\r\n                  <p>删除数据以后执行脚本</p>\r\n     " +
"           </div>\r\n              </el-tooltip>\r\n            </span>\r\n            </" +
"template>\r\n        <flow-js-editor sname=\"删除后\"  id='id_ListPageDeleteEnd'  v-model=\"" +
"formData.ListPageDeleteEnd\" typekey=\"");
#nullable restore
#line (279,47)-(279,54) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes after-delete with subkey "pageDeleteEnd" and opens the batch-delete-start item, whose
// names are spelled "Muti" in prop, id and model path alike.
WriteLiteral("\" subkey=\"pageDeleteEnd\" class=\'script-edit zm-form-script-control \'></flow-js-" +
"editor>\r\n    </el-form-item>\r\n     <el-form-item class=\"form-group\"\r\n      l" +
"abel=\"ListPageMutiDeleteStart\"\r\n      prop=\"ListPageMutiDeleteStart\">\r\n      <te" +
"mplate slot=\"label\">\r\n            <span>批量删除前\r\n              <el-tooltip cl" +
"ass=\"item\" effect=\"dark\" placement=\"right\">\r\n                <i class=\"el-icon-q" +
"uestion\"></i>\r\n                <div slot=\"content\">\r\n                  <p>批量删除" +
"执行前的脚本</p>\r\n                </div>\r\n              </el-tooltip>\r\n            </spa" +
"n>\r\n            </template>\r\n        <flow-js-editor sname=\"批量删除前\"  id=\'id_ListP" +
"ageMutiDeleteStart\'  v-model=\"formData.ListPageMutiDeleteStart\" typekey=\"");
#nullable restore
#line (296,77)-(296,84) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes batch-delete-start with subkey "mutiDeleteStart" and opens the batch-delete-end item.
WriteLiteral("\" subkey=\"mutiDeleteStart\" class=\'script-edit zm-form-script-control \'></flow-j" +
"s-editor>\r\n    </el-form-item>\r\n      <el-form-item class=\"form-group\"\r\n      " +
"label=\"ListPageMutiDeleteEnd\"\r\n      prop=\"ListPageMutiDeleteEnd\">\r\n      <temp" +
"late slot=\"label\">\r\n            <span>批量删除后\r\n              <el-tooltip class=\"" +
"item\" effect=\"dark\" placement=\"right\">\r\n                <i class=\"el-icon-quest" +
"ion\"></i>\r\n                <div slot=\"content\">\r\n                  <p>批量删除执行" +
"以后的脚本</p>\r\n                </div>\r\n              </el-tooltip>\r\n            </span" +
">\r\n            </template>\r\n        <flow-js-editor sname=\"批量删除后\"  id=\'id_ListP" +
"ageMutiDeleteEnd\'  v-model=\"formData.ListPageMutiDeleteEnd\" typekey=\"");
#nullable restore
#line (313,75)-(313,82) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes batch-delete-end with subkey "mutiDeleteEnd", which ends the "FormList"-only block.
WriteLiteral("\" subkey=\"mutiDeleteEnd\" class=\'script-edit zm-form-script-control \'></flow-j" +
"s-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (316,1)-(317,1) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
}

#line default
#line hidden
#nullable disable
#nullable restore
#line (317,3)-(318,1) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// Both list kinds get the list data hooks. "FormList" therefore receives the edit/delete block
// above and then this block, while "Report" receives only this block.
if(pageKey == "FormList" || pageKey=="Report"){

#line default
#line hidden
#nullable disable
// Set-list-field-values item, bound to formData.ListAfterSetDataScript. Its sname is longer than
// its visible label.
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
        <flow-js-editor sname=""设置列表字段的显示值""  id='id_ListAfterSetDataScript'  v-model=""formData.ListAfterSetDataScript"" typekey=""");
#nullable restore
#line (329,142)-(329,149) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes that editor with subkey "afterSetDataScript".
WriteLiteral("\" subkey=\"afterSetDataScript\" class=\'script-edit zm-form-script-control \'></flo" +
"w-js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (331,1)-(333,1) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// Advanced-search-confirm item, bound to formData.ListAdvSearchConfirmScript.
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
        <flow-js-editor sname=""点击高级查询后"" id='id_ListAdvSearchConfirmScript' v-model=""formData.ListAdvSearchConfirmScript"" typekey=""");
#nullable restore
#line (342,164)-(342,171) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes that editor with subkey "advSearchConfirmScript".
WriteLiteral("\" subkey=\"advSearchConfirmScript\" class=\'script-edit zm-form-script-control \'></" +
"flow-js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (344,1)-(345,1) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// After-search-conditions item, bound to formData.ListAfterGenSearchScript.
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
        <flow-js-editor sname=""生成搜索条件后""  id='id_ListAfterGenSearchScript'  v-model=""formData.ListAfterGenSearchScript"" typekey=""");
#nullable restore
#line (357,145)-(357,152) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes that editor with subkey "afterGenSearchScript".
WriteLiteral("\" subkey=\"afterGenSearchScript\" class=\'script-edit zm-form-script-control \'></f" +
"low-js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (359,1)-(361,1) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// Data-changed-begin item. Its tooltip says it runs first whenever list data changes, including
// load, delete and edit.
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
        <flow-js-editor sname=""列表数据变化前"" id='id_ListPageChangedBegin' v-model=""formData.ListPageChangedBegin"" typekey=""");
#nullable restore
#line (370,154)-(370,161) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
WriteLiteral("\" subkey=\"pageChangedBegin\" class=\'script-edit zm-form-script-control \'></flow" +
"-js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (372,1)-(374,1) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// Per-row change item. Its tooltip says it runs once for each changed row, with the row available
// as item.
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
        <flow-js-editor sname=""列表数据变化每行"" id='id_ListPageChangedRow' v-model=""formData.ListPageChangedRow"" typekey=""");
#nullable restore
#line (383,150)-(383,157) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
WriteLiteral("\" subkey=\"pageChangedRow\" class=\'script-edit zm-form-script-control \'></flow-" +
"js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (385,1)-(387,1) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// Data-changed-end item, the last of the three change hooks, written after the per-row item.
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
        <flow-js-editor sname=""列表数据变化后"" id='id_ListPageChangedEnd' v-model=""formData.ListPageChangedEnd"" typekey=""");
#nullable restore
#line (396,147)-(396,154) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes the change-end editor with subkey "pageChangedEnd", which ends the list-only block.
WriteLiteral("\" subkey=\"pageChangedEnd\" class=\'script-edit zm-form-script-control \'></flow-" +
"js-editor>\r\n\r\n    </el-form-item>\r\n");
#nullable restore
#line (399,1)-(400,1) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"

            }//endif

#line default
#line hidden
#nullable disable
#nullable restore
#line (400,15)-(401,1) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// "FormEdit" gets a second block here, after the list sections: the finish-load editor and the
// save-flow editors.
if (pageKey == "FormEdit"){

#line default
#line hidden
#nullable disable
// Finish-load item. Its label switches on isSubForm between sub-form wording and page wording, and
// it binds formData.PageFinishLoadData with no List variant.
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
        <flow-js-editor sname=""加载完成时"" id='id_PageFinishLoadData' v-model=""formData.PageFinishLoadData"" typekey=""");
#nullable restore
#line (423,144)-(423,151) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes the finish-load editor with subkey "pageFinishLoadData".
WriteLiteral("\" subkey=\"pageFinishLoadData\" class=\'script-edit zm-form-script-control \'></f" +
"low-js-editor>\r\n    </el-form-item>\r\n");
#nullable restore
#line (425,1)-(443,1) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// The operation-done item is one fixed literal, and unlike most editors here it carries no typekey
// or subkey attribute.
WriteLiteral(@"    <el-form-item class=""form-group""
      label=""OnPageSaveOkOrCancel""
      prop=""OnPageSaveOkOrCancel"">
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
           <flow-js-editor sname=""操作完成时""  id='id_OnPageSaveOkOrCancel'  v-model=""formData.OnPageSaveOkOrCancel""
    class=""script-edit zm-form-script-control ""></flow-js-editor>
    </el-form-item>
");
#nullable restore
#line (443,166)-(461,1) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// The four save-flow editors, written in the order begin-save, save check, before-post and
// after-save, are one literal. They bind fixed formData paths, and none of them has a typekey or
// subkey attribute.
WriteLiteral(@"     <el-form-item class=""form-group""
      label=""OnPageBeforeSave""
      prop=""OnPageBeforeSave"">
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
           <flow-js-editor sname=""开始保存时""  id='id_OnPageBeforeSave'  v-model=""formData.OnPageBeforeSave""
    class=""script-edit zm-form-script-control ""></flow-js-editor>
    </el-form-item>
     <el-form-item class=""form-group""
      label=""OnPageSaveCheckData""
      prop=""OnPageSaveCheckData"">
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
           <flow-js-editor sname=""保存时数据校验""  id='id_OnPageSaveCheckData'  v-model=""formData.OnPageSaveCheckData""
    class=""script-edit zm-form-script-control ""></flow-js-editor>
    </el-form-item>
     <el-form-item class=""form-group""
      label=""OnPageSaveBeforePostData""
      prop=""OnPageSaveBeforePostData"">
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
           <flow-js-editor sname=""保存提交数据时""  id='id_OnPageSaveBeforePostData'  v-model=""formData.OnPageSaveBeforePostData""
    class=""script-edit zm-form-script-control ""></flow-js-editor>
    </el-form-item>
     <el-form-item class=""form-group""
      label=""OnPageAfterSave""
      prop=""OnPageAfterSave"">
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
           <flow-js-editor sname=""保存后""  id='id_OnPageAfterSave'  v-model=""formData.OnPageAfterSave""
    class=""script-edit zm-form-script-control ""></flow-js-editor>
    </el-form-item>
");
#nullable restore
#line (529,1)-(530,1) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"

            }//endif

#line default
#line hidden
#nullable disable
// The lifecycle section below is written for every pageKey. All of its items except the unload
// item use v-show="!isPageSubControl", so they are visible only while the props item above is
// hidden.
WriteLiteral("<el-form-item v-show=\"!isPageSubControl\" class=\"form-group\"\r\n      label=\"O" +
"nReady\"\r\n      prop=\"OnReady\">\r\n     <template slot=\"label\">\r\n            <s" +
"pan>准备(onReady)\r\n              <el-tooltip class=\"item\" effect=\"dark\" placement=" +
"\"right\">\r\n                <i class=\"el-icon-question\"></i>\r\n                <div s" +
"lot=\"content\">\r\n                  <p>准备(onReady)脚本</p>\r\n                </div>" +
"\r\n              </el-tooltip>\r\n            </span>\r\n            </template>\r\n   " +
" <flow-js-editor sname=\"准备(onReady)\"  id=\'id_OnReady\'  v-model=\"");
// "Report"/"FormList" bind formData.ListOnReady; every other value binds formData.OnReady.
Write(pageKey == "Report" || pageKey == "FormList" ? "formData.ListOnReady" : "formData.OnReady");
WriteLiteral("\" typekey=\"");
#nullable restore
#line (543,157)-(543,164) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
// Fills typekey for the onReady editor, which closes with subkey "ready".
Write(typekey);

#line default
#line hidden
#nullable disable
// The unload item that follows has no v-show, so it stays visible whatever isPageSubControl is.
WriteLiteral("\" subkey=\"ready\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r" +
"\n</el-form-item>\r\n\r\n<el-form-item class=\"form-group\"\r\n      label=\"OnUnload\"\r\n  " +
"    prop=\"OnUnload\">\r\n     <template slot=\"label\">\r\n            <span>卸载(onUnl" +
"oad)\r\n              <el-tooltip class=\"item\" effect=\"dark\" placement=\"right\">\r\n  " +
"              <i class=\"el-icon-question\"></i>\r\n                <div slot=\"content" +
"\">\r\n                  <p>卸载(OnUnload)脚本</p>\r\n                </div>\r\n            " +
"  </el-tooltip>\r\n            </span>\r\n            </template>\r\n    <flow-js-edit" +
"or sname=\"卸载(OnUnload)\"  id=\'id_OnUnload\'  v-model=\"");
// Picks formData.ListOnUnload for the list kinds, otherwise formData.OnUnload.
Write(pageKey == "Report" || pageKey == "FormList" ? "formData.ListOnUnload" : "formData.OnUnload");
WriteLiteral("\" typekey=\"");
#nullable restore
#line (563,159)-(563,166) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes the unload editor with subkey "unload" and opens the onShow item.
WriteLiteral(@""" subkey=""unload"" class='script-edit zm-form-script-control '></flow-js-editor>
</el-form-item>

<el-form-item v-show=""!isPageSubControl"" class=""form-group""
      label=""OnShow""
      prop=""OnShow"">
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
    <flow-js-editor sname=""显示(OnShow)脚本""  id='id_OnShow'  v-model=""");
// Picks formData.ListOnShow for the list kinds, otherwise formData.OnShow.
Write(pageKey == "Report" || pageKey == "FormList" ? "formData.ListOnShow" : "formData.OnShow");
WriteLiteral("\" typekey=\"");
#nullable restore
#line (581,106)-(581,113) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes onShow with subkey "show". The hide item that follows uses label and prop "PageHide"
// rather than an On-prefixed name.
WriteLiteral(@""" subkey=""show"" class='script-edit zm-form-script-control '></flow-js-editor>
</el-form-item>


<el-form-item v-show=""!isPageSubControl"" class=""form-group"" label=""PageHide"" prop=""PageHide"">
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
    <flow-js-editor sname=""隐藏(OnHide)脚本"" id='id_PageHide' v-model=""");
// Picks formData.ListPageHide for the list kinds, otherwise formData.PageHide.
Write(pageKey == "Report" || pageKey == "FormList" ? "formData.ListPageHide" : "formData.PageHide");
WriteLiteral("\" typekey=\"");
#nullable restore
#line (599,117)-(599,124) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes hide with subkey "hide" and opens the pull-down-refresh item.
WriteLiteral(@""" subkey=""hide"" class='script-edit zm-form-script-control '></flow-js-editor>
</el-form-item>


<el-form-item v-show=""!isPageSubControl"" class=""form-group"" label=""OnPullDownRefresh"" prop=""OnPullDownRefresh"">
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
    <flow-js-editor sname=""下拉刷新脚本""  id='id_OnPullDownRefresh'  v-model=""");
// Picks formData.ListOnPullDownRefresh for the list kinds, otherwise formData.OnPullDownRefresh.
Write(pageKey == "Report" || pageKey == "FormList" ? "formData.ListOnPullDownRefresh" : "formData.OnPullDownRefresh");
WriteLiteral("\" typekey=\"");
#nullable restore
#line (616,136)-(616,143) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes pull-down with subkey "pullDown" and opens the reach-bottom item.
WriteLiteral(@""" subkey=""pullDown"" class='script-edit zm-form-script-control '></flow-js-editor>
</el-form-item>

<el-form-item v-show=""!isPageSubControl"" class=""form-group"" label=""OnReachBottom"" prop=""OnReachBottom"">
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
    <flow-js-editor sname=""页面触底脚本""  id='id_OnReachBottom'  v-model=""");
// Picks formData.ListOnReachBottom for the list kinds, otherwise formData.OnReachBottom.
Write(pageKey == "Report" || pageKey == "FormList" ? "formData.ListOnReachBottom" : "formData.OnReachBottom");
WriteLiteral("\" typekey=\"");
#nullable restore
#line (633,133)-(633,140) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes reach-bottom with subkey "reachBottom" and opens the share item.
WriteLiteral(@""" subkey=""reachBottom"" class='script-edit zm-form-script-control '></flow-js-editor>
</el-form-item>

<el-form-item v-show=""!isPageSubControl"" class=""form-group"" label=""OnShareAppMessage"" prop=""OnShareAppMessage"">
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
    <flow-js-editor sname=""分享脚本""  id='id_OnShareAppMessage'  v-model=""");
// Picks formData.ListOnShareAppMessage for the list kinds, otherwise formData.OnShareAppMessage.
Write(pageKey == "Report" || pageKey == "FormList" ? "formData.ListOnShareAppMessage" : "formData.OnShareAppMessage");
WriteLiteral("\" typekey=\"");
#nullable restore
#line (650,139)-(650,146) 1 "Areas/Admin/Control/ClientScriptHtm/ClientScriptHtm.cshtml"
Write(typekey);

#line default
#line hidden
#nullable disable
// Closes the share editor with subkey "shareMsg". This is the last output for every pageKey.
WriteLiteral("\" subkey=\"shareMsg\" class=\'script-edit zm-form-script-control \'></flow-js-edito" +
"r>\r\n</el-form-item>\r\n");
#line default
#line hidden
#nullable disable
		}
    }
}
