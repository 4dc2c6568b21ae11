/*
 * Renders the SysSetting list page. ExecuteAsync writes a Scripts section of plain JavaScript
 * helpers plus an empty Vue instance, then a table with one row per listData item. Each row
 * carries its SNO in a sno attribute, which the Edit and Delete links read back by walking up the
 * DOM, so the row markup and getCurId must keep the same nesting. Add, edit and view go to
 * SettingEdit.aspx; delete calls zmutil.deleteData and reloads on success.
 */
using System.Data;
using System.Collections.Generic;
using QuanoTec;
using QuanoTec.Util;
using QuanoTec.Sys;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using System.Threading.Tasks;
using System.Text;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using QuanoTec.Sys.Service;
using QuanoTec.Toolkit;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// Page class with no fields; all rendered data comes from ViewData.
    /// </summary>
    public class Setting_Setting : RazorViewBase<dynamic>
    {
		/// <summary>
		///页面加载时器会触发
		/// </summary>
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "角色终端";
            ViewData["MenuKey"] = "Setting";
            Layout = "../Shared/_Manage.cshtml";
            string CultureTag = ViewData["CultureTag"] as string;
            // listData is read with as, so a missing entry or one of another type leaves it null,
            // and the table then shows sbrMsg instead of rows.
            List<SysSetting> listData = ViewData["listData"] as List<SysSetting>;
            string sbrMsg = ViewData["sbrMsg"] as string;

            // getCurId climbs two parents from the clicked link (a, then td, then tr) to read sno.
            // doAdd passes an empty id with edtype add, and deletion asks for confirmation before
            // the id is read.
            DefineSection("Scripts", async() => {
                WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysSetting"";


        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""SettingEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

 doEdit("""",""add"");

           
        }
          function doView(obj){
              var billId=getCurId(obj);
            doEdit(billId,""detail"");
        }
          function doUpdate(obj){
              var billId=getCurId(obj);
            doEdit(billId,""update"");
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
");});

WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">


                        <el-button type=""primary"" class=""do-add"" onclick=""doAdd()"">
                        ");


Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Add_New"));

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
           
 <td style=""width:25% "">
				");


Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Operate"));

WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");


Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));

WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t忽略名称\r\n\t\t\t</td> \r\n <td style=\"width:7% \">\r\n\t\t\t\t名称\r\n\t\t\t</td> \r\n <td style=\"width:8% \">\r\n\t\t\t\t");


Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_ACV"));

WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");


Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Update_Time"));

WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");

// A non-null but empty list writes only the header row; sbrMsg appears only when listData is null.
if (listData != null)
{

 foreach(var data in listData){

WriteLiteral("                    <tr");

// This sno value is exactly what getCurId reads when Edit or Delete is clicked.
BeginWriteAttribute("sno", " sno='", 2933, "'", 2952, 1);
WriteAttributeValue("", 2939, data.SNO, 2939, 13, false);
EndWriteAttribute();

WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                            ");


Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Edit"));

WriteLiteral("\r\n                        </a>\r\n                        | <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                            ");


Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Delete"));

WriteLiteral("\r\n                        </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");


Write(data.Name);

WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");


// IgnoreName shows as 是 or 否 and IsEnabled as On or Off; EDT is written as-is in the update-time
// column.
Write(data.IgnoreName ? "是" : "否");

WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");


Write(data.Title);

WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");


Write(data.IsEnabled?"On":"Off");

WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");


Write(data.EDT);

WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");

}
}
else { 
WriteLiteral("                ");

// The message cell spans 20 columns, more than the six in the header, so it covers the full table
// width.
WriteLiteral("<tr>\r\n                    <td colspan=\"20\">\r\n                        ");


Write(sbrMsg);

WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");

}
WriteLiteral(@"
</table>
    </div>
       </div>
    
    </div>
");

        }

    }
}
