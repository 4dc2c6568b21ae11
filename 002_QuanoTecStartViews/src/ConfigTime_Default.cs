/*
 * Builds a management page that shows a title, a full name and two home-page URLs, all read from a
 * ZmHash in ViewData. It adds buttons that open those URLs and a button that asks the server to
 * clear its cache. ExecuteAsync sets the page metadata and reads the hash. It then registers a
 * deferred Scripts section that creates a ManageVue component carrying the two URLs, and writes
 * the markup whose click handlers call that component's methods.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using System;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
namespace QuanoTec.StartViews 
{
    public class ConfigTime_Default:RazorViewBase<object>
    {
        /// <summary>
        /// Locals are read before DefineSection because the section callback runs later and
        /// captures them; the body markup is written after the section is registered.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "首页";
    ViewData["MenuKey"] = "SysGlobalEdit";
            Layout = "../Shared/_Manage.cshtml";
var _CultureTag_ = ViewData["CultureTag"];
// hashData must be a ZmHash: as gives null for a missing or differently typed entry, and the reads
// below call into it without a check.
var hashData = ViewData["hashData"] as ZmHash;
var _sbrMsg_ = ViewData["sbrMsg"];
var _FullName_ = hashData.GetStringValue("FullName");
var _Title_ = hashData.GetStringValue("Title");
// Each URL is read once and used four times: as Vue data in the script, and as both the href and
// the text of a table link.
var _DomainDesign_ = hashData.GetStringValue("DomainDesign");
var _DomainRun_ = hashData.GetStringValue("DomainRun");

DefineSection("Scripts",async()=>{
// Opens the script element, which stays open through the next write and is closed by the write
// below, so the ManageVue call lands inside it.
await WriteAsync((@"
    <script type=""text/javascript"">

        var typeKey=""SysGlobal"";
        function doEdit(billId,edtype){
            //location.href=""SysGlobalEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }

    "));
// Starts the ManageVue component; the two URLs are placed between JavaScript double quotes so they
// arrive as the string fields domainDesign and domainRun.
await WriteAsync((@"
ManageVue({
  data() {
    return {
        domainDesign:"""));
Write(_DomainDesign_);
await WriteAsync((@""",
        domainRun:"""));
Write(_DomainRun_);
// Methods: doClearCache calls SysGlobal/doClearCache through zmutil.getJson and shows a message in
// the callback; doDomainDesign and doDomainRun open the stored URLs with window.open; doTestRun
// renders .app-main with html2canvas, turns the data URL into a Blob with dataURLtoFile (base64
// text after the comma, decoded byte by byte) and posts it as form data to
// /CodeTask/uploadimg.aspx, with a timestamp so each request URL differs.
await WriteAsync((@"""
			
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
                        success: function (res) {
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
"));
await WriteAsync((@"
    </script>
"));
});
// The buttons call doDomainDesign and doDomainRun on the component from the Scripts section; the
// table lists the values read from hashData.
await WriteAsync((@"<el-row>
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
				"));
Write(_Title_);
await WriteAsync((@"
			</td> 
        </tr>
 <tr>
 <td>项目全名:</td> 
 <td>"));
Write(_FullName_);
await WriteAsync((@"</td> 
</tr>

<tr>
 <td>设计端首页:</td> 
 <td>
"));
await WriteAsync((@"
"));
await WriteAsync((@"
"));
await WriteAsync((@"

"));
await WriteAsync((@"
"));
await WriteAsync((@"

"));
await WriteAsync((@"
                        <el-link type=""primary"" href="""));
// The design-side URL is both the link target and its visible text, opened in a new window like
// the buttons do.
Write(_DomainDesign_);
await WriteAsync((@""" target=""_blank"">"));
Write(_DomainDesign_);
await WriteAsync((@"</el-link>
 </td> 
</tr>
<tr>
 <td>运行端首页:</td>            
 <td>
     <el-link type=""success"" href="""));
Write(_DomainRun_);
await WriteAsync((@""" target=""_blank"">"));
Write(_DomainRun_);
// Ends the run-side row, adds the clear-cache button bound to doClearCache, then closes the table
// and its wrappers.
await WriteAsync((@"</el-link>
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
    
    </div>"));
        }
    }
}
