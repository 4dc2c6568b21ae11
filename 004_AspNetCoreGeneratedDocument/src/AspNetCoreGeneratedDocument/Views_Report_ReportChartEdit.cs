#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line (1,20)-(1,21) 1 "/C/Projects/Core/QuanoTec.WebStart/Views/_ViewImports.cshtml"
using System

#line default
#line hidden
#nullable disable
    ;
#nullable restore
#line (2,26)-(2,27) 2 "/C/Projects/Core/QuanoTec.WebStart/Views/_ViewImports.cshtml"
using System.Collections.Generic

#line default
#line hidden
#nullable disable
    ;
#nullable restore
#line (3,26)-(3,27) 3 "/C/Projects/Core/QuanoTec.WebStart/Views/_ViewImports.cshtml"
using System.Linq

#line default
#line hidden
#nullable disable
    ;
#nullable restore
#line (4,26)-(4,27) 4 "/C/Projects/Core/QuanoTec.WebStart/Views/_ViewImports.cshtml"
using System.Threading.Tasks

#line default
#line hidden
#nullable disable
    ;
#nullable restore
#line (5,23)-(5,24) 5 "/C/Projects/Core/QuanoTec.WebStart/Views/_ViewImports.cshtml"
using QuanoTec

#line default
#line hidden
#nullable disable
    ;
#nullable restore
#line (7,23)-(7,24) 7 "/C/Projects/Core/QuanoTec.WebStart/Views/_ViewImports.cshtml"
using QuanoTec

#line default
#line hidden
#nullable disable
    ;
#nullable restore
#line (8,23)-(8,24) 8 "/C/Projects/Core/QuanoTec.WebStart/Views/_ViewImports.cshtml"
using QuanoTec

#line default
#line hidden
#nullable disable
    ;
#nullable restore
#line (9,1)-(9,27) 9 "/C/Projects/Core/QuanoTec.WebStart/Views/_ViewImports.cshtml"
using QuanoTec.WebStart.Controllers

#line default
#line hidden
#nullable disable
    ;
#nullable restore
#line (10,1)-(10,37) 10 "/C/Projects/Core/QuanoTec.WebStart/Views/_ViewImports.cshtml"


#line default
#line hidden
#nullable disable
#nullable restore
#line (11,1)-(11,35) 11 "/C/Projects/Core/QuanoTec.WebStart/Views/_ViewImports.cshtml"


#line default
#line hidden
#nullable disable
#nullable restore
#line (1,1)-(1,29) 13 "/C/Projects/Core/QuanoTec.WebStart/Views/_ViewImports.cshtml"
using QuanoTec.WebStart.Helpers

#line default
#line hidden
#nullable disable
    ;
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Report/ReportChartEdit.cshtml")]
    #nullable restore
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Report_ReportChartEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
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
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line (1,132)-(2,1) 14 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
 
    string edtype=ViewData["edtype"] as string;
    string id=ViewData["id"] as string;
    string pid=ViewData["pid"] as string;

    ViewData["Title"] = Html.MakeTitleByEditType(edtype,"图表");
    ViewData["MenuKey"] = "Report";
    this.Layout = "../Shared/_Manage.cshtml";
    string CultureTag = ViewData["CultureTag"] as string;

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
#line (50,16)-(50,50) 52 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(string.IsNullOrEmpty(edtype)?"add":edtype);

#line default
#line hidden
#nullable disable
                WriteLiteral(@""",
         billId:""");
#nullable restore
#line (51,17)-(51,43) 53 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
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
#line (57,56)-(57,81) 59 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 不能为空' },
{ trigger: 'blur', validator:zmutil.keyStrValidator},
{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (58,43)-(58,68) 60 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					ChartWidth:[{ trigger: 'blur', validator:zmutil.intValidator}],
					ChartHeight:[{ trigger: 'blur', validator:zmutil.intValidator}],
					XAxisName:[{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (62,43)-(62,99) 64 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_XAxisName"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					XAxisColor:[{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (63,44)-(63,101) 65 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_XAxisColor"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					XAxisNumberPrefix:[{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (64,58)-(64,122) 66 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_XAxisNumberPrefix"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					PYAxisName:[{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (65,43)-(65,100) 67 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_PYAxisName"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					PYAxisColor:[{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (66,44)-(66,102) 68 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_PYAxisColor"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					PYAxisNumberPrefix:[{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (67,58)-(67,123) 69 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_PYAxisNumberPrefix"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					SYAxisName:[{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (68,43)-(68,100) 70 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_SYAxisName"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					SYAxisColor:[{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (69,44)-(69,102) 71 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_SYAxisColor"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					SYAxisNumberPrefix:[{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (70,58)-(70,123) 72 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_SYAxisNumberPrefix"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					SYAxisMaxValue:[{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (71,56)-(71,117) 73 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_SYAxisMaxValue"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					ShowValues:[{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (72,43)-(72,100) 74 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_ShowValues"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					DecimalPrecision:[{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (73,52)-(73,116) 75 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_DecimalPrecision"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					Bgcolor:[{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (74,41)-(74,91) 76 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_Bgcolor"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					BgAlpha:[{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (75,41)-(75,91) 77 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_BgAlpha"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					ShowColumnShadow:[{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (76,50)-(76,108) 78 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_ShowColumnShadow"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					Divlinecolor:[{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (77,50)-(77,106) 79 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_Divlinecolor"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					DivLineAlpha:[{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (78,46)-(78,102) 80 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_DivLineAlpha"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					ShowAlternateHGridColor:[{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (79,64)-(79,129) 81 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_ShowAlternateHGridColor"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					AlternateHGridColor:[{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (80,57)-(80,120) 82 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_AlternateHGridColor"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					AlternateHGridAlpha:[{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (81,57)-(81,120) 83 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_AlternateHGridAlpha"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					IsAddToWebPart:[{ trigger: 'blur', validator:zmutil.intValidator}],
					WebPartQueryParams:[{ trigger: 'blur', max:4000, message:'");
#nullable restore
#line (83,60)-(83,124) 85 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_WebPartQueryParams"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于4000' }]},
 pid :""");
#nullable restore
#line (84,8)-(84,33) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(string.IsNullOrEmpty(pid)?"":pid);

#line default
#line hidden
#nullable disable
                WriteLiteral(@""",

         typeKey:""SysReportChart""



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


						
			
            location.href=""ReportChart.aspx""+'?pid='+that.pid;
        }
,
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
,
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
            }
            );
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
#nullable restore
#line (424,52)-(424,78) 84 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
if(edtype!="detail"){

#line default
#line hidden
#nullable disable
            WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
#nullable restore
#line (429,30)-(429,31) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
}

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 7348, "\"", 7440, 1);
#nullable restore
#line (444,19)-(444,68) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 7361,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"), 7361, 79, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"Name\">\r\n\r\n<el-input v-model=\"formData.Name\"  id=\"id_Name\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"图表类型\"  prop=\"ChartType\">\r\n\r\n");
#nullable restore
#line (451,1)-(451,138) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElSelect(this.Html, "id_ChartType", QuanoTec.Util.PickListUtil.Sys_Report_Chart_Type, "formData.ChartType"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 7791, "\"", 7904, 1);
#nullable restore
#line (454,19)-(454,82) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 7804,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_ChartWidth"), 7804, 100, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"ChartWidth\">\r\n\r\n<el-input v-model=\"formData.ChartWidth\"  id=\"id_ChartWidth\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 8086, "\"", 8200, 1);
#nullable restore
#line (458,19)-(458,83) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 8099,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_ChartHeight"), 8099, 101, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"ChartHeight\">\r\n\r\n<el-input v-model=\"formData.ChartHeight\"  id=\"id_ChartHeight\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"X轴字段\"  prop=\"XAxisFieldId\">\r\n\r\n");
#nullable restore
#line (465,1)-(465,188) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElSelect(this.Html, "id_XAxisFieldId", (string[,])ViewData["PlCurReportFields"], "formData.XAxisFieldId"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 8589, "\"", 8701, 1);
#nullable restore
#line (468,19)-(468,83) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 8602,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_XAxisName"), 8602, 99, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"XAxisName\">\r\n\r\n<el-input v-model=\"formData.XAxisName\"  id=\"id_XAxisName\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 8880, "\"", 8993, 1);
#nullable restore
#line (471,19)-(471,83) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 8893,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_XAxisColor"), 8893, 100, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"XAxisColor\">\r\n\r\n<el-input v-model=\"formData.XAxisColor\"  id=\"id_XAxisColor\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 9175, "\"", 9295, 1);
#nullable restore
#line (474,19)-(474,89) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 9188,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_XAxisNumberPrefix"), 9188, 107, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"XAxisNumberPrefix\">\r\n\r\n<el-input v-model=\"formData.XAxisNumberPrefix\"  id=\"id_XAxisNumberPrefix\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"主Y轴字段\"  prop=\"PYAxisFieldId\">\r\n\r\n");
#nullable restore
#line (481,1)-(481,188) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElSelect(this.Html, "id_PYAxisFieldId", (string[,])ViewData["PlCurReportFields"], "formData.PYAxisFieldId"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 9706, "\"", 9819, 1);
#nullable restore
#line (484,19)-(484,83) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 9719,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_PYAxisName"), 9719, 100, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"PYAxisName\">\r\n\r\n<el-input v-model=\"formData.PYAxisName\"  id=\"id_PYAxisName\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 10001, "\"", 10115, 1);
#nullable restore
#line (487,19)-(487,83) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 10014,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_PYAxisColor"), 10014, 101, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"PYAxisColor\">\r\n\r\n<el-input v-model=\"formData.PYAxisColor\"  id=\"id_PYAxisColor\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 10300, "\"", 10421, 1);
#nullable restore
#line (490,19)-(490,89) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 10313,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_PYAxisNumberPrefix"), 10313, 108, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"PYAxisNumberPrefix\">\r\n\r\n<el-input v-model=\"formData.PYAxisNumberPrefix\"  id=\"id_PYAxisNumberPrefix\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"次Y轴字段\"  prop=\"SYAxisFieldId\">\r\n\r\n");
#nullable restore
#line (497,1)-(497,188) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElSelect(this.Html, "id_SYAxisFieldId", (string[,])ViewData["PlCurReportFields"], "formData.SYAxisFieldId"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 10835, "\"", 10948, 1);
#nullable restore
#line (500,19)-(500,83) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 10848,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_SYAxisName"), 10848, 100, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"SYAxisName\">\r\n\r\n<el-input v-model=\"formData.SYAxisName\"  id=\"id_SYAxisName\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 11130, "\"", 11244, 1);
#nullable restore
#line (503,19)-(503,83) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 11143,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_SYAxisColor"), 11143, 101, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"SYAxisColor\">\r\n\r\n<el-input v-model=\"formData.SYAxisColor\"  id=\"id_SYAxisColor\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 11429, "\"", 11550, 1);
#nullable restore
#line (506,19)-(506,89) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 11442,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_SYAxisNumberPrefix"), 11442, 108, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"SYAxisNumberPrefix\">\r\n\r\n<el-input v-model=\"formData.SYAxisNumberPrefix\"  id=\"id_SYAxisNumberPrefix\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 11756, "\"", 11873, 1);
#nullable restore
#line (509,19)-(509,86) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 11769,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_SYAxisMaxValue"), 11769, 104, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"SYAxisMaxValue\">\r\n\r\n<el-input v-model=\"formData.SYAxisMaxValue\"  id=\"id_SYAxisMaxValue\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 12067, "\"", 12180, 1);
#nullable restore
#line (512,19)-(512,83) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 12080,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_ShowValues"), 12080, 100, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"ShowValues\">\r\n\r\n<el-input v-model=\"formData.ShowValues\"  id=\"id_ShowValues\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 12362, "\"", 12481, 1);
#nullable restore
#line (515,19)-(515,88) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 12375,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_DecimalPrecision"), 12375, 106, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"DecimalPrecision\">\r\n\r\n<el-input v-model=\"formData.DecimalPrecision\"  id=\"id_DecimalPrecision\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 12681, "\"", 12791, 1);
#nullable restore
#line (518,19)-(518,85) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 12694,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_Bgcolor"), 12694, 97, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"Bgcolor\">\r\n\r\n<el-input v-model=\"formData.Bgcolor\"  id=\"id_Bgcolor\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 12964, "\"", 13074, 1);
#nullable restore
#line (521,19)-(521,85) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 12977,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_BgAlpha"), 12977, 97, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"BgAlpha\">\r\n\r\n<el-input v-model=\"formData.BgAlpha\"  id=\"id_BgAlpha\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 13247, "\"", 13366, 1);
#nullable restore
#line (524,19)-(524,92) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 13260,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_ShowColumnShadow"), 13260, 106, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"ShowColumnShadow\">\r\n\r\n<el-input v-model=\"formData.ShowColumnShadow\"  id=\"id_ShowColumnShadow\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 13566, "\"", 13681, 1);
#nullable restore
#line (527,19)-(527,92) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 13579,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_Divlinecolor"), 13579, 102, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"Divlinecolor\">\r\n\r\n<el-input v-model=\"formData.Divlinecolor\"  id=\"id_Divlinecolor\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 13869, "\"", 13984, 1);
#nullable restore
#line (530,19)-(530,90) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 13882,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_DivLineAlpha"), 13882, 102, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"DivLineAlpha\">\r\n\r\n<el-input v-model=\"formData.DivLineAlpha\"  id=\"id_DivLineAlpha\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 14172, "\"", 14298, 1);
#nullable restore
#line (533,19)-(533,101) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 14185,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_ShowAlternateHGridColor"), 14185, 113, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"ShowAlternateHGridColor\">\r\n\r\n<el-input v-model=\"formData.ShowAlternateHGridColor\"  id=\"id_ShowAlternateHGridColor\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 14519, "\"", 14641, 1);
#nullable restore
#line (536,19)-(536,97) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 14532,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_AlternateHGridColor"), 14532, 109, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"AlternateHGridColor\">\r\n\r\n<el-input v-model=\"formData.AlternateHGridColor\"  id=\"id_AlternateHGridColor\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 14850, "\"", 14972, 1);
#nullable restore
#line (539,19)-(539,97) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 14863,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_AlternateHGridAlpha"), 14863, 109, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"AlternateHGridAlpha\">\r\n\r\n<el-input v-model=\"formData.AlternateHGridAlpha\"  id=\"id_AlternateHGridAlpha\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 15181, "\"", 15298, 1);
#nullable restore
#line (542,19)-(542,98) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 15194,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_IsAddToWebPart"), 15194, 104, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"IsAddToWebPart\">\r\n\r\n<el-input v-model=\"formData.IsAddToWebPart\"  id=\"id_IsAddToWebPart\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 15492, "\"", 15613, 1);
#nullable restore
#line (545,19)-(545,104) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 15505,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_SysReportChart_WebPartQueryParams"), 15505, 108, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"WebPartQueryParams\">\r\n\r\n<el-input v-model=\"formData.WebPartQueryParams\"  id=\"id_WebPartQueryParams\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 15819, "\"", 15910, 1);
#nullable restore
#line (548,19)-(548,85) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
WriteAttributeValue("", 15832,QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_ACV"), 15832, 78, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"Acv\">\r\n\r\n");
#nullable restore
#line (550,1)-(550,78) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElNumSelect(this.Html, "id_Acv", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.Acv"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
#nullable restore
#line (568,52)-(568,78) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
if(edtype!="detail"){

#line default
#line hidden
#nullable disable
            WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
#nullable restore
#line (573,30)-(573,31) 86 "/C/Projects/Core/QuanoTec.WebStart/Views/Report/ReportChartEdit.cshtml"
}

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }
    }
}
#pragma warning restore 1591
