/*
 * Renders the add, view or update form for one nested-report entry of a parent report. edtype, id
 * and pid from ViewData drive the title and are written into the Vue data of the Scripts section.
 * On mount, a non-add mode loads the record with zmutil.fillData. doSave validates the form, sets
 * SNO and RptSNO from billId and pid, and posts through zmutil.doSave. The form offers a select of
 * reports from PlAllReports, a URL extend formula input and a row-number input, with Save buttons
 * omitted in detail mode.
 */
using System.Threading.Tasks;
using System.Web;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Toolkit;

namespace QuanoTec.StartViews
{
    public class Report_ReportNestedEdit : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {
string edtype =ViewData["edtype"] as string;
string id=ViewData["id"] as string;
string pid =ViewData["pid"] as string;
            ViewData["Title"]=Html.MakeTitleByEditType(edtype,"嵌套报表");
           ViewData["MenuKey"]="Report";
           Layout="../Shared/_Manage.cshtml";
string cultureTag =ViewData["CultureTag"] as string;
WriteLiteral("\r\n");
            DefineSection("Scripts", async () =>{
                WriteLiteral(@"

			
		    

		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">

ManageVue({
  data() {
    return {
			

			 edtype:""" );
                // Empty edtype defaults to add on the client only; the server tests below still
                // see the raw value and show Save for it.
                WriteLiteral(HttpUtility.JavaScriptStringEncode(string.IsNullOrEmpty(edtype)?"add":edtype));
                WriteLiteral("\",\r\n         billId:\"" );
                // billId is empty in add mode, so the SNO sent on save is empty too.
                WriteLiteral(HttpUtility.JavaScriptStringEncode(string.IsNullOrEmpty(id)?"":id));
                // Only RNO has a rule, an integer check on blur; the report select and the formula
                // input are not validated here.
                WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tRNO:[{ t" +
                        "rigger: \'blur\', validator:zmutil.intValidator}]},\r\n pid :\"");
                WriteLiteral(HttpUtility.JavaScriptStringEncode(string.IsNullOrEmpty(pid)?"":pid));
                // When the list opens view or update, the URL carries no pid, so fillData takes
                // pid from the record's RptSNO when present. doCancel uses that pid to return to
                // ReportNested.aspx?pid=…. After a successful save, an update reloads this form
                // and an add goes back to the list. setCtrStatus is called once data is ready, or
                // immediately in add mode.
                WriteLiteral(@""",

         typeKey:""SysReportNested""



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


						
			
            location.href=""ReportNested.aspx""+'?pid='+that.pid;
        }
," +
@"
         doSave:function(){
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {
          this.loading = true;
            var data=that.formData;
                data[""SNO""]=that.billId;

data[""RptSNO""]=that.pid;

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
," +
@"
		 setCtrStatus:function() {
			var that=this;
				

		}
,
         fillData:function(billId) {
			var that=this;
            zmutil.fillData(that.typeKey,billId, function (obj) {
				that.formData=obj;


if(obj[""RptSNO""]){
					that.pid=obj[""RptSNO""];
				}

				that.setCtrStatus();
            });
        }

  }
});

    </script>
");
return;
            });
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
            // In detail mode only Cancel is written.
            if(edtype!="detail"){
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
            }
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n<el-form-item class=\"form-group\"      label=\"嵌套报表\"  prop=\"NestedRptSNO\">\r\n\r\n" );
// PlAllReports must be a string[,] or null in ViewData, since the explicit cast throws for other
// types. The chosen report goes to formData.NestedRptSNO.
Write(Html.ElSelect("id_NestedRptSNO", (string[,])ViewData["PlAllReports"], "formData.NestedRptSNO", null, null, false, ""));
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 3361, "\"", 3467, 1);
            WriteAttributeValue("", 3374, Lang.GetString(cultureTag,"_URL_Extend_Formula"), 3374, 93, false);
            EndWriteAttribute();
            // URLExtendFormula is bound as plain text; its label comes from the
            // _URL_Extend_Formula resource for cultureTag.
            WriteLiteral("  prop=\"URLExtendFormula\">\r\n\r\n<el-input v-model=\"formData.URLExtendFormula\"  id=\"id_URLExtendFormula\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 3667, "\"", 3758, 1);
            WriteAttributeValue("", 3680, Lang.GetString(cultureTag,"_RNO"), 3680, 78, false);
            EndWriteAttribute();
            WriteLiteral("  prop=\"RNO\">\r\n\r\n<el-input v-model=\"formData.RNO\"  id=\"id_RNO\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
            // The same buttons repeat below the form.
            if(edtype!="detail"){
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
            }
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }
    }
}
