/*
 * Collects the controller that a form, identified by fid, should be turned into. The user either
 * picks an existing controller or enters a new one's alias, code name, app number and category.
 * ExecuteAsync reads the edit mode, ids, culture and defaults from ViewData and sets the title and
 * layout. It then registers a Scripts section whose Vue data is seeded from those values, and
 * writes the el-form markup that binds to that setup's formData and formRules. Saving only
 * validates and navigates: every choice travels to the next page in the query string that doSave
 * builds.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    #line 15 ".\\Views\\FreeController\\FormToFreeController.cshtml"
using QuanoTec.Util;
using QuanoTec.WebStart.Helpers;
using QuanoTec.Sys.Resources;

#line default
#line hidden
#nullable restore
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FreeController/FormToFreeController.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FreeController_FormToFreeController : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        #pragma warning disable 1998
        /// <summary>
        /// Output order is the order of the writes below. The Scripts section is only registered
        /// here with DefineSection; the layout renders it.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            #line (5,1)-(10,4) ".\Views\FreeController\FormToFreeController.cshtml"
// Both values are read with "as string", so a missing key or a non-string value gives null. Null
// and empty are treated alike later: for example, a null edtype is written into the script as
// "add".
string edtype = ViewData["edtype"] as string;
string fid = ViewData["fid"] as string;

#line default
#line hidden
#nullable disable
            // The title helper receives the edit mode together with a fixed base title.
            ViewData["Title"] = HtmlHelperExt.MakeTitleByEditType(Html, edtype, "表单生成自由页面");
            ViewData["MenuKey"] = "FreeController";
            #line (12,1)-(22,4) ".\Views\FreeController\FormToFreeController.cshtml"


// The layout path is resolved relative to this view's folder.
Layout = "../Shared/_Manage.cshtml";

// Each of these is null when absent. CultureTag feeds every Lang.GetString lookup for labels and
// validation messages; the other four only seed the script's data.
string CultureTag = ViewData["CultureTag"] as string;
string DefaultAppNo = ViewData["DefaultAppNo"] as string;
string DefaultCategoryNo = ViewData["DefaultCategoryNo"] as string;
string cname = ViewData["cname"] as string;
string calias = ViewData["calias"] as string;


#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
            // The C# values below are spliced between literal chunks into JavaScript string
            // literals, so each Write must stay inside its surrounding quotes.
            DefineSection("Scripts", async() => {
                WriteLiteral(@"
		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">

ManageVue({
  data() {
    return {
                    cname: """);
                #nullable restore
#line (59,28)-(59,33) ".\Views\FreeController\FormToFreeController.cshtml"
                     Write(cname);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n                    calias: \"");
                #nullable restore
#line (60,30)-(60,36) ".\Views\FreeController\FormToFreeController.cshtml"
                       Write(calias);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n\t\t\t edtype:\"");
                #nullable restore
#line (61,17)-(61,59) ".\Views\FreeController\FormToFreeController.cshtml"
// An empty or null edtype becomes "add". With that value isNotAdd is false, so saveBtnTitle shows
// the next-step text instead of the save text.
Write(string.IsNullOrEmpty(edtype)?"add":edtype);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n                    fid: \"");
                #nullable restore
#line (62,26)-(62,63) ".\Views\FreeController\FormToFreeController.cshtml"
                     // fid is later concatenated into both the cancel URL and the save URL. An
                     // empty value yields an empty id or fid parameter, for example
                     // "fid=&create=0".
                     Write(string.IsNullOrEmpty(fid)?"":fid);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n           DefaultAppNo:\"");
                #nullable restore
#line (63,26)-(63,77) ".\Views\FreeController\FormToFreeController.cshtml"
                    // DefaultAppNo and DefaultCategoryNo become the initial AppNO and Category in
                    // mounted, so they preselect those two pickers.
                    Write(string.IsNullOrEmpty(DefaultAppNo)?"":DefaultAppNo);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n             DefaultCategoryNo:\"");
                #nullable restore
#line (64,34)-(64,91) ".\Views\FreeController\FormToFreeController.cshtml"
                            Write(string.IsNullOrEmpty(DefaultCategoryNo)?"":DefaultCategoryNo);

#line default
#line hidden
#nullable disable
                // Rule keys must match the prop names of the form items: Name, AppNO, Category and
                // Alias. preId "id_" matches the prefix of the element ids in the markup. The
                // localized field label is written in front of each fixed message suffix.
                WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required:" +
                " true, trigger: \'blur\', message:\'");
                #nullable restore
#line (69,61)-(69,102) ".\Views\FreeController\FormToFreeController.cshtml"
                                               Write(Lang.GetString(CultureTag,"_Name"));

#line default
#line hidden
#nullable disable
                // Name rules run in order: required, then zmutil.keyStrValidator, then a
                // 50-character cap.
                WriteLiteral(@" 不能为空' },
                    { trigger: 'blur', validator:zmutil.keyStrValidator},
                    { trigger: 'blur', max:50, message:'");
                #nullable restore
#line (71,56)-(71,97) ".\Views\FreeController\FormToFreeController.cshtml"
                                                   Write(Lang.GetString(CultureTag,"_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
                    AppNO:[{ required: true, trigger: 'blur', message:'角色终端不能为空' }],
                    Category:[{ required: true, trigger: 'blur', message:'业务类别不能为空' }],
					Alias:[{ required: true, trigger: 'blur', message:'别名不能为空' },{ trigger: 'blur', max:25, message:'");
                #nullable restore
#line (74,96)-(74,138) ".\Views\FreeController\FormToFreeController.cshtml"
                                                                                                Write(Lang.GetString(CultureTag,"_Alias"));

#line default
#line hidden
#nullable disable
                // mounted builds formData once. IsCreate starts at 0, so the existing-controller
                // picker shows first, and Name and Alias start from cname and calias. saveBtnTitle
                // depends on isNotAdd, which depends only on edtype.
                WriteLiteral(@" 长度不能大于25' }],
					},
         typeKey:""SysFreeController""
    }

  },computed: {

       isNotAdd() {
        var that=this;
        return that.edtype!=""add"";
      }  ,saveBtnTitle:function(){
           var that=this;
           if(that.isNotAdd){
               return ""保存"";
           }
           else{
               return ""下一步"";
           }
      }
  }
      ,

mounted(){
							
		var that=this;
                this.formData ={
                     IsCreate:0,
                    ""cid"": """",
                    ""Name"": that.cname,
                    ""Alias"": that.calias,
                    ""AppNO"": that.DefaultAppNo,
                    ""AppNO_Name"": """",
                    ""Acv"": true,
                    ""Remark"": """",
                    ""Category"": that.DefaultCategoryNo,
                    ""CategoryName"": """",
                    ""CategoryAlias"": """",
                    };
							},
		methods: {
                onAliasBlur: function (e) {
                    ");
                // onAliasBlur fills Name from Alias only when Alias is set and Name is empty, so a
                // typed code name is never overwritten. doSave validates through the el-form ref
                // "formData". When valid, it navigates with the create flag, controller id, names,
                // app number and category in the query, e.g. IsCreate 0 with cid 12 gives
                // "...&create=0&pid=12&cname=...". When invalid, it passes the failed rules to
                // zmutil.validatorShowError and stays.
                WriteLiteral(@"var that = this;
                    if (that.formData.Alias && (!that.formData.Name)) {
                        zmutil.textToCode(that.formData.Alias, {}, function (retObj) {
                            that.formData.Name = retObj.Name;
                        });
                    }
                },
                doCancel: function (e) {
                    var that = this;
                    location.href = ""FormEdit.aspx?edtype=detail&id=""+that.fid
                },
         doSave:function(){
							var that=this;
				  this.$refs.formData.validate(function(valid,errorRules){
				  if (valid) {
                                var data=that.formData;
                            location.href = ""FormToFree.aspx?edtype=add&fid="" + that.fid + ""&create="" + data.IsCreate
                                + ""&pid="" + data.cid + ""&cname="" + data.Name + ""&calias="" + data.Alias
                                + ""&appno="" + data.AppNO + ""&categoryno="" + data.Category;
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
            // Top button bar; the same save and cancel pair is repeated below the form.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
            #nullable restore
#line (155,1)-(155,26) ".\Views\FreeController\FormToFreeController.cshtml"
  // This compares the raw edtype, so null or empty (shown as "add" in the script) still shows the
  // save button. Only exactly "detail" hides it; cancel is always written.
  if (edtype != "detail") { 

#line default
#line hidden
#nullable disable
            WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               {{saveBtnTitle}}\r\n                            </el-button>\r\n");
            #nullable restore
#line (159,29)-(159,31) ".\Views\FreeController\FormToFreeController.cshtml"
}

#line default
#line hidden
#nullable disable
            // Under this item, v-if on formData.IsCreate switches two branches: 0 shows the
            // existing-controller select, and 1 shows the fields for a new controller.
            WriteLiteral("                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n        <el-form-item class=\"form-group\" label=\"创建新的控制器\" prop=\"IsCreate\">\r\n            ");
            #nullable restore
#line (169,13)-(169,135) ".\Views\FreeController\FormToFreeController.cshtml"
       // Uses the shared yes/no pick list. The first argument follows the "id_" prefix, and the
       // third is the formData path that matches the item's prop.
       Write(Html.ElNumSelect("id_IsCreate", PickListUtil.Sys_YesNo,"formData.IsCreate"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item v-if=\"formData.IsCreate==0\" class=\"form-group\" label=\"选择控制器\" prop=\"cid\">\r\n            ");
            #nullable restore
#line (172,13)-(172,161) ".\Views\FreeController\FormToFreeController.cshtml"
       // The controller list must be a two-dimensional string array; a non-null value of any other
       // type makes the cast throw and stops rendering.
       Write(Html.ElSelect("id_cid",(string[,])ViewData["PlAllControllers"],"formData.cid"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n        </el-form-item>\r\n        <div class=\"add-controller\" v-if=\"formData.IsCreate==1\">\r\n        <el-form-item class=\"form-group\"");
            // The label attribute is built from two values: the localized alias label, then a
            // space and a fixed bracketed suffix.
            BeginWriteAttribute("label", " label=\"", 5331, "\"", 5424, 2);
            WriteAttributeValue("", 5339, 
#nullable restore
#line (174,47)-(174,88) ".\Views\FreeController\FormToFreeController.cshtml"
Lang.GetString(CultureTag,"_Alias"), 5339, 80, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue(" ", 5419, "(标题)", 5420, 5, true);
            EndWriteAttribute();
            // The alias input calls onAliasBlur both on blur and on Enter, so Name can be derived
            // either way.
            WriteLiteral(" prop=\"Alias\">\r\n\r\n                    <el-input v-model=\"formData.Alias\" id=\"id_Alias\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"中文标题/中文名称\" v-on:blur=\"onAliasBlur\" v-on:keydown.enter.native=\"onAliasBlur\" />\r\n\r\n                </el-form-item>\r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 5741, "\"", 5840, 2);
            // Same two-part label as above, here for the code name with a fixed "(Code)" suffix.
            WriteAttributeValue("", 5754, 
#nullable restore
#line (178,48)-(178,88) ".\Views\FreeController\FormToFreeController.cshtml"
Lang.GetString(CultureTag,"_Name"), 5754, 79, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue(" ", 5833, "(Code)", 5834, 7, true);
            EndWriteAttribute();
            WriteLiteral("  prop=\"Name\">\r\n      <el-input v-model=\"formData.Name\" id=\"id_Name\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"英文名称/代码名称\" />\r\n</el-form-item>\r\n<el-form-item class=\"form-group\"      label=\"角色终端\"  prop=\"AppNO\">\r\n");
            #nullable restore
#line (181,13)-(181,127) ".\Views\FreeController\FormToFreeController.cshtml"
       // App number options come as a string from ViewData; a non-null value of another type makes
       // the cast throw.
       Write(Html.ElSelect("id_AppNO",(string)ViewData["SysSettingKeyValueStr"],"formData.AppNO"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\t\t\t\r\n</el-form-item>\r\n<el-form-item class=\"form-group\"      label=\"业务类别\"  prop=\"Category\">\r\n\r\n");
            #nullable restore
#line (184,13)-(184,139) ".\Views\FreeController\FormToFreeController.cshtml"
       // Category options follow the same rule: a string or null, otherwise the cast throws.
       Write(Html.ElSelect("id_Category",(string)ViewData["CategoryStringList"],"formData.Category"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n        </div>\r\n    </el-form>  \r\n    </div>\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
            #nullable restore
#line (195,1)-(195,26) ".\Views\FreeController\FormToFreeController.cshtml"
  // Same visibility rule as the top bar: only edtype "detail" hides save.
  if (edtype != "detail") { 

#line default
#line hidden
#nullable disable
            WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                                {{saveBtnTitle}}\r\n                            </el-button>\r\n");
            #nullable restore
#line (199,29)-(199,31) ".\Views\FreeController\FormToFreeController.cshtml"
}

#line default
#line hidden
#nullable disable
            WriteLiteral("                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The framework sets these properties before ExecuteAsync runs. This page uses Html, for
        /// the title helper and the El pickers.
        /// </summary>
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
    }
}
#pragma warning restore 1591
