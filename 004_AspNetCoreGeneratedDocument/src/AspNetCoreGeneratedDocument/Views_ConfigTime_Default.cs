/*
 * Renders a settings page inside the _Manage layout. It reads the project title, full name and two
 * site addresses from a ZmHash in ViewData. The body writes an element-ui table and button group.
 * A Scripts section writes a ManageVue component whose data holds the two addresses, and the
 * body's buttons call that component's methods by name.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    /// <summary>
    /// The Identifier metadata ties this class to /Views/ConfigTime/Default.cshtml, the path the
    /// view engine looks it up by.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/ConfigTime/Default.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_ConfigTime_Default : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
    #pragma warning disable 1998
    /// <summary>
    /// The body is written in source order. The Scripts section is only registered here, and its
    /// lambda runs later, when the layout renders that section.
    /// </summary>
    public async override global::System.Threading.Tasks.Task ExecuteAsync()
    {
#nullable restore
#line (1,2)-(1,983) "/Views/ConfigTime/Default.cshtml"


    // Title and MenuKey stay in ViewData for the layout named below, which renders after this body
    // and can read them.
    ViewData["Title"]="首页";
    ViewData["MenuKey"]="SysGlobalEdit";//菜单key
    Layout = "../Shared/_Manage.cshtml";
    var CultureTag = ViewData["CultureTag"] as string;//获取语言版本
    // `as` yields null when the entry is missing or is not a ZmHash, and the four reads below use
    // hashData with no check, so the action must supply it.
    com.jalvanix.ixritec.appcom.common.framework.ZmHash hashData = ViewData["hashData"] as com.jalvanix.ixritec.appcom.common.framework.ZmHash; 
   string sbrMsg = ViewData["sbrMsg"] as string; 
    // DomainDesign and DomainRun are each written three times: into the Vue data, a link href and
    // the link text. Title and FullName are each written once, into the table.
    var FullName=hashData.GetStringValue("FullName");
    var Title=hashData.GetStringValue("Title");
    var DomainDesign=hashData.GetStringValue("DomainDesign");
    var DomainRun=hashData.GetStringValue("DomainRun");

#line default
#line hidden
#nullable disable

#nullable restore
#line (24,2)-(473,2) "/Views/ConfigTime/Default.cshtml"

    DefineSection("Scripts", async() => {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
    <script type=""text/javascript"">

        var typeKey=""SysGlobal"";
        function doEdit(billId,edtype){
            //location.href=""SysGlobalEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }

    
ManageVue({
  data() {
    return {
        domainDesign:""");
#nullable restore
#line (36,25)-(36,37) "/Views/ConfigTime/Default.cshtml"
            // Write HTML-encodes DomainDesign. The result fills the domainDesign string that
            // doDomainDesign later hands to window.open.
            Write(DomainDesign);

#line default
#line hidden
#nullable disable
            WriteLiteral("\",\r\n        domainRun:\"");
#nullable restore
#line (37,21)-(37,30) "/Views/ConfigTime/Default.cshtml"
            Write(DomainRun);

#line default
#line hidden
#nullable disable
            // doClearCache keeps `this` in `that`, because the getJson callback runs with its own
            // `this`. The message shows only after the SysGlobal call answers. dataURLtoFile
            // base64-decodes the text after the first comma and copies each char code into a
            // Uint8Array, so four base64 characters become a three-byte Blob.
            WriteLiteral(@"""
			
    }

  },


						mounted(){
							
			

			

						}
						,
				



		methods: {
                doClearCache:function(){
                    var that = this;
                 
                    zmutil.getJson(""SysGlobal"", ""doClearCache"", {}, function (obj) {
                        console.log(obj);
                        that.$message(""清除缓存完成！"");
                    });
                
                },
            doDomainDesign: function() { 
                var that = this;
                window.open(that.domainDesign);
            },
             doDomainRun: function() { 
                var that = this;
                window.open(that.domainRun);
            },

            dataURLtoFile: function(dataURI, type) {

                let binary = atob(dataURI.split(',')[1]);
                let array = [];
                for(let i = 0; i < binary.length; i++) {
                        array.push(binary.charCodeAt(i));
                }
                return new Blob([new Uint8Array(array)], {type:type });
            },

            doTestRun: function() { 
            
                var that = this;
                var ele=$("".app-main"")[0];
                html2canvas(ele, {
　　　　    }).then((canvas) => {
　　　　　　    let file = canvas.toDataURL('image/png');
            console.log(url);
               var formData = new FormData();
                let blob= that.dataURLtoFile(file, 'image/jpeg')
                let fileOfBlob = new File([blob], 'mytest.jpg')
                formData.append('file', fileOfBlob);
            var typeKey = ""CodeTask"";
            var action = ""uploadimg"";
                 var url = '/' + typeKey + '/' + action + '.aspx?lang=zh-CN&t=' + (new Date()).getTime();

                $.ajax({
                        url: url,
                        type: ""post"",
                        data: formData,
                        contentType: false,
                        processData: false,
               ");
            // doTestRun draws .app-main onto a canvas with html2canvas and posts the image as form
            // field file to CodeTask uploadimg. The t query value is the current time in
            // milliseconds, which makes each URL distinct. With contentType and processData both
            // false, jQuery sends the FormData as multipart rather than as a query string.
            WriteLiteral(@"         success: function (res) {
                            var resumeInfo = res
                            console.log(res);
                        },
                        error: function (data) {
                            alert(""上传失败"")
                        }
               });
　　　　    })

            }
  }
});

    </script>
");
        }
        );
        // These buttons call doDomainDesign and doDomainRun from the Scripts component, and each
        // opens its address in a new window.
        WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">


                      <el-button type=""primary"" class=""do-add"" v-on:click=""doDomainDesign"">
                        设计端首页
                      </el-button>


                       <el-button type=""success"" class=""do-add"" v-on:click=""doDomainRun"">
                        运行端首页
                      </el-button>

                   </el-button-group>
  </el-col>
</el-row>
<div class=""row wrapper wrapper-content"">  
    <div  class=""ibox-content form-horizontal"">
    <div class=""table-responsive"">
    <table  class=""table table-bordered table-hover"" border=""0"" cellpadding=""2"" cellspacing=""1"">
        <tr>
           
 <td style=""width:30% "">
				项目标题:
			</td> 
 <td style=""width:70% "">
				");
#nullable restore
#line (175,5)-(175,10) "/Views/ConfigTime/Default.cshtml"
Write(Title);

#line default
#line hidden
#nullable disable
        WriteLiteral(@"
			</td> 
        </tr>
 <tr>
 <td>项目全名:</td> 
 <td>");
#nullable restore
#line (180,8)-(180,13) "/Views/ConfigTime/Default.cshtml"
Write(FullName);

#line default
#line hidden
#nullable disable
        WriteLiteral(@"</td> 
</tr>

<tr>
 <td>设计端首页:</td> 
 <td>
");
WriteLiteral("\r\n");
WriteLiteral("\r\n");
WriteLiteral("\r\n\r\n");
WriteLiteral("\r\n");
WriteLiteral("\r\n\r\n");
WriteLiteral("\r\n                        <el-link type=\"primary\"");
// BeginWriteAttribute opens href and announces one value, WriteAttributeValue HTML-encodes
// DomainDesign, and EndWriteAttribute closes the quote. With a single value, a null DomainDesign
// drops the whole href attribute instead of writing an empty one.
BeginWriteAttribute("href", " href=\"", 6069, "\"", 6089, 1);
#nullable restore
#line (201,60)-(201,72) "/Views/ConfigTime/Default.cshtml"
WriteAttributeValue("", 6076, DomainDesign, 6076, 13, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
        WriteLiteral(" target=\"_blank\">");
#nullable restore
#line (201,88)-(201,100) "/Views/ConfigTime/Default.cshtml"
Write(DomainDesign);

#line default
#line hidden
#nullable disable
        WriteLiteral(@"</el-link>
 </td> 
</tr>
<tr>
 <td>运行端首页:</td>            
 <td>
     <el-link type=""success""");
// This is the same three-step href, with DomainRun as its single value.
BeginWriteAttribute("href", " href=\"", 6219, "\"", 6236, 1);
#nullable restore
#line (207,31)-(207,40) "/Views/ConfigTime/Default.cshtml"
WriteAttributeValue("", 6226, DomainRun, 6226, 10, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
        WriteLiteral(" target=\"_blank\">");
#nullable restore
#line (207,48)-(207,57) "/Views/ConfigTime/Default.cshtml"
Write(DomainRun);

#line default
#line hidden
#nullable disable
        WriteLiteral(@"</el-link>
</td> 
</tr>


                <tr>
                    <td>全局操作:</td>
                    <td>
                        <el-button type=""default"" size=""mini"" class=""do-clear-cache"" v-on:click=""doClearCache"">
                            清除缓存
                        </el-button>
                    </td>
                </tr>
        

</table>
    </div>
       </div>
    
    </div>");
    }
    #pragma warning restore 1998
    /// <summary>
    /// The view activator sets each RazorInject property from request services before ExecuteAsync
    /// runs.
    /// </summary>
    [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
    public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
    [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
    public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
    [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
    public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
    [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
    public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
    [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
    public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
