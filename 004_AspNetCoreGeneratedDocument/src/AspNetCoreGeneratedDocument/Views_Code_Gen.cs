/*
 * Renders the code-generation management page as a Razor page inside the _Manage layout.
 * ExecuteAsync first reads the current project, the saved language selection and a configuration
 * object from ViewData. It then registers a Scripts section holding the page styles and a Vue app,
 * and finally writes the tabbed form body. Server values reach the browser in three ways:
 * configData is written raw into a script variable, ProjectId becomes the pid variable, and each
 * language checkbox gets its ckattr, numeric name and zip-button argument from LanguagePathType.
 * In the browser, mounted ticks the boxes whose ckattr is "true", and every generate, zip and save
 * action sends pid plus the current selections through zmutil.getJson under the CodeTask key.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 1 "XXXXXX"

#line default
#line hidden
#line 2 "XXXXXX"

#line default
#line hidden
#line 3 "XXXXXX"

#line default
#line hidden
#line 4 "XXXXXX"
using Newtonsoft.Json;

#line default
#line hidden
#line 5 "XXXXXX"

#line default
#line hidden
#line 6 "XXXXXX"

#line default
#line hidden
#line 7 "XXXXXX"

#line default
#line hidden
#line 8 "XXXXXX"

#line default
#line hidden
#line 9 "XXXXXX"

#line default
#line hidden
#line 10 "XXXXXX"

#line default
#line hidden
#line 11 "XXXXXX"

#line default
#line hidden
#line 12 "XXXXXX"
using QuanoTec.Sys.Model;

#line default
#line hidden
#line 13 "XXXXXX"

#line default
#line hidden
#line 14 "XXXXXX"

#line default
#line hidden
#line 15 "XXXXXX"

#line default
#line hidden
#line 16 "XXXXXX"
using QuanoTec.Util;

#line default
#line hidden
#line 17 "XXXXXX"

#line default
#line hidden
#line 18 "XXXXXX"
using QuanoTec.WebStart;

#line default
#line hidden
#line 19 "XXXXXX"
using QuanoTec.WebToolkit;

#line default
#line hidden
#line 20 "XXXXXX"

#line default
#line hidden
#line 21 "XXXXXX"

#line default
#line hidden
#line 22 "XXXXXX"

#line default
#line hidden
#line 23 "XXXXXX"

#line default
#line hidden
#line 24 "XXXXXX"

#line default
#line hidden
#line 25 "XXXXXX"

#line default
#line hidden
#line 26 "XXXXXX"

#line default
#line hidden
#line 27 "XXXXXX"

#line default
#line hidden
    using global::Microsoft.AspNetCore.Html;
    using global::Microsoft.AspNetCore.Mvc.Razor;
    using QuanoTec.Sys.Global;
#line 28 "/Users/QuanoTec/Documents/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"

#line default
#line hidden
#nullable restore
    /// <summary>
    /// Registers the page under the /Views/Code/Gen.cshtml identifier, the path by which view
    /// lookup finds this class.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Code/Gen.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Code_Gen : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Works in a fixed order: the C# block sets ViewData and Layout and reads its inputs,
        /// DefineSection stores the Scripts callback for the layout to call, and the WriteLiteral
        /// and attribute calls stream the body. Nothing in here is awaited, which is why warning
        /// 1998 is switched off around the method.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 29 "/Users/QuanoTec/Documents/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
 
    // ViewData is shared with the layout, so these entries are set before any output so the layout
    // can see them when it renders.
    ViewData["MenuKey"] = "Gen";
    ViewData["Title"] = "生成代码";
    // Resolved relative to this view's folder, so it points at _Manage.cshtml in the Shared
    // folder; the body written below becomes that layout's body, and the Scripts section is handed
    // to it by name.
    Layout = "../Shared/_Manage.cshtml";
    string CultureTag = ViewData["CultureTag"] as string;
    // CurProject must be present: the as-cast yields null for a missing or mistyped entry, and the
    // later read of ProjectId inside the Scripts section would then throw.
    SysProject CurProject = ViewData["CurProject"] as SysProject;
    // A direct unboxing cast, unlike the as-casts around it, so a missing languagePathType entry
    // throws before any output. The value decides which checkboxes get ckattr="true".
    LanguagePathType languagePathType = (LanguagePathType)ViewData["languagePathType"];
    string sbrMsg = ViewData["sbrMsg"] as string;

#line default
#line hidden
#nullable disable
            // The lambda runs only when the layout renders the Scripts section, but it captures
            // CurProject from this method, so the section and the body use the same project.
            DefineSection("Scripts", async() => {
                // When an ancestor has the device_mobile class, the checkbox grid switches from
                // wrapped rows to one column and each item widens from 45% to 90%. Under
                // device_pc, zip buttons are pushed 200px to the right.
                WriteLiteral(@"
    <style type=""text/css"">
        .tab_config_div {
            display:flex;
            flex-direction:column;
        }
        .cfgborder {
            display: flex;
            flex-direction: column;
            border:1px solid #eee;
            margin-bottom:10px;
        }
         .cfgborder h5{
            margin-left:10px;
        }
        .single_check_container {
            display: flex;
            flex-direction:row;
            flex-wrap:wrap;
        }
         .device_mobile .single_check_container {
            flex-direction:column;
        }
        .single_check {
            display: flex;
            flex-direction: row;
          
            width: 45%;
            margin: 10px;
        }
        .device_mobile .single_check {
            width: 90%;
              justify-content:space-between;
        }
        .single_checkbox {
            color:#666;
        }
        .device_pc .single_btn_div {
            margin-left:200px;
        }
        .single_text_div {
            margin-left:2px;
        }
        .single_zip_btn {
            margin-left: 1px;
        }
        .select-list{

            width: 100%;
            padding-bottom: 20px;
        }
        .gendiv{
            display:flex;
            flex-direction:column;
            align-items:center;
        }
        .genBtn{
            margin-top:20px;
        }           
    </style>
    <script type=""text/javascript"">
        var configData=");
#nullable restore
#line 107 "/Users/QuanoTec/Documents/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
                  // configData is written without HTML encoding, so ViewData must hold text that
                  // is already a valid JavaScript expression. The Vue data reads cb_apps,
                  // cb_appsKey, cmb_Master, cmb_MasterKey, cb_funkey, cb_funkeyKey, cb_Tables and
                  // cb_TablesKey from it, and the select lists expect items with value and label.
                  Write(Html.Raw(ViewData["configData"]));

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var pid=");
#nullable restore
#line 108 "/Users/QuanoTec/Documents/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
           // ProjectId is HTML-encoded and written bare after var pid=, with no quotes around it,
           // so its text must stand on its own as a JavaScript literal.
           Write(CurProject.ProjectId);

#line default
#line hidden
#nullable disable
                // getSaveCfgData multiplies each checked tab_config input's name by 1 so the
                // string becomes a number and + adds instead of concatenating: checked boxes named
                // 2 and 8 give genType 10. It also attaches each current selection's position from
                // getSelectIndex, which returns 0 when no item's value matches. doGenCodeCore adds
                // gtype, funkey and iszip and stops with an alert when genType is 0, while
                // doSaveConfig sends the same data with no such check. doGenCode('None') turns a
                // function label starting with Report or FreePage into that type, and any other
                // label into Form.
                WriteLiteral(@";
        var typeKey=""CodeTask"";
        ManageVue({
  data() {
    return {	
        cb_apps:configData.cb_apps,
        cb_appsKey:configData.cb_appsKey,
        cmb_Master:configData.cmb_Master,
        cmb_MasterKey:configData.cmb_MasterKey,
        cb_funkey:configData.cb_funkey,
        cb_funkeyKey:configData.cb_funkeyKey,
        cb_Tables:configData.cb_Tables,
        cb_TablesKey:configData.cb_TablesKey,
        typeKey:typeKey,
        activeTabName:""tab_General""
    }
  },
        mounted(){
              var that=this;
             var tab_config = document.getElementById(""tab_config""); //定位id
            var allchecklist = $getTags(""input"", tab_config);
            for (var index = 0; index < allchecklist.length; index = index + 1){
                var item = allchecklist[index];
                var ckattr = $attr(item,""ckattr"");
                if (ckattr == ""true"") {
                    item.checked = true;
                }
            }
        },
        methods: {

        doZipCode:function(ztype) {
            var that=this;
              zmutil.getJson(typeKey, ""zipCode"", {pid:pid,ztype:ztype}, function(obj){
                    console.log(obj);
                    that.$alert(""已经添加到任务"");
               });
        },
         doGenCodeCore:function(gtype, funkey,iszip) {
             var that=this;
            var data=that.getSaveCfgData();
            data.gtype=gtype;
            data.funkey=funkey;
            data.iszip=iszip;
            if(data.genType==0){
                that.$alert(""配置里面后台代码和UI界面的内容至少要勾选一项！"");
                return;
            }
            zmutil.getJson(typeKey, ""genData"",data, function(obj){
                   console.log(obj);
                   that.$alert(""已经添加到生成任务"");
               });
        },
           doGenCodeApp:function(gtype) {
               var that=this;
            that.doGenCodeCore(gtype, that.cb_appsKey, 0);
        },
          doGenCodeMaster:function(gtype) {
              var that=this;
            that.doGenCodeCore(gtype, that.cmb_MasterKey, 0);
        },
         doGenCode:function(gtype) {
            var that=this;
            var funkey = """";
            if (gtype == 'None') {
               var FunKeyIndex=that.getSelectIndex(that.cb_funkey,that.cb_funkeyKey);
               var FunItem=that.cb_funkey[FunKeyIndex];
                var text =FunItem.label;
                if (text.indexOf(""Report"") == 0) {
                    gtype = ""Report"";
                }
                else if (text.indexOf(""FreePage"") == 0) {
                    gtype = ""FreePage"";
                }
                else {
                    gtype = ""Form"";
                }
            }
            that.doGenCodeCore(gtype, that.cb_funkeyKey,0);
        },
            doGenCodeTable:function(){
                 var that=this;
                that.doGenCodeCore(""EntityMapperService"", that.cb_TablesKey, 0);
            },
            getSelectIndex:function(list,key){
                for(var index in list){
                    var item=list[index];
                    if(item.value==key){
                        return index;
                    }
                }
                return 0;
            },
                    getSaveCfgData:function() {
                        var that=this;
                         var gtype = 0;
                        var tab_config = document.getElementById(""tab_config""); //定位id
                        var allchecklist = window.$getTags(""input"", tab_config);
                        for (var index = 0; index < allchecklist.length; index = index + 1) {
                            var item = allchecklist[index];
                            if (item.checked) {
                                var name = item.name;
                                gtype = gtype + 1 * name;
                            }
                        }
                        var data={pid:pid,genType:gtype};
                        data.MasterIndex=that.getSelectIndex(that.cmb_Master,that.cmb_MasterKey);
                        data.AppIndex=that.getSelectIndex(that.cb_apps,that.cb_appsKey);
                        data.FunKeyIndex=that.getSelectIndex(that.cb_funkey,that.cb_funkeyKey);
                        data.TablesIndex=that.getSelectIndex(that.cb_Tables,that.cb_TablesKey);

                        return data;
                    },

                   doSaveConfig:function() {
                    var that=this;
                    var data=that.getSaveCfgData();
                     zmutil.getJson(typeKey, ""saveCfg"",data , function(obj){
                           console.log(obj);
                            that.$alert(""保存成功!"");
                       });
                    }

    
          }//end method
        });
    </script>
");
            }
            );
            // The first two General buttons differ only in iszip, 1 for generate-and-package and 0
            // for generate only, and both pass an empty funkey. The third goes through doGenCode,
            // which keeps GenAllCompontents as gtype because it is not 'None', and sends the
            // selected function key.
            WriteLiteral("\r\n\r\n <div class=\"zm-form-wrapper\">\r\n<el-form ref=\"formData\"   label-width=\"120px\"  class=\"zm-form\">\r\n<el-tabs class=\"zm-nav-tabs\" v-model=\"activeTabName\"><el-tab-pane  name=\"tab_General\" label=\"基本\">\r\n\r\n    <div class=\"gendiv\">\r\n\r\n                     <el-button id=\"btnIsGenAll1\" type=\"primary\" v-on:click=\"doGenCodeCore('IsGenAll','',1)\" class=\"btn genBtn\">全部生成并打包代码</el-button>\r\n\r\n                    \r\n                    \r\n\r\n                     <el-button id=\"btnIsGenAll\" type=\"button\" v-on:click=\"doGenCodeCore('IsGenAll','',0)\" class=\"btn genBtn\">全部生成代码</el-button>\r\n\r\n                      <el-button id=\"btnGenAllCompontents\" type=\"button\" v-on:click=\"doGenCode('GenAllCompontents')\" class=\"btn genBtn\">生成所有组件代码</el-button>\r\n                     \r\n </div>\r\n\r\n                </el-tab-pane>\r\n");
            // The select writes into cb_funkeyKey. The button's 'None' gtype makes doGenCode work
            // out the real type from the chosen option's label, so cb_funkey must hold at least
            // one item for that lookup.
            WriteLiteral(@"<el-tab-pane  name=""tab_DataSource"" label=""功能"">
                    <table width=""100%"" border=""0"" cellpadding=""0"" cellspacing=""0"">
                        <tr>
                            <td colspan=""3"">
                               <el-select id=""cb_funkey"" v-model=""cb_funkeyKey""  class=""select-list""  >
                                <el-option
                                  v-for=""item in cb_funkey""
                                  :key=""item.value""
                                  :label=""item.label""
                                  :value=""item.value"">
                                </el-option>
                              </el-select>
                            </td>
                        </tr>
                        <tr>
                            <td>
                                <el-button id=""btnNone"" type=""button"" v-on:click=""doGenCode('None')"" class=""btn confirm100"">生成选择项</el-button>
                            </td>
                            
                        </tr>
                    </table>
               </el-tab-pane>
");
            // doGenCodeApp sends gtype FrameController, with the chosen app key as funkey and
            // iszip 0.
            WriteLiteral(@"<el-tab-pane  name=""tab_App"" label=""应用"">
                    <table width=""100%"" border=""0"" cellpadding=""0"" cellspacing=""0"">
                        <tr>
                            <td colspan=""3"">
                                  <el-select id=""cb_apps"" v-model=""cb_appsKey"" class=""select-list"" >
                                <el-option
                                  v-for=""item in cb_apps""
                                  :key=""item.value""
                                  :label=""item.label""
                                  :value=""item.value"">
                                </el-option>
                              </el-select>
                            </td>
                        </tr>
                        <tr>
                            <td>
                                <el-button id=""btnAppController"" type=""button"" v-on:click=""doGenCodeApp('FrameController')"" class=""btn confirm150"">FrameController</el-button>
                            </td>
                        </tr>
                    </table>
                </el-tab-pane>
");
            // doGenCodeMaster sends gtype Master, with the chosen master key as funkey.
            WriteLiteral(@"<el-tab-pane  name=""tab_Master"" label=""母版"">
                    <table width=""100%"" border=""0"" cellpadding=""0"" cellspacing=""0"">
                        <tr>
                            <td colspan=""2"">
                                   <el-select id=""cmb_Master"" v-model=""cmb_MasterKey""  class=""select-list"" >
                                <el-option
                                  v-for=""item in cmb_Master""
                                  :key=""item.value""
                                  :label=""item.label""
                                  :value=""item.value"">
                                </el-option>
                              </el-select>
                            </td>
                        </tr>
                        <tr>
                            <td>
                                <el-button id=""btnMaster"" type=""button"" v-on:click=""doGenCodeMaster('Master')"" class=""btn confirm100"">Master</el-button>
                            </td>
                        </tr>
                    </table>
               </el-tab-pane>
               ");
            // doGenCodeTable takes no argument and always sends gtype EntityMapperService with the
            // selected table key.
            WriteLiteral(@"<el-tab-pane  name=""tab_Tables"" label=""表实体"">
                    <table width=""100%"" border=""0"" cellpadding=""0"" cellspacing=""0"">
                        <tr>
                            <td colspan=""2"">
                                   <el-select id=""cb_Tables"" v-model=""cb_TablesKey""  class=""select-list"" >
                                <el-option
                                  v-for=""item in cb_Tables""
                                  :key=""item.value""
                                  :label=""item.label""
                                  :value=""item.value"">
                                </el-option>
                              </el-select>
                            </td>
                        </tr>
                        <tr>
                            <td>
                                <el-button id=""btnMaster"" type=""button"" v-on:click=""doGenCodeTable"" class=""btn confirm100"">生成表实体</el-button>
                            </td>
                        </tr>
                    </table>
               </el-tab-pane>
");
            // Every checkbox in this tab carries two values. ckattr is read once by mounted to set
            // the initial tick, and the numeric name is added into genType by getSaveCfgData
            // whenever the box is checked.
            WriteLiteral(@"<el-tab-pane  name=""tab_config"" label=""配置"">
                    <div class=""cfgborder"">
                        <h5>后台代码</h5>
                        <div class=""single_check_container"">
                            <div class=""single_check""><input class=""single_checkbox"" type=""checkbox""");
            // ckattr holds a single value: the text returned by
            // CodeController.GetLanguagePathTypeCheck for the saved languagePathType and the
            // WinCSharp member. The script ticks the box only when that text equals "true".
            BeginWriteAttribute("ckattr", " ckattr=\"", 12450, "\"", 12571, 1);
#nullable restore
#line 275 "/Users/QuanoTec/Documents/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
WriteAttributeValue("", 12459, QuanoTec.WebStart.Controllers.CodeController.GetLanguagePathTypeCheck(languagePathType, LanguagePathType.WinCSharp), 12459, 112, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Every box in this tab has its own id; the scripts find the boxes by tag, not by
            // these ids.
            WriteLiteral(" id=\"cbCSharp\"");
            BeginWriteAttribute("name", " name=\"", 12586, "\"", 12627, 1);
#nullable restore
#line 275 "/Users/QuanoTec/Documents/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
// The name is the enum member's integer value written as text, which is what lets getSaveCfgData
// add it arithmetically.
WriteAttributeValue("", 12593, (int)(LanguagePathType.WinCSharp), 12593, 34, false);

#line default
#line hidden
#nullable disable
            // EndWriteAttribute closes the quoted attribute opened by the matching
            // BeginWriteAttribute, so each pair must finish before the next literal is written.
            EndWriteAttribute();
            WriteLiteral(" /><div class=\"single_text_div\">C#</div><div class=\"single_btn_div\"><el-button type=\"button\"");
            // The click handler is built from three parts, the literal doZipCode(, the integer
            // value and the literal ), so it reads doZipCode(n) and sends pid with ztype n.
            BeginWriteAttribute("v-on:click", " v-on:click=\"", 12720, "\"", 12778, 3);
            WriteAttributeValue("", 12733, "doZipCode(", 12733, 10, true);
#nullable restore
#line 275 "/Users/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
WriteAttributeValue("", 12743, (int)(LanguagePathType.WinCSharp), 12743, 34, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 12777, ")", 12777, 1, true);
            EndWriteAttribute();
            WriteLiteral(" class=\"btn confirm100 single_zip_btn\">打包代码</el-button></div></div>\r\n                            <div class=\"single_check\"><input class=\"single_checkbox\" type=\"checkbox\"");
            // The Java and PHP boxes repeat the same pattern of ckattr, name and zip argument,
            // each with its own LanguagePathType member.
            BeginWriteAttribute("ckattr", " ckattr=\"", 12948, "\"", 13067, 1);
#nullable restore
#line 276 "/Users/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
WriteAttributeValue("", 12957, QuanoTec.WebStart.Controllers.CodeController.GetLanguagePathTypeCheck(languagePathType, LanguagePathType.WinJava), 12957, 110, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" id=\"cbJava\"");
            BeginWriteAttribute("name", " name=\"", 13080, "\"", 13119, 1);
#nullable restore
#line 276 "/Users/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
// The Java value joins the genType sum only while this box is ticked.
WriteAttributeValue("", 13087, (int)(LanguagePathType.WinJava), 13087, 32, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" /><div class=\"single_text_div\">Java</div><div class=\"single_btn_div\"><el-button type=\"button\"");
            BeginWriteAttribute("v-on:click", " v-on:click=\"", 13214, "\"", 13270, 3);
            WriteAttributeValue("", 13227, "doZipCode(", 13227, 10, true);
#nullable restore
#line 276 "/Users/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
// The same integer as the name attribute, so zipping and generating refer to the same language
// value.
WriteAttributeValue("", 13237, (int)(LanguagePathType.WinJava), 13237, 32, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 13269, ")", 13269, 1, true);
            EndWriteAttribute();
            WriteLiteral(" class=\"btn confirm100 single_zip_btn\">打包代码</el-button></div>\r\n                        </div>\r\n                        <div class=\"single_check\"><input class=\"single_checkbox\" type=\"checkbox\"");
            BeginWriteAttribute("ckattr", " ckattr=\"", 13462, "\"", 13580, 1);
#nullable restore
#line 278 "/Users/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
// The PHP check is computed from the same saved languagePathType as the boxes above, so several
// boxes can start ticked at once.
WriteAttributeValue("", 13471, QuanoTec.WebStart.Controllers.CodeController.GetLanguagePathTypeCheck(languagePathType, LanguagePathType.WinPHP), 13471, 109, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" id=\"cbPHP\"");
            BeginWriteAttribute("name", " name=\"", 13592, "\"", 13630, 1);
#nullable restore
#line 278 "/Users/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
WriteAttributeValue("", 13599, (int)(LanguagePathType.WinPHP), 13599, 31, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" /><div class=\"single_text_div\">PHP</div><div class=\"single_btn_div\"><el-button  type=\"button\"");
            BeginWriteAttribute("v-on:click", " v-on:click=\"", 13725, "\"", 13780, 3);
            WriteAttributeValue("", 13738, "doZipCode(", 13738, 10, true);
#nullable restore
#line 278 "/Users/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
WriteAttributeValue("", 13748, (int)(LanguagePathType.WinPHP), 13748, 31, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 13779, ")", 13779, 1, true);
            EndWriteAttribute();
            // Closes the back-end group and opens the UI group, which the alert in doGenCodeCore
            // counts together with the back-end boxes when it requires at least one tick. The
            // WebVue box here has a name and ckattr but no zip button, unlike every other box.
            WriteLiteral(" class=\"btn confirm100 single_zip_btn\">打包代码</el-button></div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"cfgborder\">\r\n                <h5>UI界面</h5>\r\n                <div class=\"single_check_container\">\r\n                    <div class=\"single_check\"><input class=\"single_checkbox\" type=\"checkbox\"");
            BeginWriteAttribute("ckattr", " ckattr=\"", 14130, "\"", 14248, 1);
#nullable restore
#line 285 "/Users/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
WriteAttributeValue("", 14139, QuanoTec.WebStart.Controllers.CodeController.GetLanguagePathTypeCheck(languagePathType, LanguagePathType.WebVue), 14139, 109, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" id=\"cbWebVue\"");
            BeginWriteAttribute("name", " name=\"", 14263, "\"", 14301, 1);
#nullable restore
#line 285 "/Users/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
// The WebVue value is only ever summed into genType; no doZipCode call passes it.
WriteAttributeValue("", 14270, (int)(LanguagePathType.WebVue), 14270, 31, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" />Web(WebVue)</div>\r\n                    <div class=\"single_check\"><input class=\"single_checkbox\" type=\"checkbox\"");
            BeginWriteAttribute("ckattr", " ckattr=\"", 14416, "\"", 14537, 1);
#nullable restore
#line 286 "/Users/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
// WeiXinApp, Weex and UniApp below follow the back-end pattern again, including a zip button for
// each.
WriteAttributeValue("", 14425, QuanoTec.WebStart.Controllers.CodeController.GetLanguagePathTypeCheck(languagePathType, LanguagePathType.WeiXinApp), 14425, 112, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" id=\"cbWeiXinApp\"");
            BeginWriteAttribute("name", " name=\"", 14555, "\"", 14596, 1);
#nullable restore
#line 286 "/Users/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
WriteAttributeValue("", 14562, (int)(LanguagePathType.WeiXinApp), 14562, 34, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" />\r\n                    <div class=\"single_text_div\">微信(WeiXinApp)</div>\r\n                    <div class=\"single_btn_div\"><el-button  type=\"button\"");
            BeginWriteAttribute("v-on:click", " v-on:click=\"", 14745, "\"", 14803, 3);
            WriteAttributeValue("", 14758, "doZipCode(", 14758, 10, true);
#nullable restore
#line 288 "/Users/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
// The zip argument repeats the WeiXinApp integer, matching the name attribute written just before.
WriteAttributeValue("", 14768, (int)(LanguagePathType.WeiXinApp), 14768, 34, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 14802, ")", 14802, 1, true);
            EndWriteAttribute();
            WriteLiteral(" class=\"confirm100 single_zip_btn\">打包代码</el-button></div>\r\n                </div>\r\n                <div class=\"single_check\"><input class=\"single_checkbox\" type=\"checkbox\"");
            BeginWriteAttribute("ckattr", " ckattr=\"", 14975, "\"", 15091, 1);
#nullable restore
#line 290 "/Users/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
WriteAttributeValue("", 14984, QuanoTec.WebStart.Controllers.CodeController.GetLanguagePathTypeCheck(languagePathType, LanguagePathType.Weex), 14984, 107, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" id=\"cbWeex\"");
            BeginWriteAttribute("name", " name=\"", 15104, "\"", 15140, 1);
#nullable restore
#line 290 "/Users/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
// The Weex name value enters the genType sum when ticked.
WriteAttributeValue("", 15111, (int)(LanguagePathType.Weex), 15111, 29, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" /><div class=\"single_text_div\">App(Weex)</div><div class=\"single_btn_div\"><el-button  type=\"button\"");
            BeginWriteAttribute("v-on:click", " v-on:click=\"", 15241, "\"", 15294, 3);
            WriteAttributeValue("", 15254, "doZipCode(", 15254, 10, true);
#nullable restore
#line 290 "/Users/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
WriteAttributeValue("", 15264, (int)(LanguagePathType.Weex), 15264, 29, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 15293, ")", 15293, 1, true);
            EndWriteAttribute();
            WriteLiteral(" class=\"confirm100 single_zip_btn\">打包代码</el-button></div>\r\n            </div>\r\n            <div class=\"single_check\"><input class=\"single_checkbox\" type=\"checkbox\"");
            BeginWriteAttribute("ckattr", " ckattr=\"", 15458, "\"", 15576, 1);
#nullable restore
#line 292 "/Users/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
WriteAttributeValue("", 15467, QuanoTec.WebStart.Controllers.CodeController.GetLanguagePathTypeCheck(languagePathType, LanguagePathType.UniApp), 15467, 109, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" id=\"cbUniApp\"");
            BeginWriteAttribute("name", " name=\"", 15591, "\"", 15629, 1);
#nullable restore
#line 292 "/Users/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
// The UniApp name value enters the genType sum when ticked.
WriteAttributeValue("", 15598, (int)(LanguagePathType.UniApp), 15598, 31, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" /><div class=\"single_text_div\">通用小程序和App(UniApp)</div><div class=\"single_btn_div\"><el-button  type=\"button\"");
            BeginWriteAttribute("v-on:click", " v-on:click=\"", 15738, "\"", 15793, 3);
            WriteAttributeValue("", 15751, "doZipCode(", 15751, 10, true);
#nullable restore
#line 292 "/Users/QuanoTecWorkSpace/QuanoTecWeb/QuanoTecWebStart/Views/Code/Gen.cshtml"
// Sends ztype equal to the UniApp integer through doZipCode.
WriteAttributeValue("", 15761, (int)(LanguagePathType.UniApp), 15761, 31, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 15792, ")", 15792, 1, true);
            EndWriteAttribute();
            // Closes the tabs and the form. The save button calls doSaveConfig, which stores the
            // current ticks and selection positions under the saveCfg action.
            WriteLiteral(" class=\"btn confirm100 single_zip_btn\">打包代码</el-button></div>\r\n        </div>\r\n        </div>\r\n        </div>\r\n\r\n\r\n        <div style=\"padding: 15px; text-align: center;\">\r\n            <el-button id=\"btEditDone\" type=\"button\" v-on:click=\"doSaveConfig\" class=\"btn confirm100\">\r\n                保存配置\r\n            </el-button>\r\n        </div>\r\n       </el-tab-pane></el-tabs>\r\n\r\n     </el-form>\r\n         </div>\r\n\r\n\r\n\r\n    \r\n\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked RazorInject are filled by dependency injection when the page is
        /// activated, before ExecuteAsync runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Html, used above for Html.Raw, is typed to the page's dynamic model.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
