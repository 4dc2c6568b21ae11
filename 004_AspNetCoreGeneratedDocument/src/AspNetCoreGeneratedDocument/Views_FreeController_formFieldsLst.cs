/*
 * Renders a frame page listing the form fields the parent window holds in
 * window.parent._formFieldsLst, and lets the user mark them deleted or restore them. Each load
 * resets every item to not deleted. The Vue data then wraps that same array as formData.items, so
 * flag changes land on the parent's objects. Deletion is soft: items stay in the list with
 * IsDelete and IsDirty set. Nothing is returned until the parent calls window.saveIsOk, which
 * posts the whole formData back through frameReturnData keyed by the popup id.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using System.Globalization;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    #line 11 ".\\Views\\FreeController\\formFieldsLst.cshtml"
using QuanoTec.Util;

#line default
#line hidden
#nullable restore
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FreeController/formFieldsLst.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FreeController_formFieldsLst : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        #pragma warning disable 1998
        /// <summary>
        /// Sets title and menu key, chooses the layout, registers the Scripts section, then writes
        /// the table.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "表单字段列表";
            ViewData["MenuKey"] = "CustomFonts";
            #line (7,1)-(9,4) ".\Views\FreeController\formFieldsLst.cshtml"


Layout = "../Shared/_Manage.cshtml";

string CultureTag = ViewData["CultureTag"] as string;
DefineSection("Scripts", async() => {
                WriteLiteral(@"

    <script type=""text/javascript"">
        var popupID=");
                #nullable restore
#line (34,23)-(34,36) ".\Views\FreeController\formFieldsLst.cshtml"
// As on the column list page, the id is written as a bare literal, so isInIframe only passes for a
// positive number.
Write(PopupIdLiteral(ViewData["popupID"]));

#line default
#line hidden
#nullable disable
                // The reset on load means a reopened list starts with no rows marked, whatever
                // flags the items carried before. Both delete and cancel-delete set IsDirty to
                // true, so deleting and then restoring still leaves the row dirty.
                WriteLiteral(@";
        function isInIframe(){
            return (1*popupID)>0;
        }

         var formFieldsLst = window.parent._formFieldsLst;

formFieldsLst.forEach(function(item) { 
    item.IsDelete = false;
    item.IsDeleteText = ""正常"";
});
var sres={};
sres.myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
          formData:{items:formFieldsLst}
       };
  },
mounted(){ 
    var that = this;
            if(isInIframe())
            {
                //隐藏框架的上 左 下
                that.hideFrameDiv();
                window.parent.frameReady(popupID, window);
            }
},
    methods: {
        doItemDelete: function(row, index) {
            var that = this;
            var item = that.formData.items[index];
            //if (!window.parent.Root.checkCanDeleteDataProcess(item.funName)) { 
                item.IsDelete = true;
                item.IsDirty = true;
                item.IsDeleteText = ""已删除"";
            //}
        },
        doItem");
                // checkSave returns true, so saveIsOk always sends formData and returns true.
                // window.saveIsOk is the entry point the parent calls to collect the result.
                WriteLiteral(@"CancelDelete: function(row, index) {
            var that = this;
            var item = that.formData.items[index];
              item.IsDelete = false;
               item.IsDirty = true;
            item.IsDeleteText = ""正常"";
        },
        checkSave: function() {
            //that.$message(""没有选中的图标！"");
            return true;
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                var citem = {
                    result: ""ok"",
                    data: that.formData,
                };
                window.parent.frameReturnData(popupID, citem);
                return true;
            }
            return false;
        },
        ctypeChanged: function() {
        }
    }
});


  window.saveIsOk = function () {
      return sres.myVue.saveIsOkInner();
       };
</script>
<style type=""text/css"">
    .icons_container{
          display:flex;
            flex-direction:row;
            flex-");
                WriteLiteral("wrap:wrap;\r\n    }\r\n\r\n</style>\r\n");
            }
            );
            // The table shows IsDirty and IsDelete as raw values. The action column switches on
            // row.IsDelete between the delete button and the cancel-delete button.
            WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n              \r\n <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n<el-form-item  class=\"form-group\"  label-width=\"0\"  prop=\"items\">\r\n      <el-table :data=\"formData.items\" style=\"width:100%\">\r\n                  <el-table-column\r\n        prop=\"Name\"\r\n        label=\"名称\"\r\n        width=\"180\">\r\n      </el-table-column>\r\n                <el-table-column prop=\"TagType\"\r\n                                 label=\"组件名\">\r\n                </el-table-column>\r\n            <el-table-column\r\n        prop=\"IsDirty\"\r\n        label=\"修改\"\r\n        width=\"180\">\r\n      </el-table-column>\r\n      <el-table-column\r\n        prop=\"IsDelete\"\r\n        label=\"删除\">\r\n      </el-table-column>\r\n                     <el-table-column label=\"操作\">\r\n                  <template v-slot=\"scope\">\r\n                     <el-button type=\"text\" v-if=\"!scope.row.IsDelete\"  v-on:click=\"doItemDelete(scope.row,scope.$index)\">删除</el-button>\r\n                     <el-button type=\"text\" v-else  ");
            WriteLiteral("v-on:click=\"doItemCancelDelete(scope.row,scope.$index)\">取消删除</el-button>\r\n                  </template>\r\n               </el-table-column>\r\n            \r\n            </el-table>\r\n\r\n</el-form-item>\r\n\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n    \r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Integer text becomes a number literal, for example "12" gives 12. Anything else,
        /// including a missing value, becomes a JSON string, so null gives "".
        /// </summary>
        private object PopupIdLiteral(object value)
        {
            string text = global::System.Convert.ToString(value, CultureInfo.InvariantCulture);
            if (long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            return Json.Serialize(text ?? "");
        }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        /// <summary>
        /// Json provides the string serializer for the fallback branch of PopupIdLiteral.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
