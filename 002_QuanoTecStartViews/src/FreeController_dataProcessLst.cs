/*
 * Renders a popup page that lists the parent window's data-process entries in a table and lets the
 * user mark or unmark each one for deletion before handing the whole list back. The body markup
 * holds the table, and the Scripts section holds the script that drives it. That script reads
 * window.parent._dataProcessLst, resets every entry's delete flag, builds the Vue instance through
 * ManageVue and exposes window.saveIsOk for the parent to call. Deletion is only a flag: entries
 * stay in the array, and all of them go back through frameReturnData, keyed by popupID.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line 1 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_dataProcessLst.cshtml"

#line default
#line hidden
    
    #line 2 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_dataProcessLst.cshtml"
using QuanoTec.Toolkit;

#line default
#line hidden
    
    #line 3 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_dataProcessLst.cshtml"

#line default
#line hidden
    
    #line 4 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_dataProcessLst.cshtml"

#line default
#line hidden
    
    #line 5 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_dataProcessLst.cshtml"

#line default
#line hidden
    
    #line 6 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_dataProcessLst.cshtml"

#line default
#line hidden
    
    #line 7 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_dataProcessLst.cshtml"
using QuanoTec.Util;

#line default
#line hidden
    
    #line 8 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_dataProcessLst.cshtml"

#line default
#line hidden
    
    #line 9 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_dataProcessLst.cshtml"

#line default
#line hidden
    
    #line 10 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_dataProcessLst.cshtml"
using System.Web;

#line default
#line hidden
    
    #line 11 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_dataProcessLst.cshtml"

#line default
#line hidden
    
    #line 12 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_dataProcessLst.cshtml"

#line default
#line hidden
    
    #line 14 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_dataProcessLst.cshtml"
using Microsoft.AspNetCore.Html;

#line default
#line hidden

    /// <summary>
    /// View with a dynamic model that is never read here; its input comes from ViewData (popupID)
    /// and from objects on the parent window.
    /// </summary>
    public class FreeController_dataProcessLst : RazorViewBase<dynamic>
    {
        /// <summary>
        /// Sets ViewData and Layout, hands the Scripts section to DefineSection as a delegate
        /// rather than writing it in place, and then writes the body markup, so the table markup is
        /// the main content and the script lands wherever the layout puts the section.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
  
    #line 14 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_dataProcessLst.cshtml"
    
        // The page title and menu key are stored in ViewData, which this view shares with its
        // layout.
        ViewData["Title"] = "数据处理列表";
        ViewData["MenuKey"] = "CustomFonts";

    

#line default
#line hidden

  
    #line 22 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_dataProcessLst.cshtml"
  
    Layout = "../Shared/_Manage.cshtml";
    var CultureTag = ViewData["CultureTag"];

#line default
#line hidden

  
    #line 143 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_dataProcessLst.cshtml"
  
    DefineSection("Scripts",async () => {
// isInIframe coerces popupID with 1*popupID, so a positive id such as 3 counts as embedded, while
// 0 or a non-numeric value (NaN > 0 is false) makes the page behave as a standalone page.
WriteLiteral("\r\n\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
// popupID is written without quotes, so it lands in the script as a numeric literal and must be
// numeric text.
Write(ViewData["popupID"]);
// Every entry starts with isDelete false and the normal-status text, so the status column and the
// delete/cancel button agree whatever the parent passed in. formData.items is the parent's own
// array, so flag changes already show on the parent's objects before saving. doItemDelete flags a
// row only when window.parent.Root.checkCanDeleteDataProcess(funName) returns a falsy value; a
// truthy result leaves the row as it is. When embedded, mounted calls frameReady(popupID, window)
// so the parent gets a handle on this window.
WriteLiteral(";\r\n        function isInIframe(){\r\n            return (1*popupID)>0;\r\n        }\r\n\r\n         var dataProcessLst = window.parent._dataProcessLst;\r\n\r\ndataProcessLst.forEach(function(item) { \r\n    item.isDelete = false;\r\n    item.isDeleteText = \"正常\";\r\n});\r\n        var sres={};\r\nsres.myVue = ManageVue({\r\n  data() {\r\n       return {\r\n          popupID:popupID,\r\n          formData:{items:dataProcessLst}\r\n       };\r\n  },\r\nmounted(){ \r\n    var that = this;\r\n            if(isInIframe())\r\n            {\r\n                //隐藏框架的上 左 下\r\n                that.hideFrameDiv();\r\n                window.parent.frameReady(popupID, window);\r\n            }\r\n},\r\n    methods: {\r\n        doItemDelete: function(row, index) {\r\n            var that = this;\r\n            var item = that.formData.items[index];\r\n            if (!window.parent.Root.checkCanDeleteDataProcess(item.funName)) { \r\n                item.isDelete = true;\r\n                item.isDeleteText = \"已删除\";\r\n            }\r\n        },\r\n        doItemCancelDelete: function(row, in");
// The script text runs on across consecutive WriteLiteral calls, which write in order, so the word
// split between "in" and "dex" joins up in the output. doItemCancelDelete sets both fields back
// with no check. checkSave always returns true, so saveIsOkInner always sends {result:"ok", data:
// formData} through frameReturnData and returns true. window.saveIsOk is global, so the parent can
// call it through the window it got from frameReady.
WriteLiteral("dex) {\r\n            var that = this;\r\n            var item = that.formData.items[index];\r\n              item.isDelete = false;\r\n            item.isDeleteText = \"正常\";\r\n        },\r\n        checkSave: function() {\r\n            //that.$message(\"没有选中的图标！\");\r\n            return true;\r\n        },\r\n        saveIsOkInner: function() {\r\n            var that = this;\r\n            if (that.checkSave()) {\r\n                var citem = {\r\n                    result: \"ok\",\r\n                    data: that.formData,\r\n                };\r\n                window.parent.frameReturnData(popupID, citem);\r\n                return true;\r\n            }\r\n            return false;\r\n        },\r\n        ctypeChanged: function() {\r\n        }\r\n    }\r\n});\r\n\r\n\r\n  window.saveIsOk = function () {\r\n      return sres.myVue.saveIsOkInner();\r\n       };\r\n</script>\r\n<style type=\"text/css\">\r\n    .icons_container{\r\n          display:flex;\r\n            flex-direction:row;\r\n            flex-wrap:wrap;\r\n    }\r\n\r\n</style>\r\n");


    });

    

#line default
#line hidden
// The table binds to formData.items and shows pathValue, funName, ctrType and the status text. The
// action column shows the delete button while isDelete is false and the cancel button otherwise.
// scope.$index is used straight as an index into formData.items, which holds only while the table
// neither sorts nor filters its rows.
WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n              \r\n <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n<el-form-item  class=\"form-group\"  label-width=\"0\"  prop=\"items\">\r\n      <el-table :data=\"formData.items\" style=\"width:100%\">\r\n                  <el-table-column\r\n        prop=\"pathValue\"\r\n        label=\"数据路径\"\r\n        width=\"180\">\r\n      </el-table-column>\r\n      <el-table-column\r\n        prop=\"funName\"\r\n        label=\"函数名\"\r\n        width=\"180\">\r\n      </el-table-column>\r\n      <el-table-column\r\n        prop=\"ctrType\"\r\n        label=\"组件名\">\r\n      </el-table-column>\r\n      <el-table-column\r\n        prop=\"isDeleteText\"\r\n        label=\"状态\">\r\n      </el-table-column>\r\n                     <el-table-column label=\"操作\">\r\n                  <template v-slot=\"scope\">\r\n                     <el-button type=\"text\" v-if=\"!scope.row.isDelete\"  v-on:click=\"doItemDelete(scope.row,scope.$index)\">删除</el-button>\r\n                     <el-button type=\"text\" v-else  v-on:click=\"doItemCancelDelete");
WriteLiteral("(scope.row,scope.$index)\">取消删除</el-button>\r\n                  </template>\r\n               </el-table-column>\r\n            \r\n            </el-table>\r\n\r\n</el-form-item>\r\n\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n    \r\n");
        }
    }
}
#pragma warning restore 1591
