/*
 * Renders the add, update and detail form for a single pick-list constant. The edit type, record
 * id, parent id and culture tag come from ViewData and are JavaScript-encoded into the Vue data of
 * the Scripts section. On mount, the client either loads the record by id through zmutil.fillData
 * or seeds default values. doSave validates against formRules, sets SNO and PickListSNO, and posts
 * through zmutil.doSave. The HTML declares an Element UI form; its ref, its rules binding and each
 * item's prop must match the names the script uses. The save buttons are left out in detail mode.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Html;
using System.Text.Encodings.Web;

namespace QuanoTec.StartViews{
public class PickList_PickListDataEdit : RazorViewBase<System.Object> {
    public override async Task ExecuteAsync() {
      string edtype=ViewData["edtype"] as string;
      string id=ViewData["id"] as string;
      string pid=ViewData["pid"] as string;
      // The page title depends on the edit type, so add, update and detail pages can be titled
      // differently.
      ViewData["Title"] = Html.MakeTitleByEditType(edtype,"字典数据");
      ViewData["MenuKey"] = "PickList";
      Layout = "../Shared/_Manage.cshtml";
      String CultureTag = ViewData["CultureTag"] as string;
      WriteLiteral("\r\n");

                DefineSection("Scripts", async () => {

                    WriteLiteral(@"


			
		    


		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">

ManageVue({
  data() {
    return {
			
			 edtype:");
                    WriteLiteral(@"""");
                    // An empty or missing edtype becomes "add" on the client. The server-side
                    // checks compare the raw value, and null is not "detail", so the save buttons
                    // still appear in that case.
                    WriteLiteral(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(edtype) ? "add" : edtype));
                    WriteLiteral(@""",
         billId:");
                    WriteLiteral(@"""");
                    // The id is empty when adding, so the SNO that doSave sends for a new record
                    // is "".
                    WriteLiteral(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(id) ? "" : id));
                    WriteLiteral(@""",
         preId:""id_"",
		 formData:{},

formRules:{
					Name:[{ required: true, trigger: 'blur', message:'");
                    // Each rule message joins a localized field label with a fixed suffix. Name is
                    // the only required field, and the max rules limit length on blur, for example
                    // 50 for Name and Value.
                    Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Display_Text"));
                    WriteLiteral(@" 不能为空' },
{ trigger: 'blur', max:50, message:'");
                    Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Display_Text"));
                    WriteLiteral(@" 长度不能大于50' }],
					Value:[{ trigger: 'blur', max:50, message:'");
                    Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Value"));
                    WriteLiteral(@" 长度不能大于50' }],
					Color:[{ trigger: 'blur', max:5, message:'");
                    Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Color"));
                    WriteLiteral(@" 长度不能大于5' }],
					Remark:[{ trigger: 'blur', max:250, message:'");
                    Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"));
                    WriteLiteral(@" 长度不能大于250' }],
					RNO:[{ trigger: 'blur', validator:zmutil.intValidator}]},
 pid :");
                    WriteLiteral(@"""");
                    // This pid can be replaced by the loaded record's PickListSNO in fillData, so
                    // Cancel after an update returns to that record's parent list.
                    WriteLiteral(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(pid) ? "" : pid));
                    // Any edit type other than add loads the existing record. Add seeds defaults
                    // such as Value "0", Acv true and RNO 1, plus an empty PickListSNO that doSave
                    // overwrites with pid. isTempHideField always returns false, so the form items
                    // gated on it are not rendered.
                    WriteLiteral(@""",

         typeKey:""SysPickListConst""



    }

  },


						mounted(){
							

		var that=this;
			
			

			
            if(that.edtype!=""add""){
                that.fillData(that.billId);
            }
			else{
                that.formData={
		""Name"": """",
		""PickListSNO"": """",
		""Value"": ""0"",
		""Color"": """",
		""IconSNO"": """",
		""TextColumnSNO"": """",
		""Acv"": true,
		""RNO"": 1
	};
				that.setCtrStatus();
			}


			

			




						}
						,
					

	   computed: {
       isTempHideField:function() {
        var that=this;
        return false;
      }
    }, 

		methods: {
    

			 doCancel:function(){
				var that=this;


						
			
            location.href=""PickListData.aspx""+'?pid='+that.pid;
        }
,
         doSave:function(){
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {
          this.loading = true;
            var data=that.formData;
                data[""SNO""]=that.bill");
                    // This literal completes that.billId from the previous one. After a successful
                    // save, a non-add edit reloads the page and an add goes back to the list
                    // through doCancel. Invalid input is reported through
                    // zmutil.validatorShowError.
                    WriteLiteral(@"Id;

data[""PickListSNO""]=that.pid;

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


if(obj[""PickListSNO""]){
					that.pid=obj[""PickListSNO""];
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

// The save button is left out only when edtype is exactly "detail"; doCancel is always offered.
if(edtype!="detail"){          WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
}

// The form's ref "formData" is what doSave reaches through this.$refs.formData, and :rules binds
// formRules, so each prop below must match a formRules key to be validated.
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n<el-form-item class=\"form-group\"");
BeginWriteAttribute("label", "      label=\"", 4201, "\"", 4301, 1);
WriteAttributeValue("", 4214, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Display_Text"), 4214, 87, false);
EndWriteAttribute();
WriteLiteral("  prop=\"Name\">\r\n\r\n<el-input v-model=\"formData.Name\"  id=\"id_Name\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
BeginWriteAttribute("label", "      label=\"", 4465, "\"", 4558, 1);
WriteAttributeValue("", 4478, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Value"), 4478, 80, false);
EndWriteAttribute();
// The Color and IconSNO items are gated on isTempHideField, so with it returning false they never
// show, although their fields stay in formData.
WriteLiteral("  prop=\"Value\">\r\n\r\n<el-input v-model=\"formData.Value\"  id=\"id_Value\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"   v-if=\"isTempHideField\"");
BeginWriteAttribute("label", "   label=\"", 4750, "\"", 4840, 1);
WriteAttributeValue("", 4760, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Color"), 4760, 80, false);
EndWriteAttribute();
WriteLiteral("  prop=\"Color\">\r\n\r\n<el-input v-model=\"formData.Color\"  id=\"id_Color\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"    v-if=\"isTempHideField\"");
BeginWriteAttribute("label", "    label=\"", 5033, "\"", 5127, 1);
WriteAttributeValue("", 5044, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Icon_Url"), 5044, 83, false);
EndWriteAttribute();
WriteLiteral("  prop=\"IconSNO\">\r\n\r\n<el-input v-model=\"formData.IconSNO\"  id=\"id_IconSNO\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
BeginWriteAttribute("label", "      label=\"", 5300, "\"", 5391, 1);
WriteAttributeValue("", 5313, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_ACV"), 5313, 78, false);
EndWriteAttribute();
WriteLiteral("  prop=\"Acv\">\r\n\r\n");
// The Acv select is bound to formData.Acv, with options from PickListUtil.Sys_Bool.
Write(Html.ElNumSelect("id_Acv", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.Acv", null, null, ""));
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
BeginWriteAttribute("label", "      label=\"", 5533, "\"", 5627, 1);
WriteAttributeValue("", 5546, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"), 5546, 81, false);
EndWriteAttribute();
WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\"  type=\"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
BeginWriteAttribute("label", "      label=\"", 5813, "\"", 5904, 1);
WriteAttributeValue("", 5826, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_RNO"), 5826, 78, false);
EndWriteAttribute();
WriteLiteral("  prop=\"RNO\">\r\n\r\n<el-input v-model=\"formData.RNO\"  id=\"id_RNO\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");

// The bottom button row repeats the top one under the same detail-mode condition.
if(edtype!="detail"){          WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
}

WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
    }
}
}
