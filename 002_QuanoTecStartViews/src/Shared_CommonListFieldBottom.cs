/*
 * Emits two pieces of markup for a list-field editor. The first is a dialog that shows the
 * link-property picker in an iframe. The second is a style block plus a script that defines
 * CommonListFieldManageVue. That function takes a Vue options object and installs computed
 * properties that decide which settings apply. It also adds methods that open the picker, copy its
 * result into formData.CtrDynVal1 to CtrDynVal7, and fill a pop-up link from a pick list. The
 * global functions linkDlgFrameReady and linkDlgFrameReturnData accept a window and data only for
 * linkDlgData.key, which is how linkDlgOk later finds them.
 */
namespace QuanoTec.StartViews;

using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Text;
using global::System.Threading.Tasks;
using global::QuanoTec.Toolkit;
using global::QuanoTec.Util;
/// <summary>
/// The dialog markup has no server-side values, so every request gets the same output.
/// </summary>
public class Shared_CommonListFieldBottom : QuanoTec.StartViews.RazorViewBase<object>
{
#line hidden
    public override async System.Threading.Tasks.Task ExecuteAsync()
    {
  
    // No layout page wraps this output, so only the dialog element is written.
    Layout = null;

#line default
#line hidden
        // The iframe src is bound to linkDlgSrc, which both show methods set before they turn
        // linkDlgActive on. before-close sends the dialog's own close control through
        // linkDlgClose, the same method the cancel button calls.
        WriteLiteral(@"<el-dialog title=""选择连接地址"" width=""96%"" :visible.sync=""linkDlgActive"" :before-close=""linkDlgClose"" center>
    <iframe :src=""linkDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""linkDlgOk"">确 定</el-button>
        <el-button v-on:click=""linkDlgClose"">取 消</el-button>
    </span>
</el-dialog>");
    }
}
/// <summary>
/// Writes CSS for the name/value rows and the style tables, then the script. Its function
/// declarations become globals when the script runs, so it has to come before any script that calls
/// CommonListFieldManageVue.
/// </summary>
public class Shared_CommonListFieldScript : QuanoTec.StartViews.RazorViewBase<object>
{
#line hidden
    public override async System.Threading.Tasks.Task ExecuteAsync()
    {
   
    Layout = null;

#line default
#line hidden
        // ref-set-val puts a name input, the separator and the quoted value input in one row. The
        // plain header and body cells take 15% of the width and the -current cells take 70%.
        WriteLiteral(@"
<style type=""text/css"">
    .ref-set-val {
        display: flex;
        flex-direction: row;
    }

    .ref-set-val-jt {
        margin-left: 10px;
        margin-right: 10px;
    }

    .prop-set-val-input {
        width: 150px;
    }

    .style-table {
        width: 100%;
        table-layout: fixed;
        border-radius: 3px 3px 0 0;
        border-collapse: separate;
        border-spacing: 0;
        text-align: left;
        border-radius: 3px 3px 0 0;
        overflow: hidden;
    }

    .style-head-th {
        width: 15%;
        box-sizing: border-box;
        color: #555;
        font-size: 14px;
        background-color: #eef1f9;
        padding: 6px 8px;
        position: relative;
        height: 40px;
        box-sizing: border-box;
    }

    .style-head-th-current {
        width: 70%;
    }

    .style-body-td {
        width: 15%;
  ");
        WriteLiteral(@"      color: #333;
        font-size: 14px;
        border-bottom: 1px solid #eef1f9;
        padding: 0 8px;
        height: 40px;
        white-space: nowrap;
        overflow: hidden;
        text-overflow: ellipsis;
    }

    .style-body-td-current {
        width: 70%;
    }

</style>


<script type=""text/javascript"">
        

          var linkDlgData={
               key:");
               // linkDlgData.key is written as 5. Both show methods put the same value into the
               // iframe URL as popupID, and the frame callbacks below accept input only when they
               // are called with this key.
               WriteLiteral("5");

#line default
#line hidden
        // linkDlgFrameReady stores the child window on linkDlgData and linkDlgFrameReturnData
        // stores the returned data. Each returns true only on a key match, and the match uses
        // loose ==, so "5" also matches. window._linkFunParams holds the parameters of the most
        // recent picker opening and is overwritten by each call to either show method.
        WriteLiteral(@"
           };

           function linkDlgFrameReady(key, window) {
               if (key == linkDlgData.key) { 
                   linkDlgData.dlgWindow=window;
                   return true;
               }
              return false;
            };

function linkDlgFrameReturnData(key, data) {
    if (key == linkDlgData.key) {
        linkDlgData.dlgRetData = data;
        return true;
    }
    return false;
};
    window._linkFunParams = {
        ide: """",//参数
        lt: ""form"",
        ib: """",
        url: """",
        ln: """",
        dfirst: """",
        dsecond: """"
    };

    function CommonListFieldManageVue(vobj) {

        vobj.computed= {
            mappingTypeOptions: function () {
                var that = this;
                var options = [];
                console.log(that.fieldMappingTypeOptions);
                for (var item of that.fieldMappingTypeOptions) {
                    if (!that.isReportField) {
                        if (item.value == ""PickList""
                            || item.value == ""Image""
                            || item.valu");
        // CommonListFieldManageVue replaces vobj.computed outright but adds to vobj.methods, which
        // must already exist. mappingTypeOptions keeps every option for report fields. For
        // form-list fields it drops PickList, Image, File and TextArea, and keeps
        // PickListAndPopUpLink only when formData.TagType is "picklist". hasStatisticsType is
        // false when StatisticsType is empty or "NA".
        WriteLiteral(@"e == ""File""
                            || item.value == ""TextArea"") {
                            continue;
                        }
                        else if (item.value == ""PickListAndPopUpLink"") {
                            if (that.formData.TagType != ""picklist"") {
                                continue;
                            }
                        }
                    }
                    options.push(item);
                }
                console.log(options);

                return options;
            },
             hasStatisticsType: function () {
                var that = this;
                if(that.formData.StatisticsType){
                     return that.formData.StatisticsType != ""NA"";
                }
               return false;
            },
            //判断当前时报表还是表单列表的字段
            isReportField: function () {
                var that = this;
                return that.typeKey == ""SysReportField"";
            },
            // 控制显示的内容
            parametersList: function () {
                return function (value) {
              ");
        // tabLinkText joins CtrDynVal2 to CtrDynVal6 as a path with CtrDynVal1 as the query, but
        // it returns the placeholder label unless CtrDynVal6 is set. Example: Val2 "form", Val3
        // "App", Val5 "Fun", Val6 "edit" and Val1 "sno=1" give "form:/App/Fun/edit?sno=1". Val5 is
        // appended unconditionally. parametersList yields a function that returns an empty list
        // for any value.
        WriteLiteral(@"      return [];
                }
            },
            tabLinkText: function () {
                var that = this;
                var hasValue = false;
                var text = """";
                if (that.formData.CtrDynVal2) {
                    text = text + that.formData.CtrDynVal2 + "":"";
                }
                if (that.formData.CtrDynVal3) {
                    text = text + ""/"" + that.formData.CtrDynVal3;
                }
                if (that.formData.CtrDynVal4) {
                    text = text + ""/"" + that.formData.CtrDynVal4;
                }
                text = text + ""/"" + that.formData.CtrDynVal5;
                if (that.formData.CtrDynVal6) {
                    hasValue = true;
                    text = text + ""/"" + that.formData.CtrDynVal6;
                }
                if (that.formData.CtrDynVal1) {
                    text = text + ""?"" + that.formData.CtrDynVal1;
                }
                if (hasValue) {
                    return text;
                }
                else {
                    return ""选择链接地址"";
                }
    ");
        // Each isMappingType* flag tests formData.MappingType. PickListAndPopUpLink makes both
        // isMappingTypePickList and isMappingTypePopUpLink true.
        WriteLiteral(@"        },
            isMappingTypePickList: function () {
                var that = this;
                var mappingType = that.formData.MappingType;
                return (mappingType == ""PickList"" || mappingType == ""PickListAndPopUpLink"");
            },
            isMappingTypePopUpLink: function () {
                var that = this;
                var mappingType = that.formData.MappingType;
                return (mappingType == ""PopUpLink"" || mappingType == ""PickListAndPopUpLink"");
            },
            isMappingTypeTrackingBar: function () {
                var that = this;
                var mappingType = that.formData.MappingType;
                return (mappingType == ""TrackingBar"");
            },
            isMappingTypeReference: function () {
                var that = this;
                var mappingType = that.formData.MappingType;
                return (mappingType == ""CrossReference"" || mappingType == ""DynamicReference"");
            },
            isMappingTypeCheckBox: function () {
                var that = this;
                var mappingType = that.formData.MappingType;
                return (mappingType == ""Check");
        // isMappingTypeOthers is also true for an empty MappingType, while undefined or null give
        // false. isRangeSearch needs a search override type that adds properties and a numeric or
        // date DataType. For example, DATE with SearchPropoverrideType AddProp is a range search,
        // but VARCHAR is not.
        WriteLiteral(@"Box"");
            },
            isMappingTypeOthers: function () {
                var that = this;
                var mappingType = that.formData.MappingType;
                return (mappingType == ""Image"" || mappingType == ""File"" || mappingType == ""NA"" || mappingType == """");
            },

            isMappingCusControl: function () {
                var that = this;
                var mappingType = that.formData.MappingType;
                return (mappingType == ""CusControl"");
            },
            isRangeSearch: function () {
                var that = this;
                var dataType = that.formData.DataType
                return that.hasSearchKeyVal && (dataType == ""INT"" || dataType == ""BIGINT"" || dataType == ""NUMERIC"" || dataType == ""DATE"" || dataType == ""DATETIME"");
            },
            hasSearchKeyVal: function () {
                var that = this;
                var propOverrideType = that.formData.SearchPropoverrideType
                return (propOverrideType == ""AddProp"" || propOverrideType == ""RemoveAndAddProp");
        // hasPropKeyVal applies the same three-way test as hasSearchKeyVal, but to
        // PropOverrideType. When isRangeSearch holds, search properties 4 to 6 are relabelled as
        // start properties 1 to 3; otherwise they keep their set-property labels.
        WriteLiteral(@""" || propOverrideType == ""ReserveAndAddProp"");
            },
            hasPropKeyVal: function () {
                var that = this;
                var propOverrideType = that.formData.PropOverrideType
                return (propOverrideType == ""AddProp"" || propOverrideType == ""RemoveAndAddProp"" || propOverrideType == ""ReserveAndAddProp"");
            },
            labelSearchProp4: function () {
                var that = this;
                if (that.isRangeSearch) {
                    return ""开始属性1"";
                }
                return ""设置属性4"";
            },
            labelSearchProp5: function () {
                var that = this;
                if (that.isRangeSearch) {
                    return ""开始属性2"";
                }
                return ""设置属性5"";
            },
            labelSearchProp6: function () {
                var that = this;
                if (that.isRangeSearch) {
                    return ""开始属性3"";
                }
                return ""设置属性6"";
            },
            refKeyValTextValueBegin: functi");
        // The refKeyValText* values supply the = sign and the two quote marks shown around the
        // value in each name/value row. isInIframe multiplies popupID by 1 to coerce it, so a
        // missing, zero or non-numeric popupID gives false.
        WriteLiteral(@"on () {
                var that = this;
                return ""\"""";
            },
            refKeyValTextTwo: function () {
                var that = this;
                return ""="";
            },
            refKeyValTextValueEnd: function () {
                var that = this;
                return ""\"""";
            },
            isInIframe: function () {
                var that = this;
                return (1 * that.popupID) > 0;
            }
        };


        vobj.methods.linkDlgSelectShow= function (e) {
            var that = this;
            var pp = [];
            pp.push(""disablescript=1"");
            pp.push(""disablefun=1"");
            pp.push(""disableurl=1"");
            pp.push(""inputpage=1"");
            window._linkFunParams.ide = that.formData.CtrDynVal1 ?? """";//UrlParams
            window._linkFunParams.lt = that.formData.CtrDynVal2 ?? """";//UrlType
            pp.push(""lType="" + window._linkFunParams.lt);
            window._linkFunParams.dfirst = that.formData.CtrDynVal7 ?? """";//UrlFirst
            pp.push(""df="" + window._linkFunParams.dfirst);
    ");
        // Both show methods build the same query: four fixed flags, then lType, df and ds from the
        // link type, first segment and operator. The URL parameters (ide) go only into
        // window._linkFunParams, not into the query. Example: type "form", first "App" and
        // operator "edit" give
        // popupID=5&disablescript=1&disablefun=1&disableurl=1&inputpage=1&lType=form&df=App&ds=edit.
        // linkDlgSelectShowCore takes these values as arguments instead of reading formData.
        WriteLiteral(@"        window._linkFunParams.dsecond = that.formData.CtrDynVal6;//Operator
            pp.push(""ds="" + window._linkFunParams.dsecond);
            that.linkDlgSrc = ""/mng/linkProperty.aspx?popupID="" + linkDlgData.key + ""&"" + pp.join(""&"");
            that.linkDlgActive = true;
        };
        vobj.methods.linkDlgSelectShowCore = function (UrlType, UrlFirst, Operator, UrlParams) {
            var that = this;
            var pp = [];
            pp.push(""disablescript=1"");
            pp.push(""disablefun=1"");
            pp.push(""disableurl=1"");
            pp.push(""inputpage=1"");
            window._linkFunParams.ide = UrlParams;
            window._linkFunParams.lt = UrlType;
            pp.push(""lType="" + window._linkFunParams.lt);
            window._linkFunParams.dfirst = UrlFirst;
            pp.push(""df="" + window._linkFunParams.dfirst);
            window._linkFunParams.dsecond = Operator;
            pp.push(""ds="" + window._linkFunParams.dsecond);
            that.linkDlgSrc = ""/mng/linkProperty.aspx?popupID="" + linkDlgData.key + ""&"" + pp.join(""&"");
         ");
        // linkDlgOk needs linkDlgFrameReady to have stored the child window first. It proceeds
        // only when that window has a saveIsOk function returning true; otherwise the dialog stays
        // open and formData is unchanged. On success it copies the returned data into the
        // CtrDynVal fields, blanks the app and category names whose ignore flags are above 0,
        // clears ReserveString and closes the dialog.
        WriteLiteral(@"   that.linkDlgActive = true;
        };
        vobj.methods.linkDlgClose= function () {
            var that = this;
            that.linkDlgActive = false;
        };
        vobj.methods.linkDlgOk= function () {

            var that = this;
            var childWin = linkDlgData.dlgWindow;
            if (childWin.saveIsOk) {
                if (childWin.saveIsOk()) {
                    var callbackData = linkDlgData.dlgRetData;
                    console.log(callbackData);
                    that.formData.CtrDynVal1 = callbackData.jIde;//UrlParams
                    //新标签跳转不保存 只能在本页面跳转
                    that.formData.CtrDynVal2 = callbackData.type;//UrlType
                    that.formData.CtrDynVal7 = callbackData.dfirst;//UrlFirst
                    that.formData.CtrDynVal3 = callbackData.AppIgnoreName > 0 ? """" : callbackData.AppName;//AppName
                    that.formData.CtrDynVal4 = callbackData.CategoryIgnoreName > 0 ? """" : callbackData.CategoryName;//Catagory
                   ");
        // CtrDynVal5 is blanked when no tab is being edited (curTabEditIndex is -1) and
        // PathSpaceType is 3; otherwise it takes FunKey. listConditionsSetVariable answers a
        // condition editor's setvariable event by filling context with the available variables and
        // types and then passing context to callback.
        WriteLiteral(@" if (that.curTabEditIndex == -1 && callbackData.PathSpaceType == 3) {
                        //默认页面可以忽略PathSpaceType FunKey FunKey
                        that.formData.CtrDynVal5 = """";
                    }
                    else {
                        that.formData.CtrDynVal5 = callbackData.FunKey;
                    }
                    that.formData.CtrDynVal6 = callbackData.key;//Operator


                    //临时升级使用的
                    that.formData.ReserveString = """";

                    that.linkDlgClose();
                }
            }

        };
                    
        vobj.methods.listConditionsSetVariable= function (context, callback) {
            var that = this;
            var allVariableList = [];
            var allTypesData = [];
            allVariableList.push({
                value: ""isPc"",
                vtype: ""Boolean"",
                package: """",
                note: ""是否在电脑端"",
     ");
        // The variables are isPc, typed Boolean, and item, typed by formData.Name. allColFields is
        // an empty array here, so the loop adds no members and the item type is registered with
        // empty children and funs.
        WriteLiteral(@"           id: ""isPc""
            });
            var entityName = that.formData.Name;
            //暂时先不要
            var allColFields = [];// that.allColFields;
            console.log(allColFields);
            allVariableList.push({
                value: ""item"",
                vtype: entityName,
                package: """",
                note: ""列表内的元素"",
                id: ""item""
            });
            var funs = [];
            for (var field of allColFields) {
                var funName = zmutil.firstLower(field.Name);
                funs.push({
                    value: funName,
                    label: funName,
                    name: funName,
                    note: field.Alias,
                    isfun: false,
                    isThis: false,
                    params: [],
                    returnType: ""String""
                });
            }
            allTypesData.push({
                value: entityName,
                name: entityName,
                package: """",
    ");
        // autoSetPopUpLink identifies the field by Name for report fields and by ColumnSNO
        // otherwise, then asks SysPickList getDyPickListForms about the pick list. Only a result
        // of "ok" opens the picker pre-filled; any other result does nothing.
        WriteLiteral(@"            label: entityName,
                children: funs,
                funs: funs,
                isThis: false
            });

            context.allVariableList = allVariableList;
            context.allTypesData = allTypesData;

            callback(context);
        };

        vobj.methods.autoSetPopUpLink = function (mappingType, plsno) {
            var that = this;
            var field = that.formData.Name;
            if (!that.isReportField) { 
                field = that.formData.ColumnSNO;
            }
            zmutil.getJson(""SysPickList"", ""getDyPickListForms"", { plno: plsno, ftype: that.isReportField ? ""report"" : ""form"", field: field }, function (rnobj) {
                console.log(rnobj);
                if (rnobj.result == ""ok"") { 
                    var appName = rnobj.appName;
                    var categoryName = rnobj.categoryName;
                    var funKey = rnobj.funKey;
                    var operate = rnobj.operate;
                    var urlFirst = rnobj.urlFirst;
                    var fieldName = rnobj.fieldName;
            ");
        // The detail query puts the returned field name in braces, so fieldName "CustNo" gives
        // etype=detail&sno={CustNo}, and the link type is always form. Both change handlers reach
        // autoSetPopUpLink only while MappingType is PickListAndPopUpLink, and a type change also
        // needs a PickListSNO to be set already.
        WriteLiteral(@"        var urlParams = ""etype=detail&sno={"" + fieldName + ""}""
                    that.linkDlgSelectShowCore(""form"", urlFirst, operate, urlParams);
                }
            });
        };

        vobj.methods.fieldMappingTypeChanged = function (mappingType) {
            var that = this;
            console.log(mappingType);
            if (mappingType == ""PickListAndPopUpLink"") { 
                if (that.formData.PickListSNO) { 
                    that.autoSetPopUpLink(mappingType, that.formData.PickListSNO);
                }
            }
        }


        vobj.methods.pickListSNOChanged = function (plsno) {
            var that = this;
            console.log(plsno);
            if (that.formData.MappingType == ""PickListAndPopUpLink"") {
                that.autoSetPopUpLink(that.formData.MappingType, plsno);
            }

        }
        console.log(""vobj:"");
        console.log(vobj);

        return vobj;
}
    
    </script>");
    }
}
