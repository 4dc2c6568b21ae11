/*
 * Renders the theme management list inside the _Manage layout. It reads the culture tag, the
 * SysSetTheme list and a fallback message from ViewData, then writes an add button, a header row
 * and one table row per theme. Each row stores the record's SNO in an sno attribute. The page
 * script in the Scripts section reads that attribute back to route the preview, edit, detail and
 * delete actions. When listData is null, a single message row replaces the data rows.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Resources;
    using QuanoTec.StartViews;
	
	
	/// <summary>
	/// Takes all of its input from ViewData keys; the object model type is not read anywhere in the
	/// body.
	/// </summary>
	public class SetTheme_SetTheme : RazorViewBase<object>
	{
		public override async Task ExecuteAsync()
		{
			
			ViewData["Title"] = "主题";
		ViewData["MenuKey"] = "SetTheme";
		Layout = "../Shared/_Manage.cshtml";
			// Each as cast yields null instead of throwing when a key is missing or holds another
			// type, and a null cultureTag is passed straight to Lang.GetString.
			string cultureTag = ViewData["CultureTag"] as string;
			// Only a null list selects the message branch below; an empty, non-null list renders
			// the header row alone with no message.
			List<SysSetTheme> listData = ViewData["listData"] as List<SysSetTheme>;
			string sbrMsg = ViewData["sbrMsg"] as string;

			// getCurId climbs two parents from the clicked link (a, then td, then tr) to read the
			// row's sno, so each action link must stay a direct child of its cell. doEdit opens
			// SetThemeEdit.aspx with edtype and id. doAdd passes an empty id with "add". doDelete
			// asks for confirmation, then deletes through zmutil.deleteData under the SysSetTheme
			// type key and reloads the page.
			DefineSection("Scripts",async() => {
WriteLiteral(@"
    <style type=""text/css"">
        .color_prev{
            width:15px;
            height:15px;
            display:inline-block;
        }

    </style>
    <script type=""text/javascript"">
        var typeKey=""SysSetTheme"";


        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""SetThemeEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

 doEdit("""",""add"");

           
        }
          function doView(obj){
              var billId=getCurId(obj);
            location.href=""ThemeView.aspx?id=""+billId;
        }
        function doDetail(obj) {
            var billId = getCurId(obj);
            doEdit(billId, ""detail"");
        }
        
          function doUpdate(obj){
              var billId=getCurId(obj);
            doEdit(billId,""update"");
        }
          function doDelete(obj){
              zmutil.confirm(""确定要删除当前");

// Continues the confirmation text begun in the previous literal, so the two writes produce one
// unbroken string.
WriteLiteral("数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
			});
// The add button calls doAdd, so a new theme opens the edit page with edtype=add&id= empty.
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
 Write(Lang.GetString(cultureTag,"_Add_New")); 
WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:25% \">\r\n\t\t\t\t");
 Write(Lang.GetString(cultureTag,"_Operate")); 
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
 Write(Lang.GetString(cultureTag,"_Name")); 
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t主题色\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t别名\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
			
			if(listData !=null)	{
				foreach (var item in listData)
				{
					WriteLiteral("                                    <tr");
					// The row's sno attribute carries item.SNO. Every action link in the row finds
					// its record through this attribute.
					BeginWriteAttribute("sno", " sno=\'", 2974, "\'", 2993, 1);
					WriteAttributeValue("", 2980, item.SNO, 2980, 13, false);

					EndWriteAttribute();
					WriteLiteral(">\r\n                                       \r\n                 <td>\r\n                                <a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                                                        预览\r\n                                                    </a>\r\n");
					
						// Non-system themes get an edit link (edtype update); themes with IsSystem
						// true get a detail link (edtype detail) instead.
						if (!item.IsSystem) {
					
					WriteLiteral("                                        <span>|</span>  <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                                        ");
					 Write(Lang.GetString(cultureTag,"_Edit")); 
					WriteLiteral("\r\n                                        </a>\r\n");
					}else{
					WriteLiteral("                                        <span>|</span>  <a href=\"javascript:void(0)\" onclick=\"doDetail(this)\">\r\n                                            详情\r\n                                        </a>\r\n");
					}
					WriteLiteral("\r\n");
					
						// Delete is offered only for non-system themes, by repeating the same
						// IsSystem test.
						if (!item.IsSystem) {
					
					WriteLiteral("                                                    <span>|</span> <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                                                        ");
					 Write(Lang.GetString(cultureTag,"_Delete")); 
					WriteLiteral("\r\n                                                    </a>\r\n");
					}
					WriteLiteral("                            </td> \r\n                 <td>\r\n                                ");
					 Write(item.Name); 
					WriteLiteral("\r\n                            </td> \r\n                 <td><span class=\"color_prev\"");
					// The swatch's inline style joins "background-color:" with ThemeDefault as
					// stored. For example, #409EFF gives style="background-color:#409EFF", and the
					// same text is printed beside the swatch.
					BeginWriteAttribute("style", " style=\"", 4676, "\"", 4725, 2);
					WriteAttributeValue("", 4684, "background-color:", 4684, 17, true);
					WriteAttributeValue("", 4701, item.ThemeDefault, 4701, 24, false);

					EndWriteAttribute();
					WriteLiteral("></span> ");
					 Write(item.ThemeDefault); 
					WriteLiteral("</td> \r\n                 <td>\r\n                                ");
					 Write(item.Alias); 
					WriteLiteral("\r\n                            </td> \r\n\r\n                                    </tr>\r\n");
				}
			}
			else{
					// colspan 20 exceeds the four header columns, so the message cell stretches
					// across the whole row.
					WriteLiteral("                                <tr>\r\n                                    <td colspan=\"20\">\r\n                                        ");
					 Write(sbrMsg); 
					WriteLiteral("\r\n                                    </td>\r\n                                </tr>\r\n");
					}
WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
		}
	}
}
#pragma warning restore 1591
