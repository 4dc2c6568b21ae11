/*
 * Shows a popup for editing one raw code snippet and its optional namespace or package for the
 * device type given in ViewData. The starting code and package come from
 * window.parent._rawCodeSetItem. The returned item adds the type, the row index and the create
 * flag. The server chooses the editor element: php-editor for "php", script-editor for anything
 * else. Non-empty code is required to save, and the result goes to field-specific or generic
 * parent callbacks, as in the other popups.
 */
using QuanoTec.Toolkit;
namespace QuanoTec.StartViews
{
    /// <summary>
    /// Page class whose body depends on deviceType, which is read before the title is set.
    /// </summary>
    public class FlowDefine_RawCodeSet : RazorViewBase<object>
    {
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            
            #nullable restore
#line 2 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_RawCodeSet.cshtml"
 // ViewData["isCreate"] must hold a boxed int, or the cast throws. A value > 0 gives an "add"
 // title and 0 or less an "edit" title, with deviceType appended; a null deviceType adds nothing.
 int by = (int)ViewData["isCreate"]; string deviceType = ViewData["deviceType"] as string;

#line default
#line hidden
#nullable disable
            ViewData["Title"] = (by > 0 ? "添加" : "修改") + deviceType + "代码";
            ViewData["MenuKey"] = "CustomFonts";
            Layout = "../Shared/_Manage.cshtml";
            var cultureTag = ViewData["CultureTag"];
            string field = ViewData["field"] as string;
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n    ");
                
                #nullable restore
#line 11 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_RawCodeSet.cshtml"
// The script editor partial is written into the Scripts section ahead of this page's script.
PartialView(new Shared_ScriptEditor());

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
                #nullable restore
#line 13 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_RawCodeSet.cshtml"
              Write(ViewData["popupID"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var isCreate=");
                #nullable restore
#line 14 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_RawCodeSet.cshtml"
                Write(ViewData["isCreate"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var rowIndex=");
                #nullable restore
#line 15 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_RawCodeSet.cshtml"
                Write(ViewData["rowIndex"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var field = \'");
                #nullable restore
#line 16 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_RawCodeSet.cshtml"
                // Inside quotes, a null field writes an empty string, which routes the calls to
                // the generic parent callbacks.
                Write(field);

#line default
#line hidden
#nullable disable
                WriteLiteral("\';\r\n        var deviceType = \'");
                #nullable restore
#line 17 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_RawCodeSet.cshtml"
                      // deviceType is quoted into the script and copied into rawCodeSetItem.type.
                      Write(deviceType);

#line default
#line hidden
#nullable disable
                // _rawCodeSetItem must already exist on the parent window when this script runs,
                // because its package and code are read at once. rowIndex and the create flag
                // travel inside the returned item as index and isCreate.
                WriteLiteral(@"';
        function isInIframe(){
            return (1*popupID)>0;
        }
        var sres={};
        var rawCodeSetItem = window.parent._rawCodeSetItem;


sres.myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
          rowIndex:rowIndex,
          isCreate:(isCreate==1),
           rawCodeSetItem: {
                        type: deviceType,
                        package: rawCodeSetItem.package,
                        code: rawCodeSetItem.code,
                        index: rowIndex,
                        isCreate: (isCreate == 1)
           }
       };
  },
mounted(){ 
    var that = this;
    if (isInIframe()) {
        //隐藏框架的上 左 下
        that.hideFrameDiv();
        if (field) {
            window.parent[field + ""DlgFrameReady""](popupID, window);
        }
        else {
            window.parent.frameReady(popupID, window);
        }
    }
},
 computed: {
        curSelectDataParams() {
   ");
                // Only an empty code blocks the save; the package may be left empty.
                WriteLiteral(@"         var that = this;
         return """";
        }
 },
    methods: {
        checkSave: function() {
            var that = this;
                    if (!that.rawCodeSetItem.code) {
                        that.$message(""代码不能为空！"");
                return false;
            }
            return true;
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                var citem = {
                        result: ""ok"",
                            data: that.rawCodeSetItem,
                        };
                        if (field) {
                            window.parent[field + ""DlgFrameReturnData""](popupID, citem);
                        }
                        else {
                            window.parent.frameReturnData(popupID, citem);
                        }
                return true;
            }
            return false;
        }
    }
});


  window.saveIsOk = function () {
      return sres.myVu");
                // saveIsOk on window hands back saveIsOkInner's true/false result.
                WriteLiteral(@"e.saveIsOkInner();
       };
</script>
<style type=""text/css"">
    .icons_container{
          display:flex;
            flex-direction:row;
            flex-wrap:wrap;
    }
</style>
");
            });
            // The form body opens with the code row, whose editor element is chosen on the server
            // below.
            WriteLiteral("\r\n<div class=\"zm-form-wrapper\">\r\n    <el-form ref=\"formData\" label-width=\"120px\" class=\"zm-form dlg-content\">\r\n         <el-form-item class=\"form-group\" label=\"代码\">\r\n");
#nullable restore
#line 92 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_RawCodeSet.cshtml"
            // The comparison is exact and case-sensitive, so only "php" gets php-editor. Null and
            // every other value get script-editor, both bound to rawCodeSetItem.code.
            if (deviceType == "php")
            {

#line default
#line hidden
#nullable disable
                WriteLiteral("                <php-editor v-model=\"rawCodeSetItem.code\" class=\'script-edit zm-form-script-control \'></php-editor>\r\n");
#nullable restore
#line 94 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_RawCodeSet.cshtml"
            }
            else
            {

#line default
#line hidden
#nullable disable
                WriteLiteral("                <script-editor v-model=\"rawCodeSetItem.code\" class=\'script-edit zm-form-script-control \'></script-editor>\r\n");
#nullable restore
#line 98 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_RawCodeSet.cshtml"
            }

#line default
#line hidden
#nullable disable
            // The package textarea binds rawCodeSetItem.package; it is returned as typed,
            // including empty.
            WriteLiteral(@"        </el-form-item>
        <el-form-item class=""form-group"" label=""命名空间/包"">
            <el-input type=""textarea""
                      :rows=""3""
                      placeholder=""请输入命名空间/包，可以为空""
                      v-model=""rawCodeSetItem.package"">
            </el-input>
        </el-form-item>
       
    </el-form>
</div>
    
");
        }
    }
}
