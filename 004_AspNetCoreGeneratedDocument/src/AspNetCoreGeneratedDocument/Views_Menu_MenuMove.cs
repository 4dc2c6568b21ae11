/*
 * Renders the page that moves one menu entry under a different parent. ExecuteAsync reads the
 * entry id and application number from ViewData, sets the title, menu key and layout, and defines
 * a "Scripts" section holding a Vue component. When mounted, the component loads the entry by id
 * into formData. The page shows the entry's name read-only beside a parent select, and saving
 * posts formData to "updateParent" before returning to the menu list.
 */
using QuanoTec.WebStart.Helpers;

namespace AspNetCoreGeneratedDocument
{
    #pragma warning disable 1591

    /// <summary>
    /// Ties this class to the view path /Views/Menu/MenuMove.cshtml.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Menu/MenuMove.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Menu_MenuMove : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        public Views_Menu_MenuMove()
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

        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
        /// <summary>
        /// Reads the id and appno presets, sets the page metadata and layout, registers the script
        /// section, and then writes the form body.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {

   
 //get current form
   string id= ViewData["id"] as string;
   // A missing or non-string value becomes null and is written to the script as an empty string.
   string appno= ViewData["appno"] as string;


    ViewData["Title"] = "移动菜单";
    ViewData["MenuKey"] = "Menu";

    Layout = "../Shared/_Manage.cshtml";

    // Used both in the formRules messages and in the localized label of the Name field below.
    string CultureTag = ViewData["CultureTag"] as string;
 
            WriteLiteral("\r\n");
            DefineSection("Scripts", async() => {
WriteLiteral(@"

    <script type=""text/javascript"">

ManageVue({
  data() {
    return {
         billId:""");
                // billId is the id that mounted() passes to fillData to load the entry being
                // moved.
                Write(string.IsNullOrEmpty(id)?"":id);
WriteLiteral("\",\r\n         appno:\"");
           Write(string.IsNullOrEmpty(appno)?"":appno);
WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n");
WriteLiteral(@"					Name:[{ required: true, trigger: 'blur', message:'");
                                                           Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));
WriteLiteral(" 不能为空' },\r\n{ trigger: \'blur\', max:50, message:\'");
                                        Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));
// mounted calls fillData, so formData is filled from the server after the component mounts. doSave
// posts that whole object, including the ParentSNO chosen in the select, to "updateParent", and on
// success calls doCancel to navigate back.
WriteLiteral(@" 长度不能大于50' }],
					RNO:[{ trigger: 'blur', validator:zmutil.intValidator}]
                
                },

         typeKey:""SysMenu""

    }

  },

  computed: {
      isIconTypeIcon() {
       var that=this;
        return that.formData.IconType==""Icon"";
      }
  },
mounted(){
				var that=this;				
		that.fillData(that.billId);

						}
						,
				



		methods: {
    

			 doCancel:function(){
				var that=this;
              location.href=""Menu.aspx""+'?pid='+that.pid+""&appno=""+that.appno;
        }
,
         doSave:function(){
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {
          this.loading = true;
            var data=that.formData;
            zmutil.postJson(that.typeKey, ""updateParent"", {},data, function () {
					this.loading = false;
                    that.doCancel();
                 });
			}else {
				 zmutil.validatorShowError(that,errorRules);
				  return false
				}
			 ");
// fillData replaces formData with the loaded record and sets SNO to billId, so the save identifies
// the entry. It copies ParentSNO into pid, which doCancel appends to the return URL, and then
// calls setCtrStatus, which currently does nothing.
WriteLiteral(" });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n                that.formData.SNO = billId;\r\n                if(obj[\"ParentSNO\"]){\r\n\t\t\t\t\tthat.pid=obj[\"ParentSNO\"];\r\n\t\t\t\t}\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n  }\r\n});\r\n\r\n    </script>\r\n\r\n   \r\n");
    }
);
WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">
                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                               保存
                            </el-button>
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

                   </el-button-group>
  </el-col>
</el-row>

            <div class=""zm-form-wrapper"">
              
    <el-form ref=""formData"" :model=""formData"" :rules=""formRules""  label-width=""120px""  class=""zm-form"">
<el-form-item class=""form-group""");
            // Opens the label attribute. The numbers are source positions and lengths, and the
            // final 1 is the count of values written before EndWriteAttribute.
            BeginWriteAttribute("label", "  label=\"", 2938, "\"", 3026, 1);
            // The false argument marks the value as non-literal, so the localized name is
            // HTML-encoded as it is written into the attribute.
            WriteAttributeValue("", 2947, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"), 2947, 79, false);
            EndWriteAttribute();
// The name is shown disabled, so the only field the user can change on this page is the parent.
WriteLiteral(@"  prop=""Name"">
<el-input v-model=""formData.Name""   :disabled=""true""   id=""id_Name"" type=""text"" class=""zm-form-input-control""/>
</el-form-item> 
<el-form-item class=""form-group""      label=""新父级菜单""  prop=""ParentSNO"">
");
// The options come from ViewData["PlAllParentMenus"] cast to a two-dimensional string array. The
// select binds to formData.ParentSNO, so the chosen parent is part of the object that doSave
// posts.
Write(Html.ElSelect("id_ParentSNO",(string[,])ViewData["PlAllParentMenus"],"formData.ParentSNO"));
WriteLiteral(@"				
</el-form-item> 
    </el-form>
    </div>
 <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">
                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                               保存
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
