/*
 * Renders a page for exporting the menu tree. It reads a record id, an app number and four colour
 * strings from ViewData, then writes a Vue script into the "Scripts" section with those values as
 * its starting data. The page body has selects for terminal, node level and document type, plus
 * colour pickers that only appear while the type is "Mind". Clicking either export button
 * validates the form, posts the chosen settings to the SysMenu "doExport" action and opens the
 * returned `webfile` URL in a new window. Cancel goes back to Menu.aspx and keeps the app number.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line hidden
    using System.Threading.Tasks;
    
    #line 1 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuExport.cshtml"
using QuanoTec.Sys.Resources;

#line default
#line hidden
    using QuanoTec.Util;
    
    #line 2 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuExport.cshtml"
using QuanoTec.Util;

#line default
#line hidden
    
    #line 3 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuExport.cshtml"
using System.Web;

#line default
#line hidden
    
    #line 4 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuExport.cshtml"
using System.Text.Json;

#line default
#line hidden
    
    #line 5 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuExport.cshtml"

#line default
#line hidden
    
    #line 6 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuExport.cshtml"
using QuanoTec.Sys;

#line default
#line hidden
    
    #line 7 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuExport.cshtml"

#line default
#line hidden
    
    #line 8 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuExport.cshtml"

#line default
#line hidden
    
    #line 9 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuExport.cshtml"

#line default
#line hidden
    using System.Threading.Tasks;
    
    /// <summary>
    /// The model type is `object`, so every input reaches this page through ViewData keys rather
    /// than a typed model.
    /// </summary>
    public class Menu_MenuExport : RazorViewBase<object>
    {
        #line hidden
        /// <summary>
        /// Output is written strictly in sequence: the script section is registered first, then the
        /// body markup. The layout chosen below decides where the "Scripts" section lands.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            
            #line 11 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuExport.cshtml"
              
                // Each value is read with `as string`, so a missing key or a non-string value
                // becomes null instead of throwing. The writes further down turn null and empty
                // alike into "".
                string id = ViewData["id"] as string;
                string appno = ViewData["appno"] as string;
                string fontColor = ViewData["fontColor"] as string;
                string lineColor = ViewData["lineColor"] as string;
                string nodeBackColor = ViewData["nodeBackColor"] as string;
                string backFontColor = ViewData["backFontColor"] as string;

              // Title and MenuKey are stored in ViewData for the layout to use. The Layout path is
              // relative to this view's folder.
              ViewData["Title"]="移动菜单";
ViewData["MenuKey"]="Menu";
Layout = "../Shared/_Manage.cshtml";
// CultureTag picks the language that Lang.GetString uses for the localized field name in the
// validation messages.
string CultureTag = ViewData["CultureTag"] as string;

            
            #line default
            #line hidden
            WriteLiteral("\r\n");
            // The lambda passed to DefineSection does not run here. It runs when the layout
            // renders the "Scripts" section, and by then the locals captured above are already
            // set.
            DefineSection("Scripts", async() => {
                WriteLiteral(@"

    <script type=""text/javascript"">

ManageVue({
  data() {
    return {
         billId:""");
                // Each value is written between the double quotes of a JavaScript string. A null
                // or empty id therefore produces `billId:""` rather than broken script.
                Write(string.IsNullOrEmpty(id)?"":id);
                WriteLiteral("\",\r\n         appno:\"");
                Write(string.IsNullOrEmpty(appno)?"":appno);
                WriteLiteral("\",\r\n         fontColor:\"");
                Write(string.IsNullOrEmpty(fontColor)?"":fontColor);
                WriteLiteral("\",\r\n         lineColor:\"");
                Write(string.IsNullOrEmpty(lineColor)?"":lineColor);
                WriteLiteral("\",\r\n         nodeBackColor:\"");
                Write(string.IsNullOrEmpty(nodeBackColor)?"":nodeBackColor);
                WriteLiteral("\",\r\n         backFontColor:\"");
                Write(string.IsNullOrEmpty(backFontColor)?"":backFontColor);
                // The defaults set here are exportType "Mind" and exportLevel 0, which the selects
                // below then show as chosen. The isMindExportType computed property compares
                // exportType with "Mind", so changing that literal also changes when the colour
                // pickers are visible.
                WriteLiteral("\",\r\n         exportType:\"Mind\",\r\n         exportLevel:0,\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: \'blur\', message:\'");
#nullable restore
#line 43 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuExport.cshtml"
                                                                                        // The localized field name is put in front of the
                                                                                        // fixed "required" text of the Name rule.
                                                                                        Write(Lang.GetString(CultureTag,"_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', max:50, message:\'");
#nullable restore
#line 44 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuExport.cshtml"
                                                                          // The same localized name is reused for the
                                                                          // 50-character maximum-length message.
                                                                          Write(Lang.GetString(CultureTag,"_Name"));

#line default
#line hidden
#nullable disable
                // doExport sends only appno, the four colours, exportType and exportLevel;
                // formData itself is not sent. The callback opens retData.webfile, so the server
                // reply must carry that field.
                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tRNO:[{ trigger: \'blur\', validator:zmutil.intValidator}]\r\n                \r\n                },\r\n\r\n         typeKey:\"SysMenu\"\r\n\r\n    }\r\n\r\n  },\r\n\r\n  computed: {\r\n      isMindExportType() {\r\n       var that=this;\r\n        return that.exportType==\"Mind\";\r\n      }\r\n  },\r\nmounted(){\r\n\t\t\t\tvar that=this;\t\t\t\t\r\n\r\n\t\t\t}\r\n\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n\r\n\t    doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n              location.href=\"Menu.aspx\"+\"?appno=\"+that.appno;\r\n        }\r\n,\r\n         doExport:function(){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid) {\r\n             this.loading = true;\r\n            var data = {\r\n                appno: that.appno,\r\n                fontColor: that.fontColor,\r\n                lineColor: that.lineColor,\r\n                nodeBackColor: that.nodeBackColor,\r\n                backFontColor: that.backFontColor,\r\n                exportType: that.exportType,\r\n                exportLevel: that.exportLevel\r\n      " +
                    "      };\r\n            zmutil.postJson(that.typeKey, \"doExport\", {},data, function (retData) {\r\n\r\n\t\t\t\t\tthis.loading = false;\r\n\r\n                console.log(retData);\r\n                window.open(retData.webfile);\r\n                //location.href=retData.webfile;\r\n                 });\r\n\t\t\t}else {\r\n\t\t\t\t zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n\r\n  }\r\n});\r\n\r\n    </script>\r\n\r\n   \r\n");
            }
            );
            // The form's ref "formData" has to match `this.$refs.formData`, which doExport uses to
            // run validation before posting.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doExport\">\r\n                               导出\r\n                            </el-button>\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n<el-form-item class=\"form-group\"      label=\"导出角色终端\"  prop=\"appno\">\r\n");
#nullable restore
#line 79 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuExport.cshtml"
// The options come from ViewData "PlAllSysSettingList" and are cast to `string[,]`. Any other
// non-null type there throws InvalidCastException while the page renders. The select is bound to
// the Vue field "appno".
Write(Html.ElSelect("id_appno",(string[,])ViewData["PlAllSysSettingList"],"appno",null,null,false,""));

#line default
#line hidden
#nullable disable
            WriteLiteral("\t\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"  id=\"fg_TargetPage\"      label=\"导出节点级别\"  prop=\"exportLevel\">\r\n");
#nullable restore
#line 82 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuExport.cshtml"
// A numeric select is used so that exportLevel stays a number, matching its default of 0.
Write(Html.ElNumSelect("id_exportLevel",PickListUtil.MeunExportLevelType, model:"exportLevel"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  id=\"fg_TargetPage\"      label=\"导出文档类型\"  prop=\"exportType\">\r\n");
#nullable restore
#line 84 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuExport.cshtml"
// The options come from PickListUtil.MindExportType and are bound to exportType. Only an option
// whose value is "Mind" shows the colour fields below.
Write(Html.ElSelect("id_exportType",PickListUtil.MindExportType,"exportType",null,null,false,""));

#line default
#line hidden
#nullable disable
            // Every colour picker binds straight to a top-level data field, so whatever colour is
            // picked is posted unchanged by doExport. A second button group at the bottom calls
            // the same handlers as the top one.
            WriteLiteral("\t\t\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item v-if=\"isMindExportType\" class=\"form-group\"      label=\"字体颜色\"  prop=\"fontColor\">\r\n<el-color-picker v-model=\"fontColor\"></el-color-picker>\t\t\t\r\n</el-form-item> \r\n<el-form-item v-if=\"isMindExportType\"  class=\"form-group\"      label=\"线条颜色\"  prop=\"lineColor\">\r\n<el-color-picker v-model=\"lineColor\"></el-color-picker>\t\t\t\r\n</el-form-item> \r\n<el-form-item v-if=\"isMindExportType\"  class=\"form-group\"      label=\"节点底色\"  prop=\"nodeBackColor\">\r\n<el-color-picker v-model=\"nodeBackColor\"></el-color-picker>\t\t\t\r\n</el-form-item> \r\n<el-form-item v-if=\"isMindExportType\"  class=\"form-group\"      label=\"底色字体颜色\"  prop=\"backFontColor\">\r\n<el-color-picker v-model=\"backFontColor\"></el-color-picker>\t\t\t\r\n</el-form-item> \r\n    </el-form>\r\n    </div>\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doExport\">\r\n                               导出\r\n                  ");
            WriteLiteral(@"          </el-button>
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>
    </el-button-group>
  </el-col>
</el-row>



");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
