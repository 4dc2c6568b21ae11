/*
 * Renders the page that creates, edits or shows one button operation record (typeKey SysOperate)
 * belonging to a parent page given by pid and ptype. ExecuteAsync reads its inputs from ViewData
 * and writes a Scripts section. That section turns those inputs into JavaScript values and builds
 * a Vue instance. ExecuteAsync then writes the Element UI form markup bound to that instance's
 * formData. On the client, formData is filled in one of three ways: loaded by fillData, taken from
 * the parent window when the page runs inside a popup, or built as a default record for add.
 * Saving validates the form and runs commonOperateCheck and commonOperateSave. It then either
 * posts through zmutil.doSave or, when a parent calls window.saveIsOkAsyn, hands the result to the
 * parent's callback.
 */
using QuanoTec.Toolkit;
using System.Text;
using System.Data;
using QuanoTec.Util;

using System.Collections.Generic;
using MySql.Data.MySqlClient;
using MySql.Data.Types;
using QuanoTec.Sys;
using System;
using System.Threading.Tasks;
using System.Data.Common;
using System.Web;
using QuanoTec.StartViews;
using System.Runtime;
using System.Collections.Concurrent;
using System.Text.Json;
using System.Security.Cryptography;
using System.Globalization;

namespace QuanoTec.StartViews
{
       /// <summary>
       /// A view whose model type is Object, so every input arrives through ViewData. Output comes
       /// from consecutive WriteLiteral and Write calls, so the order of statements is exactly the
       /// order of the emitted HTML and script.
       /// </summary>
       public class Operate_OperateEdit: RazorViewBase<Object>
{
	
    	/// <summary>
    	/// Sets page metadata and the layout first, registers the Scripts section, then writes the
    	/// body markup. The section's script and the body's form share names such as formData,
    	/// formRules, doSave, doCancel and typeKey, so a rename on one side must be repeated on the
    	/// other.
    	/// </summary>
    	public override async Task ExecuteAsync()
    	{ string edtype=ViewData["edtype"] as string;
// Key of the operation record. It is written out as billId, is empty when absent, and is copied
// into SNO before every save.
string id=ViewData["id"] as string;
// Key of the parent page that owns the operation. It seeds ParentSNO, the query string of the
// cancel URL and the script check run by setCtrStatus.
string pid=ViewData["pid"] as string;
// Kind of parent page. The script treats free, report and form specially and substitutes free when
// this value is empty.
string ptype=ViewData["ptype"] as string;
						
			// The title combines the edit type with a fixed caption for button operations.
			ViewData["Title"] = Html.MakeTitleByEditType(edtype, "按钮操作");
			
ViewData["MenuKey"] = "Operate";

            // Names the management layout that wraps this body.
            Layout = "../Shared/_Manage.cshtml";
            // Passed to Lang.GetString for the localized Name, Remark, RNO and Acv labels and
            // messages, both in the form and in the validation texts.
            var CultureTag= ViewData["CultureTag"] as string;
// Must be present. The foreach in the Scripts section walks this list directly, so a missing entry
// throws NullReferenceException when the section's delegate runs.
var pathNames= ViewData["pathNames"] as List<string> ; 
            
            		WriteLiteral("\r\n");

            // The async delegate is stored under the name Scripts and uses the locals captured
            // above (pathNames, ptype, edtype, id, pid, CultureTag), so these must be assigned
            // before it runs. Its output is, in order: the editor partials, one stylesheet per
            // path and the inline script that builds the Vue instance.
            DefineSection("Scripts", async () =>
            {
            
                 WriteLiteral(@"

    ");

    // These four editor partials are written ahead of the inline script in the same section, so
    // their output comes before the Vue setup further down.
    PartialView(new Shared_ScriptEditor());

                 WriteLiteral("\r\n\r\n    ");

    PartialView(new Shared_FlowEditor());

                 WriteLiteral("\r\n\r\n    ");

    PartialView(new Shared_ClassEditor());

                 WriteLiteral("\r\n\r\n    ");

    PartialView(new Shared_BoolConditionEditor());

                 WriteLiteral("\r\n\r\n");

        // One stylesheet link per entry, in list order. For an entry named report the tag points
        // at /css/report.css, and an empty list writes no links.
        foreach(var pathName in pathNames) {
        

                WriteLiteral("        <link href=\"/css/");



                Write(pathName);

                WriteLiteral(".css\" rel=\"stylesheet\" type=\"text/css\" />\r\n");


        }

                 WriteLiteral("       ");

    // Written immediately before the inline script that calls CommonOperateManageVue and
    // CommonOperateExtendVueData.
    PartialView(new Shared_CommonOperateScript());

                 WriteLiteral(@"

		<style type=""text/css"">
    </style>
    <script type=""text/javascript"">
var ptype = """);

            // Written between the double quotes of a JavaScript string literal. An empty ptype
            // becomes free, which limits page types to FreePage and drops every override type
            // except Insert and SameName.
            Write(string.IsNullOrEmpty(ptype) ? "free" : ptype);

                 WriteLiteral("\";\r\nvar OperatePageTypes = ");


            // GetDataValueLabelList turns each pick list into text that is written raw as a
            // JavaScript array. The filters below read item.value and the selects read item.label,
            // so each element needs both.
            Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.OperatePageType)));

                 WriteLiteral(";       \r\nvar OperateOverideTypes = ");


            Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.OperateOverideType)));

                 WriteLiteral(";\r\nvar OperateInnerTypes = ");


            Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.OperateInnerType)));

                 // Narrows the pick lists to the parent page kind. ptype free keeps only FreePage,
                 // report keeps only Report, and form keeps every other page type, so an
                 // unrecognized ptype leaves OperatePageTypeList empty. Insert and SameName
                 // overrides are always offered; the remaining override types are offered only
                 // when ptype is not free. The Import inner type appears only for form.
                 // innerOperates seeds the Name autocomplete with five built-in operations, each
                 // carrying the page type and operate type that handleAutoSelect copies into
                 // formData.
                 WriteLiteral(@";

       

var OperatePageTypeList = [];
OperatePageTypes.forEach(function(item, index) { 
    if (item.value == ""FreePage"") {
        if (ptype == ""free"") {
            OperatePageTypeList.push(item);
        }
    }
    else if (item.value == ""Report"") {
        if (ptype == ""report"") {
            OperatePageTypeList.push(item);
        }
    }
    else {
		 if (ptype == ""form"") {
            OperatePageTypeList.push(item);
        }
	}

});



var OperateOverideTypeList = [];
OperateOverideTypes.forEach(function(item, index) { 
    if (item.value == ""Insert"") {
            OperateOverideTypeList.push(item);
    }
    else if (item.value == ""SameName"") {
        // if (ptype == ""form"") {
        //修改 报表和自由页面也支持同名  比如表格行内 和表格顶部可以有相同名称的同名按钮
            OperateOverideTypeList.push(item);
        // }
    }
    else {
        //SameName
        if (ptype != ""free"") {
            OperateOverideTypeList.push(item);
        }
    }
});


        var OperateInnerTypeList=[];
        OperateInnerTypes.forEach(function (item, index) {
            if (item.value == ""Import"") {
                if (ptype == ""form"") {
                    OperateInnerTypeList.push(item);
                }
            }
            else
            {
                OperateInnerTypeList.push(item);
            }
        });

        var innerOperates=[];
        function pushInnerOperates(label, value, pageType, operateType) {
            innerOperates.push({
                value:value,
                label:label,
                pageType:pageType,
                operateType:operateType
            });
        }
        pushInnerOperates(""新建"", ""Insert"", ""List"", ""Global"");

        pushInnerOperates(""编辑"", ""Edit"", ""List"", ""InRow"");
        pushInnerOperates(""删除"", ""Delete"", ""List"", ""InRow"");

        pushInnerOperates(""保存"", ""Save"", ""Edit"", ""Edit"");
        pushInnerOperates(""取消"", ""Cacel"", ""Edit"", ""Edit"");


        var myVue = ManageVue(CommonOperateManageVue({
    data() {
              return CommonOperateExtendVueData({
                    popupID: ");


            // Convert.ToString returns an empty string for null, so popupIdText is never null and
            // the ?? below only guards. An integer such as 12 is written as the bare number 12.
            // Anything else, such as abc, becomes the JSON string "abc", and a missing value
            // becomes "". The client's isInIframe computes 1 * popupID > 0, so 12 counts as a
            // popup, while "", abc (NaN), 0 and negatives do not.
            var popupIdText = Convert.ToString(ViewData["popupID"], CultureInfo.InvariantCulture);
            // Raw output is used because both branches already form a JavaScript literal.
            // JsonSerializer supplies the quotes and escapes the text, and the invariant culture
            // keeps the number free of group separators or locale signs.
            Write(Html.Raw(long.TryParse(popupIdText, NumberStyles.Integer, CultureInfo.InvariantCulture, out var popupIdNumber)
                ? popupIdNumber.ToString(CultureInfo.InvariantCulture)
                : JsonSerializer.Serialize(popupIdText ?? "")));

                 // The three filtered lists feed the override, inner-type and page-type selects.
                 // PlAllSysOperate is the list that querySearch adds to suggestions in SameName
                 // mode, shaped as value and label pairs.
                 WriteLiteral(@",
                    OperatePageTypeList: OperatePageTypeList,
                    OperateOverideTypeList: OperateOverideTypeList,
                    OperateInnerTypeList: OperateInnerTypeList,
                    PlAllSysOperate: ");


            // The entry is cast to a two-dimensional string array, so any other stored type throws
            // InvalidCastException here. In a popup, mounted replaces this list with the parent
            // window's _allSysOperate.
            Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllSysOperate"])));

                 WriteLiteral(",\r\n                    plAllOperateGroupLists: ");


            // Written raw, so the entry must already be JavaScript or JSON text.
            // plAllOperateGroupOptions keeps the items whose OperatePageType and OperateType equal
            // the form's current values, plus every item with an empty value, which serves as the
            // none choice. Changing either form field recomputes the options.
            Write(Html.Raw(ViewData["PlAllOperateGroupLists"]));

                 WriteLiteral(",\r\n                    edtype: \"");


            // add selects the default-record branch of mounted and is passed to zmutil.doSave.
            // After a successful save, add returns to the list through doCancel, while every other
            // mode reloads the page.
            Write(string.IsNullOrEmpty(edtype) ? "add" : edtype);

                 WriteLiteral("\",\r\n                    billId: \"");


            // Outside a popup, fillData loads the record by this key. doSaveCore writes it into
            // data.SNO before checking and saving.
            Write(string.IsNullOrEmpty(id) ? "" : id);

                 // preId is the prefix of the element ids in the form, such as id_Name.
                 // activeCollapseName none matches neither the script nor the server collapse
                 // item, so both start closed. formRules is the validator table for the el-form
                 // with ref formData. Name is required, must pass zmutil.keyStrValidator and is
                 // capped at 50 characters, all checked on blur.
                 WriteLiteral(@""",
                    preId: ""id_"",
                    clsStyleDlgSrc: """",
                    clsStyleDlgActive: false,
                    fontDlgSrc: """",
                    fontDlgActive: false,
                    colorIconFile: """",
                    fontNameIconFile: """",
                    ucodeIconFile: """",
                    clsIconFile: """",
                    activeCollapseName: ""none"",
                    innerOperates: innerOperates,
                    formData: {},
                    formRules: {
                        Name: [{ required: true, trigger: 'blur', message: '");

            // The localized field name is inserted inside a single-quoted JavaScript message, so
            // the same label appears in the required and length errors.
            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));

                 WriteLiteral(@" 不能为空' },
                        { trigger: 'blur', validator: zmutil.keyStrValidator },
                        { trigger: 'blur', max: 50, message: '");

            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));

                 // The remaining rules cap each text field on blur, for example 25 characters for
                 // DisplayName and 2048 for Vscript. RNO must pass zmutil.intValidator. Fields
                 // without an entry here are not validated by the form.
                 WriteLiteral(@" 长度不能大于50' }],
                        DisplayName: [{ trigger: 'blur', max: 25, message: '显示名称 长度不能大于25' }],
                        FunctionNO: [{ trigger: 'blur', max: 25, message: '功能编号 长度不能大于25' }],
                        PropName1: [{ trigger: 'blur', max: 25, message: '属性1名称 长度不能大于25' }],
                        PropValue1: [{ trigger: 'blur', max: 25, message: '属性1值 长度不能大于25' }],
                        PropName2: [{ trigger: 'blur', max: 25, message: '属性2名称 长度不能大于25' }],
                        PropValue2: [{ trigger: 'blur', max: 25, message: '属性2值 长度不能大于25' }],
                        PropName3: [{ trigger: 'blur', max: 25, message: '属性3名称 长度不能大于25' }],
                        PropValue3: [{ trigger: 'blur', max: 25, message: '属性3值 长度不能大于25' }],
                        OperateClickName: [{ trigger: 'blur', max: 50, message: '点击事件 长度不能大于50' }],
                        OpColor: [{ trigger: 'blur', max: 127, message: '颜色 长度不能大于127' }],
                        OpImage: [{ trigger: 'blur', max: 127, message: '图标 长度不能大于127' }],
                        VType: [{ trigger: 'blur', max: 25, message: 'VType 长度不能大于25' }],
                        Vscript: [{ trigger: 'blur', max: 2048, message: '显示脚本 长度不能大于2048' }],
                        EditType: [{ trigger: 'blur', max: 25, message: 'EditType 长度不能大于25' }],
                        RNO: [{ trigger: 'blur', validator: zmutil.intValidator }],
                        Remark: [{ trigger: 'blur', max: 250, message: '");

            // Remark accepts up to 250 characters, and its message uses the localized Remark label
            // in the same way as Name.
            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"));

                 WriteLiteral(" 长度不能大于250' }]\r\n                    },\r\n                    pid: \"");


            // Besides becoming ParentSNO, pid is passed by setCtrStatus to zmutil.checkAllScript
            // together with a type key chosen from ptype: free gives SysFreePage, report gives
            // SysReportMain and anything else gives SysSetForm. Only for SysSetForm is an editType
            // added, list when OperatePageType is List and edit otherwise. For example, ptype form
            // with page type List gives SysSetForm and list.
            Write(string.IsNullOrEmpty(pid) ? "" : pid);

                 // mounted branches on isInIframe and edtype. In a popup it hides the surrounding
                 // frame, calls the parent's frameReady with popupID and this window, and takes
                 // PlAllSysOperate from the parent. Non-add modes then use the parent's
                 // _operateEditData object as formData, or, outside a popup, call fillData, which
                 // loads by billId and replaces pid with a non-empty ParentSNO. Add builds a
                 // default record whose OperatePageType follows ptype (free gives FreePage, report
                 // gives Report, anything else List); in a popup, the parent's page type and
                 // operate type override it. Every branch ends in setCtrStatus.
                 WriteLiteral(@""",
                    ptype: ptype,
                    typeKey: ""SysOperate""

                });

  },


						mounted(){
							
		var that=this;
                if (that.isInIframe) {
                    //隐藏框架的上 左 下
                    that.hideFrameDiv();
                    window.parent.frameReady(that.popupID, window);
                    that.PlAllSysOperate = window.parent._allSysOperate;
                }

                         
            if(that.edtype!=""add""){
                if (that.isInIframe) {
                    var obj = window.parent._operateEditData;
                    console.log(""isInIframe"");
                    console.log(obj);
                    that.formData = obj;
                    that.setCtrStatus();
                } else {
                    that.fillData(that.billId);
                }
                  
            }
			else{

                that.formData= {
		""Name"": """",
		""ParentSNO"":that.pid,
		""DisplayName"": """",
		""OperateClickScript"": """",
		""Acv"": true,
		""OperatePageType"":that.ptype==""free""?""FreePage"":(that.ptype==""report""?""Report"":""List""),
		""OperateOverideType"": ""Insert"",
		""OperateType"": ""InRow"",
		""AppNO"": """",
		""Category"": """",
		""FunctionNO"": """",
		""PropName1"": """",
		""PropValue1"": """",
		""PropName2"": """",
		""PropValue2"": """",
		""PropName3"": """",
		""PropValue3"": """",
		""OperateClickName"": """",
		""OpColor"": """",
		""VType"": """",
		""Vscript"": """",
		""EditType"": """",
		""EditTextOrScript"": """",
        ""SupportFun"":1,
        ""OpClass"":'',
                        ""OpStyle"":'',
                        ""OpSize"":'',
                        ""OpDisabled"":'',
                        ""ReserveInt"":0,
                        ""ReserveString"":'',
                        ""ReserveData"":'',
                        ""InnerType"": ""None"",
                        ""InnerSubType"":0,
                        ""InnerDetailType"":0,
                        ""InnerOtherType"":0,
                        ""InnerNoType"":0,
                        ""OperateSubType"":0,
                        ""Constroller"":'',
                        ""InnerStr"":'',
                        ""InnerData"":'',
                        ""InnerSet"":'',
                        ""InnerNo"":'',
                        ""InnerConfig"":'',
                        ""InnerClientBefore"":'',
                        ""InnerClientAfter"":'',
                        ""InnerClientProcess"":'',
                        ""InnerServerBefore"":'',
                        ""InnerServerAfter"":'',
                        ""InnerServerProcess"":'',
		                ""RNO"": 1,
                        ""DesignConfigType"":0,
                        ""DesignConfig"": '',
                        ""DesignTemplate"": '',
                        ""PackageNo"": '',
                        ""FastCreateConfig"": '',
                        ""Tips"": '',
                        ""PropType"": 0,
                        ""OperateClickType"": 0,
                        ""GroupType"": 0,
                        ""GroupNo"": '',
                        ""IconType"": ""None"",
                        ""OpImage"": '',
                        ""OpEffect"": '',
                        ""BackgroundColor"": '',
                        ""BorderColor"": '',
                        ""IconCls"": '',
                        ""TextCls"": '',
                        ""WidthType"": ""None"",
                        ""WidthPc"": 0,
                        ""WidthMobi"": 0,
                        ""AliasBinding"": '',
                        ""BtnRenderType"": 0,
                        ""BorderCls"": '',
                        ""AllCls"": '',
		                ""Remark"": """"
	};
                if (that.isInIframe) {
                    var obj = window.parent._operateEditData;
                    console.log(""isInIframe"");
                    console.log(obj);

                    that.formData.OperatePageType = obj.OperatePageType;
                        that.formData.OperateType = obj.OperateType;
                }

				that.setCtrStatus();
                  
			}

                




							}
							,

            computed: {
                commonOperateType: function () {
                    var that = this;
                    return ""operate"";
                },
                labelSupportFun: function () {
                    var that = this;
                    if (that.formData.GroupType == 1) {
                        return ""合并子权限"";
                    }
                    else {
                        return ""菜单按钮权限"";
                    }
                },
                plAllOperateGroupOptions: function () {
                    var that = this;
                    var plAllOperateGroupLists = that.plAllOperateGroupLists;
                    console.log(""plAllOperateGroupOptions"");
                    console.log(plAllOperateGroupLists);
                    var OperatePageType = that.formData.OperatePageType;
                    var OperateType = that.formData.OperateType;
                    var options = [];
                    for (var item of plAllOperateGroupLists) {
                        if (item.value) {
                            if (item.OperatePageType == OperatePageType && item.OperateType == OperateType) {
                                options.push(item);
                            }
                        }
                        else {
                            //--无--
                            options.push(item);
                        }
                    }
                    console.log(options);
                    return options;
                },
                notGroup: function () {
                    var that = this;
                    return that.formData.GroupType == 0;
                },
              
               
                isInIframe: function () {
                    var that = this;
                    return (1 * that.popupID) > 0;
                },
                isOverideUpdateOrRemove: function () {
                    var that = this;
                    if (that.formData.OperateOverideType == 'Update' || that.formData.OperateOverideType == 'DiffUpdate' || that.formData.OperateOverideType == 'Remove') {
                            return true;
                        }
                        return false;
                },
                isOverideDiffUpdateOrRemove: function () {
                    var that = this;
                    if (that.formData.OperateOverideType == 'DiffUpdate'||that.formData.OperateOverideType == 'Remove') {
                        return true;
                    }
                    return false;
                },
                isOverideSameName: function () {
                    var that = this;
                    if (that.formData.OperateOverideType == 'SameName') {
                        return true;
                    }
                    return false;
                },
      },
		methods: {
                onGroupTypeChanged: function (val) {
                    var that = this;
                    console.log(val);
                    if (val == 1) {
                        that.formData.OperateOverideType = 'Insert';
                    }
                },
                listConditionsSetVariable: function (context, callback) {
                    var that = this;
                    that.commonConditionsSetVariable(context, true, callback);
                },
                commonConditionsSetVariable: function (context, isList, callback) {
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
                    var allColFields = [];
                    console.log(allColFields);
                    if (isList) {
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
                            label: entityName,
                            children: funs,
                            funs: funs,
                            isThis: false
                        });
                    }
                    else {

                        allVariableList.push({
                            value: ""isCreate"",
                            vtype: ""Boolean"",
                            package: """",
                            note: ""是否是创建页面"",
                            id: ""isCreate""
                        });

                        allVariableList.push({
                            value: ""notCreate"",
                            vtype: ""Boolean"",
                            package: """",
                            note: ""是否是非创建页面"",
                            id: ""notCreate""
                        });


                        allVariableList.push({
                            value: ""isEdit"",
                            vtype: ""Boolean"",
                            package: """",
                            note: ""是否是编辑页面"",
                            id: ""isEdit""
                        });

                        allVariableList.push({
                            value: ""isDetail"",
                            vtype: ""Boolean"",
                            package: """",
                            note: ""是否是详情页面"",
                            id: ""isDetail""
                        });

                        allVariableList.push({
                            value: ""etype"",
                            vtype: ""String"",
                            package: """",
                            note: ""编辑类型"",
                            id: ""etype""
                        });
                        allVariableList.push({
                            value: ""sno"",
                            vtype: ""String"",
                            package: """",
                            note: ""编号"",
                            id: ""sno""
                        });

                        allVariableList.push({
                            value: ""savedataShow"",
                            vtype: ""Boolean"",
                            note: ""显示保存"",
                            package: """",
                            id: ""savedataShow""
                        });

                        allVariableList.push({
                            value: ""canceldataShow"",
                            vtype: ""Boolean"",
                            package: """",
                            note: ""显示取消"",
                            id: ""canceldataShow""
                        });

                        allVariableList.push({
                            value: ""pageDisabled"",
                            vtype: ""Boolean"",
                            package: """",
                            note: ""页面是否被禁用"",
                            id: ""pageDisabled""
                        });

                        for (var field of allColFields) {
                            var funName = zmutil.dataFieldNameGen(entityName, field.Name);
                            allVariableList.push({
                                value: funName,
                                vtype: ""String"",
                                package: """",
                                note: field.Alias,
                                id: funName
                            });
                        }
                    }

                    context.allVariableList = allVariableList;
                    context.allTypesData = allTypesData;


                    callback(context);
                }
                ,
              
                innerTypeChanged:function(val){
                    var that = this;
                    if (val == ""Import"" || val == ""Export"") {
                        that.changeByinnerType(val);
                    }
                },
                changeByinnerType: function (name) {
                    var that = this;
                    that.formData.Name = name;
                    that.formData.FunctionNO = name;
                    that.formData.OperateClickName = ""do"" + name;
                    that.formData.OperateType = ""Global"";
                    that.formData.OperatePageType = (that.ptype == ""report"" ? ""Report"" : ""List"");
                    that.formData.DisplayName = (name == ""Import"" ? ""导入"" : ""导出"");

                },
			formDataNameChanged:function(){
				var that=this;
				var name=that.formData.Name;
				if(name){
					if(!that.formData.FunctionNO){
						that.formData.FunctionNO=name;
					}
					if(!that.formData.OperateClickName){
						that.formData.OperateClickName=""do""+name;
					}
					//if(!that.formData.OperateClickScript){
					//	that.formData.OperateClickScript=""app.showinfo('""+name+""');"";
					//}
				}
			},
			 doCancel:function(){
				var that=this;


						
			
            location.href=""Operate.aspx""+'?pid='+that.pid+""&ptype=""+that.ptype;
        },
                doSave: function (callback) {
                    var that = this;
                    return that.doSaveCore(null);
                }
                ,
                doSaveCore: function (callback) {
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {
        
            var data=that.formData;
                data[""SNO""]=that.billId;

                data[""ParentSNO""]=that.pid;

                            if (!that.commonOperateCheck(data)) {
                                if (callback) {
                                    callback(false, that.formData);
                                }
                                return false
                            }
                            that.commonOperateSave(data);

                            if (callback) {
                                //iframe status
                                callback(true, data);
                            } else {
                            this.loading = true;
                zmutil.doSave(that.typeKey,that.edtype,data, function () {
					this.loading = false;
                    if(that.edtype!=""add""){
                        location.reload();
                    }
                    else
                    {
                        that.doCancel();
                    }
                 });
                            }
			}else {
				  zmutil.validatorShowError(that,errorRules);
                            if (callback) {
                                callback(false, that.formData);
                            }
				  return false
				}
			  });
        }
,
		 setCtrStatus:function() {
			var that=this;
                    that.commonOperateLoad();

                    var checkTypeKey = that.ptype == ""free"" ? ""SysFreePage"" : (that.ptype == ""report"" ? ""SysReportMain"" : ""SysSetForm"");
                    var editType = """";
                    if (checkTypeKey == ""SysSetForm"") {
                        editType = ""edit"";
                        if (that.formData.OperatePageType == ""List"") {
                            editType = ""list"";
                        }
                    }
                    zmutil.checkAllScript(checkTypeKey, that.pid, 1, editType);

                }
,
         fillData:function(billId) {
			var that=this;
            zmutil.fillData(that.typeKey,billId, function (obj) {
				that.formData=obj;


if(obj[""ParentSNO""]){
					that.pid=obj[""ParentSNO""];
				}

				that.setCtrStatus();
            });
        }


                , onAliasBlur: function (e) {
                    var that = this;
                    if (that.formData.DisplayName && (!that.formData.Name)) {
                        zmutil.textToCode(that.formData.DisplayName, {}, function (retObj) {

                            that.formData.Name = retObj.Name.toLowerCase();
                            that.formDataNameChanged();

                        });
                    }
                }



                , querySearch(queryString, cb) {
                    var that = this;
                    var innerOperates = this.innerOperates;
                    if (that.isOverideSameName) {
                        innerOperates = [];
                        for (var item of innerOperates) {
                            innerOperates.push(item);
                        }
                        for (var item of that.PlAllSysOperate) {
                            innerOperates.push({
                                value: item.value,
                                label: item.label,
                                pageType: ""Edit"",
                                operateType: ""Edit"",
                            });
                        }
                    }
                    

                    var results = queryString ? innerOperates.filter(this.createFilter(queryString)) : innerOperates;
                    // 调用 callback 返回建议列表的数据
                    cb(results);
                },
                createFilter(queryString) {
                    return (innerOperate) => {
                        return (innerOperate.value.toLowerCase().indexOf(queryString.toLowerCase()) === 0);
                    };},
                handleAutoSelect(item) {
                    var that = this;
                    console.log(item);
                    that.formData.Name=item.value;
                    that.formData.DisplayName = item.label;
                    that.formData.OperatePageType = item.pageType;
                    that.formData.OperateType = item.operateType;
                },
                handleIconClick(ev) {
                    console.log(ev);
                    this.$refs.autoname.focus();
                },
                clscreateFilter(queryString) {
                    return (innerOperate) => {
                        return (innerOperate.value.toLowerCase().indexOf(queryString.toLowerCase()) === 0);
                    };
                },
                clshandleAutoSelect(item) {
                    var that = this;
                    console.log(item);
                    that.formData.OpClass = item.value;
                },
                clshandleIconClick(ev) {
                    console.log(ev);
                    this.$refs.autoopclass.focus();
                }
  }
        }));



        window.saveIsOkAsyn = function (callback) {
            myVue.doSaveCore(callback);
        };
    </script>
");

            });





                 // Top toolbar, which Vue renders only while hasFrame is true.
                 WriteLiteral(@"<el-row v-if=""hasFrame"">
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">

");


					  // Server-side condition: for detail the Save button is not written at all,
					  // leaving only Cancel. Every other mode, including an empty edtype, gets
					  // both buttons.
					  if(edtype!="detail") {


                 // doSave calls doSaveCore without a callback. doSaveCore validates the formData
                 // form. On success it sets SNO to billId and ParentSNO to pid, stops if
                 // commonOperateCheck rejects the data, runs commonOperateSave and then posts with
                 // zmutil.doSave under typeKey. A parent window instead calls window.saveIsOkAsyn
                 // with a callback, which skips the post and receives true with the data on
                 // success, or false with formData after a failed check or validation.
                 WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");



                     }

                 // doCancel navigates to Operate.aspx with pid and ptype in the query, for example
                 // ?pid=P1&ptype=form. The el-form below has ref formData, which doSaveCore
                 // validates, and binds formRules, so a field is checked only when its prop
                 // matches a key in formRules.
                 WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n        <el-form-item class=\"form-group\"  label=\"按钮类型\" prop=\"GroupType\">\r\n            ");


            // GroupType uses the numeric group-type pick list. onGroupTypeChanged forces
            // OperateOverideType to Insert when 1 is chosen. notGroup, true only for GroupType 0,
            // controls whether the override select and the click section appear.
            Write(Html.ElNumSelect("id_GroupType", QuanoTec.Util.PickListUtil.Sys_OperateGroupType, "formData.GroupType", null, "onGroupTypeChanged"));

                 // Override choices come from the ptype-filtered OperateOverideTypeList. Update,
                 // DiffUpdate and Remove make isOverideUpdateOrRemove true: that replaces the
                 // plain Name input with the autocomplete and disables the page type and operate
                 // type. SameName also brings in the autocomplete. The inner type select appears
                 // only for Inner. Choosing Import or Export there makes innerTypeChanged set Name
                 // and FunctionNO to that word, OperateClickName to do plus the word, OperateType
                 // to Global and OperatePageType to Report for a report parent or List otherwise.
                 WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"添加/覆盖\" v-if=\"notGroup\"  prop=\"OperateOverideType\">\r\n\t\t\t   <el-select id=\"id_OperateOverideType\" v-model=\"formData.OperateOverideType\" placeholder=\"请选择\">\r\n    <el-option\r\n      v-for=\"item in OperateOverideTypeList\"\r\n      :key=\"item.value\"\r\n      :label=\"item.label\"\r\n      :value=\"item.value\">\r\n    </el-option>\r\n  </el-select>\t\t\t\r\n</el-form-item>\r\n\r\n   <el-form-item v-if=\"isOverideUpdateOrRemove\" class=\"form-group\">\r\n\t    <span>覆盖/删除时 代码名称填写以下内容 Insert Edit Export Save Delete Cancel</span>\r\n    </el-form-item>\r\n        <el-form-item v-if=\"isOverideSameName\" class=\"form-group\">\r\n            <span>同名按钮是指不同页面里面有相同名称的按钮，他们名称相同有共同的权限控制，比如列表页面和详情页面都有同名的审批按钮</span>\r\n        </el-form-item>\r\n        \r\n\r\n <el-form-item class=\"form-group\" v-if=\"formData.OperateOverideType=='Inner'\" label=\"内置操作\" prop=\"InnerType\">\r\n            <el-select id=\"id_InnerType\" v-model=\"formData.InnerType\" placeholder=\"请选择\" v-on:change=\"innerTypeChanged\">\r\n               ");

            // querySearch keeps suggestions whose value starts with the typed text, ignoring case,
            // so sa matches Save but not Insert; an empty query keeps every entry.
            // handleAutoSelect copies value, label, pageType and operateType into Name,
            // DisplayName, OperatePageType and OperateType. When Name is empty, a blur or Enter on
            // DisplayName makes onAliasBlur convert the text with zmutil.textToCode, lowercase the
            // result into Name and run formDataNameChanged. That method fills an empty FunctionNO
            // with the name and an empty OperateClickName with do plus the name, so approve gives
            // doapprove.
            WriteLiteral(@"    <el-option v-for=""item in OperateInnerTypeList""
                           :key=""item.value""
                           :label=""item.label""
                           :value=""item.value"">
                </el-option>
</el-form-item>


        <el-form-item class=""form-group"" label=""代码名称"" v-if=""isOverideUpdateOrRemove||isOverideSameName"" prop=""NameOverideUpdateOrRemove"">
            <el-autocomplete ref=""autoname""
                             v-model=""formData.Name""
                             :fetch-suggestions=""querySearch""
                             placeholder=""请输入内容""
                             v-on:select=""handleAutoSelect"">
                <i class=""el-icon-arrow-down el-input__icon""
                   slot=""suffix""
                   v-on:click=""handleIconClick"">
                </i>
                <template slot-scope=""{ item }"">
                    {{ item.value }}{{ item.label }}
                </template>
            </el-autocomplete>
        </el-form-item>

        <el-form-item class=""form-group"" label=""显示名称"" prop=""DisplayName"">
            <el-input v-model=""formData.DisplayName"" id=""id_DisplayName"" type=""text"" :disabled=""formData.OperateOverideType=='Remove'"" class=""zm-form-input-control zm-form-input-control-width"" placeholder=""中文标题/中文名称"" v-on:blur=""onAliasBlur"" v-on:keydown.enter.native=""onAliasBlur"" />
</el-form-item>

        <el-form-item class=""form-group"" v-if=""(!isOverideUpdateOrRemove)&&!isOverideSameName"" label=""代码名称"" prop=""Name"">
            <el-input v-model=""formData.Name"" id=""id_Name"" type=""text"" v-on:change=""formDataNameChanged"" class=""zm-form-input-control zm-form-input-control-width"" placeholder=""英文名称/代码名称"" />
</el-form-item>

        <el-form-item class=""form-group""      label=""操作页面类型""  prop=""OperatePageType"">
            <el-select id=""id_OperatePageType"" v-model=""formData.OperatePageType"" :disabled=""isOverideUpdateOrRemove"" placeholder=""请选择"">
    <el-option
      v-for=""item in OperatePageTypeList""
      :key=""item.value""
      :label=""item.label""
      :value=""item.value"">
    </el-option>
  </el-select>					
</el-form-item> 

<el-form-item class=""form-group""      label=""操作类型""  prop=""OperateType"">

            ");


            // attrValues passes a raw attribute string, so the generated select is also disabled
            // in the Update, DiffUpdate and Remove modes, like the page type select above.
            Write(Html.ElSelect("id_OperateType", QuanoTec.Util.PickListUtil.OperateType, "formData.OperateType", null, null, attrValues: " :disabled='isOverideUpdateOrRemove' "));

                 // These fields show only while notSupportFieldShow is true. Hiding them does not
                 // remove their values from formData, which the add branch of mounted always
                 // populates.
                 WriteLiteral(@"
					
</el-form-item>
  
        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""InnerSubType"" prop=""InnerSubType"">
            <el-input v-model=""formData.InnerSubType"" id=""id_InnerSubType"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""InnerDetailType"" prop=""InnerDetailType"">
            <el-input v-model=""formData.InnerDetailType"" id=""id_InnerDetailType"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""InnerOtherType"" prop=""InnerOtherType"">
            <el-input v-model=""formData.InnerOtherType"" id=""id_InnerOtherType"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""InnerNoType"" prop=""InnerNoType"">
            <el-input v-model=""formData.InnerNoType"" id=""id_InnerNoType"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""OperateSubType"" prop=""OperateSubType"">
            <el-input v-model=""formData.OperateSubType"" id=""id_OperateSubType"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""Constroller"" prop=""Constroller"">
            <el-input v-model=""formData.Constroller"" id=""id_Constroller"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""InnerStr"" prop=""InnerStr"">
            <el-input v-model=""formData.InnerStr"" id=""id_InnerStr"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""InnerData"" prop=""InnerData"">
            <el-input v-model=""formData.InnerData"" id=""id_InnerData"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""InnerSet"" prop=""InnerSet"">
            <el-input v-model=""formData.InnerSet"" id=""id_InnerSet"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""InnerNo"" prop=""InnerNo"">
            <el-input v-model=""formData.InnerNo"" id=""id_InnerNo"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""InnerConfig"" prop=""InnerConfig"">
            <el-input v-model=""formData.InnerConfig"" id=""id_InnerConfig"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""InnerClientBefore"" prop=""InnerClientBefore"">
            <el-input v-model=""formData.InnerClientBefore"" id=""id_InnerClientBefore"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""InnerClientAfter"" prop=""InnerClientAfter"">
            <el-input v-model=""formData.InnerClientAfter"" id=""id_InnerClientAfter"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""InnerClientProcess"" prop=""InnerClientProcess"">
            <el-input v-model=""formData.InnerClientProcess"" id=""id_InnerClientProcess"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>

        <el-form-item class=""form-group"" :label=""labelSupportFun"" v-if=""!isOverideUpdateOrRemove"" prop=""SupportFun"">
            ");


            // The label comes from labelSupportFun: GroupType 1 shows the merged sub-permission
            // caption, and any other value shows the menu button permission caption. The field is
            // hidden in the Update, DiffUpdate and Remove modes, and new records start at 1.
            Write(Html.ElNumSelect("id_SupportFun", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.SupportFun"));

            // The whole collapse is left out for Remove. Its click section is also left out when
            // GroupType is not 0 or the override type is DiffUpdate.
            WriteLiteral("\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"功能权限\" prop=\"FunctionNO\">\r\n            <el-input v-model=\"formData.FunctionNO\" id=\"id_FunctionNO\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" />\r\n        </el-form-item>\r\n        <el-collapse v-model=\"activeCollapseName\" v-if=\"formData.OperateOverideType!='Remove'\">\r\n            <el-collapse-item title=\"点击操作\" name=\"script\" v-if=\"notGroup&&formData.OperateOverideType!='DiffUpdate'\">\r\n\r\n                <el-form-item class=\"form-group\"  label=\"使用现有方法\" prop=\"OperateClickType\">\r\n                    ");


            // An OperateClickType of 0 shows the click script editor and any other value hides it,
            // while OperateClickName stays visible. New records start at 0.
            Write(Html.ElNumSelect("id_OperateClickType", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.OperateClickType"));

            WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"点击事件名称\" v-if=\"formData.OperateOverideType!='Remove'\" prop=\"OperateClickName\">\r\n                    <el-input v-model=\"formData.OperateClickName\" id=\"id_OperateClickName\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" />\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"formData.OperateClickType==0\" label=\"点击执行脚本\" prop=\"OperateClickScript\">\r\n                    <flow-js-editor sname=\"点击执行脚本\" id='id_OperateClickScript' v-model=\"formData.OperateClickScript\" v-bind:typekey=\"typeKey\" subkey=\"OperateClickScript\" class='script-edit zm-form-script-control '></flow-js-editor>\r\n                </el-form-item>\r\n                <el-alert v-if=\"formData.OperateOverideType=='Inner'\" title=\"内置操作的时候脚本一般不需要输入值，系统默认会生成脚本，如果输入值，输入的值会覆盖系统默认脚本\"\r\n                          type=\"warning\">\r\n                </el-alert>\r\n            </el-collapse-item>\r\n\r\n            <el-collapse-item");

            // Server scripts are offered only for Inner operations, and the template processing
            // editor only when InnerType is also Import.
            WriteLiteral(" title=\"服务端脚本\" v-if=\"formData.OperateOverideType=='Inner'\" name=\"server\">\r\n\r\n                <el-form-item class=\"form-group\" label=\"数据处理前\" prop=\"InnerServerBefore\">\r\n                    <flow-script-editor sname=\"数据处理前\" id='id_InnerServerBefore' v-model=\"formData.InnerServerBefore\" v-bind:typekey=\"typeKey\" subkey=\"InnerServerBefore\" class='script-edit zm-form-script-control '></flow-script-editor>\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"数据处理后\" prop=\"InnerServerAfter\">\r\n                    <flow-script-editor sname=\"数据处理后\" id='id_InnerServerAfter' v-model=\"formData.InnerServerAfter\" v-bind:typekey=\"typeKey\" subkey=\"InnerServerAfter\" class='script-edit zm-form-script-control '></flow-script-editor>\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"formData.OperateOverideType=='Inner'&&formData.InnerType=='Import'\" label=\"导出模板处理\" prop=\"InnerServerProcess\">\r\n                    <flow-script-editor sname=\"数据处理后\" id='id_I");

            WriteLiteral("nnerServerProcess' v-model=\"formData.InnerServerProcess\" v-bind:typekey=\"typeKey\" subkey=\"InnerServerProcess\" class='script-edit zm-form-script-control '></flow-script-editor>\r\n                </el-form-item>\r\n\r\n            </el-collapse-item>\r\n\r\n             ");

    // Shared common-operation fields written inside the same collapse, so they disappear with it
    // for Remove.
    PartialView(new Shared_CommonOperate());

                 // Further fields shown only while notSupportFieldShow is true; their values are
                 // saved with formData either way.
                 WriteLiteral("\r\n        </el-collapse>\r\n\r\n\r\n       \r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"VType\" prop=\"VType\">\r\n            <el-input v-model=\"formData.VType\" id=\"id_VType\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"Tips\" prop=\"Tips\">\r\n            <el-input v-model=\"formData.Tips\" id=\"id_Tips\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>        \r\n                    <el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"     label=\"OpStyle\"  prop=\"OpStyle\">\r\n                        <el-input v-model=\"formData.OpStyle\"  id=\"id_OpStyle\" type=\"text\" class=\"zm-form-input-control\"/>\r\n                    </el-form-item> \r\n                    <el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"     label=\"OpSize\"  prop=\"OpSize\">\r\n                        <el-input v-model=\"formData.Op");

            WriteLiteral("Size\"  id=\"id_OpSize\" type=\"text\" class=\"zm-form-input-control\"/>\r\n                    </el-form-item> \r\n\r\n                    <el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"     label=\"ReserveInt\"  prop=\"ReserveInt\">\r\n                        <el-input v-model=\"formData.ReserveInt\"  id=\"id_ReserveInt\" type=\"text\" class=\"zm-form-input-control\"/>\r\n                    </el-form-item> \r\n\r\n                    <el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"     label=\"ReserveString\"  prop=\"ReserveString\">\r\n                        <el-input v-model=\"formData.ReserveString\"  id=\"id_ReserveString\" type=\"text\" class=\"zm-form-input-control\"/>\r\n                    </el-form-item> \r\n\r\n                    <el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"     label=\"ReserveData\"  prop=\"ReserveData\">\r\n                        <el-input v-model=\"formData.ReserveData\"  id=\"id_ReserveData\" type=\"text\" class=\"zm-form-input-control\"/>\r\n                    </el-form-item> \r\n\r\n                  ");

            WriteLiteral(@"
<el-form-item class=""form-group""   v-if=""notSupportFieldShow""     label=""EditType""  prop=""EditType"">

<el-input v-model=""formData.EditType""  id=""id_EditType"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""   v-if=""notSupportFieldShow""     label=""EditTextOrScript""  prop=""EditTextOrScript"">

<el-input v-model=""formData.EditTextOrScript""  id=""id_EditTextOrScript"" type=""text"" class=""zm-form-input-control""/>

</el-form-item>

        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""DesignConfigType"" prop=""DesignConfigType"">
            <el-input v-model=""formData.DesignConfigType"" id=""id_DesignConfigType"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>


        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""DesignConfig"" prop=""DesignConfig"">
            <el-input v-model=""formData.DesignConfig"" id=""id_DesignConfig"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""DesignTemplate"" prop=""DesignTemplate"">
            <el-input v-model=""formData.DesignTemplate"" id=""id_DesignTemplate"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>

        ");

            // Package-related fields from a shared partial, placed between the design fields and
            // FastCreateConfig.
            PartialView(new Shared_PackageCommon());

            WriteLiteral(@"

        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""FastCreateConfig"" prop=""FastCreateConfig"">
            <el-input v-model=""formData.FastCreateConfig"" id=""id_FastCreateConfig"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""!isOverideDiffUpdateOrRemove"" label=""");


            // Ordering number, hidden together with Remark for DiffUpdate and Remove. New records
            // start at 1, and its rule requires an integer.
            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_RNO"));

            WriteLiteral("\" prop=\"RNO\">\r\n            <el-input v-model=\"formData.RNO\" id=\"id_RNO\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" />\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  v-if=\"notSupportFieldShow\"      label=\"");


            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_ACV"));

            WriteLiteral("\"  prop=\"Acv\">\r\n\r\n");


            // Active flag bound through the boolean pick list, shown only while
            // notSupportFieldShow is true. New records start as true.
            Write(Html.ElNumSelect("id_Acv", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.Acv"));

            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"!isOverideDiffUpdateOrRemove\" label=\"");


            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"));

            WriteLiteral(@""" prop=""Remark"">

<el-input v-model=""formData.Remark""  id=""id_Remark"" type=""textarea"" :rows=""5"" class=""zm-form-input-control""/>
</el-form-item>

    </el-form>
    </div>

<el-row v-if=""hasFrame"">
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">

");


					  // The bottom toolbar repeats the top one, with the same detail rule for the
					  // Save button.
					  if(edtype!="detail") {


                 WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");



                     }

                 WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n");

    // Common bottom partial, written last in the body after the form and both toolbars.
    PartialView(new Shared_CommonOperateBottom());

                 WriteLiteral("\r\n");

            	}
	}
}
