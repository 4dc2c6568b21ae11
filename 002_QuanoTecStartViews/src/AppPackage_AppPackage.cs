/*
 * Renders the app package list page: a table of SysAppPackage rows taken from ViewData, with
 * localized headers and a localized add button. Each row carries its SNO in a sno attribute, which
 * the script's getCurId reads to build view, update and delete actions. When the list is null, a
 * single row shows the sbrMsg text instead. The bottom buttons open the dependency diagram page or
 * the edit page in detail mode for the 'sys' and 'default' ids.
 */
namespace QuanoTec.StartViews
{
	public class AppPackage_AppPackage : QuanoTec.StartViews.RazorViewBase<object>
	{

		public override async System.Threading.Tasks.Task ExecuteAsync()
		{
			ViewData["Title"] = "功能模板";
			ViewData["MenuKey"] = "AppPackage";
			this.Layout = "../Shared/_Manage.cshtml";
			 var cultureTag =  ViewData["CultureTag"] as string ;
			 // Both casts yield null when the key is missing or holds another type; a null
			 // listData selects the sbrMsg row below.
			 var listData =  ViewData["listData"] as System.Collections.Generic.List<QuanoTec.Sys.Model.SysAppPackage> ;
			 var sbrMsg =  ViewData["sbrMsg"] as string ;

DefineSection("Scripts",async()=>{

// doSysDependencyPackage and doDefaultDependencyPackage reuse doEdit with the fixed ids "sys" and
// "default" in detail mode, while doAllDependencyPackage goes to the dependency diagram page.
WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysAppPackage"";


        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""AppPackageEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

         doEdit("""",""add"");

           
        }

        function doSysDependencyPackage() {
            doEdit(""sys"", ""detail"");
        }
        function doDefaultDependencyPackage() {
            doEdit(""default"", ""detail"");
        }

        function doAllDependencyPackage() {
            location.href = ""AllDependencyPackage.aspx"";
        }
        
          function doView(obj){
              var billId=getCurId(obj);
            doEdit(billId,""detail"");
        }
          function doUpdate(obj){
              var billId=getCurId(obj);
       ");

WriteLiteral(@"     doEdit(billId,""update"");
        }
          function doDelete(obj){
              zmutil.confirm(""确定要删除当前数据吗？"",function(){
               var billId=getCurId(obj);
               zmutil.deleteData(typeKey,billId,function(obj){
                   location.reload();
               });
              });
          }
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
});
WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">


                        <el-button type=""primary"" class=""do-add"" onclick=""doAdd()"">
                        ");
                   Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Add_New"));

WriteLiteral(@"
                        </el-button>
                   </el-button-group>
  </el-col>
</el-row>
<div class=""row wrapper wrapper-content"">  
    <div  class=""ibox-content form-horizontal"">
    <div class=""table-responsive"">
    <table  class=""table table-bordered table-hover"" border=""0"" cellpadding=""2"" cellspacing=""1"">
  <tr>
           
 <td style=""width:20% "">
				");
           Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Operate"));

WriteLiteral(@"
			</td> 
 <td style=""width:20% "">
				");
           Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Name"));

WriteLiteral(@"
			</td> 
 <td style=""width:20% "">
				");
           Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Alias"));

WriteLiteral(@"
			</td> 
 <td style=""width:15% "">
				");
           Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Update_Time"));

WriteLiteral(@"
			</td> 

        </tr>
");
         if (listData != null) {
            foreach (QuanoTec.Sys.Model.SysAppPackage var in listData) {

WriteLiteral("                    <tr");

// Stores the package SNO on the row so that getCurId, climbing two levels from a control inside a
// cell, finds it.
BeginWriteAttribute("sno", " sno='", 3195, "'", 3214, 1);
WriteAttributeValue("", 3201, var.SNO, 3201, 13, false);
EndWriteAttribute();
WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t");
           // The operations cell comes from the controller as HTML and is written raw, so its
           // buttons render as markup.
           Write(Html.Raw(QuanoTec.WebStart.Controllers.AppPackageController.AppPackageGetOperate(cultureTag, var)));

WriteLiteral(@"
			</td> 
 <td>
				");
           Write(var.Name);

WriteLiteral(@"
			</td> 
 <td>
				");
           // Alias is HTML-encoded explicitly before it is written.
           Write(System.Web.HttpUtility.HtmlEncode(var.Alias));

WriteLiteral(@"
			</td> 
 <td>
				");
           Write(var.EDT);

WriteLiteral(@"
			</td> 

                    </tr>
");
            }
        } else {

// The message row spans 20 columns so that it covers the whole table.
WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
                   Write(sbrMsg);

WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
        }

WriteLiteral(@"
</table>
    </div>
       </div>
    
    </div>


<el-row>
    <el-col :span=""24"">
        <el-button-group class=""zm-button-list zm-button-list-right"">
            <el-button  class=""do-add"" onclick=""doAllDependencyPackage()"">
               依赖关系
            </el-button>
             <el-button  class=""do-add"" onclick=""doSysDependencyPackage()"">
               系统模板
            </el-button>
            <el-button class=""do-add"" onclick=""doDefaultDependencyPackage()"">
                默认模板
            </el-button>
        </el-button-group>
    </el-col>
</el-row>
");
        }
    }
}
#pragma warning restore 1591
