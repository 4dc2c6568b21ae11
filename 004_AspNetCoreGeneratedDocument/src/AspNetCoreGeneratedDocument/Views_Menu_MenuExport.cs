/*
 * Renders the menu export page, a form that picks an application terminal, a node depth and a
 * document type and posts them to the server to produce a downloadable file. ExecuteAsync reads
 * the preset values from ViewData and sets the page title, menu key and layout. It then defines a
 * "Scripts" section that embeds those values as initial data of a Vue component. Finally it writes
 * the form markup, whose selects and colour pickers bind to that component's fields; doExport
 * posts them and opens the returned file in a new window.
 */
using QuanoTec.WebStart.Helpers;

namespace AspNetCoreGeneratedDocument
{
    #pragma warning disable 1591

    /// <summary>
    /// Ties this class to the view path /Views/Menu/MenuExport.cshtml; the second attribute lets a
    /// metadata update replace the type with a new one rather than edit it in place.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Menu/MenuExport.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Menu_MenuExport : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        /// <summary>
        /// Holds no state of its own; the [RazorInject] properties below are filled in after
        /// construction, before ExecuteAsync runs.
        /// </summary>
        public Views_Menu_MenuExport()
        {
        }

        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }

        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }

        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }

        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }

        /// <summary>
        /// Html is the helper whose ElSelect and ElNumSelect extensions build the select controls
        /// in the body.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {

   
 //get current form
   string id= ViewData["id"] as string;
   // Each value is read with "as string", so a missing key or a non-string value gives null, and
   // the writes in the script turn that null into an empty string.
   string appno= ViewData["appno"] as string;
   string fontColor= ViewData["fontColor"] as string;
   string lineColor= ViewData["lineColor"] as string;
   string nodeBackColor= ViewData["nodeBackColor"] as string;
   string backFontColor= ViewData["backFontColor"] as string;


    // Stored back into ViewData, where the layout named below can read them for the page title and
    // the active menu entry.
    ViewData["Title"] = "移动菜单";
    ViewData["MenuKey"] = "Menu";

    Layout = "../Shared/_Manage.cshtml";

    // Passed to Lang.GetString so that the validation messages in formRules name the field in the
    // request's language.
    string CultureTag = ViewData["CultureTag"] as string;
 
            WriteLiteral("\r\n");
            // The lambda runs only when the layout renders the "Scripts" section, so the Vue
            // component script sits wherever the layout places that section.
            DefineSection("Scripts", async() => {
WriteLiteral(@"

    <script type=""text/javascript"">

ManageVue({
  data() {
    return {
         billId:""");
                // Each preset is written inside a double-quoted JavaScript string. For example, a
                // null fontColor yields fontColor:"", so the object literal stays valid even when
                // ViewData lacks the key.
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
// exportType starts as "Mind", so isMindExportType is true on load and the four colour pickers are
// shown; exportLevel starts at 0.
WriteLiteral("\",\r\n         exportType:\"Mind\",\r\n         exportLevel:0,\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n");
WriteLiteral(@"					Name:[{ required: true, trigger: 'blur', message:'");
                                                           Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));
WriteLiteral(" 不能为空' },\r\n{ trigger: \'blur\', max:50, message:\'");
                                        Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));
WriteLiteral(@" 长度不能大于50' }],
					RNO:[{ trigger: 'blur', validator:zmutil.intValidator}]
                
                },

         typeKey:""SysMenu""

    }

  },

  computed: {
      isMindExportType() {
       var that=this;
        return that.exportType==""Mind"";
      }
  },
mounted(){
				var that=this;				

			}
			,
				



		methods: {
    

	    doCancel:function(){
				var that=this;
              location.href=""Menu.aspx""+""?appno=""+that.appno;
        }
,
         doExport:function(){
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {
             this.loading = true;
            var data = {
                appno: that.appno,
                fontColor: that.fontColor,
                lineColor: that.lineColor,
                nodeBackColor: that.nodeBackColor,
                backFontColor: that.backFontColor,
                exportType: that.exportType,
                exportLevel: that.exportLevel
      ");
// The posted payload is built from the component's top-level fields, not from formData. The
// success callback expects retData.webfile and opens it in a new window.
WriteLiteral(@"      };
            zmutil.postJson(that.typeKey, ""doExport"", {},data, function (retData) {

					this.loading = false;

                console.log(retData);
                window.open(retData.webfile);
                //location.href=retData.webfile;
                 });
			}else {
				 zmutil.validatorShowError(that,errorRules);
				  return false
				}
			  });
        }

  }
});

    </script>

   
");
    }
);
// The same Export and Cancel buttons appear above and below the form, both bound to doExport and
// doCancel.
WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">
                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doExport"">
                               导出
                            </el-button>
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

                   </el-button-group>
  </el-col>
</el-row>

            <div class=""zm-form-wrapper"">
              
    <el-form ref=""formData"" :model=""formData"" :rules=""formRules""  label-width=""120px""  class=""zm-form"">
<el-form-item class=""form-group""      label=""导出角色终端""  prop=""appno"">
");
// The options come from ViewData["PlAllSysSettingList"] cast to a two-dimensional string array, so
// a value of any other type throws InvalidCastException here. The select binds to appno, which the
// script also posts.
Write(Html.ElSelect("id_appno",(string[,])ViewData["PlAllSysSettingList"],"appno"));
WriteLiteral(@"				
</el-form-item> 

<el-form-item class=""form-group""  id=""fg_TargetPage""      label=""导出节点级别""  prop=""exportLevel"">
");
// A numeric select over MeunExportLevelType bound to exportLevel, so the posted level stays a
// number rather than a string.
Write(Html.ElNumSelect("id_exportLevel",QuanoTec.Util.PickListUtil.MeunExportLevelType,"exportLevel"));
WriteLiteral(@"					
</el-form-item> 
<el-form-item class=""form-group""  id=""fg_TargetPage""      label=""导出文档类型""  prop=""exportType"">
");
Write(Html.ElSelect("id_exportType",QuanoTec.Util.PickListUtil.MindExportType,"exportType"));
// The colour pickers bind directly to the top-level colour fields and are shown only while
// exportType is "Mind".
WriteLiteral(@"					
</el-form-item> 

<el-form-item v-if=""isMindExportType"" class=""form-group""      label=""字体颜色""  prop=""fontColor"">
<el-color-picker v-model=""fontColor""></el-color-picker>			
</el-form-item> 
<el-form-item v-if=""isMindExportType""  class=""form-group""      label=""线条颜色""  prop=""lineColor"">
<el-color-picker v-model=""lineColor""></el-color-picker>			
</el-form-item> 
<el-form-item v-if=""isMindExportType""  class=""form-group""      label=""节点底色""  prop=""nodeBackColor"">
<el-color-picker v-model=""nodeBackColor""></el-color-picker>			
</el-form-item> 
<el-form-item v-if=""isMindExportType""  class=""form-group""      label=""底色字体颜色""  prop=""backFontColor"">
<el-color-picker v-model=""backFontColor""></el-color-picker>			
</el-form-item> 
    </el-form>
    </div>
 <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">
                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doExport"">
                               导出
                            </el-button>
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>
    </el-button-group>
  </el-col>
</el-row>



");

        }
    }
}
#pragma warning restore 1591
