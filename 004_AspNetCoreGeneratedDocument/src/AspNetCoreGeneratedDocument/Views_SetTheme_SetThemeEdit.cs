#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuanoTec.WebStart.Helpers;
    #nullable restore
#line 1 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
using System.Web;

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/SetTheme/SetThemeEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_SetTheme_SetThemeEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 6 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
string edtype=ViewData["edtype"] as string;
string id=ViewData["id"] as string;
ViewData["Title"]= Html.MakeTitleByEditType(edtype, "主题");
ViewData["MenuKey"]="SetTheme";

#line default
#line hidden
#nullable disable

#nullable restore
#line 11 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
 //layout
    Layout = "../Shared/_Manage.cshtml";

#line default
#line hidden
#nullable disable

#nullable restore
#line 13 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
 //list
    string CultureTag = ViewData["CultureTag"] as string;

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n\r\n\t\t\t\r\n\t\t    \r\n");
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "b925d00214e3dabfeaf326f1baa6f30d781060ca050317f3950e3064db59ed8e5648", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
#nullable restore
#line 33 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;

#line default
#line hidden
#nullable disable
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
#nullable restore
#line 33 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;

#line default
#line hidden
#nullable disable
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n\r\n    ");
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "b925d00214e3dabfeaf326f1baa6f30d781060ca050317f3950e3064db59ed8e7318", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
#nullable restore
#line 34 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_1.Value;

#line default
#line hidden
#nullable disable
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
#nullable restore
#line 34 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;

#line default
#line hidden
#nullable disable
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral(@"
		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">

ManageVue(PackageCommon({
  data() {
    return {
			
			 edtype:""");
#nullable restore
#line 50 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
                  Write(string.IsNullOrEmpty(edtype)?"add":edtype);

#line default
#line hidden
#nullable disable
                WriteLiteral(@""",
         billId:""");
#nullable restore
#line 51 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
            Write(string.IsNullOrEmpty(id)?"":id);

#line default
#line hidden
#nullable disable
                WriteLiteral(@""",
         preId:""id_"",
		 formData:{},

formRules:{
					Name:[{ required: true, trigger: 'blur', message:'");
#nullable restore
#line 62 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
                                                                      Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name_Key_Word"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', validator:zmutil.keyStrUnderscodeValidator},\r\n{ trigger: \'blur\', max:50, message:\'");
#nullable restore
#line 63 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
                                                                                                         Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name_Key_Word"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					ThemeDefault:[{ trigger: 'blur', max:50, message:'主题色 长度不能大于50' }],
					Alias:[{ trigger: 'blur', max:25, message:'别名 长度不能大于25' }],
					Remark:[{ trigger: 'blur', max:250, message:'");
#nullable restore
#line 66 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
                                                                                       Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于250' }]},

         typeKey:""SysSetTheme""



    }

  },


						mounted(){
							

		var that=this;
			
			

			
            if(that.edtype!=""add""){
                that.fillData(that.billId);
            }
			else{
                    this.formData = that.setPackageDataCommon({
                      ""SNO"": """",
    ""Name"": """",
    ""Alias"": """",
    ""ThemeType"": ""None"",
    ""Remark"": """",
    ""Acv"": true,
                        ""IsSystem"": false,
                        ""FromSystem"":false,
    ""ThemeStyle"": """",
    ""ThemeDefault"": """",
    ""ThemeConfig"": """",
    ""ThemeScript"": """"
                    });
				that.setCtrStatus();
			}



			




						}
						,
				



		methods: {
                doNewest: function () {
                    var that = this;
                    that.$confirm('更新将把该条记录覆盖为系统最新版本, 是否继续?', '提示', {
                        confirmButtonText: '确定',
                        cancelButtonText: '取消',
                        ty");
                WriteLiteral(@"pe: 'warning'
                    }).then(() => {
                        zmutil.getJson(that.typeKey, ""doNewest"", {
                            id: that.billId
                        }, function (resObj) {
                            that.$message({
                                type: 'success',
                                message: '更新成功!'
                            });
                            location.reload();

                        });

                    }).catch(() => {
                        that.$message({
                            type: 'info',
                            message: '已取消更新'
                        });
                    });
                }
                ,
			 doCancel:function(){
				var that=this;


						
			
            location.href=""SetTheme.aspx"";
        }
,
         doSave:function(){
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {
          this.loading = true;
");
                WriteLiteral(@"            var data=that.formData;
                data[""SNO""]=that.billId;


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



				that.setCtrStatus();
            });
        }

  }
        }));

    </script>
");
            }
            );
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
#nullable restore
#line 146 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
          
                if(edtype!="detail"){
                    

#line default
#line hidden
#nullable disable
                WriteLiteral(@"                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                               保存
                </el-button>
");
#nullable restore
#line 150 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
                   }else{
                    

#line default
#line hidden
#nullable disable
                WriteLiteral(@"                <el-button type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                    保存私有
                </el-button>
");
#nullable restore
#line 153 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
                   }

#line default
#line hidden
#nullable disable
                WriteLiteral(@"
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>
            <el-button type=""success"" v-if=""(!formData.IsSystem)&&formData.FromSystem"" class=""btn  do-save"" v-on:click=""doNewest"">
                更新
            </el-button>

                   </el-button-group>
  </el-col>
</el-row>

            <div class=""zm-form-wrapper"">
              
    <el-form ref=""formData"" :model=""formData"" :rules=""formRules""  label-width=""120px""  class=""zm-form"">

<el-form-item class=""form-group""");
            BeginWriteAttribute("label", "      label=\"", 5459, "\"", 5560, 1);
#nullable restore
#line 169 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
WriteAttributeValue("", 5472, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name_Key_Word"), 5472, 88, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(@"  prop=""Name"">

<el-input v-model=""formData.Name""  id=""id_Name"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""      label=""主题色""  prop=""ThemeDefault"">

<el-input v-model=""formData.ThemeDefault""  id=""id_ThemeDefault"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""      label=""别名""  prop=""Alias"">

<el-input v-model=""formData.Alias""  id=""id_Alias"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""      label=""主题样式""  prop=""ThemeStyle"">

<css-editor id='id_ThemeStyle'  v-model=""formData.ThemeStyle""  class='script-edit zm-form-script-control '></css-editor>
</el-form-item> 
<el-form-item class=""form-group""    v-if=""notSupportFieldShow""      label=""配置""  prop=""ThemeConfig"">

<el-input v-model=""formData.ThemeConfig""  id=""id_ThemeConfig"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""   v-if=""notSupportFieldShow""");
            BeginWriteAttribute("label", "       label=\"", 6583, "\"", 6675, 1);
#nullable restore
#line 200 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
WriteAttributeValue("", 6597, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_ACV"), 6597, 78, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"Acv\">\r\n\r\n");
#nullable restore
#line 202 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
Write(Html.ElNumSelect("id_Acv",QuanoTec.Util.PickListUtil.Sys_Bool,"formData.Acv",null,null,""));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
					
</el-form-item>
        <el-form-item class=""form-group"" label=""系统主题"" prop=""IsSystem"">

            ");
#nullable restore
#line 206 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
       Write(Html.ElNumSelect("id_IsSystem",QuanoTec.Util.PickListUtil.Sys_Bool,"formData.IsSystem","","",":disabled='true'"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"

        </el-form-item>
        <el-form-item class=""form-group""   v-if=""notSupportFieldShow""       label=""主题类型""  prop=""ThemeType"">

");
#nullable restore
#line 211 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
Write(Html.ElSelect("id_ThemeType",QuanoTec.Util.PickListUtil.Sys_ThemeType,"formData.ThemeType",null,null,false,""));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n        ");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "b925d00214e3dabfeaf326f1baa6f30d781060ca050317f3950e3064db59ed8e19176", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
#nullable restore
#line 218 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_2.Value;

#line default
#line hidden
#nullable disable
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_2);
#nullable restore
#line 218 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;

#line default
#line hidden
#nullable disable
            __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 7320, "\"", 7414, 1);
#nullable restore
#line 220 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
WriteAttributeValue("", 7333, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"), 7333, 81, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(@"  prop=""Remark"">

<el-input v-model=""formData.Remark""  id=""id_Remark"" type=""textarea"" :rows=""5""  class=""zm-form-input-control""/>

</el-form-item>

    </el-form>
    
    </div>

 <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">

");
#nullable restore
#line 231 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
          
                if(edtype!="detail"){
                    

#line default
#line hidden
#nullable disable
                WriteLiteral(@"                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                               保存
                            </el-button>
");
#nullable restore
#line 235 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
                   }else{
                    

#line default
#line hidden
#nullable disable
                WriteLiteral(@"                <el-button type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                    保存私有
                </el-button>
");
#nullable restore
#line 238 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetThemeEdit.cshtml"
                   }

#line default
#line hidden
#nullable disable
                WriteLiteral(@"
           

                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>
            <el-button type=""success"" v-if=""(!formData.IsSystem)&&formData.FromSystem"" class=""btn  do-save"" v-on:click=""doNewest"">
                更新
            </el-button>

    </el-button-group>
  </el-col>
</el-row>
");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; } = default!;
        #nullable restore
        #line default
        #line hidden
        #nullable disable
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", (object) "../Shared/ScriptEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", (object) "../Shared/PackageCommonScript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_2 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", (object) "../Shared/PackageCommon", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
    }
}
#pragma warning restore 1591
