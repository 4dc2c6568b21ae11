/*
 * Renders a frame page listing the columns of a table object that the parent window holds in
 * window.parent._formTableData, with per-row create, modify and delete actions. The server
 * supplies only the popup id and five value/label pick lists serialized into the script.
 * ColumnList is annotated in place with readable Text fields before the Vue setup binds to the
 * same object. No action edits anything locally. Each sends a result, type and data object to the
 * parent through frameReturnAndCallBack, keyed by the popup id. The window also exposes showMsg
 * and confirmMsg, which forward to the Vue instance.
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
    #line 10 ".\\Views\\FreeController\\formColsLst.cshtml"
using QuanoTec.Util;
using QuanoTec.WebStart.Helpers;

#line default
#line hidden
#nullable restore
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FreeController/formColsLst.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FreeController_formColsLst : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        #pragma warning disable 1998
        /// <summary>
        /// Sets title and menu key, chooses the layout, registers the Scripts section, then writes
        /// the table markup.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "表单表格列";
            ViewData["MenuKey"] = "CustomFonts";
            #line (6,1)-(8,4) ".\Views\FreeController\formColsLst.cshtml"


Layout = "../Shared/_Manage.cshtml";

string CultureTag = ViewData["CultureTag"] as string;
DefineSection("Scripts", async() => {
                WriteLiteral(@"

    <script type=""text/javascript"">
        var popupID=");
                #nullable restore
#line (39,23)-(39,36) ".\Views\FreeController\formColsLst.cshtml"
// popupID is emitted as a bare JavaScript value, not inside quotes. PopupIdLiteral decides whether
// that value is a number or a JSON string.
Write(PopupIdLiteral(ViewData["popupID"]));

#line default
#line hidden
#nullable disable
                // isInIframe is true only for a positive number. For example, 7 gives true; a
                // missing id arrives as "", and 1*"" is 0, so it gives false.
                WriteLiteral(@";
        function isInIframe(){
            return (1*popupID)>0;
        }

        var plAllDataTypes = ");
                #nullable restore
#line (44,30)-(44,115) ".\Views\FreeController\formColsLst.cshtml"
// Each pick list goes through Html.Raw so the helper's output lands as a JavaScript expression.
// getPlLabelFromValue reads value and label from its entries.
Write(Html.Raw(HtmlHelperExt.GetDataValueLabelList(Html,PickListUtil.Sys_DataType)));

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var plAllTableKeyTypes = ");
                #nullable restore
#line (45,34)-(45,121) ".\Views\FreeController\formColsLst.cshtml"
Write(Html.Raw(HtmlHelperExt.GetDataValueLabelList(Html,PickListUtil.Sys_TableKeyType)));

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var plAllYesNoTypes = ");
                #nullable restore
#line (46,30)-(46,113) ".\Views\FreeController\formColsLst.cshtml"
Write(Html.Raw(HtmlHelperExt.GetDataValueLabelList(Html,PickListUtil.Sys_YesNo)));

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var plAllEntityPropTypes = ");
                #nullable restore
#line (47,37)-(47,126) ".\Views\FreeController\formColsLst.cshtml"
Write(Html.Raw(HtmlHelperExt.GetDataValueLabelList(Html,PickListUtil.EntityPropType)));

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var plAllDataChangeTypes = ");
                #nullable restore
#line (48,36)-(48,124) ".\Views\FreeController\formColsLst.cshtml"
Write(Html.Raw(HtmlHelperExt.GetDataValueLabelList(Html,PickListUtil.Sys_DataChangeType)));

#line default
#line hidden
#nullable disable
                // getPlLabelFromValue uses loose equality, so a numeric code matches a string
                // value (3 == "3"), and an unmatched code is returned unchanged. formColsLst is
                // the parent's own ColumnList, so the Text fields added here also appear on the
                // parent's objects.
                WriteLiteral(@";

        var formTableData = window.parent._formTableData;
        var formColsLst = formTableData.ColumnList;

        function getPlLabelFromValue(pltypes, val) {
            for (var item of pltypes) { 
                if (item.value == val) {
                    return item.label;
                }
            }
            return val;
        }
formColsLst.forEach(function(item) { 
            item.PropTypeText = getPlLabelFromValue(plAllEntityPropTypes,item.PropType);
            item.DataTypeText = getPlLabelFromValue(plAllDataTypes, item.DataType);
            item.CanNullText = getPlLabelFromValue(plAllYesNoTypes, item.CanNull);
            item.KeyTypeText = getPlLabelFromValue(plAllTableKeyTypes, item.KeyType);
            item.ChangeTypeText = getPlLabelFromValue(plAllDataChangeTypes, item.ChangeType);
});
        var sr");
                // Both helpers return functions so the template can call them per row. A row is
                // deletable only when KeyType is 0 and either the whole table or that column has
                // ChangeType "create". For KeyType 0 or above the two helpers are exact opposites.
                WriteLiteral(@"es={};
sres.myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
                    formData: formTableData
       };
  },
    computed: {
                itemCanDelete() {
                    var that = this;
                    return function (row, index) {
                        return row.KeyType == 0 && (that.formData.ChangeType == ""create""||row.ChangeType == ""create"");
                    };
                },
                itemCanNotDelete() {
                    var that = this;
                    return function (row, index) {
                        return row.KeyType > 0 || (that.formData.ChangeType != ""create"" && row.ChangeType != ""create"");
                    };
                }
                ,
                itemCanNotDeleteTips() {
                    var that = this;
                    return function (row, index) {
                        var msg = ""不能在此处删除，请保存所有表单设计然后到 数据设计-》表 里面进行删除或者处理！"";
                        if (that.formData.ChangeType != ""create"" && row.ChangeType != ""create"") {
                            msg = ""该列在数据库里面已经创建，"" + msg;
                            return msg;
  ");
                // The tips check change type before key type. A column on a table and row that are
                // both not "create" gets the already-created message even if it is a key. A key
                // column on a "create" table (KeyType 1, ChangeType "create") falls through to the
                // key message. mounted acts only inside a frame: it hides the frame chrome and
                // passes this window to frameReady.
                WriteLiteral(@"                      }
                        if (row.KeyType > 0) {
                            msg = ""主键字段不能删除，"" + msg;
                            return msg;
                        }
                        return ""不能删除"";
                    };
                }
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
        doItemCreate: function (e) {
                    var that = this;
                    that.saveIsOkInner(""create"", {});
        },
        doItemDelete: function(row, index) {
            var that = this;
             var item = that.formData.ColumnList[index];
                    that.saveIsOkInner(""delete"", item);
        },
        doItemModify: function(row, index) {
             var that = this;
             var item = that.formData.ColumnList[index];
             that.sav");
                // Create sends an empty object as data. Modify and delete send the ColumnList
                // entry at the row index; the table renders that same array, so index and entry
                // agree. checkSave returns true, so every action is sent and reports true.
                WriteLiteral(@"eIsOkInner(""modify"", item);
        },
        checkSave: function() {
            return true;
        },
        saveIsOkInner: function(type,item) {
            var that = this;
            if (that.checkSave()) {
                var citem = {
                    result: ""ok"",
                            type: type,
                            data: item,
                };
                        window.parent.frameReturnAndCallBack(popupID, citem);
                return true;
            }
            return false;
        },
                showMsg: function (msg) {
                    var that = this;
                    that.$message(msg);
        },
                confirmMsg: function (msg,successCallBack,cancelCallBack) {
                    this.$confirm(msg, '提示', {
                        confirmButtonText: '确定',
                        cancelButtonText: '取消',
                        type: 'warning'
                    }).then(() => {
                        if (successCallBack) {
                            successCallBack();
                        }
          ");
                // Either confirm callback may be omitted. Confirming runs the success callback;
                // cancelling or dismissing runs the cancel callback. The window hooks go through
                // sres.myVue, which is assigned above before they can be called.
                WriteLiteral(@"          }).catch(() => {
                        if (cancelCallBack) {
                            cancelCallBack();
                        }
                    });
                }
    }
});
        window.showMsg = function (msg) {
            return sres.myVue.showMsg(msg);
        };
        window.confirmMsg = function (msg, successCallBack, cancelCallBack) {
            return sres.myVue.confirmMsg(msg, successCallBack, cancelCallBack);
        };
        

</script>
<style type=""text/css"">
        .table-row {
            margin-left:10px;
            margin-right:10px;
          display:flex;
          flex-direction:row;
          flex-wrap:nowrap;
          justify-content:space-between
        }
        .table-row-info{
            color:#666;
        }

        .table-row-button{
            margin-right:40px;
        }

        .can-not-d");
                WriteLiteral("iv {\r\n            display: inline-block;\r\n            color: #dddddd;\r\n        }\r\n</style>\r\n");
            }
            );
            // The header shows the table's Alias and Name with a create button. The table columns
            // use the Text fields prepared in the script rather than the raw codes.
            WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n              \r\n <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n        <el-form-item class=\"form-group\" label-width=\"0\" prop=\"TableInfo\">\r\n            <div class=\"table-row\">\r\n                <span class=\"table-row-info\">\r\n                    {{formData.Alias}} {{formData.Name}}\r\n                </span>\r\n                <div class=\"table-row-button\">\r\n                    <el-button v-on:click=\"doItemCreate\" size=\"mini\">新建</el-button>\r\n                </div>\r\n            </div>\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label-width=\"0\" prop=\"ColumnList\">\r\n            <el-table :data=\"formData.ColumnList\" style=\"width:100%\">\r\n                  <el-table-column\r\n        prop=\"Name\"\r\n        label=\"名称\">\r\n      </el-table-column>\r\n                <el-table-column prop=\"Alias\"\r\n                                 label=\"别名\">\r\n                </el-table-column>\r\n                <el-table-column prop=\"DataTypeText\"\r\n        ");
            WriteLiteral(@"                         label=""数据类型"">
                </el-table-column>
                <el-table-column prop=""CanNullText""
                                 label=""可空"">
                </el-table-column>
                <el-table-column prop=""KeyTypeText""
                                 label=""主键"">
                </el-table-column>
                <el-table-column prop=""PropTypeText""
                                 label=""属性类型"">
                </el-table-column>
                    <el-table-column prop=""ChangeTypeText""
                    label=""改变类型"">
                  </el-table-column>
                <el-table-column label=""操作"" width=""180"">
                  <template v-slot=""scope"">
                        <el-button type=""text""  v-on:click=""doItemModify(scope.row,scope.$index)"">修改</el-button>
                        <el-button type=""text"" v-if=""itemCanDelete(scope.row,scope.$index)"" v-on:click=""doItemDelete(scope.row,scope.$index)"">删除</el-button>
                        <div cla");
            // For rows with KeyType 0 or above, exactly one of the delete button or the greyed
            // can't-delete block with its tooltip is shown.
            WriteLiteral(@"ss=""can-not-div"" v-if=""itemCanNotDelete(scope.row,scope.$index)"">
                            <span class=""can-not-div-span"">不能删</span>
                            <el-tooltip class=""item"" effect=""dark"" placement=""top"">
                                <i class=""el-icon-question""></i>
                                <div slot=""content"">
                                    <p>{{itemCanNotDeleteTips(scope.row,scope.$index)}}</p>
                                </div>
                            </el-tooltip>
                        </div>
                  </template>
               </el-table-column>
            
            </el-table>

</el-form-item>


    </el-form>
    
    </div>
    
");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Turns the popup id into a JavaScript literal. Text that parses as a 64-bit integer with
        /// an optional leading sign is re-printed in invariant form: "007" becomes 7 and "-3"
        /// becomes -3. Anything else is serialized as a JSON string. That includes a missing value
        /// (converted to empty text, giving ""), spaces around the digits, or a number beyond the
        /// long range.
        /// </summary>
        private object PopupIdLiteral(object value)
        {
            string text = global::System.Convert.ToString(value, CultureInfo.InvariantCulture);
            if (long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            // Json.Serialize returns HTML content that Write emits as-is, producing a quoted,
            // escaped JavaScript string.
            return Json.Serialize(text ?? "");
        }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        /// <summary>
        /// Json is the serializer that PopupIdLiteral falls back on. Like the other properties, the
        /// framework sets it before ExecuteAsync.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
