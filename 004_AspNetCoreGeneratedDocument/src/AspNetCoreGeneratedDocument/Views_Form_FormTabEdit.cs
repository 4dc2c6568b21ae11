#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.ModelBinding;
    using global::Microsoft.AspNetCore.Mvc.Razor.Internal;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    #nullable restore
    #line 1 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
using QuanoTec.WebStart.Helpers;

#line default
#line hidden
#nullable disable
    using global::Microsoft.AspNetCore.Html;
    using global::Microsoft.AspNetCore.Mvc.TagHelpers;
#nullable restore
#line 3 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
using QuanoTec.Sys.Resources;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
using QuanoTec.Util;

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
using QuanoTec.WebStart.Controllers;

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Form/FormTabEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Form_FormTabEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 7 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
  
    string edtype = ViewData["edtype"] as string;
    string id=ViewData["id"] as string;
    string pid=ViewData["pid"] as string;
        ViewData["Title"] = HtmlHelperExt.MakeTitleByEditType(Html,edtype, "表单标签");
    ViewData["MenuKey"] = "Form";

    Layout = "../Shared/_Manage.cshtml";
    string CultureTag= ViewData["CultureTag"] as string;

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
            DefineSection("Scripts", async() => {
                WriteLiteral(@"

			
		    


		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">

ManageVue({
  data() {
    return {
			
			 edtype:""");
#nullable restore
#line 39 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
               Write(string.IsNullOrEmpty(edtype)?"add": edtype);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n         billId:\"");
#nullable restore
#line 40 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
             Write(string.IsNullOrEmpty(id)?"" :  id);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: \'blur\', message:\'");
#nullable restore
#line 43 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
                                                                               Write(Lang.GetString(CultureTag,"_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', validator:zmutil.keyStrValidator},\r\n{ trigger: \'blur\', max:50, message:\'");
#nullable restore
#line 44 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
                                                                       Write(Lang.GetString(CultureTag,"_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tURL:[{ trigger: \'blur\', max:1000, message:\'");
#nullable restore
#line 45 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
                                                                  Write(Lang.GetString(CultureTag,"_URL"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 长度不能大于1000\' }],\r\n\t\t\t\t\tRNO:[{ trigger: \'blur\', validator:zmutil.intValidator}],\r\n\t\t\t\t\tRemark:[{ trigger: \'blur\', max:250, message:\'");
#nullable restore
#line 47 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
                                                                    Write(Lang.GetString(CultureTag,"_Remark"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 长度不能大于250\' }]},\r\n pid :\"");
#nullable restore
#line 48 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
        Write(string.IsNullOrEmpty(pid)?"" :  pid);

#line default
#line hidden
#nullable disable
                WriteLiteral(@""",

         typeKey:""SysSetFormTab""



    }

  },


						mounted(){
							

		var that=this;
			
			

			
            if(that.edtype!=""add""){
                that.fillData(that.billId);
            }
			else{
				that.setCtrStatus();
			}



			




						}
						,
				



		methods: {
    

			 doCancel:function(){
				var that=this;


						
			
            location.href=""FormTab.aspx""+'?pid='+that.pid;
        }
,
         doSave:function(){
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {
          this.loading = true;
            var data=that.formData;
                data[""SNO""]=that.billId;

data[""FormSNO""]=that.pid;

                zmutil.doSave(that.typeKey,that.edtype,data, function () {
					this.loading = false;
                    if(that.edtype!=""add""){
                        location.reload();
                    }
                    else
                    {
                        that.doCancel();
                    }
                 });
			}else {
				  zmutil.validatorShowError(that,errorRules);
				  return false
				}
			  });
        }
,
		 setCtrStatus:function() {
			var that=this;
				

		}
,
         fillData:function(billId) {
			var that=this;
            zmutil.fillData(that.typeKey,billId, function (obj) {
				that.formData=obj;


if(obj[""FormSNO""]){
					that.pid=obj[""FormSNO""];
				}

				that.setCtrStatus();
            });
        }

  }
});

    </script>
");
            }
            );
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
#nullable restore
#line 107 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
         if (edtype != "detail")
        {
                  

#line default
#line hidden
#nullable disable
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
#nullable restore
#line 112 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
        }

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n<el-form-item class=\"form-group\"");
                BeginWriteAttribute("label", "      label=\"", 3779, "\"", 3871, 1);
#nullable restore
#line 119 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
WriteAttributeValue("", 3792, Lang.GetString(CultureTag,"_Name"), 3792, 79, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral("  prop=\"Name\">\r\n\r\n<el-input v-model=\"formData.Name\"  id=\"id_Name\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
                BeginWriteAttribute("label", "      label=\"", 4035, "\"", 4126, 1);
#nullable restore
#line 124 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
WriteAttributeValue("", 4048, Lang.GetString(CultureTag,"_URL"), 4048, 78, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral("  prop=\"URL\">\r\n\r\n<el-input v-model=\"formData.URL\"  id=\"id_URL\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
                BeginWriteAttribute("label", "      label=\"", 4287, "\"", 4393, 1);
#nullable restore
#line 129 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
WriteAttributeValue("", 4300, Lang.GetString(CultureTag,"_URL_Extend_Formula"), 4300, 93, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral("  prop=\"URLExtendFormula\">\r\n\r\n<el-input v-model=\"formData.URLExtendFormula\"  id=\"id_URLExtendFormula\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
                BeginWriteAttribute("label", "      label=\"", 4593, "\"", 4684, 1);
#nullable restore
#line 134 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
WriteAttributeValue("", 4606, Lang.GetString(CultureTag,"_RNO"), 4606, 78, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral("  prop=\"RNO\">\r\n\r\n<el-input v-model=\"formData.RNO\"  id=\"id_RNO\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
                BeginWriteAttribute("label", "      label=\"", 4845, "\"", 4936, 1);
#nullable restore
#line 139 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
WriteAttributeValue("", 4858, Lang.GetString(CultureTag,"_ACV"), 4858, 78, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral("  prop=\"Acv\">\r\n\r\n");
#nullable restore
#line 141 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
Write(Html.ElNumSelect("id_Acv",PickListUtil.Sys_Bool,"formData.Acv", null, null, ""));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
                BeginWriteAttribute("label", "      label=\"", 5078, "\"", 5172, 1);
#nullable restore
#line 144 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
WriteAttributeValue("", 5091, Lang.GetString(CultureTag,"_Remark"), 5091, 81, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
#nullable restore
#line 157 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
         if (edtype != "detail")
        {
                  

#line default
#line hidden
#nullable disable
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
#nullable restore
#line 162 "D:\Projects\QuanoTec.WebApp\Views\Form\FormTabEdit.cshtml"
        }

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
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
