/*
 * Renders a management page that takes a form id (fid) and either picks an existing free
 * controller or defines a new one, then moves on to the next step. ExecuteAsync reads the edit
 * type, ids, names and defaults from ViewData. It injects them into a Vue app as JavaScript string
 * literals and renders an Element UI form bound to that app's formData. Toggling IsCreate switches
 * between a controller picker and the new-controller fields. On save, the form is validated and
 * the choices are passed to FormToFree.aspx as query parameters.
 */
using QuanoTec.Util;
using QuanoTec.Sys.Resources;
using System.Text.Encodings.Web;
namespace QuanoTec.StartViews
{
    public class FreeController_FormToFreeController : RazorViewBase<object>
    {
        /// <summary>
        /// Turns null into an empty string before encoding, so every injected value lands as
        /// escaped text inside the double-quoted JavaScript string literals written below.
        /// </summary>
        private static string JsString(string value)
        {
            return JavaScriptEncoder.Default.Encode(value ?? "");
        }
        public async override  System.Threading.Tasks.Task ExecuteAsync()
        {
 string edtype=ViewData["edtype"] as string;

string fid = ViewData["fid"] as string;
 // The page title comes from a helper given the edit type, so add, update and detail modes can
 // show different titles for the same page.
 ViewData["Title"]=Html.MakeTitleByEditType(edtype,"表单生成自由页面");
ViewData["MenuKey"]="FreeController";
// The shared manage layout is expected to render the Scripts section defined below, which is where
// the Vue app that drives this form lives.
Layout="../Shared/_Manage.cshtml";
string CultureTag=ViewData["CultureTag"] as string;
string DefaultAppNo=ViewData["DefaultAppNo"] as string;
string DefaultCategoryNo=ViewData["DefaultCategoryNo"] as string;
string cname = ViewData["cname"] as string;
string calias = ViewData["calias"] as string;
this.WriteLiteral("\r\n");

  
	
  // Everything written inside this lambda goes into the Scripts section rather than the page body,
  // so the Vue definition is emitted where the layout places it.
  this.DefineSection("Scripts", async() => {
this.WriteLiteral(@"
		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">

ManageVue({
  data() {
    return {
                    cname: """);


                               // The value is already JavaScript-encoded, so Html.Raw keeps it
                               // from being HTML-encoded a second time inside the script block.
                               this.Write(Html.Raw(JsString(cname)));

this.WriteLiteral("\",\r\n                    calias: \"");


                               this.Write(Html.Raw(JsString(calias)));

this.WriteLiteral("\",\r\n\t\t\t edtype:\"");


                               // An empty or missing edtype becomes "add". That makes the
                               // client-side isNotAdd false, so the save button shows the
                               // next-step label instead of the save label.
                               this.Write(Html.Raw(JsString(string.IsNullOrEmpty(edtype)?"add":edtype)));

this.WriteLiteral("\",\r\n                    fid: \"");


                         // fid is carried into the client so that doCancel and doSave can put it
                         // back into their target URLs.
                         this.Write(Html.Raw(JsString(string.IsNullOrEmpty(fid) ?  "" : fid)));

this.WriteLiteral("\",\r\n           DefaultAppNo:\"");


                                    this.Write(Html.Raw(JsString(string.IsNullOrEmpty(DefaultAppNo) ?  "" : DefaultAppNo)));

this.WriteLiteral("\",\r\n             DefaultCategoryNo:\"");


                                         this.Write(Html.Raw(JsString(string.IsNullOrEmpty(DefaultCategoryNo) ?  "" : DefaultCategoryNo)));

// The rules require Name, AppNO, Category and Alias. Name is also checked by
// zmutil.keyStrValidator and capped at 50 characters, and Alias is capped at 25. All rules fire on
// blur and again when doSave calls validate.
this.WriteLiteral(@""",
         preId:""id_"",
		 formData:{},

formRules:{
					Name:[{ required: true, trigger: 'blur', message:'");


                                              this.Write(Lang.GetString(CultureTag , "_Name"));

this.WriteLiteral(@" 不能为空' },
                    { trigger: 'blur', validator:zmutil.keyStrValidator},
                    { trigger: 'blur', max:50, message:'");


                                                       this.Write(Lang.GetString(CultureTag , "_Name"));

this.WriteLiteral(@" 长度不能大于50' }],
                    AppNO:[{ required: true, trigger: 'blur', message:'角色终端不能为空' }],
                    Category:[{ required: true, trigger: 'blur', message:'业务类别不能为空' }],
					Alias:[{ required: true, trigger: 'blur', message:'别名不能为空' },{ trigger: 'blur', max:25, message:'");


                                                                                                                                        this.Write(Lang.GetString(CultureTag , "_Alias"));

// mounted seeds formData with IsCreate 0 and the passed-in name, alias, app and category defaults.
// onAliasBlur derives Name from Alias through zmutil.textToCode, but only when Name is still
// empty, so a typed code is never overwritten. doSave sends fid, the create flag, the chosen
// controller id (pid) and all new-controller fields together; doCancel goes back to the form's
// detail view.
this.WriteLiteral(@" 长度不能大于25' }],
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
                    var that = this;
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

this.WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list" +
" zm-button-list-right\">\r\n\r\n");


 // Detail mode hides the save button. A null edtype is not equal to "detail", so the button still
 // shows.
 if(edtype!="detail"){

this.WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:" +
"click=\"doSave\">\r\n                               {{saveBtnTitle}}\r\n                           " +
" </el-button>\r\n");


                 }

this.WriteLiteral("                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n   " +
"                     取消\r\n                    </el-button>\r\n                   </el-b" +
"utton-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n     " +
"         \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px" +
"\"  class=\"zm-form\">\r\n\r\n        <el-form-item class=\"form-group\" label=\"创建新的控制器\" prop=\"IsCreat" +
"e\">\r\n            ");


       // IsCreate drives the v-if blocks below. Because mounted starts it at 0, the
       // existing-controller picker shows first, and the name, alias, app and category fields
       // appear only when it is 1.
       this.Write(Html.ElNumSelect("id_IsCreate",QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.IsCreate"));

this.WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item v-if=\"formData.IsCreate==0\" " +
"class=\"form-group\" label=\"选择控制器\" prop=\"cid\">\r\n            ");


       // ViewData["PlAllControllers"] must hold a two-dimensional string array, because any other
       // non-null type makes this cast throw.
       this.Write(Html.ElSelect("id_cid", (string[,])ViewData["PlAllControllers"], "formData.cid"));

this.WriteLiteral("\r\n        </el-form-item>\r\n        <div class=\"add-controller\" v-if=\"formData" +
".IsCreate==1\">\r\n        <el-form-item class=\"form-group\" label=\"");


                                                                                     // The label combines the localized alias caption
                                                                                     // with a fixed suffix, while the input's blur and
                                                                                     // Enter key both call onAliasBlur.
                                                                                     this.Write(Lang.GetString(CultureTag , "_Alias"));

this.WriteLiteral(" (标题)\" prop=\"Alias\">\r\n\r\n                    <el-input v-model=\"formData.Alias" +
"\" id=\"id_Alias\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-" +
"width\" placeholder=\"中文标题/中文名称\" v-on:blur=\"onAliasBlur\" v-on:keydown.enter.native=\"onA" +
"liasBlur\" />\r\n\r\n                </el-form-item>\r\n<el-form-item class=\"form-group\"");

// The label attribute is assembled from the localized name caption plus a literal " (Code)"
// suffix.
BeginWriteAttribute("label", "      label=\"", 5741, "\"", 5840, 2);

            this.Write(Lang.GetString(CultureTag , "_Name"));
WriteLiteral(" (Code)");

EndWriteAttribute();

this.WriteLiteral("  prop=\"Name\">\r\n      <el-input v-model=\"formData.Name\" id=\"id_Name\" type=\"" +
"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"英" +
"文名称/代码名称\" />\r\n</el-form-item>\r\n<el-form-item class=\"form-group\"      label=\"角" +
"色终端\"  prop=\"AppNO\">\r\n");


       // Unlike the controller picker, the app and category selects take their options as a single
       // string from ViewData.
       this.Write(Html.ElSelect("id_AppNO", (string)ViewData["SysSettingKeyValueStr"], "formData.AppNO"));

this.WriteLiteral("\t\t\t\r\n</el-form-item>\r\n<el-form-item class=\"form-group\"      label=\"业务类别" +
"\"  prop=\"Category\">\r\n\r\n");


       this.Write(Html.ElSelect("id_Category", (string)ViewData["CategoryStringList"], "formData.Category"));

this.WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n        </div>\r\n    </el-form>  \r\n    </div>" +
"\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list " +
"zm-button-list-center\">\r\n\r\n");


 // The bottom button bar repeats the top bar with the same detail-mode rule, so both bars offer
 // the same actions.
 if(edtype!="detail"){

this.WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:" +
"click=\"doSave\">\r\n                                {{saveBtnTitle}}\r\n                       " +
"     </el-button>\r\n");


                 }

this.WriteLiteral("                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n   " +
"                     取消\r\n                    </el-button>\r\n    </el-button-group>\r\n " +
" </el-col>\r\n</el-row>\r\n");

        }
    }
}
