/*
 * Lists SysSetBusinessType records from ViewData in a table, writing one row per record with its
 * SNO in an sno attribute. The inline script's view, edit and delete links climb from the clicked
 * link to that row to read the id. View and edit go to SetBusinessTypeEdit.aspx with an edtype of
 * "detail" or "update"; add uses "add" and an empty id. Delete asks for confirmation, calls
 * zmutil.deleteData with the type key, then reloads the page. When listData is null, a single row
 * shows the sbrMsg text instead.
 */
namespace QuanoTec.StartViews
{
    using System;
    using System.Text;
    using System.Threading.Tasks;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuanoTec;
    using QuanoTec.Sys.Resources;
    using QuanoTec.Util;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys;

    public  class Database_SetBusinessType : RazorViewBase<object>
    {
        /// <inheritdoc />
        public override async Task ExecuteAsync()
        {
            this.ViewData["Title"] = "业务类型";
            this.ViewData["MenuKey"] = "SetBusinessType";
            this.Layout = "../Shared/_Manage.cshtml";
#pragma warning disable SA1005 // Single line comments should begin with single space
#pragma warning disable SA1512 // Single-line comments should not be followed by blank line
            // The culture tag selects the language for every Lang.GetString label on the page.
            var Culturetag =  ViewData["CultureTag"] as string;
            // If the entry is not a List of SysSetBusinessType, the cast gives null and the
            // message row is shown instead.
            var listData =  ViewData["listData"] as List<QuanoTec.Sys.Model.SysSetBusinessType>;
            var sbrMsg =  ViewData["sbrMsg"] as string;
            this.DefineSection("Scripts", async () => {
// typeKey names the record type passed to zmutil.deleteData.
WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysSetBusinessType"";


        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""SetBusinessTypeEdit.aspx?edtype=""+edtype+""&id=""+billId;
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
	");
WriteLiteral(@"		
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
                return;
            #pragma warning restore SA1005 // Single line comments should begin with single space
            #pragma warning restore SA1512 // Single-line comments should not be followed by blank line
            });

// The add button calls doAdd through a plain onclick, so it works apart from the Vue instance.
WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">


                        <el-button type=""primary"" class=""do-add"" onclick=""doAdd()"">
                        ");
Write(Lang.GetString(Culturetag, "_Add_New"));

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
Write(Lang.GetString(Culturetag, "_Operate"));
WriteLiteral(@"
			</td> 
 <td style=""width:20% "">
				");
Write(Lang.GetString(Culturetag, "_Name"));
WriteLiteral(@"
			</td> 
 <td style=""width:20% "">
				可空
			</td> 
 <td style=""width:20% "">
				数据类型
			</td> 
 <td style=""width:10% "">
				");
Write(Lang.GetString(Culturetag, "_ACV"));
WriteLiteral(@"
			</td> 
 <td style=""width:20% "">
				");
Write(Lang.GetString(Culturetag, "_Update_Time"));
WriteLiteral(@"
			</td> 

        </tr>
");
            // An empty, non-null list writes only the header row, with no message row.
            if (listData!=null) 
            {
                
                foreach(var item in listData)
                {
WriteLiteral("                    <tr");

// Writes the sno attribute that getCurId reads; Razor HTML-encodes the SNO value inside the
// single-quoted attribute.
BeginWriteAttribute("sno", " sno=\'", 2983, "\'", 3002, 1);
WriteAttributeValue("", 2989, item.SNO, 2989, 13, false);
EndWriteAttribute();

WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                                ");
Write(Lang.GetString(Culturetag, "_View"));
WriteLiteral("</a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                ");
Write(Lang.GetString(Culturetag, "_Edit"));
WriteLiteral("</a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                                ");
Write(Lang.GetString(Culturetag, "_Delete"));
WriteLiteral("</a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
// The cells follow the header order: Name, CanNull, DataType, then IsEnabled under the _ACV header
// and EDT under the update time.
Write(item.Name);
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
Write(item.CanNull);
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
Write(item.DataType);
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
Write(item.IsEnabled);
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
Write(item.EDT);
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
#nullable restore
#line 172 "Views/Database/Database_SetBusinessType.cshtml"
                }
                
            }
            else
            {

#line default
#line hidden
#nullable disable
// A colspan of 20 is wider than the six columns, so the message spans the whole row.
WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
#nullable restore
#line 177 "Views/Database/Database_SetBusinessType.cshtml"
                   // sbrMsg is written with HTML encoding; if it is null, the cell stays empty.
                   Write(sbrMsg);

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
#nullable restore
#line 180 "Views/Database/Database_SetBusinessType.cshtml"
            }

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
    }
}
