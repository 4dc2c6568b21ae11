/*
 * Emits the style rules and client script for a list-field editing form. The script sets up a
 * page-wide link-dialog handshake (linkDlgData and two frame callbacks), a shared
 * window._linkFunParams object, and CommonListFieldManageVue. CommonListFieldManageVue installs
 * computed properties and methods onto a Vue options object and returns that object. Changes to
 * the mapping type or pick list lead through autoSetPopUpLink, and the link button leads through
 * linkDlgSelectShow, to an iframe dialog. The frame callbacks record the framed window and its
 * returned data, and linkDlgOk then copies that data into formData.CtrDynVal1 to CtrDynVal7. The
 * dialog markup is in Views_Shared_CommonListFieldBottom and depends on the names defined here.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Http.Features;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuanoTec.Toolkit;
    using QuanoTec;
#line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", @"/Views/Shared/CommonListFieldScript.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_Shared_CommonListFieldScript : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        #line hidden
        #pragma warning disable 1998
        /// <summary>
        /// Writes one style block and then one script block. The script text is split across
        /// consecutive WriteLiteral calls whose boundaries can fall inside an identifier, so the
        /// pieces only make sense when joined.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line (1,2)-(9,1) 1 "WebStart.Views\Views\Shared\CommonListFieldScript.cshtml"

    // Clearing Layout lets this be written as a fragment into the host page, so its global script
    // names are shared with that page.
    Layout = null;

#line default
#line hidden
#nullable disable

            // ref-set-val lays a value editor out as a row. The style-* classes build a
            // fixed-layout table in which plain columns take 15% and the -current column takes
            // 70%; for example, two 15% cells plus one 70% cell fill the row exactly.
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
        color: #333;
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
            // This value becomes linkDlgData.key. It is sent as popupID in every dialog URL, and
            // both frame callbacks act only when their key argument equals it. The comparison is
            // loose (==), so a string form of the same value also matches.
            WriteLiteral("5");
            // linkDlgFrameReady stores the framed window for linkDlgOk, and linkDlgFrameReturnData
            // stores the result that linkDlgOk reads. Each returns false and changes nothing when
            // the key does not match. CommonListFieldManageVue assigns vobj.computed outright but
            // only adds entries to vobj.methods, so the caller must supply a methods object and
            // loses any computed entries it set itself.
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
                for (var item of that.fieldMappingTypeO");
            // For non-report fields, PickList, Image, File and TextArea are dropped, and
            // PickListAndPopUpLink is kept only when formData.TagType is "picklist"; report fields
            // get every option. Example: options [Text, PickList, PickListAndPopUpLink] on a form
            // field with TagType "text" yield [Text]. hasStatisticsType is false both for an empty
            // StatisticsType and for "NA".
            WriteLiteral(@"ptions) {
                    if (!that.isReportField) {
                        if (item.value == ""PickList""
                            || item.value == ""Image""
                            || item.value == ""File""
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
                var that =");
            // isReportField drives the option filter above and also picks the field key in
            // autoSetPopUpLink. parametersList yields a function that returns an empty list for
            // any value. tabLinkText joins CtrDynVal2 and ':', then '/'-prefixed Val3, Val4, Val5
            // and Val6, then a '?'-prefixed Val1. For example, Val2 "form", Val5 "k", Val6 "edit"
            // and Val1 "a=1" give "form:/k/edit?a=1".
            WriteLiteral(@" this;
                return that.typeKey == ""SysReportField"";
            },
            // 控制显示的内容
            parametersList: function () {
                return function (value) {
                    return [];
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
                if (");
            // Only a set CtrDynVal6 decides whether the built text or the select-link prompt is
            // returned, whatever the other parts hold.
            WriteLiteral(@"that.formData.CtrDynVal1) {
                    text = text + ""?"" + that.formData.CtrDynVal1;
                }
                if (hasValue) {
                    return text;
                }
                else {
                    return ""选择链接地址"";
                }
            },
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
            isMappingType");
            // Each isMappingType* flag tests formData.MappingType. PickListAndPopUpLink counts as
            // both PickList and PopUpLink, and an empty type falls under Others together with
            // Image, File and NA.
            WriteLiteral(@"Reference: function () {
                var that = this;
                var mappingType = that.formData.MappingType;
                return (mappingType == ""CrossReference"" || mappingType == ""DynamicReference"");
            },
            isMappingTypeCheckBox: function () {
                var that = this;
                var mappingType = that.formData.MappingType;
                return (mappingType == ""CheckBox"");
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
                var dataType = that.form");
            // isRangeSearch holds only when the search override adds properties and DataType is
            // one of INT, BIGINT, NUMERIC, DATE or DATETIME; the search-property labels then
            // switch to start labels. hasSearchKeyVal and hasPropKeyVal apply the same three-value
            // test to SearchPropoverrideType and PropOverrideType respectively.
            WriteLiteral(@"Data.DataType
                return that.hasSearchKeyVal && (dataType == ""INT"" || dataType == ""BIGINT"" || dataType == ""NUMERIC"" || dataType == ""DATE"" || dataType == ""DATETIME"");
            },
            hasSearchKeyVal: function () {
                var that = this;
                var propOverrideType = that.formData.SearchPropoverrideType
                return (propOverrideType == ""AddProp"" || propOverrideType == ""RemoveAndAddProp"" || propOverrideType == ""ReserveAndAddProp"");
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
                var that = this;");
            // labelSearchProp5 and labelSearchProp6 follow the same rule as labelSearchProp4. The
            // refKeyValText* values supply the quote, '=' and quote shown around a key-value pair.
            // isInIframe multiplies popupID by 1, so "3" gives true, while an empty string (0), a
            // missing value or non-numeric text (NaN) give false.
            WriteLiteral(@"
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
            refKeyValTextValueBegin: function () {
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
     ");
            // linkDlgSelectShow takes CtrDynVal1 as params, CtrDynVal2 as type, CtrDynVal7 as
            // first and CtrDynVal6 as operator; ?? turns null or undefined into "" for the first
            // three. The src becomes
            // /mng/linkProperty.aspx?popupID=key&disablescript=1&disablefun=1&disableurl=1&inputpage=1&lType=..&df=..&ds=..
            // Setting linkDlgSrc before linkDlgActive makes the dialog open on the new page.
            WriteLiteral(@"       pp.push(""disableurl=1"");
            pp.push(""inputpage=1"");
            window._linkFunParams.ide = that.formData.CtrDynVal1 ?? """";//UrlParams
            window._linkFunParams.lt = that.formData.CtrDynVal2 ?? """";//UrlType
            pp.push(""lType="" + window._linkFunParams.lt);
            window._linkFunParams.dfirst = that.formData.CtrDynVal7 ?? """";//UrlFirst
            pp.push(""df="" + window._linkFunParams.dfirst);
            window._linkFunParams.dsecond = that.formData.CtrDynVal6;//Operator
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
    ");
            // linkDlgSelectShowCore builds the same URL from its arguments instead of formData.
            // This lets autoSetPopUpLink open the dialog with server-supplied values, and formData
            // changes only if the user then confirms with OK.
            WriteLiteral(@"        pp.push(""inputpage=1"");
            window._linkFunParams.ide = UrlParams;
            window._linkFunParams.lt = UrlType;
            pp.push(""lType="" + window._linkFunParams.lt);
            window._linkFunParams.dfirst = UrlFirst;
            pp.push(""df="" + window._linkFunParams.dfirst);
            window._linkFunParams.dsecond = Operator;
            pp.push(""ds="" + window._linkFunParams.dsecond);
            that.linkDlgSrc = ""/mng/linkProperty.aspx?popupID="" + linkDlgData.key + ""&"" + pp.join(""&"");
            that.linkDlgActive = true;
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
                    console.log(callbackData");
            // Relies on linkDlgFrameReady having set linkDlgData.dlgWindow. Nothing happens unless
            // that window has saveIsOk and it returns truthy. The stored result is then mapped as
            // jIde to Val1, type to Val2, dfirst to Val7, key to Val6, and FunKey to Val5. AppName
            // goes to Val3 and CategoryName to Val4, each replaced by "" when its Ignore flag
            // exceeds 0. Val5 is blanked instead when curTabEditIndex is -1 and PathSpaceType is
            // 3.
            WriteLiteral(@");
                    that.formData.CtrDynVal1 = callbackData.jIde;//UrlParams
                    //新标签跳转不保存 只能在本页面跳转
                    that.formData.CtrDynVal2 = callbackData.type;//UrlType
                    that.formData.CtrDynVal7 = callbackData.dfirst;//UrlFirst
                    that.formData.CtrDynVal3 = callbackData.AppIgnoreName > 0 ? """" : callbackData.AppName;//AppName
                    that.formData.CtrDynVal4 = callbackData.CategoryIgnoreName > 0 ? """" : callbackData.CategoryName;//Catagory
                    if (that.curTabEditIndex == -1 && callbackData.PathSpaceType == 3) {
                        //默认页面可以忽略PathSpaceType FunKey FunKey
                        that.formData.CtrDynVal5 = """";
                    }
                    else {
                        that.formData.CtrDynVal5 = callbackData.FunKey;
                    }
                    that.formData.CtrDynVal6 = callbackData.key;//Operator


 ");
            // Closing comes last, so the dialog stays open whenever saveIsOk refuses.
            // listConditionsSetVariable gives a condition editor two variables, isPc (Boolean) and
            // item (typed by formData.Name), plus one type entry for that name. It then calls
            // callback synchronously with the same context it filled.
            WriteLiteral(@"                   //临时升级使用的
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
                id: ""isPc""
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
                var f");
            // Each column field maps to a non-function member whose name has its first letter
            // lowered by zmutil.firstLower and that returns String. With allColFields set to an
            // empty array above, funs stays empty and the entity type gets no members.
            WriteLiteral(@"unName = zmutil.firstLower(field.Name);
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
                label: entityName,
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
            zmutil.getJson(""SysPickList");
            // The request asks SysPickList/getDyPickListForms about pick list plsno, sending
            // formData.Name for report fields and ColumnSNO otherwise. Only a result of "ok" opens
            // the dialog, as a "form" link whose params point at the returned field; for example,
            // fieldName "OrderNo" gives "etype=detail&sno={OrderNo}". Any other result leaves
            // everything unchanged.
            WriteLiteral(@""", ""getDyPickListForms"", { plno: plsno, ftype: that.isReportField ? ""report"" : ""form"", field: field }, function (rnobj) {
                console.log(rnobj);
                if (rnobj.result == ""ok"") { 
                    var appName = rnobj.appName;
                    var categoryName = rnobj.categoryName;
                    var funKey = rnobj.funKey;
                    var operate = rnobj.operate;
                    var urlFirst = rnobj.urlFirst;
                    var fieldName = rnobj.fieldName;
                    var urlParams = ""etype=detail&sno={"" + fieldName + ""}""
                    that.linkDlgSelectShowCore(""form"", urlFirst, operate, urlParams);
                }
            });
        };

        vobj.methods.fieldMappingTypeChanged = function (mappingType) {
            var that = this;
            console.log(mappingType);
            if (mappingType == ""PickListAndPopUpLink"") { 
                if (that.formData.PickListSNO) { 
                    that.autoSetPopUpLink(mappingType, th");
            // Both change handlers lead into autoSetPopUpLink. A link is proposed when the type
            // switches to PickListAndPopUpLink with a pick list already chosen, or when the pick
            // list changes while that type is active. An empty PickListSNO skips the request in
            // the first case.
            WriteLiteral(@"at.formData.PickListSNO);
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
        #pragma warning restore 1998
        /// <summary>
        /// The Razor view activator sets these properties before ExecuteAsync runs, and the page
        /// body reads none of them.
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
