/*
 * Renders a popup that lists the columns of the parent's _formTableData and turns each action
 * straight into a request to the parent. Coded column values are turned into display labels using
 * pick lists that the server writes into the script as JavaScript values. Create, modify and
 * delete each send {result, type, data} at once through frameReturnAndCallBack instead of waiting
 * for a save. The parent can talk back through window.showMsg and window.confirmMsg. A column may
 * be deleted only if it is not a key and either the table or the column itself has ChangeType
 * create.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line 1 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formColsLst.cshtml"

#line default
#line hidden
    
    #line 2 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formColsLst.cshtml"
using QuanoTec.Toolkit;

#line default
#line hidden
    
    #line 3 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formColsLst.cshtml"

#line default
#line hidden
    
    #line 4 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formColsLst.cshtml"

#line default
#line hidden
    
    #line 5 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formColsLst.cshtml"

#line default
#line hidden
    
    #line 6 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formColsLst.cshtml"

#line default
#line hidden
    
    #line 7 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formColsLst.cshtml"
using QuanoTec.Util;

#line default
#line hidden
    
    #line 8 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formColsLst.cshtml"

#line default
#line hidden
    
    #line 9 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formColsLst.cshtml"

#line default
#line hidden
    
    #line 10 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formColsLst.cshtml"
using System.Web;

#line default
#line hidden
    
    #line 11 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formColsLst.cshtml"

#line default
#line hidden
    
    #line 12 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formColsLst.cshtml"

#line default
#line hidden
    
    #line 14 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formColsLst.cshtml"
using Microsoft.AspNetCore.Html;

#line default
#line hidden

    /// <summary>
    /// View with an unused dynamic model; its data comes from ViewData, the server-side pick lists
    /// and the parent window.
    /// </summary>
    public class FreeController_formColsLst : RazorViewBase<dynamic>
    {
        /// <summary>
        /// Sets ViewData and Layout, registers the Scripts section with the pick-list data and the
        /// Vue logic, and then writes the table markup.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
  
    #line 14 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formColsLst.cshtml"
    
        // Title and menu key are stored in ViewData, which this view shares with its layout.
        ViewData["Title"] = "表单表格列";
        ViewData["MenuKey"] = "CustomFonts";

    

#line default
#line hidden

  
    #line 22 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formColsLst.cshtml"
  
    Layout = "../Shared/_Manage.cshtml";
    var CultureTag = ViewData["CultureTag"];

#line default
#line hidden

  
    #line 159 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_formColsLst.cshtml"
  
    DefineSection("Scripts",async () => {
WriteLiteral("\r\n\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
// popupID is written unquoted; isInIframe counts any value above 0 as embedded.
Write(ViewData["popupID"]);
WriteLiteral(";\r\n        function isInIframe(){\r\n            return (1*popupID)>0;\r\n        }\r\n\r\n        var plAllDataTypes = ");
// Html.Raw keeps the helper's output unencoded, so it lands in the script as a JavaScript
// expression. getPlLabelFromValue loops over it and reads .value and .label, so each list has to
// come out as an array of such objects. The four lists that follow are emitted the same way.
Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.Sys_DataType)));
WriteLiteral(";\r\n        var plAllTableKeyTypes = ");
Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.Sys_TableKeyType)));
WriteLiteral(";\r\n        var plAllYesNoTypes = ");
Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.Sys_YesNo)));
WriteLiteral(";\r\n        var plAllEntityPropTypes = ");
Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.EntityPropType)));
WriteLiteral(";\r\n        var plAllDataChangeTypes = ");
Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.Sys_DataChangeType)));
// formData is formTableData itself, not a wrapper, and formColsLst is its ColumnList.
// getPlLabelFromValue returns the label of the first entry whose value loosely equals val, so 1
// matches "1"; with no match it returns val unchanged, so an unknown code 99 shows as 99. The five
// *Text fields are added in place on the parent's column objects.
WriteLiteral(";\r\n\r\n        var formTableData = window.parent._formTableData;\r\n        var formColsLst = formTableData.ColumnList;\r\n\r\n        function getPlLabelFromValue(pltypes, val) {\r\n            for (var item of pltypes) { \r\n                if (item.value == val) {\r\n                    return item.label;\r\n                }\r\n            }\r\n            return val;\r\n        }\r\nformColsLst.forEach(function(item) { \r\n            item.PropTypeText = getPlLabelFromValue(plAllEntityPropTypes,item.PropType);\r\n            item.DataTypeText = getPlLabelFromValue(plAllDataTypes, item.DataType);\r\n            item.CanNullText = getPlLabelFromValue(plAllYesNoTypes, item.CanNull);\r\n            item.KeyTypeText = getPlLabelFromValue(plAllTableKeyTypes, item.KeyType);\r\n            item.ChangeTypeText = getPlLabelFromValue(plAllDataChangeTypes, item.ChangeType);\r\n});\r\n        var sres={};\r\nsres.myVue = ManageVue({\r\n  data() {\r\n       return {\r\n          popupID:popupID,\r\n                    formData: formTableData\r\n       };\r\n  },\r\n    c");
// The delete checks are computed properties that return functions, so the template can pass each
// row in. itemCanDelete needs KeyType 0 and ChangeType create on either the table or the row:
// KeyType 0 with table "modify" and row "create" is deletable, while KeyType 1 never is.
// itemCanNotDelete tests KeyType > 0, so for a KeyType that is neither 0 nor positive, such as
// undefined, neither check holds and the row shows no delete control. In the tip, the
// already-created case is checked first, so a key column that already exists gets that message
// rather than the key message.
WriteLiteral("omputed: {\r\n                itemCanDelete() {\r\n                    var that = this;\r\n                    return function (row, index) {\r\n                        return row.KeyType == 0 && (that.formData.ChangeType == \"create\"||row.ChangeType == \"create\");\r\n                    };\r\n                },\r\n                itemCanNotDelete() {\r\n                    var that = this;\r\n                    return function (row, index) {\r\n                        return row.KeyType > 0 || (that.formData.ChangeType != \"create\" && row.ChangeType != \"create\");\r\n                    };\r\n                }\r\n                ,\r\n                itemCanNotDeleteTips() {\r\n                    var that = this;\r\n                    return function (row, index) {\r\n                        var msg = \"不能在此处删除，请保存所有表单设计然后到 数据设计-》表 里面进行删除或者处理！\";\r\n                        if (that.formData.ChangeType != \"create\" && row.ChangeType != \"create\") {\r\n                            msg = \"该列在数据库里面已经创建，\" + msg;\r\n                            return msg;\r\n   ");
// When embedded, mounted hides the frame parts and calls frameReady(popupID, window). doItemCreate
// sends type create with an empty object. doItemDelete and doItemModify send the ColumnList object
// at the row index, which matches the table row because the table does no sorting.
WriteLiteral("                     }\r\n                        if (row.KeyType > 0) {\r\n                            msg = \"主键字段不能删除，\" + msg;\r\n                            return msg;\r\n                        }\r\n                        return \"不能删除\";\r\n                    };\r\n                }\r\n            },\r\nmounted(){ \r\n    var that = this;\r\n            if(isInIframe())\r\n            {\r\n                //隐藏框架的上 左 下\r\n                that.hideFrameDiv();\r\n                window.parent.frameReady(popupID, window);\r\n            }\r\n},\r\n    methods: {\r\n        doItemCreate: function (e) {\r\n                    var that = this;\r\n                    that.saveIsOkInner(\"create\", {});\r\n        },\r\n        doItemDelete: function(row, index) {\r\n            var that = this;\r\n             var item = that.formData.ColumnList[index];\r\n                    that.saveIsOkInner(\"delete\", item);\r\n        },\r\n        doItemModify: function(row, index) {\r\n             var that = this;\r\n             var item = that.formData.ColumnList[index];\r\n       ");
// checkSave always returns true, so each action calls frameReturnAndCallBack with popupID and
// {result:"ok", type, data} and returns true. No window.saveIsOk is set on this page. confirmMsg
// wraps $confirm and calls successCallBack when the dialog resolves or cancelCallBack when it
// rejects, each only if one was passed.
WriteLiteral("             that.saveIsOkInner(\"modify\", item);\r\n        },\r\n        checkSave: function() {\r\n            return true;\r\n        },\r\n        saveIsOkInner: function(type,item) {\r\n            var that = this;\r\n            if (that.checkSave()) {\r\n                var citem = {\r\n                    result: \"ok\",\r\n                            type: type,\r\n                            data: item,\r\n                };\r\n                        window.parent.frameReturnAndCallBack(popupID, citem);\r\n                return true;\r\n            }\r\n            return false;\r\n        },\r\n                showMsg: function (msg) {\r\n                    var that = this;\r\n                    that.$message(msg);\r\n        },\r\n                confirmMsg: function (msg,successCallBack,cancelCallBack) {\r\n                    this.$confirm(msg, '提示', {\r\n                        confirmButtonText: '确定',\r\n                        cancelButtonText: '取消',\r\n                        type: 'warning'\r\n                    }).then(() => {\r\n           ");
// showMsg and confirmMsg are made global, so the parent can show a message or ask for confirmation
// inside this popup, for example after handling a request sent through frameReturnAndCallBack.
WriteLiteral("             if (successCallBack) {\r\n                            successCallBack();\r\n                        }\r\n                    }).catch(() => {\r\n                        if (cancelCallBack) {\r\n                            cancelCallBack();\r\n                        }\r\n                    });\r\n                }\r\n    }\r\n});\r\n        window.showMsg = function (msg) {\r\n            return sres.myVue.showMsg(msg);\r\n        };\r\n        window.confirmMsg = function (msg, successCallBack, cancelCallBack) {\r\n            return sres.myVue.confirmMsg(msg, successCallBack, cancelCallBack);\r\n        };\r\n        \r\n\r\n</script>\r\n<style type=\"text/css\">\r\n        .table-row {\r\n            margin-left:10px;\r\n            margin-right:10px;\r\n          display:flex;\r\n          flex-direction:row;\r\n          flex-wrap:nowrap;\r\n          justify-content:space-between\r\n        }\r\n        .table-row-info{\r\n            color:#666;\r\n        }\r\n\r\n        .table-row-button{\r\n            margin-right:40px;\r\n        }\r\n\r\n        .can-not-d");
WriteLiteral("iv {\r\n            display: inline-block;\r\n            color: #dddddd;\r\n        }\r\n</style>\r\n");


    });

    

#line default
#line hidden
// The header row shows the table's Alias and Name along with the create button. The grid binds to
// formData.ColumnList and shows the label fields built above rather than the raw codes.
WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n              \r\n <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n        <el-form-item class=\"form-group\" label-width=\"0\" prop=\"TableInfo\">\r\n            <div class=\"table-row\">\r\n                <span class=\"table-row-info\">\r\n                    {{formData.Alias}} {{formData.Name}}\r\n                </span>\r\n                <div class=\"table-row-button\">\r\n                    <el-button v-on:click=\"doItemCreate\" size=\"mini\">新建</el-button>\r\n                </div>\r\n            </div>\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label-width=\"0\" prop=\"ColumnList\">\r\n            <el-table :data=\"formData.ColumnList\" style=\"width:100%\">\r\n                  <el-table-column\r\n        prop=\"Name\"\r\n        label=\"名称\">\r\n      </el-table-column>\r\n                <el-table-column prop=\"Alias\"\r\n                                 label=\"别名\">\r\n                </el-table-column>\r\n                <el-table-column prop=\"DataTypeText\"\r\n        ");
// Modify is offered on every row. Delete shows only when itemCanDelete holds; the greyed text and
// tooltip show when itemCanNotDelete holds.
WriteLiteral("                         label=\"数据类型\">\r\n                </el-table-column>\r\n                <el-table-column prop=\"CanNullText\"\r\n                                 label=\"可空\">\r\n                </el-table-column>\r\n                <el-table-column prop=\"KeyTypeText\"\r\n                                 label=\"主键\">\r\n                </el-table-column>\r\n                <el-table-column prop=\"PropTypeText\"\r\n                                 label=\"属性类型\">\r\n                </el-table-column>\r\n                    <el-table-column prop=\"ChangeTypeText\"\r\n                    label=\"改变类型\">\r\n                  </el-table-column>\r\n                <el-table-column label=\"操作\" width=\"180\">\r\n                  <template v-slot=\"scope\">\r\n                        <el-button type=\"text\"  v-on:click=\"doItemModify(scope.row,scope.$index)\">修改</el-button>\r\n                        <el-button type=\"text\" v-if=\"itemCanDelete(scope.row,scope.$index)\" v-on:click=\"doItemDelete(scope.row,scope.$index)\">删除</el-button>\r\n                        <div cla");
// The tooltip's text comes from itemCanNotDeleteTips for the same row and index.
WriteLiteral("ss=\"can-not-div\" v-if=\"itemCanNotDelete(scope.row,scope.$index)\">\r\n                            <span class=\"can-not-div-span\">不能删</span>\r\n                            <el-tooltip class=\"item\" effect=\"dark\" placement=\"top\">\r\n                                <i class=\"el-icon-question\"></i>\r\n                                <div slot=\"content\">\r\n                                    <p>{{itemCanNotDeleteTips(scope.row,scope.$index)}}</p>\r\n                                </div>\r\n                            </el-tooltip>\r\n                        </div>\r\n                  </template>\r\n               </el-table-column>\r\n            \r\n            </el-table>\r\n\r\n</el-form-item>\r\n\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n    \r\n");
        }
    }
}
#pragma warning restore 1591
