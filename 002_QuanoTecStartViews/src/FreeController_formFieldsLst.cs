/*
 * Renders a popup that lists the parent's _formFieldsLst in a table and lets the user flag each
 * field as deleted or restore it, then returns the whole list. Every entry's IsDelete and status
 * text are reset on load. Each toggle also sets IsDirty, and no check with the parent is made
 * before flagging. The flags are set on the parent's own objects, and window.saveIsOk sends
 * {result:"ok", data: formData} back through frameReturnData, keyed by popupID.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line 1 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formFieldsLst.cshtml"

#line default
#line hidden
    
    #line 2 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formFieldsLst.cshtml"
using QuanoTec.Toolkit;

#line default
#line hidden
    
    #line 3 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formFieldsLst.cshtml"

#line default
#line hidden
    
    #line 4 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formFieldsLst.cshtml"

#line default
#line hidden
    
    #line 5 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formFieldsLst.cshtml"

#line default
#line hidden
    
    #line 6 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formFieldsLst.cshtml"

#line default
#line hidden
    
    #line 7 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formFieldsLst.cshtml"
using QuanoTec.Util;

#line default
#line hidden
    
    #line 8 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formFieldsLst.cshtml"

#line default
#line hidden
    
    #line 9 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formFieldsLst.cshtml"

#line default
#line hidden
    
    #line 10 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formFieldsLst.cshtml"
using System.Web;

#line default
#line hidden
    
    #line 11 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formFieldsLst.cshtml"

#line default
#line hidden
    
    #line 12 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formFieldsLst.cshtml"

#line default
#line hidden
    
    #line 14 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formFieldsLst.cshtml"
using Microsoft.AspNetCore.Html;

#line default
#line hidden

    /// <summary>
    /// View with an unused dynamic model; the field list comes from the parent window and popupID
    /// from ViewData.
    /// </summary>
    public class FreeController_formFieldsLst : RazorViewBase<dynamic>
    {
        /// <summary>
        /// Sets ViewData and Layout, registers the Scripts section, and then writes the table
        /// markup.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
  
    #line 14 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formFieldsLst.cshtml"
    
        // Title and menu key are stored in ViewData, which this view shares with its layout.
        ViewData["Title"] = "表单字段列表";
        ViewData["MenuKey"] = "CustomFonts";

    

#line default
#line hidden

  
    #line 22 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formFieldsLst.cshtml"
  
    Layout = "../Shared/_Manage.cshtml";
    var CultureTag = ViewData["CultureTag"];

#line default
#line hidden

  
    #line 118 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formFieldsLst.cshtml"
  
    DefineSection("Scripts",async () => {
WriteLiteral("\r\n\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
// popupID is emitted unquoted; any value above 0 makes isInIframe true and triggers the frame
// handshake in mounted.
Write(ViewData["popupID"]);
// The load step resets IsDelete and IsDeleteText but leaves IsDirty as the parent set it.
// doItemDelete flags a row unconditionally, because the parent check sits inside comments. It sets
// IsDirty true as well, and cancelling the delete sets it true again, so deleting and then
// restoring a row leaves it marked dirty even though its IsDelete is back to false.
WriteLiteral(";\r\n        function isInIframe(){\r\n            return (1*popupID)>0;\r\n        }\r\n\r\n         var formFieldsLst = window.parent._formFieldsLst;\r\n\r\nformFieldsLst.forEach(function(item) { \r\n    item.IsDelete = false;\r\n    item.IsDeleteText = \"正常\";\r\n});\r\nvar sres={};\r\nsres.myVue = ManageVue({\r\n  data() {\r\n       return {\r\n          popupID:popupID,\r\n          formData:{items:formFieldsLst}\r\n       };\r\n  },\r\nmounted(){ \r\n    var that = this;\r\n            if(isInIframe())\r\n            {\r\n                //隐藏框架的上 左 下\r\n                that.hideFrameDiv();\r\n                window.parent.frameReady(popupID, window);\r\n            }\r\n},\r\n    methods: {\r\n        doItemDelete: function(row, index) {\r\n            var that = this;\r\n            var item = that.formData.items[index];\r\n            //if (!window.parent.Root.checkCanDeleteDataProcess(item.funName)) { \r\n                item.IsDelete = true;\r\n                item.IsDirty = true;\r\n                item.IsDeleteText = \"已删除\";\r\n            //}\r\n        },\r\n        doItem");
// checkSave always returns true, so saveIsOkInner always returns formData, whose items are the
// parent's own array, and reports true. window.saveIsOk is global so the parent can trigger the
// save on this window.
WriteLiteral("CancelDelete: function(row, index) {\r\n            var that = this;\r\n            var item = that.formData.items[index];\r\n              item.IsDelete = false;\r\n               item.IsDirty = true;\r\n            item.IsDeleteText = \"正常\";\r\n        },\r\n        checkSave: function() {\r\n            //that.$message(\"没有选中的图标！\");\r\n            return true;\r\n        },\r\n        saveIsOkInner: function() {\r\n            var that = this;\r\n            if (that.checkSave()) {\r\n                var citem = {\r\n                    result: \"ok\",\r\n                    data: that.formData,\r\n                };\r\n                window.parent.frameReturnData(popupID, citem);\r\n                return true;\r\n            }\r\n            return false;\r\n        },\r\n        ctypeChanged: function() {\r\n        }\r\n    }\r\n});\r\n\r\n\r\n  window.saveIsOk = function () {\r\n      return sres.myVue.saveIsOkInner();\r\n       };\r\n</script>\r\n<style type=\"text/css\">\r\n    .icons_container{\r\n          display:flex;\r\n            flex-direction:row;\r\n            flex-");
WriteLiteral("wrap:wrap;\r\n    }\r\n\r\n</style>\r\n");


    });

    

#line default
#line hidden
// The Name, TagType, IsDirty and IsDelete columns are bound straight to the row fields, so the
// last two show the raw booleans. The action column swaps between the delete and cancel buttons on
// IsDelete, using scope.$index as the index into formData.items.
WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n              \r\n <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n<el-form-item  class=\"form-group\"  label-width=\"0\"  prop=\"items\">\r\n      <el-table :data=\"formData.items\" style=\"width:100%\">\r\n                  <el-table-column\r\n        prop=\"Name\"\r\n        label=\"名称\"\r\n        width=\"180\">\r\n      </el-table-column>\r\n                <el-table-column prop=\"TagType\"\r\n                                 label=\"组件名\">\r\n                </el-table-column>\r\n            <el-table-column\r\n        prop=\"IsDirty\"\r\n        label=\"修改\"\r\n        width=\"180\">\r\n      </el-table-column>\r\n      <el-table-column\r\n        prop=\"IsDelete\"\r\n        label=\"删除\">\r\n      </el-table-column>\r\n                     <el-table-column label=\"操作\">\r\n                  <template v-slot=\"scope\">\r\n                     <el-button type=\"text\" v-if=\"!scope.row.IsDelete\"  v-on:click=\"doItemDelete(scope.row,scope.$index)\">删除</el-button>\r\n                     <el-button type=\"text\" v-else  ");
WriteLiteral("v-on:click=\"doItemCancelDelete(scope.row,scope.$index)\">取消删除</el-button>\r\n                  </template>\r\n               </el-table-column>\r\n            \r\n            </el-table>\r\n\r\n</el-form-item>\r\n\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n    \r\n");
        }
    }
}
#pragma warning restore 1591
