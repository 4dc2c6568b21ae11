/*
 * Renders a popup page for editing one data-action entry. The server side sets the title, menu key
 * and manage layout, fills a Scripts section with editor partials and an inline script, then
 * writes the form markup. The script reads the entry being edited and related script data from
 * globals on the parent window, plus the popup ID, create flag and name from ViewData. It binds
 * these to a component whose form fields show or hide according to ajaxType, methodtype,
 * convertType and the yes/no flags. Once mounted inside a frame it signals the parent, which later
 * calls window.saveIsOk to validate the form, gather its data and receive it through
 * parent.frameReturnData.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line hidden
    using System.Threading.Tasks;

#nullable restore
#nullable disable

    /// <summary>
    /// The view model type is object, so everything the page needs comes from ViewData entries and
    /// from globals on the parent window, not from a typed model.
    /// </summary>
    public class FreeController_AjaxDataSourceEdit : RazorViewBase<object>
    {
        /// <summary>
        /// Sets the page-level ViewData and Layout, registers the Scripts section as a deferred
        /// callback, and then writes the form markup directly. Where the section lands in the
        /// output is decided by the layout that renders it, not by the order of these calls.
        /// </summary>
        public override async Task ExecuteAsync()
        {
#nullable restore
#line (1,2)-(4,4) "AjaxDataSourceEdit.cshtml"

ViewData["Title"] = "数据动作";
ViewData["MenuKey"] = "CustomFonts";
// The layout path is relative to this view, so moving the view file changes which _Manage layout
// it resolves to.
Layout = "../Shared/_Manage.cshtml";
var cultureTag = ViewData["CultureTag"];

#line default
#line hidden
#nullable disable

#nullable restore
#line (168,1)-(638,2) "AjaxDataSourceEdit.cshtml"
// Everything written inside this callback goes into the Scripts section rather than the main body.
// The callback runs from here down to the closing style tag, so the partials, the inline script
// and the style block all end up there together.
DefineSection("Scripts", async () => {
WriteLiteral("\r\n     ");
#line default
#line hidden
#nullable disable

#nullable restore
#line (170,6)-(170,55) "AjaxDataSourceEdit.cshtml"
// The five editor partials are written first and in this order, so that their output comes ahead
// of the inline script that follows.
PartialView(new Shared_ScriptEditor());

#line default
#line hidden
#nullable disable

WriteLiteral("\r\n    ");
#nullable restore
#line (171,5)-(171,52) "AjaxDataSourceEdit.cshtml"
PartialView(new Shared_ParamEditor());

#line default
#line hidden
#nullable disable

WriteLiteral("\r\n    ");
#nullable restore
#line (172,5)-(172,51) "AjaxDataSourceEdit.cshtml"
PartialView(new Shared_FlowEditor());

#line default
#line hidden
#nullable disable

WriteLiteral("\r\n\r\n    ");
#nullable restore
#line (174,5)-(174,51) "AjaxDataSourceEdit.cshtml"
PartialView(new Shared_ClassEditor());

#line default
#line hidden
#nullable disable

WriteLiteral("\r\n\r\n    ");
#nullable restore
#line (176,5)-(176,58) "AjaxDataSourceEdit.cshtml"
// The markup further down uses a tag named data-source-editor with ref refDataSourceEditor.
// saveIsOkInner relies on that component's checkData and saveData methods when ajaxType is
// 'netthrough'.
PartialView(new Shared_DataSourceEditor());

#line default
#line hidden
#nullable disable

// popupID is written without quotes, so it must be a bare JS value such as a number. isInIframe
// computes 1*popupID > 0; for example, 3 gives true and 0 gives false.
WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
#nullable restore
#line (178,20)-(178,38) "AjaxDataSourceEdit.cshtml"
Write(ViewData["popupID"]);

#line default
#line hidden
#nullable disable

WriteLiteral(";\r\n        var isCreate=");
#nullable restore
#line (179,22)-(179,42) "AjaxDataSourceEdit.cshtml"
// isCreate is also written unquoted, and the component turns it into a boolean with isCreate==1.
Write(ViewData["isCreate"]);

#line default
#line hidden
#nullable disable

WriteLiteral(";\r\n        var nameEdit=\"");
#nullable restore
#line (180,22)-(180,37) "AjaxDataSourceEdit.cshtml"
// The name is wrapped in double quotes here, so it reaches the script as a string literal and
// seeds formData.name.
Write(ViewData["name"]);

#line default
#line hidden
#nullable disable

// The parent window must set _ajaxDataSourceEditData, _ajaxDataSourceScript, _globalNameSpace and
// _dataSourceTypeKey before this page loads. If editData is undefined, building formData throws on
// its first property read, and the page never mounts.
WriteLiteral("\";\r\n        var editData = window.parent._ajaxDataSourceEditData;\r\n\r\n        var dataSourceScript = window.parent._ajaxDataSourceScript;\r\n\r\n    \r\n        console.log(\"dataSourceScript\");\r\n        console.log(dataSourceScript);\r\n\r\n\r\n        var globalNameSpace = window.parent._globalNameSpace;\r\n\r\n\r\n        console.log(\"globalNameSpace\");\r\n        console.log(globalNameSpace);\r\n\r\n        var dataSourceTypeKey = window.parent._dataSourceTypeKey;\r\n        function isInIframe(){\r\n            return (1*popupID)>0;\r\n        }\r\n\r\nvar myVue = ManageVue({\r\n  data() {\r\n       return {\r\n          popupID:popupID,\r\n                    dataSourceScript: dataSourceScript,\r\n                    globalNameSpace: globalNameSpace,\r\n                    typeKey:dataSourceTypeKey,\r\n          isCreate:(isCreate==1),\r\n           formData: {\r\n               name: nameEdit,\r\n                        refreshOrLevel: editData.refreshOrLevel,\r\n               controller: editData.controller,\r\n               action: editData.action,\r\n               ");
// Each formData field is copied from editData. netMethodId is the one exception: when it is empty,
// a fresh window.$guid() is used. mtype falls back to 'responsebody' when empty, so a new entry
// starts as a Get request.
WriteLiteral(@"ext:editData.ext,
                        type: editData.type,
               ajaxType:editData.ajaxType,
               ajaxScript:editData.ajaxScript,
               url: editData.url,
               convertType:editData.convertType,
               convertScript:editData.convertScript,
                        segmentFunScript: editData.segmentFunScript,
                methodtype : editData.methodtype,
                mothodParams : editData.mothodParams,
                note : editData.note,
               params: editData.params,
                        data: editData.data,
                        hasCallback: editData.hasCallback,
                        callbackName: editData.callbackName,
                        netMethodId: editData.netMethodId ? editData.netMethodId : window.$guid(),
                        mtype: editData.mtype ? editData.mtype : ""responsebody"",
               second: editData.second
           },
                    mtypeData: [ {
                       ");
// mtypeData keys its options by 'value', while the other option lists use 'key'. The mtype select
// in the markup binds item.value to match. The comment above actiontypeData maps each
// formData.type key to its meaning.
WriteLiteral(@" value: 'responsebody',
                        label: '数据请求(Get)动作'
                    }, {
                        value: 'httppost',
                        label: '数据提交(Post)请求'
                    }],
           convertTypeData: [{
               key:""default"",
               label:""默认""
           },{
               key:""custom"",
               label:""自定义""
           },{
               key:""all"",
               label:""全部""
           }],
                    //ajax 自动加载 ,save 保存  delete 删除  one 获取单条 list查询列表 common 默认
                    actiontypeData: [{
                        key: ""common"",
                        label: ""默认""
                    }, {
                        key: ""ajax"",
                        label: ""自动加载""
                    }, {
                        key: ""save"",
                        label: ""数据保存""
                    }, {
                        key: ""delete"",
                        label: ""数据删除""
                    }, {
                        k");
// methodtypeData drives which script and parameter editors the form shows. ajaxTypeData drives the
// controller, params, ajaxScript and data-source-editor fields, as well as the branch taken in
// checkSave and saveIsOkInner.
WriteLiteral(@"ey: ""one"",
                        label: ""获取单条""
                    }, {
                        key: ""list"",
                        label: ""查询列表""
                    }],

                    methodtypeData: [{
                        key: ""codeSegment"",
                        label: ""内联片段""
                    }, {
                        key: ""fun"",
                        label: ""操作动作函数""
                    }, {
                        key: ""segmentFun"",
                        label: ""内联片段与动作函数""
                    }],
                    ajaxTypeData: [{
                        key: ""netthrough"",
                        label: ""网络穿透动作""
                    }, {
               key:""default"",
               label:""指定请求地址""
           },{
               key:""custom"",
               label:""自定义脚本""
           }],
       };
  },
mounted(){ 
    var that = this;
            if(isInIframe())
            {
                //隐藏框架的上 左 下
                that.hideFrameDiv();
        ");
// frameReady hands the parent both popupID and this window object, so the parent can later call
// window.saveIsOk on it. Outside a frame (popupID not above 0), neither hideFrameDiv nor
// frameReady runs. requestUrl replaces a controller of '/' with an empty string to avoid a double
// slash; for example, controller '/', action 'list' and ext '.json' give '/list.json'.
WriteLiteral(@"        window.parent.frameReady(popupID, window);
            }
},
    computed: {
         isDataSave: function() { 
            var that = this;
                    return that.formData.type == ""save"";
        },
        
        requestUrl: function() { 
            var that = this;
            var curl = that.formData.controller;
            if (curl == ""/"") {
                curl = """";
            }
                    return """" + curl + ""/"" + that.formData.action + that.formData.ext;
        },
                formDataMothodParams: {
                    get: function () {
                        var that = this;
                        console.log(""formDatamothodParams get"");
                        console.log(that.formData.mothodParams);
                        var str = """";
                        if (that.formData.mothodParams) {
                            str = JSON.stringify(that.formData.mothodParams);
                        }
                        console.log(str);");
// formDataMothodParams and formDataParams let the param-editor v-model work with a JSON string
// while formData keeps the parsed array. The getter stringifies the array, or returns '' when it
// is empty or missing. The setter parses the string, and an empty string resets the array to [].
WriteLiteral(@"
                        return str;
                    },
                    set: function (str) {
                        var that = this;
                        console.log(""formDatamothodParams set"");
                        console.log(str);
                        if (!str) {
                            that.formData.mothodParams = [];
                        }
                        else {
                            that.formData.mothodParams = JSON.parse(str);
                        }
                    }
                },
                formDataParams: {
                    get: function () {
                        var that = this;
                        console.log(""formDataParams get"");
                        console.log(that.formData.params);
                                var str = """";
                        if(that.formData.params) {
                            str = JSON.stringify(that.formData.params);
                        }
                        cons");
// paramsString treats formData.params as a plain object and converts it to and from a query-style
// string. The getter joins props as 'a=1&b=2'. The setter splits on '&' and then '=', so 'a=1&b'
// becomes {a:'1', b:''}, and an empty string resets params to {}.
WriteLiteral(@"ole.log(str);
                        return str;
                    },
                    set: function (str) {
                        var that = this;
                        console.log(""formDataParams set"");
                        console.log(str);
                        if (!str) {
                            that.formData.params = [];
                        }
                        else {
                            that.formData.params = JSON.parse(str);
                        }
                    }
                },
        paramsString: {
            get: function() {
                var that = this;
                var arr = [];
                for (var prop in that.formData.params) { 
                    arr.push(""""+prop+""=""+that.formData.params[prop])
                }
                return arr.join(""&"");
            },
            set: function(str) {
                var that = this;
                if (!str) { 
                    that.formData.params = {};");
// checkSave stops at the first failure and shows its message. With ajaxType 'custom', only
// ajaxScript is required. Every other type needs a name and an action that pass checkIsKey and are
// not flagged by checkIsKeyWordToUnderScore, and all but 'netthrough' also need a controller.
WriteLiteral(@"
                }
                var arr =str.split(""&"");
                var data = {};
                for (var item of arr) { 
                    var keyValue=item.split(""="");
                    data[keyValue[0]] = keyValue.length>1? keyValue[1]:"""";
                }
                that.formData.params = data;
            }
        }
    },
    methods: {
        checkSave: function() {
             var that = this;
            if (that.formData.ajaxType == ""custom"") {
                if (that.formData.ajaxScript == """") {
                    that.$message(""ajax自定义脚本不能为空！"");
                    return false;
                }
            }
            else {
                if (that.formData.name == """") {
                    that.$message(""名称不能为空！"");
                    return false;
                }
                else if (!zmutil.checkIsKey(that.formData.name)) {
                    that.$message(""名称不规范！"");
                    return false;
                }
           ");
// After the name, controller and action checks, refreshOrLevel equal to 1 adds a check on second,
// whatever the ajaxType. The value must pass checkIsInt, and it is still rejected when 1*second is
// 0 or below, so a refresh interval of '0' fails.
WriteLiteral(@"     else if (zmutil.checkIsKeyWordToUnderScore(that.formData.name)) {
                    that.$message(""名称不能是系统保留关键词！"");
                    return false;
                }

                if (that.formData.ajaxType != ""netthrough"" && that.formData.controller == """") {
                    that.$message(""控制器没有选择！"");
                    return false;
                }

                if (that.formData.action == """") {
                    that.$message(""动作不能为空！"");
                    return false;
                }
                else if (!zmutil.checkIsKey(that.formData.action)) {
                    that.$message(""动作不规范！"");
                    return false;
                }
                 else if (zmutil.checkIsKeyWordToUnderScore(that.formData.action)) {
                    that.$message(""动作不能是系统保留关键词！"");
                    return false;
                }
            }
            if (that.formData.refreshOrLevel==1) { 
                if (!zmutil.checkIsInt(that.formData.second)) { 
                 that.$message(""刷新时");
// saveIsOkInner returns true only after the data has been handed to the parent. A false result
// leaves the popup open, with the message already shown by checkSave or by the data-source
// editor's own checkData.
WriteLiteral(@"间不规范！"");
                return false;
                 }
                if (1 * that.formData.second <= 0) { 
                    that.$message(""刷新时间需要大于0的整数！"");
                return false;
                }
            }
            
            return true;
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                        var citem = {
                            result: ""ok"",
                        };
                if (that.formData.ajaxType == ""netthrough"") {
                    if (!that.$refs.refDataSourceEditor.checkData()) {
                        return false;
                    }
                    var dataSourceEditorData = that.$refs.refDataSourceEditor.saveData();
                    console.log(dataSourceEditorData);
                    that.formData.params = dataSourceEditorData.itemData.parameters;
                    citem.dataSourceScript = dataSourceEditorData.scriptData;
               ");
// For 'netthrough', params and the script come from the data-source editor's saveData result. That
// editor only exists when ajaxType is 'netthrough', because of the v-if in the markup. The URL is
// then frozen from the computed requestUrl, and params defaults to [] so the parent always
// receives a value. citem.data is the live formData object, not a copy.
WriteLiteral(@" }
                else {
                    citem.dataSourceScript = that.dataSourceScript;
                }

                        that.formData.url = that.requestUrl;
                        if (!that.formData.params) {
                            that.formData.params = [];
                        }
                citem.data = that.formData;
             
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
      return myVue.saveIsOkInner();
       };
</script>
<style type=""text/css"">
    .icons_container{
          display:flex;
            flex-direction:row;
            flex-wrap:wrap;
    }
     /*
        .ajax-data-source-editor{
            width:90%;
        }
                */

        table.param-table{
             margin-left:0;
             margin-right:0;
        }
");
// This closes the style block and the Scripts section callback; the form markup below goes into
// the page body.
WriteLiteral("</style>\r\n");

#line default
#line hidden
#nullable disable

}
);

// The segmentFunScript editor appears only for methodtype 'segmentFun'. The method-parameter
// editor appears for 'fun' or 'segmentFun'. Inside that branch the param-val flags are true only
// for 'segmentFun', so 'fun' gets a parameter list without value columns.
WriteLiteral("\r\n<div class=\"zm-form-wrapper\">\r\n        <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n        <el-form-item class=\"form-group\" label=\"动作类型\" prop=\"type\">\r\n            <el-select v-model=\'formData.type\' size=\"mini\" class=\"zm-form-select-control\">\r\n                <el-option v-for=\"item in actiontypeData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n            </el-select>\r\n        </el-form-item>\r\n<el-form-item class=\"form-group\" label=\"注释/中文说明\" prop=\"note\">\r\n            <el-input v-model=\"formData.note\" id=\"id_note\" type=\"text\" size=\"mini\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n </el-form-item>\r\n<el-form-item class=\"form-group\"      label=\"标识/英文名称\"  prop=\"name\">\r\n            <el-input v-model=\"formData.name\" id=\"id_Name\" type=\"text\" size=\"mini\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n</el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"方法类型\" prop=\"methodtype\">\r\n            <el-select size=\"m" +
"ini\" v-model=\'formData.methodtype\' class=\"zm-form-select-control\">\r\n                <el-option v-for=\"item in methodtypeData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n            </el-select>\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"formData.methodtype==\'segmentFun\'\" label=\"函数调用前\" prop=\"segmentFunScript\">\r\n            <flow-js-editor sname=\"函数调用前\" id=\'id_segmentFunScript\' v-model=\"formData.segmentFunScript\" :typekey=\"typeKey\" subkey=\"segmentFunScript\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n        </el-form-item>\r\n        <el-form-item v-if=\"formData.methodtype==\'fun\'||formData.methodtype==\'segmentFun\'\" class=\"form-group\" label=\"方法参数\" prop=\"mothodParams\">\r\n            <param-editor id=\'id_mothodParams\' v-model=\"formDataMothodParams\" :has-param-type=\"false\"\r\n                          :has-param-val-type=\"formData.methodtype==\'codeSegment\'||formData.methodtype==\'segmentFun\'\"\r\n                          ");
// The controller select is shown only when ajaxType is neither 'custom' nor 'netthrough'.
// checkSave's controller check skips the same two types, so a hidden controller is never demanded.
WriteLiteral(@":has-param-val=""formData.methodtype=='codeSegment'||formData.methodtype=='segmentFun'"" :has-other=""false"" param-val-title=""参数值""
            class='script-edit zm-form-script-control '></param-editor>
        </el-form-item>

        <el-form-item  class=""form-group""  label=""动作类型""  prop=""ajaxType"">
            <el-select size=""mini"" v-model='formData.ajaxType' class=""zm-form-select-control"">
       <el-option v-for=""item in ajaxTypeData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
  </el-select>				
</el-form-item>
<el-form-item v-if=""formData.ajaxType!='custom'&&formData.ajaxType!='netthrough'"" class=""form-group"" label=""控制器"" prop=""controller"">
            ");
#nullable restore
#line (243,13)-(243,96) "AjaxDataSourceEdit.cshtml"
// The controller options come from ViewData PlAllControllers, cast to a two-dimensional string
// array, and the selected value binds to formData.controller.
Write(Html.ElSelect("id_controller", (string[,])ViewData["PlAllControllers"], "formData.controller", null, null, false, "  size='mini' "));

#line default
#line hidden
#nullable disable

// Action and the Url preview are hidden for 'custom', matching checkSave, which only requires
// ajaxScript in that case. The Url span re-renders the computed requestUrl live as controller,
// action or ext change.
WriteLiteral(@"
        </el-form-item>
<el-form-item  v-if=""formData.ajaxType!='custom'""  class=""form-group""   label=""动作""  prop=""action"">
            <el-input size=""mini"" v-model=""formData.action"" id=""id_action"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
</el-form-item>
        <el-form-item v-if=""formData.ajaxType=='no'"" class=""form-group"" label=""url后缀"" prop=""ext"">
            <el-input size=""mini"" v-model=""formData.ext"" id=""id_ext"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
</el-form-item> 
<el-form-item v-if=""formData.ajaxType!='custom'""   class=""form-group""   label=""Url""  prop=""requestUrl"">
    <span  class=""zm-form-input-control"">{{requestUrl}}</span>
</el-form-item>

        <el-form-item class=""form-group"" v-if=""formData.ajaxType!='custom'"" label=""请求方式"" prop=""mtype"">
            <el-select size=""mini"" v-model='formData.mtype' class=""zm-form-select-control"">
                <el-option v-for=""item in mtypeData"" :value=""item.value"" :key=""item.");
// The submit-data input appears only when mtype is 'httppost'. The manual params editor is shown
// only outside 'custom' and 'netthrough'; for 'netthrough', params are replaced from the
// data-source editor at save time.
WriteLiteral(@"value"" :label=""item.label""></el-option>
                </el-select>
            </el-form-item>
        <el-form-item class=""form-group"" v-if=""formData.ajaxType!='custom'&&formData.mtype=='httppost'"" label=""提交数据"" prop=""data"">
            <el-input size=""mini"" v-model=""formData.data"" id=""id_data"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
        </el-form-item>

 <el-form-item v-if=""formData.ajaxType!='custom'&&formData.ajaxType!='netthrough'"" class=""form-group"" label=""参数"" prop=""params"">
     <param-editor id='id_params' v-model=""formDataParams"" :has-param-type=""true"" :has-param-val-type=""true"" :has-param-val=""true"" :has-other=""false"" param-val-title=""参数值"" class='script-edit zm-form-script-control '></param-editor>
</el-form-item> 

<el-form-item  class=""form-group"" v-if=""formData.ajaxType=='custom'""  label=""请求脚本""  prop=""ajaxScript"">
       <flow-js-editor sname=""ajax脚本"" id='id_ajaxScript' v-model=""formData.ajaxScript"" :typekey=""typeKey"" subkey=""ajaxScript"" class='s");
// The data-source editor receives the entry's netMethodId, mtype, params and action (as funname),
// and edits dataSourceScript through v-model. saveIsOkInner reads it back through the
// refDataSourceEditor ref. convertScript is editable only when convertType is 'custom' or 'all'.
WriteLiteral(@"cript-edit zm-form-script-control '></flow-js-editor>
</el-form-item>


        <data-source-editor v-if=""formData.ajaxType=='netthrough'"" ref=""refDataSourceEditor"" id='id_Dt'
                            :netid=""formData.netMethodId""  :mtype=""formData.mtype""
        :default-params=""formData.params"" :funname=""formData.action""
                            v-model=""dataSourceScript""  v-bind:typekey=""typeKey""  
                            subkey=""ajaxDataSource"" :nspace=""globalNameSpace"" class='script-edit zm-form-script-control ajax-data-source-editor'></data-source-editor>

        <el-form-item  class=""form-group""  label=""数据转换类型""  prop=""convertType"">
            <el-select size=""mini"" v-model='formData.convertType' class=""zm-form-select-control"">
       <el-option v-for=""item in convertTypeData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
  </el-select>				
</el-form-item>
<el-form-item  class=""form-group"" v-if=""formData.convertType=='custom'||formData.convertType=='all'""  label=""数据转换""  prop=""convertScript"">
     <flow-js-editor sname=""数据转换"" id='id_convertScript' v-model=""formData.convertScript"" :typekey=""typeKey"" subkey=""convertScript"" class='script-edit zm-form-script-control '></flow-js-editor>
</el-form-item>

        <el-form-item class=""form-group"" label=""是否回调"" prop=""hasCallback"">
            ");
#nullable restore
#line (593,13)-(593,97) "AjaxDataSourceEdit.cshtml"
// hasCallback is a numeric yes/no select. Only the value 1 reveals the callbackName input below
// it.
Write(Html.ElNumSelect("id_hasCallback", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.hasCallback", null, null, "  size='mini' "));

#line default
#line hidden
#nullable disable

WriteLiteral(@"
        </el-form-item>
        <el-form-item class=""form-group"" v-if=""formData.hasCallback==1"" label=""回调名称"" prop=""callbackName"">
            <el-input size=""mini"" v-model=""formData.callbackName"" id=""id_callbackName"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
        </el-form-item>



        <el-form-item  class=""form-group""  label=""定时刷新""  prop=""refreshOrLevel"">
            ");
#nullable restore
#line (605,13)-(605,104) "AjaxDataSourceEdit.cshtml"
// refreshOrLevel uses the same numeric yes/no list. The value 1 both shows the seconds input and
// turns on the interval check in checkSave.
Write(Html.ElNumSelect("id_refreshOrLevel", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.refreshOrLevel", null, null, "  size='mini' "));

#line default
#line hidden
#nullable disable

// second is a free text input, so any rules on its value come only from the checks in checkSave at
// save time.
WriteLiteral(@"
        </el-form-item>

<el-form-item  class=""form-group"" v-if=""formData.refreshOrLevel==1""  label=""刷新时间(s)""  prop=""second"">
            <el-input size=""mini"" v-model=""formData.second"" id=""id_second"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
</el-form-item> 

    </el-form>
    
    </div>
    
");
        }
    }
}
#pragma warning restore 1591
