/*
 * Renders a step in creating a button operation: a page where the user picks a template type and
 * is then sent on to the matching creation page. ExecuteAsync reads string values from ViewData,
 * sets the title and layout, and registers a Scripts section. That section embeds those values and
 * two pick lists into a Vue component started through ManageVue. The component fills formData from
 * a stored record or with defaults, filters the template options by page type, and its doSave
 * picks the next URL from formData.TemplateType. The markup binds one select to that field and
 * repeats the doSave and doCancel buttons above and below the form.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuanoTec.WebStart.Helpers;

#line hidden
    /// <summary>
    /// Razor page with a dynamic model; ExecuteAsync writes the whole response, and the injected
    /// helper properties at the end supply Html for the title and pick lists.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Operate/OperateFastSelectType.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Operate_OperateFastSelectType : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            
            #line 2 "Views/Operate/OperateFastSelectType.cshtml"
  
    // Each value is read with an "as string" cast, so a missing key or a non-string entry yields
    // null, and the script below swaps null or empty for a default.
    var edtype = ViewData["edtype"] as string;

    var id = ViewData["id"] as string;
    var pid = ViewData["pid"] as string;
    var ptype = ViewData["ptype"] as string;
    var superSubFormSno = ViewData["superSubFormSno"] as string;
    var isSubClientForm = ViewData["isSubClientForm"] as string;
    // The title is built from the edit type, so add, edit and detail modes can carry different
    // titles for the same page.
    ViewData["Title"] = Html.MakeTitleByEditType(edtype, "按钮操作");

    ViewData["MenuKey"] = "Operate";
    // The layout path is relative to this view's folder, and the Scripts section defined below is
    // meant for it to render.
    Layout = "../Shared/_Manage.cshtml";

    var CultureTag = ViewData["CultureTag"] as string;

            
            #line default
            #line hidden
            WriteLiteral("\r\n");
            // Values reach the script only as text written here, so the component sees strings
            // fixed when the page was rendered.
            DefineSection("Scripts", async() => {
                WriteLiteral(@"

		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">
var ptype = """);
#line 36 "Views/Operate/OperateFastSelectType.cshtml"
           // A missing ptype becomes "free", and that global ptype drives both the page-type
           // filter and the template-option filter.
           Write(string.IsNullOrEmpty(ptype) ? "free":ptype);

#line default
#line hidden
                WriteLiteral("\";\r\nvar OperatePageTypes = ");
#line 37 "Views/Operate/OperateFastSelectType.cshtml"
  // Html.Raw writes the pick list unencoded so it parses as a script array; the script reads each
  // entry's value and label fields.
  Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.OperatePageType)));

#line default
#line hidden
                // The filter keeps at most one page type matching ptype: FreePage for "free",
                // Report for "report", List for "form", and anything else is dropped. For example,
                // ptype "report" leaves only the Report entry.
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
#line 63 "Views/Operate/OperateFastSelectType.cshtml"
                 // An empty edtype becomes "add". In mounted, any other value loads the record
                 // named by billId, while "add" builds default formData. The defaults map ptype
                 // "free" to FreePage, "report" to Report and anything else to List, or to Form
                 // for TargetType, and preselect changeColStatus.
                 Write(string.IsNullOrEmpty(edtype)?"add":edtype);

#line default
#line hidden
                WriteLiteral("\",\r\n           operateTemplateTypes: ");
#line 64 "Views/Operate/OperateFastSelectType.cshtml"
                            Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.Sys_Operate_TemplateType)));

#line default
#line hidden
                WriteLiteral(",\r\n         billId:\"");
#line 65 "Views/Operate/OperateFastSelectType.cshtml"
            Write(string.IsNullOrEmpty(id)?"":id);

#line default
#line hidden
                WriteLiteral("\",\r\n         superSubFormSno: \"");
#line 66 "Views/Operate/OperateFastSelectType.cshtml"
                    Write(string.IsNullOrEmpty(superSubFormSno) ? "" : superSubFormSno);

#line default
#line hidden
                WriteLiteral("\",\r\n                    isSubClientForm: \"");
#line 67 "Views/Operate/OperateFastSelectType.cshtml"
                   Write(string.IsNullOrEmpty(isSubClientForm) ? "" : isSubClientForm);

#line default
#line hidden
                WriteLiteral(@""",
         preId:""id_"",
		 formData:{},
formRules:{
                },
 pid :""");
#line 73 "Views/Operate/OperateFastSelectType.cshtml"
     Write(string.IsNullOrEmpty(pid)?"":pid);

#line default
#line hidden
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



			

");
                // operateTemplateOptions uses the global ptype, not that.ptype. For "form" it
                // drops subFormFastSelectCreate when superSubFormSno is empty, and drops the two
                // cross-form types when isSubClientForm is "1". For any other ptype only
                // changeColStatus survives. For example, ptype "free" offers a single option.
                WriteLiteral(@"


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
                ");
                // doSave sends changeColStatus to OperateFastCreate.aspx. It sends the three
                // form-to-form types to OperateFormToFormCreate.aspx with superSubFormSno as
                // sform, and shows an alert for any other value. doCancel returns to Operate.aspx
                // carrying pid and ptype.
                WriteLiteral(@"                continue;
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
             else if (data");
                // fillData hands typeKey and billId to zmutil.fillData and replaces formData with
                // the returned object. It overwrites pid only when the record's ParentSNO is
                // truthy, so later navigation keeps the loaded parent.
                WriteLiteral(@".TemplateType == ""otherToThisForm"" || data.TemplateType == ""thisToOtherForm"" || data.TemplateType == ""subFormFastSelectCreate"") {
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
            }
            );
            // The top toolbar; its doSave and doCancel buttons call the component methods defined
            // in the Scripts section.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n");
#line 220 "Views/Operate/OperateFastSelectType.cshtml"
                        // This test uses the raw edtype, so a null edtype is not "detail" and the
                        // doSave button is shown; only detail mode hides it.
                        if (edtype != "detail") {

#line default
#line hidden
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               下一步\r\n                            </el-button>\r\n");
#line 224 "Views/Operate/OperateFastSelectType.cshtml"
                        }

#line default
#line hidden
                WriteLiteral("                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">             \r\n");
                // The form holds one select bound to formData.TemplateType, and doSave reads that
                // field to choose the next page.
                WriteLiteral("    <el-form ref=\"formData\"");
                WriteLiteral(" :model=\"formData\"");
                WriteLiteral(" :rules=\"formRules\"");
                WriteLiteral("  label-width=\"120px\"  class=\"zm-form\">\r\n        <el-form-item class=\"form-group\" label=\"模板类型\" prop=\"TemplateType\">\r\n");
                WriteLiteral("            <el-select v-model=\"formData.TemplateType\" id=\'id_TemplateType\' class=\'zm-form-select-control\'>\r\n");
                // Options come from the computed operateTemplateOptions, so they follow ptype,
                // superSubFormSno and isSubClientForm as filtered in the script.
                WriteLiteral("                <el-option v-for=\"item in operateTemplateOptions\"\r\n                           :key=\"item.value\"\r\n                           :label=\"item.label\"\r\n");
                WriteLiteral("                           :value=\"item.value\">\r\n                </el-option>\r\n            </el-select>\r\n");
                WriteLiteral("        </el-form-item>\r\n    </el-form>  \r\n    </div>\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n");
                WriteLiteral("      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
                        // The bottom toolbar repeats the top one under the same detail-mode check,
                        // so both copies show or hide together.
                        if (edtype != "detail") {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                                下一步\r\n                            </el-button>\r\n");
#line 270 "Views/Operate/OperateFastSelectType.cshtml"
                        }

#line default
#line hidden
                WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
            }
            #pragma warning restore 1998
        /// <summary>
        /// These properties are set by the Razor runtime through injection before ExecuteAsync
        /// runs, and Html is read at the start of the page.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
