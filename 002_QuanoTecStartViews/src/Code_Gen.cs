/*
 * Renders the code-generation management page for the current project. ExecuteAsync sets the page
 * metadata and layout, reads the project and the saved language-path setting from ViewData, and
 * then writes a Scripts section followed by the body markup. The script embeds configData and the
 * project id as JavaScript values. It then builds a Vue app whose state holds four pick lists
 * (apps, masters, functions, tables) and their selected keys. The body renders tabs for
 * whole-project, per-function, per-app, per-master and per-table generation, plus a configuration
 * tab of language checkboxes. Every generate or save action reads those checkboxes through
 * getSaveCfgData before zmutil.getJson posts under the CodeTask type key.
 */
namespace QuanoTec.StartViews
{
    using QuanoTec.Util;
    using System.Threading.Tasks;
    
    
    /// <summary>
    /// Razor view class whose whole output comes from ExecuteAsync, through the inherited Write,
    /// WriteLiteral and attribute-writing helpers.
    /// </summary>
    public class Code_Gen : RazorViewBase<object>
    {
        
        /// <summary>
        /// Writes the page in one pass. The Scripts section is registered through DefineSection as
        /// a delegate rather than written inline, so CurProject and configData are read inside that
        /// closure.
        /// </summary>
        public override async Task ExecuteAsync()
        {
// MenuKey "Gen" and its title are stored for whoever reads ViewData; the document page sets
// "GenDoc" the same way.
ViewData["MenuKey"]="Gen";ViewData["Title"]="生成代码";
Layout="../Shared/_Manage.cshtml";
// Reads CultureTag and discards it; nothing in this view uses the value.
_ = ViewData["CultureTag"];
// `as` yields null when the entry is missing or not a SysProject, and ProjectId is dereferenced in
// the Scripts section, so the caller must supply a project.
global::QuanoTec.Sys.Model.SysProject CurProject = ViewData["CurProject"] as global::QuanoTec.Sys.Model.SysProject;
// This is an unboxing cast, so a missing entry or a value of another type throws here instead of
// falling back to a default. The value is passed to GetLanguagePathTypeCheck for each language
// checkbox to fill its ckattr.
QuanoTec.Sys.Global.LanguagePathType languagePathType = (QuanoTec.Sys.Global.LanguagePathType) ViewData["languagePathType"];
// Reads sbrMsg and discards it.
_ = ViewData["sbrMsg"];


// The section holds a style block for the configuration grid and the Vue bootstrap script, which
// is defined against the global pid and configData written below.
DefineSection("Scripts", async () => {
// Rules prefixed with device_mobile or device_pc switch the checkbox grid between wrapping rows of
// 45%-wide items and a single column of 90%-wide items.
WriteLiteral("\r\n    <style type=\"text/css\">\r\n        .tab_config_div {\r\n            display:flex;\r\n            flex-direction:column;\r\n        }\r\n        .cfgborder {\r\n            display: flex;\r\n            flex-direction: column;\r\n            border:1px solid #eee;\r\n            margin-bottom:10px;\r\n        }\r\n         .cfgborder h5{\r\n            margin-left:10px;\r\n        }\r\n        .single_check_container {\r\n            display: flex;\r\n            flex-direction:row;\r\n            flex-wrap:wrap;\r\n        }\r\n         .device_mobile .single_check_container {\r\n            flex-direction:column;\r\n        }\r\n        .single_check {\r\n            display: flex;\r\n            flex-direction: row;\r\n          \r\n            width: 45%;\r\n            margin: 10px;\r\n        }\r\n        .device_mobile .single_check {\r\n            width: 90%;\r\n              justify-content:space-between;\r\n        }\r\n        .single_checkbox {\r\n            color:#666;\r\n        }\r\n        .device_pc .single_btn_div {\r\n            margin-left:200px;\r\n        }\r\n        .single_text_div {\r\n            margin-left:2px;\r\n        }\r\n        .single_zip_btn {\r\n            margin-left: 1px;\r\n        }\r\n        .select-list{\r\n\r\n            width: 100%;\r\n            padding-bottom: 20px;\r\n        }\r\n        .gendiv{\r\n            display:flex;\r\n            flex-direction:column;\r\n            align-items:center;\r\n        }\r\n        .genBtn{\r\n            margin-top:20px;\r\n        }           \r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var configData=");

            // configData is written raw as the right-hand side of a JavaScript assignment, so the
            // ViewData value must already be valid JavaScript. It must carry cb_apps, cmb_Master,
            // cb_funkey and cb_Tables, plus each list's Key field, because the Vue data reads
            // those names directly.
            Write(Html.Raw(ViewData["configData"]));

WriteLiteral(";\r\n        var pid=");

            // ProjectId becomes the global pid, which is sent with every zipCode, genData and
            // saveCfg request.
            Write(CurProject.ProjectId);

// Data copies each list and its selected key out of configData. mounted then walks every input
// under the tab_config element and checks those whose ckattr attribute is exactly the string
// "true", restoring the saved selection. After that the checkboxes have no Vue binding, so their
// state lives only in each input's checked property.
WriteLiteral(";\r\n        var typeKey=\"CodeTask\";\r\n        ManageVue({\r\n  data() {\r\n    return {\t\r\n        cb_apps:configData.cb_apps,\r\n        cb_appsKey:configData.cb_appsKey,\r\n        cmb_Master:configData.cmb_Master,\r\n        cmb_MasterKey:configData.cmb_MasterKey,\r\n        cb_funkey:configData.cb_funkey,\r\n        cb_funkeyKey:configData.cb_funkeyKey,\r\n        cb_Tables:configData.cb_Tables,\r\n        cb_TablesKey:configData.cb_TablesKey,\r\n        typeKey:typeKey,\r\n        activeTabName:\"tab_General\"\r\n    }\r\n  },\r\n        mounted(){\r\n              var that=this;\r\n             var tab_config = document.getElementById(\"tab_config\"); //定位id\r\n            var allchecklist = $getTags(\"input\", tab_config);\r\n            for (var index = 0; index < allchecklist.length; index = index + 1){\r\n                var item = allchecklist[index];\r\n                var ckattr = $attr(item,\"ckattr\");\r\n                if (ckattr == \"true\") {\r\n                    item.checked = true;\r\n                }\r\n            }\r\n        },\r\n        methods: {");

// doGenCodeCore builds its payload from getSaveCfgData, so every genData request carries the
// checkbox total and all four selected indexes. It stops with an alert when genType is 0, as when
// no box is checked. getSaveCfgData adds up the name attribute of each checked input, where 1 *
// name coerces the string to a number; for example, boxes named 2 and 8 give genType 10.
// getSelectIndex returns the for-in key of the first item whose value loosely equals the key,
// which is a string such as "2", or returns 0 when nothing matches.
WriteLiteral("\r\n\r\n        doZipCode:function(ztype) {\r\n            var that=this;\r\n              zmutil.getJson(typeKey, \"zipCode\", {pid:pid,ztype:ztype}, function(obj){\r\n                    console.log(obj);\r\n                    that.$alert(\"已经添加到任务\");\r\n               });\r\n        },\r\n         doGenCodeCore:function(gtype, funkey,iszip) {\r\n             var that=this;\r\n            var data=that.getSaveCfgData();\r\n            data.gtype=gtype;\r\n            data.funkey=funkey;\r\n            data.iszip=iszip;\r\n            if(data.genType==0){\r\n                that.$alert(\"配置里面后台代码和UI界面的内容至少要勾选一项！\");\r\n                return;\r\n            }\r\n            zmutil.getJson(typeKey, \"genData\",data, function(obj){\r\n                   console.log(obj);\r\n                   that.$alert(\"已经添加到生成任务\");\r\n               });\r\n        },\r\n           doGenCodeApp:function(gtype) {\r\n               var that=this;\r\n            that.doGenCodeCore(gtype, that.cb_appsKey, 0);\r\n        },\r\n          doGenCodeMaster:function(gtype) {\r\n              var that=this;\r\n            that.doGenCodeCore(gtype, that.cmb_MasterKey, 0);\r\n        },\r\n         doGenCode:function(gtype) {\r\n            var that=this;\r\n            var funkey = \"\";\r\n            if (gtype == 'None') {\r\n               var FunKeyIndex=that.getSelectIndex(that.cb_funkey,that.cb_funkeyKey);\r\n               var FunItem=that.cb_funkey[FunKeyIndex];\r\n                var text =FunItem.label;\r\n                if (text.indexOf(\"Report\") == 0) {\r\n                    gtype = \"Report\";\r\n                }\r\n                else if (text.indexOf(\"FreePage\") == 0) {\r\n                    gtype = \"FreePage\";\r\n                }\r\n                else {\r\n                    gtype = \"Form\";\r\n                }\r\n            }\r\n            that.doGenCodeCore(gtype, that.cb_funkeyKey,0);\r\n        },\r\n            doGenCodeTable:function(){\r\n                 var that=this;\r\n                that.doGenCodeCore(\"EntityMapperService\", that.cb_TablesKey, 0);\r\n            },\r\n            getSelectIndex:function(list,key){\r\n                for(var index in list){\r\n                    var item=list[index];\r\n                    if(item.value==key){\r\n                        return index;\r\n                    }\r\n                }\r\n                return 0;\r\n            },\r\n                    getSaveCfgData:function() {\r\n                        var that=this;\r\n                         var gtype = 0;\r\n                        var tab_config = document.getElementById(\"tab_config\"); //定位id\r\n                        var allchecklist = window.$getTags(\"input\", tab_config);\r\n                        for (var index = 0; index < allchecklist.length; index = index + 1) {\r\n                            var item = allchecklist[index];\r\n                            if (item.checked) {\r\n                                var name = item.name;\r\n                                gtype = gtype + 1 * name;\r\n                            }\r\n                        }\r\n                        var data={pid:pid,genType:gtype};\r\n                        data.MasterIndex=that.getSelectIndex(that.cmb_Master,that.cmb_MasterKey);\r\n                        data.AppIndex=that.getSelectIndex(that.cb_apps,that.cb_appsKey);\r\n                        data.FunKeyIndex=that.getSelectIndex(that.cb_funkey,that.cb_funkeyKey);\r\n                        data.TablesIndex=that.getSelectIndex(that.cb_Tables,that.cb_TablesKey);\r\n\r\n                        return data;\r\n                    },\r\n\r\n                   doSaveConfig:function() {\r\n                    var that=this;\r\n                    var data=that.getSaveCfgData();\r\n                     zmutil.getJson(typeKey, \"saveCfg\",data , function(obj){\r\n                           console.log(obj);\r\n                            that.$alert(\"保存成功!\");\r\n                       });\r\n                    }\r\n\r\n    \r\n          }//end method\r\n        });\r\n    </script>\r\n");
            });

// The two IsGenAll buttons send an empty funkey and differ only in iszip: 1 on the
// generate-and-package button, 0 on the plain one. On the function tab, doGenCode('None') derives
// gtype from the selected label. A label starting with "Report" gives Report, one starting with
// "FreePage" gives FreePage, and anything else gives Form; for example, "FreePageHome" becomes
// FreePage. GenAllCompontents skips that lookup but still sends cb_funkeyKey as funkey.
WriteLiteral("\r\n\r\n <div class=\"zm-form-wrapper\">\r\n<el-form ref=\"formData\"   label-width=\"120px\"  class=\"zm-form\">\r\n<el-tabs class=\"zm-nav-tabs\" v-model=\"activeTabName\"><el-tab-pane  name=\"tab_General\" label=\"基本\">\r\n\r\n    <div class=\"gendiv\">\r\n\r\n                     <el-button id=\"btnIsGenAll1\" type=\"primary\" v-on:click=\"doGenCodeCore(\'IsGenAll\',\'\',1)\" class=\"btn genBtn\">全部生成并打包代码</el-button>\r\n\r\n                    \r\n                    \r\n\r\n                     <el-button id=\"btnIsGenAll\" type=\"button\" v-on:click=\"doGenCodeCore(\'IsGenAll\',\'\',0)\" class=\"btn genBtn\">全部生成代码</el-button>\r\n\r\n                      <el-button id=\"btnGenAllCompontents\" type=\"button\" v-on:click=\"doGenCode(\'GenAllCompontents\')\" class=\"btn genBtn\">生成所有组件代码</el-button>\r\n                     \r\n </div>\r\n\r\n                </el-tab-pane>\r\n<el-tab-pane  name=\"tab_DataSource\" label=\"功能\">\r\n                    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n                        <tr>\r\n                            <td colspan=\"3\">\r\n              " +
    "                  <el-select id=\"cb_funkey\" v-model=\"cb_funkeyKey\"  class=\"select-list\"  >\r\n                                <el-option\r\n                                  v-for=\"item in cb_funkey\"\r\n                                  :key=\"item.value\"\r\n                                  :label=\"item.label\"\r\n                                  :value=\"item.value\">\r\n                                </el-option>\r\n                              </el-select>\r\n                            </td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td>\r\n                                <el-button id=\"btnNone\" type=\"button\" v-on:click=\"doGenCode(\'None\')\" class=\"btn confirm100\">生成选择项</el-button>\r\n                            </td>\r\n                            \r\n                        </tr>\r\n                    </table>\r\n               </el-tab-pane>\r\n<el-tab-pane  name=\"tab_App\" label=\"应用\">\r\n                    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n                ");
// The FrameController button goes through doGenCodeApp, which sends the selected cb_appsKey as
// funkey with iszip 0.
WriteLiteral("        <tr>\r\n                            <td colspan=\"3\">\r\n                                  <el-select id=\"cb_apps\" v-model=\"cb_appsKey\" class=\"select-list\" >\r\n                                <el-option\r\n                                  v-for=\"item in cb_apps\"\r\n                                  :key=\"item.value\"\r\n                                  :label=\"item.label\"\r\n                                  :value=\"item.value\">\r\n                                </el-option>\r\n                              </el-select>\r\n                            </td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td>\r\n                                <el-button id=\"btnAppController\" type=\"button\" v-on:click=\"doGenCodeApp(\'FrameController\')\" class=\"btn confirm150\">FrameController</el-button>\r\n                            </td>\r\n                        </tr>\r\n                    </table>\r\n                </el-tab-pane>\r\n<el-tab-pane  name=\"tab_Master\" label=\"母版\">\r\n                    <table wid");
// doGenCodeMaster('Master') sends the selected cmb_MasterKey as funkey with iszip 0.
WriteLiteral("th=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n                        <tr>\r\n                            <td colspan=\"2\">\r\n                                   <el-select id=\"cmb_Master\" v-model=\"cmb_MasterKey\"  class=\"select-list\" >\r\n                                <el-option\r\n                                  v-for=\"item in cmb_Master\"\r\n                                  :key=\"item.value\"\r\n                                  :label=\"item.label\"\r\n                                  :value=\"item.value\">\r\n                                </el-option>\r\n                              </el-select>\r\n                            </td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td>\r\n                                <el-button id=\"btnMaster\" type=\"button\" v-on:click=\"doGenCodeMaster(\'Master\')\" class=\"btn confirm100\">Master</el-button>\r\n                            </td>\r\n                        </tr>\r\n                    </table>\r\n               </el-tab-pane>\r\n      ");
// doGenCodeTable takes no argument and always sends gtype EntityMapperService with the selected
// cb_TablesKey.
WriteLiteral("         <el-tab-pane  name=\"tab_Tables\" label=\"表实体\">\r\n                    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n                        <tr>\r\n                            <td colspan=\"2\">\r\n                                   <el-select id=\"cb_Tables\" v-model=\"cb_TablesKey\"  class=\"select-list\" >\r\n                                <el-option\r\n                                  v-for=\"item in cb_Tables\"\r\n                                  :key=\"item.value\"\r\n                                  :label=\"item.label\"\r\n                                  :value=\"item.value\">\r\n                                </el-option>\r\n                              </el-select>\r\n                            </td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td>\r\n                                <el-button id=\"btnMaster\" type=\"button\" v-on:click=\"doGenCodeTable\" class=\"btn confirm100\">生成表实体</el-button>\r\n                            </td>\r\n                        </tr>\r\n     ");
// Each language row is a plain checkbox with no v-model, read straight from the DOM by
// getSaveCfgData. The back-end group holds C#, Java and PHP, and the UI group holds the client
// targets.
WriteLiteral("               </table>\r\n               </el-tab-pane>\r\n<el-tab-pane  name=\"tab_config\" label=\"配置\">\r\n                    <div class=\"cfgborder\">\r\n                        <h5>后台代码</h5>\r\n                        <div class=\"single_check_container\">\r\n                            <div class=\"single_check\"><input class=\"single_checkbox\" type=\"checkbox\"");
// ckattr receives GetLanguagePathTypeCheck's result for WinCSharp, and mounted checks the box only
// when that rendered text is exactly "true". The final argument 1 is the number of value parts
// written before EndWriteAttribute.
BeginWriteAttribute("ckattr", " ckattr=\"", 12450, "\"", 12571, 1);

#nullable restore
#line 1 "Control/Start/Root/Views/Code_Gen.cshtml"
// languagePathType is the saved setting unboxed at the top of ExecuteAsync.
WriteAttributeValue("", 12459, QuanoTec.WebStart.Controllers.CodeController.GetLanguagePathTypeCheck(languagePathType, QuanoTec.Sys.Global.LanguagePathType.WinCSharp), 12459, 112, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();

WriteLiteral(" id=\"cbCSharp\"");

// name holds the enum's integer value, which is the number getSaveCfgData adds to genType when
// this box is checked.
BeginWriteAttribute("name", " name=\"", 12586, "\"", 12627, 1);

#nullable restore
#line 1 "Control/Start/Root/Views/Code_Gen.cshtml"
WriteAttributeValue("", 12593, (int)QuanoTec.Sys.Global.LanguagePathType.WinCSharp, 12593, 34, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();

WriteLiteral(" /><div class=\"single_text_div\">C#</div><div class=\"single_btn_div\"><el-button type=\"button\"");

// The click handler is built from three parts: the literal "doZipCode(", the integer enum value
// and ")". This yields a call that posts zipCode with that value as ztype, acting at once
// regardless of whether the checkbox is ticked.
BeginWriteAttribute("v-on:click", " v-on:click=\"", 12720, "\"", 12778, 3);

// The trailing true marks this part as literal text, while the computed enum value passes false.
WriteAttributeValue("", 12733, "doZipCode(", 12733, 10, true);

#nullable restore
#line 1 "Control/Start/Root/Views/Code_Gen.cshtml"
WriteAttributeValue("", 12743, (int)QuanoTec.Sys.Global.LanguagePathType.WinCSharp, 12743, 34, false);

#line default
#line hidden
#nullable disable

WriteAttributeValue("", 12777, ")", 12777, 1, true);

EndWriteAttribute();

WriteLiteral(" class=\"btn confirm100 single_zip_btn\">打包代码</el-button></div></div>\r\n                            <div class=\"single_check\"><input class=\"single_checkbox\" type=\"checkbox\"");

// The Java row repeats the C# pattern of ckattr, name and zip call, keyed to WinJava.
BeginWriteAttribute("ckattr", " ckattr=\"", 12948, "\"", 13067, 1);

#nullable restore
#line 1 "Control/Start/Root/Views/Code_Gen.cshtml"
WriteAttributeValue("", 12957, QuanoTec.WebStart.Controllers.CodeController.GetLanguagePathTypeCheck(languagePathType, QuanoTec.Sys.Global.LanguagePathType.WinJava), 12957, 110, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();

WriteLiteral(" id=\"cbJava\"");

BeginWriteAttribute("name", " name=\"", 13080, "\"", 13119, 1);

#nullable restore
#line 1 "Control/Start/Root/Views/Code_Gen.cshtml"
WriteAttributeValue("", 13087, (int)QuanoTec.Sys.Global.LanguagePathType.WinJava, 13087, 32, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();

WriteLiteral(" /><div class=\"single_text_div\">Java</div><div class=\"single_btn_div\"><el-button type=\"button\"");

BeginWriteAttribute("v-on:click", " v-on:click=\"", 13214, "\"", 13270, 3);

WriteAttributeValue("", 13227, "doZipCode(", 13227, 10, true);

#nullable restore
#line 1 "Control/Start/Root/Views/Code_Gen.cshtml"
WriteAttributeValue("", 13237, (int)QuanoTec.Sys.Global.LanguagePathType.WinJava, 13237, 32, false);

#line default
#line hidden
#nullable disable

WriteAttributeValue("", 13269, ")", 13269, 1, true);

EndWriteAttribute();

WriteLiteral(" class=\"btn confirm100 single_zip_btn\">打包代码</el-button></div>\r\n                        </div>\r\n                        <div class=\"single_check\"><input class=\"single_checkbox\" type=\"checkbox\"");

// The PHP row follows the same pattern, keyed to WinPHP.
BeginWriteAttribute("ckattr", " ckattr=\"", 13462, "\"", 13580, 1);

#nullable restore
#line 1 "Control/Start/Root/Views/Code_Gen.cshtml"
WriteAttributeValue("", 13471, QuanoTec.WebStart.Controllers.CodeController.GetLanguagePathTypeCheck(languagePathType, QuanoTec.Sys.Global.LanguagePathType.WinPHP), 13471, 109, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();

WriteLiteral(" id=\"cbPHP\"");

BeginWriteAttribute("name", " name=\"", 13592, "\"", 13630, 1);

#nullable restore
#line 1 "Control/Start/Root/Views/Code_Gen.cshtml"
WriteAttributeValue("", 13599, (int)QuanoTec.Sys.Global.LanguagePathType.WinPHP, 13599, 31, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();

WriteLiteral(" /><div class=\"single_text_div\">PHP</div><div class=\"single_btn_div\"><el-button  type=\"button\"");

BeginWriteAttribute("v-on:click", " v-on:click=\"", 13725, "\"", 13780, 3);

WriteAttributeValue("", 13738, "doZipCode(", 13738, 10, true);

#nullable restore
#line 1 "Control/Start/Root/Views/Code_Gen.cshtml"
WriteAttributeValue("", 13748, (int)QuanoTec.Sys.Global.LanguagePathType.WinPHP, 13748, 31, false);

#line default
#line hidden
#nullable disable

WriteAttributeValue("", 13779, ")", 13779, 1, true);

EndWriteAttribute();

// The UI group starts here, and its rows reuse the same checkbox pattern.
WriteLiteral(" class=\"btn confirm100 single_zip_btn\">打包代码</el-button></div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"cfgborder\">\r\n                <h5>UI界面</h5>\r\n                <div class=\"single_check_container\">\r\n                    <div class=\"single_check\"><input class=\"single_checkbox\" type=\"checkbox\"");

// The WebVue checkbox gets ckattr and name like the others.
BeginWriteAttribute("ckattr", " ckattr=\"", 14130, "\"", 14248, 1);

#nullable restore
#line 1 "Control/Start/Root/Views/Code_Gen.cshtml"
WriteAttributeValue("", 14139, QuanoTec.WebStart.Controllers.CodeController.GetLanguagePathTypeCheck(languagePathType, QuanoTec.Sys.Global.LanguagePathType.WebVue), 14139, 109, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();

WriteLiteral(" id=\"cbWebVue\"");

BeginWriteAttribute("name", " name=\"", 14263, "\"", 14301, 1);

#nullable restore
#line 1 "Control/Start/Root/Views/Code_Gen.cshtml"
WriteAttributeValue("", 14270, (int)QuanoTec.Sys.Global.LanguagePathType.WebVue, 14270, 31, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();

// The WebVue row ends with its label and has no zip button on this page, so that type can only be
// selected for generation here.
WriteLiteral(" />Web(WebVue)</div>\r\n                    <div class=\"single_check\"><input class=\"single_checkbox\" type=\"checkbox\"");

// The WeiXinApp row follows the same pattern, with its own zip button.
BeginWriteAttribute("ckattr", " ckattr=\"", 14416, "\"", 14537, 1);

#nullable restore
#line 1 "Control/Start/Root/Views/Code_Gen.cshtml"
WriteAttributeValue("", 14425, QuanoTec.WebStart.Controllers.CodeController.GetLanguagePathTypeCheck(languagePathType, QuanoTec.Sys.Global.LanguagePathType.WeiXinApp), 14425, 112, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();

WriteLiteral(" id=\"cbWeiXinApp\"");

BeginWriteAttribute("name", " name=\"", 14555, "\"", 14596, 1);

#nullable restore
#line 1 "Control/Start/Root/Views/Code_Gen.cshtml"
WriteAttributeValue("", 14562, (int)QuanoTec.Sys.Global.LanguagePathType.WeiXinApp, 14562, 34, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();

WriteLiteral(" />\r\n                    <div class=\"single_text_div\">微信(WeiXinApp)</div>\r\n                    <div class=\"single_btn_div\"><el-button  type=\"button\"");

BeginWriteAttribute("v-on:click", " v-on:click=\"", 14745, "\"", 14803, 3);

WriteAttributeValue("", 14758, "doZipCode(", 14758, 10, true);

#nullable restore
#line 1 "Control/Start/Root/Views/Code_Gen.cshtml"
WriteAttributeValue("", 14768, (int)QuanoTec.Sys.Global.LanguagePathType.WeiXinApp, 14768, 34, false);

#line default
#line hidden
#nullable disable

WriteAttributeValue("", 14802, ")", 14802, 1, true);

EndWriteAttribute();

WriteLiteral(" class=\"confirm100 single_zip_btn\">打包代码</el-button></div>\r\n                </div>\r\n                <div class=\"single_check\"><input class=\"single_checkbox\" type=\"checkbox\"");

// The Weex row follows the same pattern.
BeginWriteAttribute("ckattr", " ckattr=\"", 14975, "\"", 15091, 1);

#nullable restore
#line 1 "Control/Start/Root/Views/Code_Gen.cshtml"
WriteAttributeValue("", 14984, QuanoTec.WebStart.Controllers.CodeController.GetLanguagePathTypeCheck(languagePathType, QuanoTec.Sys.Global.LanguagePathType.Weex), 14984, 107, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();

WriteLiteral(" id=\"cbWeex\"");

BeginWriteAttribute("name", " name=\"", 15104, "\"", 15140, 1);

#nullable restore
#line 1 "Control/Start/Root/Views/Code_Gen.cshtml"
WriteAttributeValue("", 15111, (int)QuanoTec.Sys.Global.LanguagePathType.Weex, 15111, 29, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();

WriteLiteral(" /><div class=\"single_text_div\">App(Weex)</div><div class=\"single_btn_div\"><el-button  type=\"button\"");

BeginWriteAttribute("v-on:click", " v-on:click=\"", 15241, "\"", 15294, 3);

WriteAttributeValue("", 15254, "doZipCode(", 15254, 10, true);

#nullable restore
#line 1 "Control/Start/Root/Views/Code_Gen.cshtml"
WriteAttributeValue("", 15264, (int)QuanoTec.Sys.Global.LanguagePathType.Weex, 15264, 29, false);

#line default
#line hidden
#nullable disable

WriteAttributeValue("", 15293, ")", 15293, 1, true);

EndWriteAttribute();

WriteLiteral(" class=\"confirm100 single_zip_btn\">打包代码</el-button></div>\r\n            </div>\r\n            <div class=\"single_check\"><input class=\"single_checkbox\" type=\"checkbox\"");

// The UniApp row follows the same pattern and is the last checkbox counted by getSaveCfgData.
BeginWriteAttribute("ckattr", " ckattr=\"", 15458, "\"", 15576, 1);

#nullable restore
#line 1 "Control/Start/Root/Views/Code_Gen.cshtml"
WriteAttributeValue("", 15467, QuanoTec.WebStart.Controllers.CodeController.GetLanguagePathTypeCheck(languagePathType, QuanoTec.Sys.Global.LanguagePathType.UniApp), 15467, 109, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();

WriteLiteral(" id=\"cbUniApp\"");

BeginWriteAttribute("name", " name=\"", 15591, "\"", 15629, 1);

#nullable restore
#line 1 "Control/Start/Root/Views/Code_Gen.cshtml"
WriteAttributeValue("", 15598, (int)QuanoTec.Sys.Global.LanguagePathType.UniApp, 15598, 31, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();

WriteLiteral(" /><div class=\"single_text_div\">通用小程序和App(UniApp)</div><div class=\"single_btn_div\"><el-button  type=\"button\"");

BeginWriteAttribute("v-on:click", " v-on:click=\"", 15738, "\"", 15793, 3);

WriteAttributeValue("", 15751, "doZipCode(", 15751, 10, true);

#nullable restore
#line 1 "Control/Start/Root/Views/Code_Gen.cshtml"
WriteAttributeValue("", 15761, (int)QuanoTec.Sys.Global.LanguagePathType.UniApp, 15761, 31, false);

#line default
#line hidden
#nullable disable

WriteAttributeValue("", 15792, ")", 15792, 1, true);

EndWriteAttribute();

// doSaveConfig posts saveCfg with the same payload that generation uses, without gtype, funkey or
// iszip. Unlike doGenCodeCore, it posts even when genType is 0.
WriteLiteral(" class=\"btn confirm100 single_zip_btn\">打包代码</el-button></div>\r\n        </div>\r\n        </div>\r\n        </div>\r\n\r\n\r\n        <div style=\"padding: 15px; text-align: center;\">\r\n            <el-button id=\"btEditDone\" type=\"button\" v-on:click=\"doSaveConfig\" class=\"btn confirm100\">\r\n                保存配置\r\n            </el-button>\r\n        </div>\r\n       </el-tab-pane></el-tabs>\r\n\r\n     </el-form>\r\n         </div>\r\n\r\n\r\n\r\n    \r\n\r\n");
        }
    }
}
