/*
 * Renders a quotation and cost page for menu functions. Rows are fetched from SysMenu
 * "getPriceData" for a chosen menu level and shown in a table, where cells of the terminal and
 * function columns merge across consecutive equal values. Each row's amount is the day rate
 * (price) times its days (time). Totals are computed on the fly, and a batch action sets days from
 * a per-function figure for every row not marked custom. Export checks that all days are positive,
 * posts the rate, level, type, totals and rows to "exportMenuPrice", and opens the returned file
 * URL.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line hidden
    using System.Threading.Tasks;
    
    #line 1 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuPrice.cshtml"
using QuanoTec.Sys.Resources;

#line default
#line hidden
    using QuanoTec.Util;
    
    #line 2 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuPrice.cshtml"
using QuanoTec.Util;

#line default
#line hidden
    
    #line 3 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuPrice.cshtml"
using System.Web;

#line default
#line hidden
    
    #line 4 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuPrice.cshtml"
using System.Text.Json;

#line default
#line hidden
    
    #line 5 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuPrice.cshtml"

#line default
#line hidden
    
    #line 6 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuPrice.cshtml"
using QuanoTec.Sys;

#line default
#line hidden
    
    #line 7 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuPrice.cshtml"

#line default
#line hidden
    
    #line 8 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuPrice.cshtml"

#line default
#line hidden
    
    #line 9 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuPrice.cshtml"

#line default
#line hidden
    using System.Threading.Tasks;
    
    /// <summary>
    /// The model is untyped; the id, app number, culture and pick-list choices come from ViewData
    /// or PickListUtil.
    /// </summary>
    public class Menu_MenuPrice : RazorViewBase<object>
    {
        #line hidden
        public override async Task ExecuteAsync()
        {
            
            #line 11 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuPrice.cshtml"
              
                // As in the other menu pages, missing values become null here and are written as
                // "".
                string id = ViewData["id"] as string;
                string appno = ViewData["appno"] as string;

              // Title and MenuKey are stored in ViewData for the layout. The Layout path is
              // relative to this view.
              ViewData["Title"]="报价/成本";
ViewData["MenuKey"]="Menu";
Layout = "../Shared/_Manage.cshtml";
string CultureTag = ViewData["CultureTag"] as string;

            
            #line default
            #line hidden
            WriteLiteral("\r\n");
            DefineSection("Scripts", async() => {
                // The tipspan style places the totals summary in orange on the right of the
                // per-function days row.
                WriteLiteral(@"
    <style type=""text/css"">
        .tipspan{
            color: #e6a23c;
            float:right;
        }
    </style>

    <script type=""text/javascript"">

ManageVue({
  data() {
    return {
         billId:""");
                // billId and appno are written into the component, but the data load itself only
                // sends the level.
                Write(string.IsNullOrEmpty(id)?"":id);
                WriteLiteral("\",\r\n         appno:\"");
                Write(string.IsNullOrEmpty(appno)?"":appno);
                // Starting values: the rate is 2000, per-function days is 0, the level is 2 and
                // the export type is 0. tableData stays empty until fillData returns, so the
                // totals show 0 at first.
                WriteLiteral("\",\r\n         tableData:[],\r\n         preId:\"id_\",\r\n         price:2000,\r\n         priceCount:0,\r\n         level:2,\r\n         exportType:0,\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: \'blur\', message:\'");
#nullable restore
#line 43 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuPrice.cshtml"
                                                                                              // The localized name is put into the required
                                                                                              // message of the Name rule.
                                                                                              Write(Lang.GetString(CultureTag,"_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', max:50, message:\'");
#nullable restore
#line 44 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuPrice.cshtml"
                                                                          // The same localized name is used for the
                                                                          // 50-character limit message.
                                                                          Write(Lang.GetString(CultureTag,"_Name"));

#line default
#line hidden
#nullable disable
                // sumTime and sumAmount add up row.time and row.amount. Multiplying by 1.0 turns
                // numeric strings into numbers, and an empty or missing table gives 0; for
                // example, times 1.5 and 2 give 3.5. objectSpanMethod merges cells in column 0 by
                // consecutive equal `app` values. A row that starts a group gets a rowspan equal
                // to the length of the run, and the other rows of the run get 0/0 and are hidden;
                // for apps [A,A,B] the spans are 2, 0 and 1. Column 1 works the same way using
                // `first`. This only merges correctly when the server returns equal values next to
                // each other.
                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tRNO:[{ trigger: \'blur\', validator:zmutil.intValidator}]\r\n                \r\n                },\r\n\r\n         typeKey:\"SysMenu\"\r\n\r\n    }\r\n\r\n  },\r\n\r\n  computed: {\r\n      isIconTypeIcon() {\r\n       var that=this;\r\n        return that.formData.IconType==\"Icon\";\r\n      },\r\n      sumTime: function() { \r\n        var that=this;\t\r\n          var allTime = 0;\r\n           var table = that.tableData;\r\n          if (table && table.length > 0) {\r\n              for (var row of table) {\r\n                  allTime = allTime + 1.0 * row.time;\r\n              }\r\n          }\r\n          return allTime;\r\n      }\r\n      ,\r\n      sumAmount: function() { \r\n        var that=this;\t\r\n          var allAmount = 0;\r\n           var table = that.tableData;\r\n          if (table && table.length > 0) {\r\n              for (var row of table) {\r\n                  allAmount = allAmount + 1.0 * row.amount;\r\n              }\r\n          }\r\n          return allAmount;\r\n      }\r\n  },\r\nmounted(){\r\n\t\t\t\tvar that=this;\t\t\t\t\r\n\t\tthat.fillData();\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n             objectSpanMethod:function({ row, column, rowIndex, columnIndex }) {\r\n                var that = this;\r\n                var table = that.tableData;\r\n                if (columnIndex === 0) {\r\n                      if (rowIndex == 0||table[rowIndex-1].app!=table[rowIndex].app) {\r\n                          var rspan = 1;\r\n                          var tmpindex = rowIndex+1;\r\n                          var appname = table[rowIndex].app;\r\n                          while (tmpindex < table.length) { \r\n            \r\n                              if (appname == table[tmpindex].app) {\r\n                                  rspan = rspan + 1;\r\n                              }\r\n                              else {\r\n                                  break;\r\n                              }\r\n                              tmpindex++;\r\n" +
                    "                          }\r\n                        return {\r\n                          rowspan: rspan,\r\n                          colspan: 1\r\n                        };\r\n                      } else {\r\n                        return {\r\n                          rowspan: 0,\r\n                          colspan: 0\r\n                        };\r\n                      }\r\n                }\r\n                else  if (columnIndex === 1) {\r\n                      if (rowIndex == 0||table[rowIndex-1].first!=table[rowIndex].first) {\r\n                          var rspan = 1;\r\n                          var tmpindex = rowIndex+1;\r\n                          var appname = table[rowIndex].first;\r\n                          var fappname = table[rowIndex].app;\r\n                          while (tmpindex < table.length) { \r\n            \r\n                              if (appname == table[tmpindex].first) {\r\n                                  rspan = rspan + 1;\r\n                              }\r\n                              else {\r\n          ");
                // saveTimeInput marks an edited row as custom and recomputes its amount, so at
                // rate 2000 a time of 1.5 gives 3000. priceChanged recomputes every row, custom
                // ones included. doBatchModify skips custom rows and sets time to priceCount times
                // count; with priceCount 0.5 and count 4, time becomes 2 and the amount 4000.
                // doExport stops with an alert at the first row whose time is at most 0 and posts
                // nothing. A level change calls fillData, which replaces tableData with obj.child
                // and discards every manual edit.
                WriteLiteral(@"                        break;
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
                var table = that.tableData;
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
                 price:that.price,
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
            // The form's ref "formData" must match `$refs.formData`, which doExport validates
            // before posting.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doExport\">\r\n                               导出\r\n                            </el-button>\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n<el-form-item class=\"form-group\"      label=\"按菜单级别\"  prop=\"level\">\r\n    ");
#nullable restore
#line 200 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuPrice.cshtml"
// The level select binds to "level" and names menuCostPriceLevelChanged as its change handler, so
// choosing a level reloads the table for that level.
Write(Html.ElNumSelect("id_level",PickListUtil.MenuCostPriceLevel,"level","","menuCostPriceLevelChanged"));

#line default
#line hidden
#nullable disable
            // Only the rate input triggers a recalculation on change. The per-function days value
            // is applied only when the batch-modify button is clicked. The table relies on
            // objectSpanMethod for its merged cells and on each row having an `id` for row-key.
            WriteLiteral("\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"  label=\"工时单价(人天)\"  prop=\"price\">\r\n     <el-input-number v-model=\"price\"   id=\"id_price\" label=\"工时单价\"  v-on:change=\"priceChanged\" ></el-input-number>\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  label=\"每功能工时\"  prop=\"priceCount\">\r\n     <el-input-number v-model=\"priceCount\"   id=\"id_priceCount\" label=\"总工时\"></el-input-number>\r\n      <el-button   class=\"btn\" v-on:click=\"doBatchModify\">批量修改</el-button>\r\n      <span class=\"tipspan\">汇总工时:{{sumTime}},汇总金额:{{sumAmount}}</span>\r\n</el-form-item> \r\n  \r\n\r\n      <el-table\r\n    :data=\"tableData\"\r\n    style=\"width: 100%;margin-bottom: 20px;\"\r\n    :span-method=\"objectSpanMethod\"\r\n    row-key=\"id\"\r\n    border\r\n    default-expand-all>\r\n     <el-table-column\r\n      prop=\"app\"\r\n      label=\"终端\"\r\n      width=\"180\">\r\n    </el-table-column>\r\n      <el-table-column\r\n      prop=\"first\"\r\n      label=\"功能\"\r\n      width=\"180\">\r\n    </el-table-column>\r\n      <el-table-column\r\n      prop=\"second\"\r\n      label=\"子功能\"\r\n   ");
            WriteLiteral("   width=\"180\">\r\n    </el-table-column>\r\n");
            // Editing a row's days calls saveTimeInput with that row, which marks it custom so
            // later batch changes leave it alone. Clearing the custom checkbox by hand lets the
            // next batch overwrite the row again. The blur handler only logs.
            WriteLiteral("    <el-table-column\r\n      prop=\"time\"\r\n      label=\"工时（人天）\"\r\n      width=\"180\">\r\n         <template v-slot=\"scope\">\r\n                        <el-input-number v-model=\"scope.row[\'time\']\" maxlength=\"300\" v-on:change=\"saveTimeInput(scope.row)\" \r\n                           placeholder=\'请输入工时\' \r\n                           size=\"mini\" \r\n                           v-on:blur=\"handleTimeInputBlur\"/>\r\n                  </template>\r\n    </el-table-column>\r\n    <el-table-column\r\n      prop=\"custom\"\r\n      label=\"自定义\"\r\n      width=\"90\">\r\n         <template v-slot=\"scope\">\r\n             <el-checkbox  v-model=\"scope.row[\'custom\']\" ></el-checkbox>\r\n                  </template>\r\n    </el-table-column>\r\n    <el-table-column\r\n      prop=\"amount\"\r\n      label=\"金额（元）\">\r\n    </el-table-column>\r\n     <el-table-column\r\n      prop=\"count\"\r\n      label=\"功能数\">\r\n    </el-table-column>\r\n  </el-table>\r\n\r\n\r\n\r\n  <el-form-item class=\"form-group\"     ");
            // The export type is a separate form item and is posted as-is in the export payload.
            WriteLiteral(" label=\"导出类型\"  prop=\"exportType\">\r\n    ");
#nullable restore
#line 245 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuPrice.cshtml"
// Its options come from PickListUtil.MenuCostPriceBillType and bind numerically to exportType,
// which starts at 0.
Write(Html.ElNumSelect("id_exportType",PickListUtil.MenuCostPriceBillType, model:"exportType"));

#line default
#line hidden
#nullable disable
            // The bottom button group calls the same doExport and doCancel handlers as the top
            // one.
            WriteLiteral("\t\t\r\n</el-form-item> \r\n    </el-form>\r\n    </div>\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doExport\">\r\n                               导出\r\n                            </el-button>\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n\r\n\r\n");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
