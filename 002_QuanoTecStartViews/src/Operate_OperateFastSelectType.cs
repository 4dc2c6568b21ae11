/*
 * Renders the first step of creating a button operation: a page with one template-type selector,
 * whose choices depend on the page kind and sub-form context, plus Next and Cancel buttons.
 * ExecuteAsync reads string parameters from ViewData and sets the title, menu key and layout. It
 * then registers a Scripts section holding a Vue app, and finally writes the form markup that
 * binds to that app. Server values reach the script only as encoded JavaScript string literals or
 * as inlined value/label lists. Next saves nothing; it redirects to a follow-up page chosen by the
 * template type.
 */
using System.Collections.Generic;
using System.Web;
using QuanoTec.Toolkit;
using QuanoTec.Util;
using System.Linq.Expressions;
using System.Text.Encodings.Web;
namespace QuanoTec.StartViews
{
	public class Operate_OperateFastSelectType :  QuanoTec.StartViews.RazorViewBase<object>
	{
		
		#region 生成页面
		/// <summary>
		/// The body markup binds to formData, operateTemplateOptions, doSave and doCancel, which
		/// are defined in the Scripts section, so renaming one side breaks the other.
		/// </summary>
		public async override System.Threading.Tasks.Task ExecuteAsync()
		{
		
			#region 获取参数 
			// Each parameter is read with as string, so a missing entry yields null. Each later
			// use substitutes a default before encoding: "add" for edtype, "free" for ptype, and
			// empty for the rest.
			string edtype = ViewData["edtype"] as string;
			string id = ViewData["id"] as string;
			string pid = ViewData["pid"] as string;
			string ptype = ViewData["ptype"] as string;
            // Both flags only matter when ptype is "form". An empty superSubFormSno hides
            // subFormFastSelectCreate, and isSubClientForm equal to "1" hides thisToOtherForm and
            // otherToThisForm.
            string superSubFormSno = ViewData["superSubFormSno"] as string;
                        string isSubClientForm =ViewData["isSubClientForm"] as string;
			#endregion

			#region 设置标题
			ViewData["Title"] =Html.MakeTitleByEditType(edtype,"按钮操作");
			#endregion
			#region 设置菜单key
			ViewData["MenuKey"]="Operate";
			#endregion
		
		
			#region 设置主模板
			Layout="../Shared/_Manage.cshtml";
			#endregion

			object CultureTag=ViewData["CultureTag"];

			WriteLiteral("\r\n");

			#region 生成脚本
			// ptype is declared as a script-level variable because the OperatePageTypes filter and
			// the operateTemplateOptions computed property both read that global rather than the
			// Vue data copy.
			DefineSection("Scripts",async()=>{
			

			WriteLiteral("\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\nvar ptype = \"");
			// JavaScriptEncoder escapes the value for use inside the double-quoted literal, and
			// Html.Raw prevents a second HTML encoding.
			Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(ptype)?"free":ptype)));
			WriteLiteral("\";\r\nvar OperatePageTypes = ");
			// The inlined list must be a JavaScript array of objects with value and label. The
			// filter keeps only the entry matching ptype: FreePage for free, Report for report,
			// List for form; any other ptype leaves the list empty.
			Write(Html.Raw(Html.GetDataValueLabelList(PickListUtil.OperatePageType)));
			WriteLiteral(@";

var OperatePageTypeList = [];
OperatePageTypes.forEach(function(item, index) { 
    if (item.value == ""FreePage"") {
        if (ptype == ""free"") {
            OperatePageTypeList.push(item);
        }
    }
    else if (item.value == ""Report"") {
        if (ptype == ""report"") {
            OperatePageTypeList.push(item);
        }
    }
            else if (item.value == ""List"") {
                if (ptype == ""form"") {
                    OperatePageTypeList.push(item);
                }
            }

});
ManageVue({
  data() {
    return {
			OperatePageTypeList:OperatePageTypeList,
			 edtype:""");
			// The "add" default makes mounted build a blank formData instead of loading billId
			// through fillData.
			Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(edtype)?"add":edtype)));
			WriteLiteral(@""",
           operateTemplateTypes: ");
			Write(Html.Raw(Html.GetDataValueLabelList(PickListUtil.Sys_Operate_TemplateType)));
			WriteLiteral(@",
         billId:""");
			Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(id)?"":id)));
			WriteLiteral(@""",
         superSubFormSno: """);
			Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(superSubFormSno) ? "" : superSubFormSno)));
			WriteLiteral(@""",
                    isSubClientForm: """);
			Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(isSubClientForm) ? "" : isSubClientForm)));
			WriteLiteral(@""",
         preId:""id_"",
		 formData:{},
formRules:{
                },
 pid :""");
			// pid is copied into ParentSNO for new records. fillData overwrites it with the loaded
			// record's ParentSNO when that is set, so doCancel's return URL uses the record's
			// parent.
			Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(pid)?"":pid)));
			// For new records, mounted maps ptype to the defaults: "report" gives OperatePageType
			// and TargetType "Report", and any ptype other than free or report gives "List" and
			// "Form". TemplateType starts as changeColStatus, the one option every ptype keeps.
			// For example, ptype "form" with an empty superSubFormSno and isSubClientForm "1"
			// drops three types from operateTemplateOptions, while a non-form ptype keeps only
			// changeColStatus.
			WriteLiteral(@""",
 ptype :ptype,
         typeKey:""SysOperate""

    }

  },

						mounted(){
							
		var that=this;
		
            if(that.edtype!=""add""){
                that.fillData(that.billId);
            }
			else{


                that.formData= {
		""Name"": """",
		""ParentSNO"":that.pid,
		""DisplayName"": """",
		""Acv"": true,
		""OperatePageType"":that.ptype==""free""?""FreePage"":(that.ptype==""report""?""Report"":""List""),
                        ""TemplateType"": ""changeColStatus"",
		""TableSno"":that.addTableSno,
		""ColumnSno"": """",
		""BeforeChangeStatus"": ""0"",
		""AfterChangeStatus"": ""1"",
		""ReverseName"": """",
		""ReverseDisplayName"": """",
        ""SupportFun"":that.addSupportFun,
                        ""TargetType"": that.ptype == ""free"" ? ""FreePage"" : (that.ptype == ""report"" ? ""Report"" : ""Form""),
                        ""ReverseType"":0,
                        ""InPageType"":0,
                        ""Constroller"":'',
		""RNO"": 1,
		""Remark"": """"
	};
				that.setCtrStatus();
			}




			



						}
						,

            computed: {
                operateTemplateOptions: function () {
                    var that = this;
                    var operateTemplateTypes = that.operateTemplateTypes;
                    var newList = [];
                    for (var item of operateTemplateTypes) {
                        var key = item.value;
                        if (ptype == ""form"") {
                            if (!that.superSubFormSno) {
                                if (key == ""subFormFastSelectCreate"") {
                                    continue;
                                }
                            }
                            if (that.isSubClientForm == ""1"") {
                                //子表单没有这两个选项
                                if (key == ""thisToOtherForm"" || key == ""otherToThisForm"") {
                                    continue;
                                }
                            }
                        }
                        else {
                            if (key != ""changeColStatus"") {
                                continue;
                            }
                        }
                        newList.push(item);
                    }
                    return newList;
                },
                isChangeColStatus: function () {
                    var that = this;
                    return that.formData.TemplateType == ""changeColStatus"";
                }
            },


            methods: {

			 doCancel:function(){
				var that=this;		
               location.href=""Operate.aspx""+'?pid='+that.pid+""&ptype=""+that.ptype;
            }
        ,
         doSave:function(){
			var that=this;
            var data = that.formData;
             if (data.TemplateType == ""changeColStatus"") {
                        location.href = ""OperateFastCreate.aspx?ptype="" + that.ptype + ""&edtype=add&pid="" + that.pid + ""&ttype="" + data.TemplateType;
             }
             else if (data.TemplateType == ""otherToThisForm"" || data.TemplateType == ""thisToOtherForm"" || data.TemplateType == ""subFormFastSelectCreate"") {
                        location.href = ""OperateFormToFormCreate.aspx?ptype="" + that.ptype + ""&edtype=add&pid="" + that.pid + ""&ttype="" + data.TemplateType + ""&sform="" + that.superSubFormSno;
             }
             else {
                      alert(""不支持的模板类型："" + data.TemplateType);
             }
        }
,
		 setCtrStatus:function() {
				 var that = this;
                 if(that.formData.TableSno)
                 {
                 }

		}
,
         fillData:function(billId) {
			var that=this;
            zmutil.fillData(that.typeKey,billId, function (obj) {
				that.formData=obj;


if(obj[""ParentSNO""]){
					that.pid=obj[""ParentSNO""];
				}

				that.setCtrStatus();
            });
        }

  }
});

    </script>
");
			});
			#endregion
		
			#region 生成页面主体	
			
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n");
// Next is omitted in detail mode. doSave only redirects: changeColStatus goes to
// OperateFastCreate.aspx, and the three form-to-form types go to OperateFormToFormCreate.aspx with
// sform set to superSubFormSno. Any other type shows an alert.
if (edtype!="detail"){
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               下一步\r\n                            </el-button>\r\n");
}
// The select lists operateTemplateOptions, so the ptype and sub-form filtering decides what can be
// chosen. Cancel returns to Operate.aspx with the same pid and ptype.
WriteLiteral("                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">             \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n        <el-form-item class=\"form-group\" label=\"模板类型\" prop=\"TemplateType\">\r\n            <el-select v-model=\"formData.TemplateType\" id=\'id_TemplateType\' class=\'zm-form-select-control\'>\r\n                <el-option v-for=\"item in operateTemplateOptions\"\r\n                           :key=\"item.value\"\r\n                           :label=\"item.label\"\r\n                           :value=\"item.value\">\r\n                </el-option>\r\n            </el-select>\r\n        </el-form-item>\r\n    </el-form>  \r\n    </div>\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
// The second button group, centered below the form, repeats the same detail-mode rule.
if (edtype!="detail"){
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                                下一步\r\n                            </el-button>\r\n");
}
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
			#endregion
		}
		#endregion
	}
}
