#pragma warning disable 1591
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;

namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Resources;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/User/OnlineUsers.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_User_OnlineUsers : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            #nullable restore
#line 1 "/User/OnlineUsers.cshtml"
  
    ViewData["Title"] = "在线用户";
    ViewData["MenuKey"] = "OnlineUsers";
    Layout = "../Shared/_Manage.cshtml";
    var CultureTag = ViewData["CultureTag"] as string;

    var listData = ViewData["listData"] as List<UserSession>;
    var sbrMsg = ViewData["sbrMsg"] as string;


#line default
#line hidden
#nullable disable
#nullable restore
#line 14 "/User/OnlineUsers.cshtml"
DefineSection("Scripts", async() => {
    WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""OnlineUserList"";


        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""OnlineUsersEdit.aspx?edtype=""+edtype+""&id=""+billId;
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
               zmutil.deleteData(typ");
    WriteLiteral(@"eKey,billId,function(obj){
                   location.reload();
               });
              });
          }

	
	  zmutil.ready(function(){
			

        });
        //********************   KickOut   ************************
         function doKickOutAll() {
             zmutil.confirm(""确定要提出全部用户吗？"",function(){
                zmutil.getJson(typeKey, ""kickOutAll"", {}, function(obj){
                   location.reload();
               });
              });
        };
        function doKickOut(obj) {
              zmutil.confirm(""确定要提出当前用户吗？"",function(){
               var billId=getCurId(obj);
                zmutil.getJson(typeKey, ""kickOut"", { id:billId}, function(obj){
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
},
methods: {
    
  }
});
    </script>
");
}
);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n            <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doKickOutAll()\">\r\n                         ");
#nullable restore
#line 96 "/User/OnlineUsers.cshtml"
                   Write(Lang.GetString(CultureTag,"_Kick_Out_All_Users"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n            <tr class=\"R_Grid_Head\">\r\n                <td style=\"width: 5%\">\r\n                    ");
#nullable restore
#line 106 "/User/OnlineUsers.cshtml"
               Write(Lang.GetString(CultureTag,"_SN"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                </td>
                <td style=""width: 15%"">
                    ");
#nullable restore
#line 109 "/User/OnlineUsers.cshtml"
               Write(Lang.GetString(CultureTag,"_User_ID"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                </td>
                <td style=""width: 15%"">
                    ");
#nullable restore
#line 112 "/User/OnlineUsers.cshtml"
               Write(Lang.GetString(CultureTag,"_Login_Time"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                </td>
                <td style=""width: 15%"">
                    ");
#nullable restore
#line 115 "/User/OnlineUsers.cshtml"
               Write(Lang.GetString(CultureTag,"_Latest_Operation_Time"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                </td>
                <td style=""width: 10%"">
                    ");
#nullable restore
#line 118 "/User/OnlineUsers.cshtml"
               Write(Lang.GetString(CultureTag,"_Client_Device"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                </td>
                <td style=""width: 10%"">
                    IP
                </td>
                <td style=""width: 10%"">
                    ");
#nullable restore
#line 124 "/User/OnlineUsers.cshtml"
               Write(Lang.GetString(CultureTag,"_Operate"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                </td>\r\n            </tr>\r\n");
#nullable restore
#line 128 "/User/OnlineUsers.cshtml"
              
                int index = 0;
            

#line default
#line hidden
#nullable disable
#nullable restore
#line 131 "/User/OnlineUsers.cshtml"
             if (listData != null)
            {
                foreach (UserSession user in listData)
                {
                    index++;

#line default
#line hidden
#nullable disable
            WriteLiteral("                    <tr");
            BeginWriteAttribute("sno", " sno=\"", 4304, "\"", 4329, 1);
#nullable restore
#line 135 "/User/OnlineUsers.cshtml"
WriteAttributeValue("", 4310, user.SessionID, 4310, 19, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                        <td class=\"t_c\">\r\n                            ");
#nullable restore
#line 137 "/User/OnlineUsers.cshtml"
                       Write(index);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </td>\r\n                        <td>\r\n                            ");
#nullable restore
#line 140 "/User/OnlineUsers.cshtml"
                       Write(user.CurrentUser.UserID);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </td>\r\n                        <td class=\"t_c\">\r\n                            ");
#nullable restore
#line 143 "/User/OnlineUsers.cshtml"
                       Write(user.UserLoginTime);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </td>\r\n                        <td class=\"t_c\">\r\n                            ");
#nullable restore
#line 146 "/User/OnlineUsers.cshtml"
                       Write(user.UserKeepAliveTime);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </td>\r\n                        <td class=\"t_c\">\r\n                            ");
#nullable restore
#line 149 "/User/OnlineUsers.cshtml"
                       Write(user.IsMobile ? "Mobile" : "PC");

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </td>\r\n                        <td>\r\n                            ");
#nullable restore
#line 152 "/User/OnlineUsers.cshtml"
                       Write(user.RemoteIP);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </td>\r\n                        <td class=\"t_c nowrap\">\r\n                            <a href=\"javascript:void(0)\" onclick=\"doKickOut(this)\">");
#nullable restore
#line 155 "/User/OnlineUsers.cshtml"
                                                                              Write(Lang.GetString(CultureTag,"_Kick_Out"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\r\n                        </td>\r\n                    </tr>\r\n");
#nullable restore
#line 158 "/User/OnlineUsers.cshtml"
                }
            }
            else
            {

#line default
#line hidden
#nullable disable
            WriteLiteral("            <tr>\r\n                <td colspan=\"20\">\r\n                    ");
#nullable restore
#line 163 "/User/OnlineUsers.cshtml"
               Write(sbrMsg);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                </td>\r\n            </tr>\r\n");
#nullable restore
#line 166 "/User/OnlineUsers.cshtml"
            }

#line default
#line hidden
#nullable disable
            WriteLiteral("        </table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n\r\n    \r\n\r\n");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
