/*
 * Renders the scheduled-job list from the SysSetJob records in ViewData. Each record becomes a
 * table row whose sno attribute holds its id. The plain script functions find that id from a
 * clicked link by going up two parents to the row. From there they go to SetJobEdit.aspx in "add",
 * "update" or "detail" mode, delete through zmutil.deleteData and reload, or run the job once
 * through the "execJob" call. When no list is supplied, a single row shows the sbrMsg text
 * instead.
 */
namespace QuanoTec.StartViews
{

    public class SetJob_SetJob : RazorViewBase<System.Object>
    {
        public async override System.Threading.Tasks.Task ExecuteAsync()
        {
            #nullable restore
#line 3 "SetJob_SetJob.cshtml"
  
    ViewData["Title"] = "定时作业";
    ViewData["MenuKey"] = "SetJob";
    Layout = "../Shared/_Manage.cshtml";
    var CultureTag = ViewData["CultureTag"] as string;
    // "as" gives null when listData is missing or of another type, and null switches the table to
    // the message row.
    var listData = ViewData["listData"] as System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetJob>;
    var sbrMsg = ViewData["sbrMsg"] as string;

#line default
#line hidden
#nullable disable
            // getCurId depends on the markup below: the link must sit directly in a td whose
            // parent tr carries sno. Moving a link into another wrapper would break edit, delete
            // and execute.
            DefineSection("Scripts", async() => {
                WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysSetJob"";


        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""SetJobEdit.aspx?edtype=""+edtype+""&id=""+billId;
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

        function doExec(obj) {
            zmutil.confi");
                // doExec asks for confirmation, then calls "execJob" with the row id and shows the
                // returned msg in an alert. The Vue app here has no data or methods, and the
                // buttons use plain onclick handlers.
                WriteLiteral("rm(\"确定要执行一次当前作业吗？\", function () {\r\n                var billId = getCurId(obj);\r\n                zmutil.getJson(typeKey, \"execJob\", { id: billId }, function (obj) {\r\n                    console.log(obj);\r\n                    alert(obj.msg);\r\n                });\r\n            });\r\n        }\r\n\r\n        \r\n\r\n\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
            }
            );
            // doAdd calls doEdit with an empty id, which yields "SetJobEdit.aspx?edtype=add&id=".
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
#nullable restore
#line 83 "SetJob_SetJob.cshtml"
                   Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Add_New"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n                        <td style=\"width:20% \">\r\n\t\t\t\t");
#nullable restore
#line 94 "SetJob_SetJob.cshtml"
      Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Operate"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t名称\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t备注\r\n\t\t\t</td> \r\n <td style=\"width:30% \">\r\n\t\t\t\t状态\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
#nullable restore
#line 111 "SetJob_SetJob.cshtml"
      Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Update_Time"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n\r\n        </tr>\r\n");
#nullable restore
#line 118 "SetJob_SetJob.cshtml"
           // Only null shows the message row. An empty list writes the header row alone.
           if (listData != null)
            {
                foreach (var item in listData)
                {

#line default
#line hidden
#nullable disable
            WriteLiteral("                    <tr");
            // This sno attribute is the value getCurId reads for every action link in the row.
            BeginWriteAttribute("sno", " sno=\'", 3118, "\'", 3137, 1);
#nullable restore
#line 120 "SetJob_SetJob.cshtml"
WriteAttributeValue("", 3124, item.SNO, 3124, 13, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                     <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                            ");
#nullable restore
#line 122 "SetJob_SetJob.cshtml"
                       Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Edit"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </a>\r\n                                    <span>|</span><a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                            ");
#nullable restore
#line 125 "SetJob_SetJob.cshtml"
                       Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Delete"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </a>\r\n");
#nullable restore
#line 127 "SetJob_SetJob.cshtml"
                         // The execute link is written only for jobs with a non-empty MainScript.
                         if (!string.IsNullOrEmpty(item.MainScript)) { 
#line default
#line hidden
#nullable disable
            WriteLiteral("                                        <span>|</span>\r\n                                           <a href=\"javascript:void(0)\" onclick=\"doExec(this)\">\r\n                                               执行\r\n                                           </a>\r\n");
#nullable restore
#line 132 "SetJob_SetJob.cshtml"
                                        }

#line default
#line hidden
#nullable disable
            WriteLiteral("                                </td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 134 "SetJob_SetJob.cshtml"
      Write(item.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 137 "SetJob_SetJob.cshtml"
      Write(item.Remark);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n ");
#nullable restore
#line 139 "SetJob_SetJob.cshtml"
// The numeric JobStatus is turned into a string and looked up in the JobStatusType pick list to
// get its display text.
Write(Html.GetPickListDisplayText(QuanoTec.Util.PickListUtil.JobStatusType, item.JobStatus.ToString()));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 142 "SetJob_SetJob.cshtml"
      Write(item.EDT);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
#nullable restore
#line 147 "SetJob_SetJob.cshtml"
                }
            }
            else
            {

#line default
#line hidden
#nullable disable
            // colspan 20 is wider than the five columns, so the message cell spans the full row.
            WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
#nullable restore
#line 151 "SetJob_SetJob.cshtml"
                   Write(sbrMsg);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    </td>\r\n\r\n                </tr>\r\n");
#nullable restore
#line 155 "SetJob_SetJob.cshtml"
            }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
</table>
    </div>
       </div>
    
    </div>
");
        }
        #pragma warning restore 1998
    }
}
