/*
 * Renders the add, edit and detail form for a single report field, either as a standalone page or
 * inside a parent window's popup frame. The server side reads edtype, id and pid from ViewData. It
 * writes them, together with validation rules and option lists, into a Vue component created by
 * ManageVue(CommonListFieldManageVue(...)). On mount, the component decides where its data comes
 * from. Inside a frame it takes the object from window.parent._reportFieldObj. On a standalone
 * page it loads the record by id through zmutil.fillData. When saving, the component first
 * validates the form. Inside a frame it hands the data to the caller's callback, while on a
 * standalone page it stores it through zmutil.doSave and then navigates.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line hidden
    using System;
    using System.Text;
    using System.Threading.Tasks;
    using QuanoTec.Sys.Resources;
    using System.Web;
    
    #line 2 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
using QuanoTec.Util;

#line default
#line hidden

    /// <summary>
    /// Page class for editing one report field. Like the list page, it takes every input from
    /// ViewData rather than from the model.
    /// </summary>
    public class Report_ReportFieldEdit : RazorViewBase<System.Object>
    {

    #line hidden
        /// <summary>
        /// Sets the title and layout, defines the Scripts section, then writes the form body. Save
        /// buttons are written only when the mode is not "detail".
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {

            
            #line 15 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
  
    // edtype selects the mode: "add", "update" or "detail". id is the field's own key and pid is
    // the key of the report that owns it. Any of the three may be null.
    var edtype = ViewData["edtype"] as string;
    var id = ViewData["id"] as string;
    var pid = ViewData["pid"] as string;
    // MakeTitleByEditType builds the page title from the mode and the base title text. As a
    // result, add, edit and detail pages can show different titles.
    ViewData["Title"] = Html.MakeTitleByEditType(edtype, "报表字段");
    ViewData["MenuKey"] ="Report";
    Layout = "../Shared/_Manage.cshtml";

            
            #line default
            #line hidden
            
            #line 28 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
 
    // CultureTag is read after the title is set. It is used only for the Lang.GetString labels
    // below.
    var CultureTag = ViewData["CultureTag"] as string;

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 32 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
  
    // The four partial views are written inside the Scripts section, ahead of this page's own
    // script block. They are therefore emitted before the code that calls CommonListFieldManageVue
    // and the linkDlg functions.
    DefineSection("Scripts", async () =>
    {

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n\r\n    ");

            
            #line 38 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
// Writes the script editor partial at this point in the Scripts section.
PartialView(new Shared_ScriptEditor());

            
            #line default
            #line hidden
WriteLiteral("\r\n    ");

            
            #line 39 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
PartialView(new Shared_FlowEditor());

            
            #line default
            #line hidden
WriteLiteral("\r\n    ");

            
            #line 40 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
PartialView(new Shared_BoolConditionEditor());

            
            #line default
            #line hidden
WriteLiteral("\r\n    ");

            
            #line 41 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
PartialView(new Shared_CommonListFieldScript());

            
            #line default
            #line hidden
// frameReady and frameReturnData are global hooks that a child frame calls on this window. Both
// hand the call to linkDlgFrameReady and linkDlgFrameReturnData, and the empty if bodies mean
// their results are ignored. myVue is kept so that saveIsOkAsyn, defined at the end of the script,
// can call doSaveCore on the component.
WriteLiteral(@"


   
    <script type=""text/javascript"">

        window.frameReady = function (key, window) {
            if (linkDlgFrameReady(key, window)) {
            }
        };
        window.frameReturnData = function (key, data) {
            if (linkDlgFrameReturnData(key, data)) {
            }
        };


    
        let id = 1000;
        var myVue = ManageVue(CommonListFieldManageVue({
  data() {
    return {
                    popupID: ");

            
            #line 63 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
                        // popupID is written without quotes, so whatever ViewData holds appears in
                        // the script as a bare literal, not as a string.
                        Write(ViewData["popupID"]);

            
            #line default
            #line hidden
WriteLiteral(",\r\n                    fieldMappingTypeOptions: ");

            
            #line 64 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
                                        // The mapping type options come from the
                                        // SysReportFieldMappingType pick list, formatted by
                                        // GetDataValueLabelList. Html.Raw keeps the markup as
                                        // written so the script receives it unchanged.
                                        Write(Html.Raw(Html.GetDataValueLabelList(PickListUtil.SysReportFieldMappingType)));

            
            #line default
            #line hidden
WriteLiteral(",\r\n                    parentFieldOptions:[],\r\n                    //当前字段是否是动态字典\r\n                    curFieldIsDyPickList: false,\r\n\t\t\t edtype:\"");

            
            #line 66 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
                       // An empty or null edtype becomes "add" on the client. The server-side
                       // checks further down still compare the raw value, where null is not equal
                       // to "detail".
                       Write(Html.Raw(HttpUtility.JavaScriptStringEncode(string.IsNullOrEmpty(edtype) ? "add" : edtype)));

            
            #line default
            #line hidden
WriteLiteral("\",\r\n         billId:\"");

            
            #line 67 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
            // billId is an empty string when no id was supplied. This is the expected case in add
            // mode, where no record exists yet.
            Write(Html.Raw(HttpUtility.JavaScriptStringEncode(string.IsNullOrEmpty(id) ? "" : id)));

            
            #line default
            #line hidden
// preId "id_" matches the id_ prefix used on the inputs below. activeTabName opens the "id_base"
// pane first. formData starts empty and is filled later, in mounted or by fillData.
WriteLiteral("\",\r\n         preId:\"id_\",\r\n                    activeTabName: \"id_base\",\r\n" +
"\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: \'blur" +
"\', message:\'");

            
            #line 72 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
                                                                                       // The Name rules run on blur. The field is required,
                                                                                       // must pass keyStrValidator and may be at most 50
                                                                                       // characters long. Each message starts with the
                                                                                       // localized field label.
                                                                                       Write(Lang.GetString(CultureTag, "_Field_Name"));

            
            #line default
            #line hidden
WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', validator:zmutil.keyStrValidator},\r\n{ trigger:" +
" \'blur\', max:50, message:\'");

            
            #line 73 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
                                                                               Write(Lang.GetString(CultureTag, "_Field_Name"));

            
            #line default
            #line hidden
WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tAlias:[{ trigger: \'blur\', max:100, message:\'");

            
            #line 74 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
                                                                      Write(Lang.GetString(CultureTag, "_Alias"));

            
            #line default
            #line hidden
// Width must pass the intValidator rule. RNO, a little further down, uses the same integer check.
WriteLiteral(" 长度不能大于100\' }],\r\n\t\t\t\t\tWidth:[{ trigger: \'blur\', validator:zmutil.intValid" +
"ator}],\r\n\t\t\t\t\tFontColor:[{ trigger: \'blur\', max:50, message:\'");

            
            #line 76 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
                                                                            Write(Lang.GetString(CultureTag, "_Font_Color"));

            
            #line default
            #line hidden
WriteLiteral(" 长度不能大于5\' }],\r\n\t\t\t\t\tBackgroundColor:[{ trigger: \'blur\', max:50, message:\'");

            
            #line 77 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
                                                                                   Write(Lang.GetString(CultureTag, "_Background_Color"));

            
            #line default
            #line hidden
// ValueFormat is limited to 25 characters, and the message text is built the same way as the other
// length messages.
WriteLiteral(" 长度不能大于5\' }],\r\n\t\t\t\t\tValueFormat:[{ trigger: \'blur\', max:25, message:\'");

            
            #line 78 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
                                                                             Write(Lang.GetString(CultureTag, "_Value_Format"));

            
            #line default
            #line hidden
WriteLiteral(" 长度不能大于25\' }],\r\n\t\t\t\t\tCheckBoxBatchSubmitButtonName:[{ trigger: \'blur\', ma" +
"x:50, message:\'");

            
            #line 79 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
                                                                                                                                                    Write(Lang.GetString(CultureTag, "_CheckBox_Batch_Submit_Button_Name"));

            
            #line default
            #line hidden
// Remark is limited to 250 characters. The textarea further down shows five rows for it.
WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tRNO:[{ trigger: \'blur\', validator:zmutil.intValidator" +
"}],\r\n\t\t\t\t\tRemark:[{ trigger: \'blur\', max:250, message:\'");

            
            #line 81 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
                                                                            Write(Lang.GetString(CultureTag, "_Remark"));

            
            #line default
            #line hidden
WriteLiteral(" 长度不能大于250\' }]},\r\n pid :\"");

            
            #line 82 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
       // pid is encoded the same way as billId and becomes an empty string when absent. doCancel
       // uses it to navigate back and doSaveCore writes it into RptSNO, so it must be set before
       // either runs.
       Write(Html.Raw(HttpUtility.JavaScriptStringEncode(string.IsNullOrEmpty(pid) ? "" : pid)));

            
            #line default
            #line hidden
// Inside a frame, mounted hides the surrounding frame parts and reports readiness to the parent
// under popupID. Outside add mode, it then takes the parent's _reportFieldObj as formData, and
// adopts its RptSNO as pid when present. On a standalone page, non-add modes load the record
// through fillData, while add mode only calls setCtrStatus.
WriteLiteral("\",\r\n                    linkDlgSrc: \"\",\r\n                    linkDlgActive: false,\r\n         typeKey:\"SysReportField\"\r\n    }\r\n\r\n            },\r\n            \r\n           \r\n\r\n" +
"\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\r\n                if (that.isInIframe) {\r\n" +
"                    //隐藏框架的上 左 下\r\n                    that.hideFrameDiv();\r\n                    window.parent.frameReady(that.popupID, window);\r\n" +
"                    if (that.edtype != \"add\") {\r\n                    var reportFieldObj = window.parent._reportFieldObj;\r\n" +
"                        if (reportFieldObj[\"RptSNO\"]) {\r\n                            that.pid = reportFieldObj[\"RptSNO\"];\r\n                        }\r\n" +
"                    that.formData = reportFieldObj;\r\n                   \r\n                    that.setCtrStatus();\r\n                    }\r\n" +
"                    else{\r\n                        that.setCtrStatus();\r\n                    }\r\n                }\r\n                else\r\n                {\r\n" +
"                    if(that.edtype!=\"add\"){\r\n     ");
// tstCreateField returns a new field object in which every numeric option is 0 and every text
// option is an empty string. Each call builds a separate object.
WriteLiteral("                   that.fillData(that.billId);\r\n                    }\r\n\t\t\t        else{\r\n\t\t\t\t        that.setCtrStatus();\r\n\t\t\t        }\r\n                }\r\n\r\n" +
"\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\r\n\r\n\t\tmethods: {\r\n\r\n              \r\n                tstCreateField: function () {\r\n" +
"                    var that = this;\r\n                    var field = {\r\n                        \"StatisticsType\": 0,\r\n                        \"MappingType\": 0,\r\n" +
"                        \"HeadAlignType\": 0,\r\n                        \"Vscript\": '',\r\n                        \"HeadCls\": '',\r\n                        \"HeadCellCls\": '',\r\n" +
"                        \"BodyCls\": '',\r\n                        \"BodyCellCls\": '',\r\n                        \"ClickFunName\": '',\r\n                        \"CusCtrName\": '',\r\n" +
"                        \"CtrDynVal1\": '',\r\n                        \"CtrDynVal2\": '',\r\n                        \"CtrDynVal3\": '',\r\n                        \"CtrDynVal4\": '',\r\n" +
"                        \"CtrDynVal5\": '',\r\n                        \"CtrDynVal6\": '',\r\n ");
WriteLiteral(@"                       ""CtrDynType"": 0,
                        ""PropOverrideType"": 0,
                        ""PropName1"": '',
                        ""PropValue1"": '',
                        ""PropName2"": '',
                        ""PropValue2"": '',
                        ""PropName3"": '',
                        ""PropValue3"": '',
                        ""PropName4"": '',
                        ""PropValue4"": '',
                        ""PropName5"": '',
                        ""PropValue5"": '',
                        ""PropName6"": '',
                        ""PropValue6"": '',
                        ""SetListTextScript"": '',
                        ""SearchVscript"": '',
                        ""SearchDisabled"": '',
                        ""SearchTitle"": '',
                        ""SearchCls"": '',
                        ""SearchCtrName"": '',
                        ""SearchPropoverrideType"": 0,
                        ""SearchPropName1"": '',
                        ""SearchPropValue1"": '',
");
WriteLiteral(@"                        ""SearchPropName2"": '',
                        ""SearchPropValue2"": '',
                        ""SearchPropName3"": '',
                        ""SearchPropValue3"": '',
                        ""SearchPropName4"": '',
                        ""SearchPropValue4"": '',
                        ""SearchPropName5"": '',
                        ""SearchPropValue5"": '',
                        ""SearchPropName6"": '',
                        ""SearchPropValue6"": '',
                        ""SearchEndPropName1"": '',
                        ""SearchEndPropValue1"": '',
                        ""SearchEndPropName2"": '',
                        ""SearchEndPropValue2"": '',
                        ""SearchEndPropName3"": '',
                        ""SearchEndPropValue3"": '',
                        ""ReserveInt"": 0,
                        ""ReserveType"": 0,
                        ""ReserveString"": '',
                        ""ReserveText"": '',
                        ""FootCls"": '',
                ");
WriteLiteral(@"        ""FootCellCls"": '',
                        ""FootAlignType"": 0,
                        ""ClickFunType"": 0,
                        ""CtrDynVal7"": '',
                        ""CtrDynVal8"": '',
                        ""HeadFontColor"": '',
                        ""HeadBackgroundColor"": '',
                        ""HeadCellBackgroundColor"": '',
                        ""BodyBackgroundColor"": '',
                        ""FootFontColor"": '',
                        ""FootBackgroundColor"": '',
                        ""FootCellBackgroundColor"": '',
                        ""SearchMappingType"": 0,
                        ""ReserveData"": '',
                        ""FootText"": '',
                        ""SearchChangedBeginScript"": '',
                        ""SearchChangedEndScript"": '',
                        ""AliasBinding"": '',
                        ""RedDotType"": 0,
                        ""Tips"": '',
                        ""CusCtrTextType"": 0,
                        ""StatisticsParentTy");
// doCancel returns to the report edit page, opened in update mode on the id_datasource tab, using
// pid as that report's id. doSave is the handler bound to the buttons and always passes null, so
// on a standalone page no callback runs. In doSaveCore, data is the same object as formData, so
// writing SNO and RptSNO changes the form's data directly. Inside a frame, nothing is sent to the
// server and the data is handed straight to the callback.
WriteLiteral("pe\": 0,\r\n                        \"StatisticsParentField\": '',\r\n                        \"CusCtrTextProp\": ''\r\n                    };\r\n                    return field;\r\n" +
"                }\r\n                ,\r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\t\t\r\n               location.href=\"ReportEdit.aspx?edtype=update&tab=id_datasource&id=\"+that.pid;\r\n" +
"        }\r\n,\r\n                doSave: function (callback) {\r\n                    var that = this;\r\n                    return that.doSaveCore(null);\r\n                }\r\n" +
"                ,\r\n                doSaveCore: function (callback) {\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n" +
"        if (valid) {\r\n          this.loading = true;\r\n            var data=that.formData;\r\n                data[\"SNO\"]=that.billId;\r\n                data[\"RptSNO\"]=that.pid;\r\n\r\n" +
"                            if (that.isInIframe){\r\n                                this.loading = false;\r\n                                if (callback) {\r\n               ");
// After zmutil.doSave calls back, update mode reloads the page and add mode returns to the report
// through doCancel. When validation fails, the errors are shown and callback(false, data) runs.
// setCtrStatus is an empty hook that runs after every load path. fillData replaces formData with
// the loaded object and takes its RptSNO as pid. saveIsOkAsyn lets another window run the
// validation and receive (ok, data) through its callback.
WriteLiteral("                     callback(true, data);\r\n                                }\r\n                            }\r\n                            else\r\n                            {\r\n\r\n" +
"                zmutil.doSave(that.typeKey,that.edtype,data, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n                               \r\n" +
"                    if(that.edtype!=\"add\"){\r\n                        location.reload();\r\n                    }\r\n                    else\r\n                    {\r\n" +
"                        that.doCancel();\r\n                    }\r\n                 });\r\n\r\n                 }\r\n\r\n\t\t\t}else {\r\n\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n" +
"                            if (callback) {\r\n                                callback(false, data);\r\n                            }\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n" +
"\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t   \r\n\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n" +
"            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n\r\n\r\n                if(obj[\"RptSNO\"]){\r\n\t\t\t\t\tthat.pid=obj[\"RptSNO\"];\r\n\t\t\t\t}\r\n\r\n" +
"\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n\r\n   \r\n\r\n  }\r\n}));\r\n\r\n\r\n\r\n        window.saveIsOkAsyn = function (callback) {\r\n" +
"            myVue.doSaveCore(callback);\r\n        };\r\n\r\n    </script>\r\n");

            
            #line 431 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
});

            
            #line default
            #line hidden
// The top button row is rendered only when hasFrame is true on the component. Whether a save
// button appears is decided on the server below.
WriteLiteral("<el-row v-if=\"hasFrame\">\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=" +
"\"zm-button-list zm-button-list-right\">\r\n\r\n");

            
            #line 441 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
             // The save button is left out only for an edtype of exactly "detail". A null or empty
             // edtype, which the client treats as "add", still gets the button.
             if (edtype != "detail")
            {

            
            #line default
            #line hidden
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:cli" +
"ck=\"doSave\">\r\n                               保存\r\n                            </el-" +
"button>\r\n");

            
            #line 446 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
             }

            
            #line default
            #line hidden
// ref="formData" is the name doSaveCore uses in this.$refs.formData.validate, and :rules binds
// formRules. Changing either breaks validation. The Name input is disabled, so its required rule
// checks only the value that was loaded.
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n" +
"                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n" +
"    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\" label-width=\"120px\" class=\"zm-form\">\r\n" +
"    <el-tabs class=\"zm-nav-tabs\" v-model=\"activeTabName\">\r\n        <el-tab-pane name=\"id_base\" label=\"基本\">\r\n    \r\n\r\n<el-form-item class=\"form-group\"");

// The label attribute is written through BeginWriteAttribute and WriteAttributeValue with the
// localized text, instead of being part of the literal markup.
BeginWriteAttribute("label", "      label=\"", 11462, "\"", 11560, 1);
            
            #line 465 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
WriteAttributeValue("", 11475, Lang.GetString(CultureTag, "_Field_Name"), 11475, 85, false);

            
            #line default
            #line hidden
EndWriteAttribute();
WriteLiteral("  prop=\"Name\">\r\n\r\n                    <el-input v-model=\"formData.Name\" :disab" +
"led=\"true\" id=\"id_Name\" type=\"text\" class=\"zm-form-input-control  zm-form-input-contro" +
"l-width\" />\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");

BeginWriteAttribute("label", "      label=\"", 11790, "\"", 11883, 1);
            
            #line 470 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
WriteAttributeValue("", 11803, Lang.GetString(CultureTag, "_Alias"), 11803, 80, false);

            
            #line default
            #line hidden
EndWriteAttribute();
WriteLiteral("  prop=\"Alias\">\r\n\r\n                    <el-input v-model=\"formData.Alias\" id=" +
"\"id_Alias\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n\r" +
"\n</el-form-item> \r\n<el-form-item class=\"form-group\"");

BeginWriteAttribute("label", "      label=\"", 12099, "\"", 12194, 1);
            
            #line 474 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
WriteAttributeValue("", 12112, Lang.GetString(CultureTag, "_Display"), 12112, 82, false);

            
            #line default
            #line hidden
EndWriteAttribute();
WriteLiteral("  prop=\"Acv\">\r\n\r\n");

            
            #line 476 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
// ElNumSelect writes a select control bound to formData.Acv, with options from the Sys_Bool pick
// list.
Write(Html.ElNumSelect("id_Acv", PickListUtil.Sys_Bool, "formData.Acv"));

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");

BeginWriteAttribute("label", "      label=\"", 12336, "\"", 12436, 1);
            
            #line 478 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
WriteAttributeValue("", 12349, Lang.GetString(CultureTag, "_Quick_Search"), 12349, 87, false);

            
            #line default
            #line hidden
EndWriteAttribute();
WriteLiteral("  prop=\"QuickSearch\">\r\n");

            
            #line 479 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
// QuickSearch uses the same Sys_Bool select as Acv, bound to formData.QuickSearch.
Write(Html.ElNumSelect("id_QuickSearch", PickListUtil.Sys_Bool, "formData.QuickSearch"));

            
            #line default
            #line hidden
WriteLiteral("\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");

BeginWriteAttribute("label", "      label=\"", 12598, "\"", 12694, 1);
            
            #line 481 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
WriteAttributeValue("", 12611, Lang.GetString(CultureTag, "_Width_PX"), 12611, 83, false);

            
            #line default
            #line hidden
EndWriteAttribute();
WriteLiteral("  prop=\"Width\">\r\n\r\n                    <el-input v-model=\"formData.Width\" id=" +
"\"id_Width\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n" +
"\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"");

// Items marked v-if="notSupportFieldShow" are rendered only while that flag is true on the
// component. This applies to LockedField, StyleFormula, ValueFormat and the Reserve fields.
BeginWriteAttribute("label", "     label=\"", 12940, "\"", 13039, 1);
            
            #line 485 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
WriteAttributeValue("", 12952, Lang.GetString(CultureTag, "_Locked_Field"), 12952, 87, false);

            
            #line default
            #line hidden
EndWriteAttribute();
WriteLiteral("  prop=\"LockedField\">\r\n\r\n");

            
            #line 487 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
Write(Html.ElNumSelect("id_LockedField", PickListUtil.Sys_Bool, "formData.LockedField"));

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");

BeginWriteAttribute("label", "      label=\"", 13205, "\"", 13302, 1);
            
            #line 489 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
WriteAttributeValue("", 13218, Lang.GetString(CultureTag, "_Data_Type"), 13218, 84, false);

            
            #line default
            #line hidden
EndWriteAttribute();
// DataType is shown but disabled, so it can only be read in this form.
WriteLiteral("  prop=\"DataType\">\r\n\r\n                    <el-input :disabled=\"true\" v-model=\"f" +
"ormData.DataType\" id=\"id_DataType\" type=\"text\" class=\"zm-form-input-control  zm-form-in" +
"put-control-width\" />\r\n\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"     v-if=" +
"\"notSupportFieldShow\"");

BeginWriteAttribute("label", "     label=\"", 13577, "\"", 13677, 1);
            
            #line 494 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
WriteAttributeValue("", 13589, Lang.GetString(CultureTag, "_Style_Formula"), 13589, 88, false);

            
            #line default
            #line hidden
EndWriteAttribute();
WriteLiteral("  prop=\"StyleFormula\">\r\n\r\n                    <el-input v-model=\"formData.StyleF" +
"ormula\" id=\"id_StyleFormula\" type=\"text\" class=\"zm-form-input-control  zm-form-input-co" +
"ntrol-width\" />\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"    v-if=\"notSupport" +
"FieldShow\"");

BeginWriteAttribute("label", "      label=\"", 13944, "\"", 14044, 1);
            
            #line 498 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
WriteAttributeValue("", 13957, Lang.GetString(CultureTag, "_Value_Format"), 13957, 87, false);

            
            #line default
            #line hidden
EndWriteAttribute();
// The Reserve fields use fixed text labels instead of Lang.GetString. Each input is bound directly
// to the formData property of the same name.
WriteLiteral("  prop=\"ValueFormat\">\r\n                    <el-input v-model=\"formData.ValueFor" +
"mat\" id=\"id_ValueFormat\" type=\"text\" class=\"zm-form-input-control  zm-form-input-contro" +
"l-width\" />\r\n</el-form-item> \r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSuppor" +
"tFieldShow\" label=\"ReserveInt\" prop=\"ReserveInt\">\r\n                    <el-input v-mode" +
"l=\"formData.ReserveInt\" id=\"id_ReserveInt\" type=\"text\" class=\"zm-form-input-control  zm" +
"-form-input-control-width\" />\r\n        </el-form-item>\r\n\r\n        <el-form-item class=" +
"\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveType\" prop=\"ReserveType\">\r\n     " +
"               <el-input v-model=\"formData.ReserveType\" id=\"id_ReserveType\" type=\"text\"" +
" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n        </el-form-item>" +
"\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"Reserv" +
"eString\" prop=\"ReserveString\">\r\n                    <el-input v-model=\"formData.ReserveSt" +
"ring\" id=\"id_ReserveString\" type=\"text\" class=\"zm-form-input-control  zm-");

WriteLiteral("form-input-control-width\" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n" +
"        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveText\" prop=\"ReserveText\">\r\n" +
"                    <el-input v-model=\"formData.ReserveText\" id=\"id_ReserveText\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n" +
"        </el-form-item>\r\n\r\n\r\n\r\n" +
"        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveData\" prop=\"ReserveData\">\r\n" +
"                    <el-input v-model=\"formData.ReserveData\" id=\"id_ReserveData\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n" +
"        </el-form-item>\r\n\r\n<el-form-item class=\"form-group\"");

BeginWriteAttribute("label", "      label=\"", 15750, "\"", 15841, 1);
            
            #line 519 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
WriteAttributeValue("", 15763, Lang.GetString(CultureTag, "_RNO"), 15763, 78, false);

            
            #line default
            #line hidden
EndWriteAttribute();
// RNO is a plain text input. Its integer rule is applied only when the field loses focus.
WriteLiteral("  prop=\"RNO\">\r\n\r\n                    <el-input v-model=\"formData.RNO\" id=\"id_" +
"RNO\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n\r\n</" +
"el-form-item> \r\n<el-form-item class=\"form-group\"");

BeginWriteAttribute("label", "      label=\"", 16051, "\"", 16145, 1);
            
            #line 523 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
WriteAttributeValue("", 16064, Lang.GetString(CultureTag, "_Remark"), 16064, 81, false);

            
            #line default
            #line hidden
EndWriteAttribute();
WriteLiteral("  prop=\"Remark\">\r\n\r\n                    <el-input v-model=\"formData.Remark\" id=\"id_Remark\" type=\"textarea\" :rows=\"5\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n\r\n" +
"</el-form-item>\r\n\r\n  \r\n        </el-tab-pane>\r\n            ");

            
            #line 533 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
       // The shared list field partial is written inside el-tabs, after the base pane, so the
       // panes it adds share the same form and formData.
       PartialView(new Shared_CommonListField());

            
            #line default
            #line hidden
WriteLiteral("\r\n    </el-tabs>\r\n    </el-form>\r\n    </div>\r\n\r\n<el-row v-if=\"hasFrame\">\r\n  <el-col :span=\"24\">\r\n" +
"      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");

            
            #line 543 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
             // The bottom button row repeats the top one, with the same detail check and the same
             // handlers.
             if (edtype != "detail")
            {

            
            #line default
            #line hidden
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:cli" +
"ck=\"doSave\">\r\n                               保存\r\n                            </el-" +
"button>\r\n");

            
            #line 548 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
             }

            
            #line default
            #line hidden
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n" +
"    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n");

            
            #line 559 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportFieldEdit.cshtml"
// The bottom partial is written after the form and buttons, outside el-form.
PartialView(new Shared_CommonListFieldBottom());

            
            #line default
            #line hidden
WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591
