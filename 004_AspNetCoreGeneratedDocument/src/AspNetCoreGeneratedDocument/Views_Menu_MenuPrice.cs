#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #nullable restore
    #line 1 "F:\dev_projs\QuanoTec.WebStart\Templates\Menu\Views\Menu\MenuPrice.cshtml"
using QuanoTec.WebStart;

#line default
#line hidden
    #nullable disable
    #nullable restore
    #line 2 "F:\dev_projs\QuanoTec.WebStart\Templates\Menu\Views\Menu\MenuPrice.cshtml"
using QuanoTec.Toolkit;

#line default
#line hidden
    #nullable disable
    #nullable restore
    #line 4 "F:\dev_projs\QuanoTec.WebStart\Templates\Menu\Views\Menu\MenuPrice.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
    #nullable disable
    #nullable restore
    #line 5 "F:\dev_projs\QuanoTec.WebStart\Templates\Menu\Views\Menu\MenuPrice.cshtml"
using System.Threading.Tasks;

#line default
#line hidden
    #nullable disable
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using QuanoTec.WebStart.Helpers;
using QuanoTec.Util;
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Menu/MenuPrice.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_Menu_MenuPrice : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
    #nullable restore
    #line 3 "F:\dev_projs\QuanoTec.WebStart\Templates\Menu\Views\Menu\MenuPrice.cshtml"
       #nullable restore
#line (1,1)-(3,1) 2 "F:\dev_projs\QuanoTec.WebStart\Templates\Menu\Views\Menu\MenuPrice.cshtml"
string id = ViewData["id"] as string;

#line default
#line hidden
#nullable disable
    #nullable restore
#line 4 "F:\dev_projs\QuanoTec.WebStart\Templates\Menu\Views\Menu\MenuPrice.cshtml"
       #nullable restore
#line (4,1)-(5,1) 2 "F:\dev_projs\QuanoTec.WebStart\Templates\Menu\Views\Menu\MenuPrice.cshtml"
string appno = ViewData["appno"] as string;

#line default
#line hidden
#nullable disable
    #nullable restore
#line 5 "F:\dev_projs\QuanoTec.WebStart\Templates\Menu\Views\Menu\MenuPrice.cshtml"
       #nullable restore
#line (5,1)-(7,1) 2 "F:\dev_projs\QuanoTec.WebStart\Templates\Menu\Views\Menu\MenuPrice.cshtml"
 
    ViewData["Title"] = "报价/成本";
    ViewData["MenuKey"] = "Menu";
    Layout = "../Shared/_Manage.cshtml";
    string CultureTag = ViewData["CultureTag"] as string;

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n");
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n    <style type=\"text/css\">\r\n        .tipspan{\r\n            color: #e6a23c;\r\n            float:right;\r\n        }\r\n    </style>\r\n\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue({\r\n  data() {\r\n    return {\r\n         billId:\"");
#nullable restore
#line (46,16)-(46,25) 2 "F:\dev_projs\QuanoTec.WebStart\Templates\Menu\Views\Menu\MenuPrice.cshtml"
Write(string.IsNullOrEmpty(id) ? "" : id);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n         appno:\"");
#nullable restore
#line (47,16)-(47,30) 2 "F:\dev_projs\QuanoTec.WebStart\Templates\Menu\Views\Menu\MenuPrice.cshtml"
Write(string.IsNullOrEmpty(appno) ? "" : appno);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n         tableData:[],\r\n         preId:\"id_\",\r\n         price:2000,\r\n         priceCount:0,\r\n         level:2,\r\n         exportType:0,\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: 'blur', message:'");
#nullable restore
#line (57,69)-(57,110) 2 "F:\dev_projs\QuanoTec.WebStart\Templates\Menu\Views\Menu\MenuPrice.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 不能为空' },\r\n{ trigger: 'blur', max:50, message:'");
#nullable restore
#line (58,67)-(58,108) 2 "F:\dev_projs\QuanoTec.WebStart\Templates\Menu\Views\Menu\MenuPrice.cshtml"
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 长度不能大于50' }],\r\n\t\t\t\t\tRNO:[{ trigger: 'blur', validator:zmutil.intValidator}]\r\n                \r\n                },\r\n\r\n         typeKey:\"SysMenu\"\r\n\r\n    }\r\n\r\n  },\r\n\r\n  computed: {\r\n      isIconTypeIcon() {\r\n       var that=this;\r\n        return that.formData.IconType==\"Icon\";\r\n      },\r\n      sumTime: function() { \r\n        var that=this;\t\r\n          var allTime = 0;\r\n           var table = that.tableData;\r\n          if (table && table.length > 0) {\r\n              for (var row of table) {\r\n                  allTime = allTime + 1.0 * row.time;\r\n              }\r\n          }\r\n          return allTime;\r\n      }\r\n      ,\r\n      sumAmount: function() { \r\n        var that=this;\t\r\n          var allAmount = 0;\r\n           var table = that.tableData;\r\n          if (table && table.length > 0) {\r\n              for (var row of table) {\r\n                  allAmount = allAmount + 1.0 * row.amount;\r\n              }\r\n          }\r\n          return allAmount;\r\n      }\r\n  },\r\nmounted(){\r\n\t\t\t\tvar that=this;\t\t\t\t\r\n\t\tthat.fillData();");
                WriteLiteral(@"

						}
						,
				



		methods: {
    
             objectSpanMethod:function({ row, column, rowIndex, columnIndex }) {
                var that = this;
                var table = that.tableData;
                if (columnIndex === 0) {
                      if (rowIndex == 0||table[rowIndex-1].app!=table[rowIndex].app) {
                          var rspan = 1;
                          var tmpindex = rowIndex+1;
                          var appname = table[rowIndex].app;
                          while (tmpindex < table.length) { 
            
                              if (appname == table[tmpindex].app) {
                                  rspan = rspan + 1;
                              }
                              else {
                                  break;
                              }
                              tmpindex++;
                          }
                        return {
                          rowspan: rspan,
                          colspan: 1
                        };
                      } else {
                        " +
                    @"return {
                          rowspan: 0,
                          colspan: 0
                        };
                      }
                }
                else  if (columnIndex === 1) {
                      if (rowIndex == 0||table[rowIndex-1].first!=table[rowIndex].first) {
                          var rspan = 1;
                          var tmpindex = rowIndex+1;
                          var appname = table[rowIndex].first;
                          var fappname = table[rowIndex].app;
                          while (tmpindex < table.length) { 
            
                              if (appname == table[tmpindex].first) {
                                  rspan = rspan + 1;
                              }
                              else {
                                  break;
                              }
                              tmpindex++;
                          }
                        return {
                          rowspan: rspan,
                          colspan: 1
                        };
                      } else {
                        return {
                          rowspan: 0,
                          colspan: 0
                        };
                      }
                }
             },

                saveTimeInput: function(row) {
                    var that=this;
                    console.log(""saveTimeInput"");
                    console.log(row);
                    row.custom = true;
                    row.amount = 1.0*that.price*row.time;
        },
        handleTimeInputBlur: function(row) {
                    console.log(""handleTimeInputBlur"");
                    console.log(row);
        },
			 doCancel:function(){
				var that=this;
              location.href=""Menu.aspx""+'?pid='+that.pid+""&appno=""+that.appno;
        },
            priceChanged: function() {
                 var that = this;
     ");
                WriteLiteral(@"           var table = that.tableData;
                var price = that.price;
                 if (table && table.length > 0) {
                      for (var row of table) {
                              row.amount = 1.0 * price * row.time;
                      }
               }
            }
,
			 doBatchModify:function(){
				var that = this;
                var table = that.tableData;
                var priceCount = that.priceCount;
                  if (table && table.length > 0) {
                  for (var row of table) {
                      if (!row.custom) {
                          row.time = 1.0 * priceCount * row.count;
                          row.amount = 1.0 * that.price * row.time;
                      }
                  }
              }
        },
         doExport:function(){
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {
            this.loading = true;
                var table = that.tableData;
                var price = that.price;
                 if (table && table.length > 0) {
                      for (var row of table) {
                          if (row.time <= 0) { 
                              alert(""工时(人天)要为大于0的数字"");
                              return;
                          }
                      }
                 }
            var data = { 
 ");
                WriteLiteral(@"                price:that.price,
                 priceCount:that.priceCount,
                 level:that.level,
                 exportType:that.exportType,
                 sumTime:that.sumTime,
                 sumAmount:that.sumAmount,
		         tableData:table
            };
            zmutil.postJson(that.typeKey, ""exportMenuPrice"", {},data, function (resObject) {
					this.loading = false;
                window.open(resObject.webfile);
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
				
		},
            menuCostPriceLevelChanged: function(val) { 
            
                var that=this;
                that.fillData();
            
            }
,
         fillData:function() {
			var that=this;
             zmutil.getJson(that.typeKey, ""getPriceData"", {level:that.level}
, function (obj) {
    console.log(obj);
				that.tableData=obj.child;
 
				that.setCtrStatus();
            });
        }
  }
});

    </script>

   
");
            }
            );
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doExport\">\r\n                               导出\r\n                            </el-button>\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n<el-form-item class=\"form-group\"      label=\"按菜单级别\"  prop=\"level\">\r\n    ");
#nullable restore
#line (188,5)-(188,59) 2 "F:\dev_projs\QuanoTec.WebStart\Templates\Menu\Views\Menu\MenuPrice.cshtml"
Write(Html.ElNumSelect("id_level", PickListUtil.MenuCostPriceLevel,"level","","menuCostPriceLevelChanged",""));

#line default
#line hidden
#nullable disable
            WriteLiteral("\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"  label=\"工时单价(人天)\"  prop=\"price\">\r\n     <el-input-number v-model=\"price\"   id=\"id_price\" label=\"工时单价\"  v-on:change=\"priceChanged\" ></el-input-number>\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  label=\"每功能工时\"  prop=\"priceCount\">\r\n     <el-input-number v-model=\"priceCount\"   id=\"id_priceCount\" label=\"总工时\"></el-input-number>\r\n      <el-button   class=\"btn\" v-on:click=\"doBatchModify\">批量修改</el-button>\r\n      <span class=\"tipspan\">汇总工时:{{sumTime}},汇总金额:{{sumAmount}}</span>\r\n</el-form-item> \r\n  \r\n\r\n      <el-table\r\n    :data=\"tableData\"\r\n    style=\"width: 100%;margin-bottom: 20px;\"\r\n    :span-method=\"objectSpanMethod\"\r\n    row-key=\"id\"\r\n    border\r\n    default-expand-all>\r\n     <el-table-column\r\n      prop=\"app\"\r\n      label=\"终端\"\r\n      width=\"180\">\r\n    </el-table-column>\r\n      <el-table-column\r\n      prop=\"first\"\r\n      label=\"功能\"\r\n      width=\"180\">\r\n    </el-table-column>\r\n      <el-table-column\r\n      prop=\"second\"\r\n      label=\"子功能\"\r\n      width=");
            WriteLiteral("\"180\">\r\n    </el-table-column>\r\n");
            WriteLiteral(@"    <el-table-column
      prop=""time""
      label=""工时（人天）""
      width=""180"">
         <template v-slot=""scope"">
                        <el-input-number v-model=""scope.row['time']"" maxlength=""300"" v-on:change=""saveTimeInput(scope.row)"" 
                           placeholder='请输入工时' 
                           size=""mini"" 
                           v-on:blur=""handleTimeInputBlur""/>
                  </template>
    </el-table-column>
    <el-table-column
      prop=""custom""
      label=""自定义""
      width=""90"">
         <template v-slot=""scope"">
             <el-checkbox  v-model=""scope.row['custom']"" ></el-checkbox>
                  </template>
    </el-table-column>
    <el-table-column
      prop=""amount""
      label=""金额（元）"">
    </el-table-column>
     <el-table-column
      prop=""count""
      label=""功能数"">
    </el-table-column>
  </el-table>



  <el-form-item class=""form-group""      label=""导出类型""  prop=""exportTy");
            WriteLiteral("pe\">\r\n    ");
#nullable restore
#line (284,5)-(284,50) 2 "F:\dev_projs\QuanoTec.WebStart\Templates\Menu\Views\Menu\MenuPrice.cshtml"
Write(Html.ElNumSelect("id_exportType", PickListUtil.MenuCostPriceBillType, "exportType", null, null, ""));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"		
</el-form-item> 
    </el-form>
    </div>
 <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">
                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doExport"">
                               导出
                            </el-button>
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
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
    }
}
#pragma warning restore 1591
