/*
 * Renders a management page for database data: it sets the page title and menu key, picks the
 * shared manage layout, and registers a Scripts section. That section holds row helpers that open
 * an edit page, delete a row or test a connection. The page body has a toolbar with a localized
 * add button over an empty content panel. Each row helper finds its record by reading the sno
 * attribute two DOM levels above the clicked element.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line hidden
    
    #nullable restore
    public class Database_DbManageData : QuanoTec.StartViews.RazorViewBase<dynamic>
    {
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "编辑数据库表数据";
            ViewData["MenuKey"] = "Database";
            Layout = "../Shared/_Manage.cshtml";
            // The as-cast gives null when CultureTag is missing or is not a string; the value goes
            // unchanged to Lang.GetString for the button label below.
            string cultureTag = ViewData["CultureTag"] as string;
            
            #nullable restore
            // The lambda is stored under the name Scripts rather than run here, so its markup is
            // written wherever the layout places that section.
            DefineSection("Scripts", async() => {
                // getCurId reads sno from the grandparent of the clicked element, so buttons must
                // sit two levels inside the row element. doEdit puts edtype and id into the
                // DatabaseEdit.aspx query string, and doAdd passes an empty id. doDelete calls
                // deleteData only from the confirm callback and reloads the page once the delete
                // callback runs.
                WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysSetDatabase\";\r\n\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr(\'sno\');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"DatabaseEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n doEdit(\"\",\"add\");\r\n\r\n           \r\n        }\r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\n\r\n            function doTest(obj) {\r\n    ");
                // doTest calls testDataConnection with the row id and ignores the reply. The
                // ManageVue call gets an empty data object, an empty mounted hook and no methods.
                WriteLiteral(@"            var billId = getCurId(obj);
                zmutil.getJson(typeKey, ""testDataConnection"", { id: billId }, function (obj) {
                    // location.reload();
                });
            };
            
ManageVue({
  data() {
    return {
		
    }

  },


						mounted(){
							
		



			

						}
						,
				


		methods: {
    
  }
});

    </script>
");
            }
            );
            // The add button uses a plain onclick, so it calls the global doAdd from the Scripts
            // section rather than a Vue method.
            WriteLiteral("<el-row >\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
            Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag,"_Add_New"));
            WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n\r\n       </div>\r\n    </div>\r\n");
        }
    }
}
#pragma warning restore 1591
