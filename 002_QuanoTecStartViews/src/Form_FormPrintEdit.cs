/*
 * Renders the add, update and detail form for one SysSetFormPrintPage record. ExecuteAsync reads
 * edtype, id and pid from ViewData and embeds them in a Vue data object in the Scripts section. It
 * then writes an Element form bound to formData, with a print-page select, condition, row number
 * and remark fields. On mount, the script loads the record through zmutil.fillData unless edtype
 * is add. doSave validates, stamps SNO and FormSNO into formData and posts through zmutil.doSave,
 * then reloads the page or returns to FormPrint.aspx carrying pid.
 */
using System.Text;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
namespace QuanoTec.StartViews
{
    public class Form_FormPrintEdit : RazorViewBase<dynamic>
    {
        public override async Task ExecuteAsync()
        {
        string edtype = ViewData["edtype"] as string;
        string id = ViewData["id"] as string;
        string pid = ViewData["pid"] as string;

        // edtype is passed to the title helper as read, so a null edtype reaches it as null, while
        // the script below substitutes add.
        ViewData["Title"]  = Html.MakeTitleByEditType(edtype, "表单打印");
        ViewData["MenuKey"] = "Form";
            Layout = "../Shared/_Manage.cshtml";

// CultureTag picks the language both for the field labels and for the remark validation message.
string CultureTag = ViewData["CultureTag"] as string;
            WriteLiteral("\r\n");

            DefineSection("Scripts", async () => {
            WriteLiteral(@"

			
		    


		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">

ManageVue({
  data() {
    return {
			
			 edtype:""");
// A null or empty edtype is written as add, so mounted skips fillData and only calls setCtrStatus.
// Any other value, such as update or detail, makes the page load billId.
Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(edtype)?("add"):(edtype))));
WriteLiteral(@""",
         billId:""");
// billId is copied into formData.SNO on save; for an add it is the empty string, sent together
// with edtype add.
Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(id)?(""):(id))));
WriteLiteral(@""",
         preId:""id_"",
		 formData:{},

formRules:{
					RNO:[{ trigger: 'blur', validator:zmutil.intValidator}],
					Remark:[{ trigger: 'blur', max:250, message:'");
// The rule rejects a remark longer than 250 characters when the field loses focus; its message
// begins with the localized Remark label.
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"));
WriteLiteral(@" 长度不能大于250' }]},
 pid :""");
// pid becomes formData.FormSNO on save and the pid query value on cancel. fillData overwrites it
// with the stored FormSNO, so update and detail return to the right list even when no pid was
// passed.
Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(pid)?(""):(pid))));
WriteLiteral(@""",

         typeKey:""SysSetFormPrintPage""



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


						
			
            location.href=""FormPrint.aspx""+'?pid='+that.pid;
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
                 ");
// After a successful save, an add returns to the list through doCancel, while an update reloads
// the page to show the stored values.
WriteLiteral(@"   {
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
            });
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
                // Save is hidden for detail only; any other edtype, including null, shows it. The
                // lower button row repeats the same check.
                if (edtype != "detail")
                {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
                }
                WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n<el-form-item class=\"form-group\"      label=\"打印\"  prop=\"PrintPageSNO\">\r\n\r\n");
                // The options come from PlAllPrintList cast to string[,]. A value of another type
                // throws InvalidCastException here, while a missing entry casts through as null to
                // ElSelect.
                Write(Html.ElSelect("id_PrintPageSNO", (string[,])ViewData["PlAllPrintList"],"formData.PrintPageSNO"));
                WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
                // The prop names written after these labels must match the formRules keys (RNO,
                // Remark) for their validation rules to apply.
                BeginWriteAttribute("label", "      label=\"", 3511, "\"", 3608, 1);
                WriteAttributeValue("", 3524, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Condition"), 3524, 84, false);
                EndWriteAttribute();
                WriteLiteral("  prop=\"ConditionFormula\">\r\n\r\n<el-input v-model=\"formData.ConditionFormula\"  id=\"id_ConditionFormula\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
                BeginWriteAttribute("label", "      label=\"", 3808, "\"", 3899, 1);
                WriteAttributeValue("", 3821, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_RNO"), 3821, 78, false);
                EndWriteAttribute();
                WriteLiteral("  prop=\"RNO\">\r\n\r\n<el-input v-model=\"formData.RNO\"  id=\"id_RNO\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
                BeginWriteAttribute("label", "      label=\"", 4060, "\"", 4154, 1);
                WriteAttributeValue("", 4073, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"), 4073, 81, false);
                EndWriteAttribute();
                WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
                if (edtype != "detail")
                {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
                }
                WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }
    }
}
