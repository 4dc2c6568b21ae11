/*
 * Renders a popup dialog that edits content taken from the parent window's _richEditContent,
 * either in a wangEditor rich-text editor or in a plain textarea, and returns the result through
 * window.parent.frameReturnData when the parent calls saveIsOk.
 */
using System.Threading.Tasks;
using System.Net.Http;
using System.Web;
#nullable enable
namespace QuanoTec.StartViews
{
    public class mng_richEdit : RazorViewBase<object?>
    {
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {

WriteLiteral("\r\n");

      
Layout = "../Shared/_DesignManageLayout.cshtml";

dynamic cultureTag = ViewData["CultureTag"];

// Both values are unboxing casts, so each ViewData entry must hold a boxed int.
int popupID=(int)ViewData["popupID"];
// Above 0 selects the rich editor; 0 or below selects the textarea, both in the server markup and
// in the client script through pageData.etype.
int etype=(int)ViewData["etype"];

            DefineSection("Scripts", async() => {
WriteLiteral("\r\n    <script src=\"/dist/wangEditor3/release/wangEditor.js\" ></script>\r\n\t<style" +
">\r\n\t\t.fkw_page{padding:35px 35px 0 35px;}\r\n\t</style>\r\n\r\n");

            }
            );
WriteLiteral("<div class=\"popupTabBody\">\r\n<div id=\"app\" class=\"fkw_page\">\r\n\t<div class=\"fkw_p" +
"roperty_wrap fkw_rich_content_wrap\">\r\n\t\t<div class=\"fkw_property_content\">\r\n");

          
            // Both branches render an element with id content, so the client script targets it the
            // same way in either mode.
            if (etype>0){

WriteLiteral("\t\t\t<div id=\"content\"></div>\r\n");
            }
            else{

WriteLiteral("            <textarea id=\"content\" rows=\"20\" cols=\"90\"></textarea>\r\n");
            }

WriteLiteral(@"		</div>
	</div>
</div>
<script>
    var pageData = {
        ""etype"":");
           Write(etype);

WriteLiteral(",\r\n        \"popupID\": \"");
                // Written inside quotes, so the client passes popupID back to the parent as a
                // string.
                Write(popupID);

// In rich mode saveIsOk measures the plain text, not the HTML, against 10000 characters; above
// that it warns and returns false, so nothing is sent back. Textarea content is returned without a
// length check.
WriteLiteral(@"""
    };

    var shtml=window.parent._richEditContent;
    if(pageData.etype>0){
    
        var E = window.wangEditor

        var editor = new E(""#content"");
        //editor.customConfig.uploadImgServer = upurl;
        //editor.customConfig.uploadImgHooks = {
        //    customInsert: function (insertImg, result, editor) {
        //        // 图片上传并返回结果，自定义插入图片的事件（而不是编辑器自动插入图片！！！）
        //        // insertImg 是插入图片的函数，editor 是编辑器对象，result 是服务器端返回的结果

        //        // 举例：假如上传图片成功后，服务器端返回的是 {url:'....'} 这种格式，即可这样插入图片：

        //        var url = app.globalData.apiurl + ""?AppName=seller&Catagory=business&FunKey=SysOrgRepository&Operator=Download&SNO="" + result.SNO + ""&OutType=Inline&Thumbnail=Form&t=636872159715608477""
                   
        //        insertImg(url)

        //        // result 必须是一个 JSON 格式字符串！！！否则报错
        //    }
        //}
        //editor.customConfig.onblur = function (html) {
        //    //that.value = html;
        //    that.valuechange(html);
        //};
        editor.create();

        editor.txt.html(shtml);

    }
    else
    {
        $(""#content"").val(shtml);
    }
    window.saveIsOk = function () {
        var content = """";
        if(pageData.etype>0){
            content = editor.txt.html();
            var textContent =editor.txt.text();
            if(textContent.length > 10000){
                Vue.prototype.$message.warning(""您输入的内容超过字数限制，请裁剪后再保存。"");
                return false;
            }
        }
        else{
            content=$(""#content"").val();
        }
		window.parent.frameReturnData(pageData.popupID, content);
          return true;
       }
    $(document).ready(function(){
         window.parent.frameReady(pageData.popupID, window);
    });
</script>
</div>
}
");
        }
    }
}
