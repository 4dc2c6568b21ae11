/*
 * Lists the configured databases with add, view, edit, delete and connection-test actions.
 * ExecuteAsync reads cultureTag, listData and sbrMsg from ViewData. It writes a Scripts section of
 * global functions and then a table with one row per SysSetDatabase. Each row stores the entity's
 * SNO in a sno attribute. The row's links pass themselves to the script functions, which read that
 * attribute back to get the id. Edits go to DatabaseEdit.aspx. Delete and test go through zmutil
 * calls keyed by typeKey.
 */
namespace QuanoTec.StartViews
{
    using System;
    using QuanoTec.Toolkit;
    using Resources = QuanoTec.Sys.Resources;
    
    
    public class Database_Database : RazorViewBase<dynamic>
    {
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "数据库";
            ViewData["MenuKey"] = "Database";
            Layout = "../Shared/_Manage.cshtml";
            // Every header and link label goes through Resources.Lang.GetString with this tag.
            // Only the main-database header and the yes/no cells are fixed text.
            System.String cultureTag = ViewData["CultureTag"] as string;
            // A missing entry or one of another type gives null here, which sends rendering to the
            // sbrMsg row.
            System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetDatabase> listData = ViewData["listData"] as System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetDatabase>;
            System.String sbrMsg = ViewData["sbrMsg"] as string;

DefineSection("Scripts", async () => {

// getCurId climbs two parents, link to td to tr, to reach the sno attribute. The action links must
// stay direct children of their td. doAdd edits with an empty id. doDelete reloads only after a
// confirmed delete succeeds, while doTest's callback leaves the page as it is.
WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysSetDatabase"";


        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""DatabaseEdit.aspx?edtype=""+edtype+""&id=""+billId;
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

            function doTest(obj) {
                var billId = getCurId(obj);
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



});

// This uses a plain onclick, not v-on, so it calls the global doAdd defined in the Scripts
// section.
WriteLiteral("<el-row >\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list" +
" zm-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" cla" +
"ss=\"do-add\" onclick=\"doAdd()\">\r\n                        ");


                   Write(Resources.Lang.GetString(cultureTag, "_Add_New"));

WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  <" +
"/el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"i" +
"box-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  clas" +
"s=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  " +
"<tr>\r\n           \r\n <td style=\"width:25% \">\r\n\t\t\t\t");


           Write(Resources.Lang.GetString(cultureTag, "_Operate"));

WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");


           Write(Resources.Lang.GetString(cultureTag, "_Name"));

WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");


           Write(Resources.Lang.GetString(cultureTag, "_Database_Type"));

WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:10% \">\r\n\t\t\t\t主数据库\r\n\t\t\t</td> \r\n <td sty" +
"le=\"width:20% \">\r\n\t\t\t\t");


           Write(Resources.Lang.GetString(cultureTag, "_Update_Time"));

WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");


      // Only a null list shows sbrMsg. A non-null empty list renders the header row alone.
      if (listData != null){
      foreach (var entity in listData) {

WriteLiteral("                    <tr");

// This writes entity.SNO into the row's sno attribute, which getCurId reads when any link in the
// row is clicked.
BeginWriteAttribute("sno", " sno=\'", 3191, "\'", 3210, 1);

WriteAttributeValue("", 3197, entity.SNO, 3197, 13, false);

EndWriteAttribute();
WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doV" +
"iew(this)\">\r\n                                ");


           Write(Resources.Lang.GetString(cultureTag, "_View"));

WriteLiteral("</a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doUpdate(" +
"this)\">\r\n                                ");


           Write(Resources.Lang.GetString(cultureTag, "_Edit"));

WriteLiteral("</a>\r\n\r\n");


                             // The delete link and its separator are left out for the main
                             // database (IsMain == 1), so this page offers no way to delete it.
                             if (entity.IsMain != 1)
                            {

WriteLiteral("                                <span>|</span><a href=\"javascript:void(0)\" onclick=" +
"\"doDelete(this)\">\r\n                                    ");


               Write(Resources.Lang.GetString(cultureTag, "_Delete"));

WriteLiteral("</a>\r\n");


                            }

WriteLiteral("                            | <a href=\"javascript:void(0)\" onclick=\"doTest(this)\">\r\n  " +
"                              ");


               Write(Resources.Lang.GetString(cultureTag, "_Test"));

WriteLiteral("</a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");


           Write(entity.Name);

WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n                                    ");


               Write(entity.DbTypeText);

WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");


           // Shows 是 only when IsMain is exactly 1 and 否 for any other value, matching the delete
           // rule above.
           Write(entity.IsMain == 1 ? "是" : "否");

WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");


           Write(entity.EDT);

WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");


      } 
      } else {

// colspan 20 is wider than the five header columns, so the message spans the whole table.
WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        " +
"");


               Write(sbrMsg);

WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");


      }

WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");

        }
    }
}
