/*
 * Renders a Razor page that edits one data-processing entry inside a popup frame, using a Vue form
 * whose model is the object the parent window exposes as _dataProcessData. ExecuteAsync first sets
 * the title, menu key and layout, then defines the Scripts section, which writes two shared editor
 * partials and an inline script that embeds the server's popupID and builds the Vue instance. The
 * body markup follows, with server-built selects from PickListUtil and culture-specific labels
 * from Lang.GetString, all bound to formData paths. When saving, the parent calls window.saveIsOk,
 * which checks the data and hands formData back through the parent's frameReturnData.
 */
using System;
using System.Threading.Tasks;
using System.Web;
using System.Text;
using QuanoTec.Sys.Resources;
using QuanoTec.Toolkit;
using QuanoTec.Util;
namespace QuanoTec.StartViews
{
    /// <summary>
    /// The view's model type is object; everything it shows comes from ViewData on the server and
    /// from the parent window in the browser.
    /// </summary>
    public class FreeController_dataProcessEdit : RazorViewBase<System.Object>
    {
        /// <summary>
        /// Output is produced strictly in call order, so the literal fragments below must stay in
        /// sequence; moving a single call reorders the HTML or breaks the embedded script text.
        /// </summary>
        public override async Task ExecuteAsync()
        {

            // Title and menu key go into ViewData, the dictionary this view shares with the layout
            // chosen below.
            ViewData["Title"] = "数据处理";
            ViewData["MenuKey"] = "CustomFonts";
            // The path is relative to this view; the body written below is rendered inside that
            // layout, and the Scripts section is emitted wherever the layout renders it.
            Layout = "../Shared/_Manage.cshtml";
            // The as cast yields null when CultureTag is missing or not a string, and that value
            // is passed unchanged to every Lang.GetString label call further down.
            string culture = ViewData["CultureTag"] as string;
        
            // The lambda is deferred: it runs when the layout renders the Scripts section, not at
            // this point, so it cannot rely on anything the body writes having been set up on the
            // server side.
            DefineSection("Scripts", async () =>
            {
                 WriteLiteral("\r\n    ");
                 // Both shared editor partials are written before the inline script, so their
                 // output comes ahead of the script that builds the Vue instance.
                 PartialView(new QuanoTec.StartViews.Shared_ScriptEditor());          
                 WriteLiteral("\r\n    ");
                   PartialView(new QuanoTec.StartViews.Shared_FlowEditor());
             #pragma warning disable 618
              // Warning 618, use of an obsolete member, is silenced for the writes in this block
              // and restored after them.
              WriteLiteral(@"
    <script type=""text/javascript"">
        var popupID=");
   
              // The value is written straight into JavaScript after var popupID=, so it has to
              // render as a numeric literal; isInIframe multiplies it by 1 and treats anything
              // above zero as popup mode, so 4 gives true and 0 gives false.
              Write(this.ViewData["popupID"]);
   
              // All inputs are read from the parent window at load time: the binding and data
              // objects, the parent's Root with its tag types, and the page type and page info
              // from Root's store state. formData is the parent's _dataProcessData. In mounted,
              // only popup mode hides the frame parts and reports frameReady; then PropTypeChanged
              // and DataTypeChanged bring the field groups in line with the loaded values, which
              // needs the fg_ form items already in the DOM.
              WriteLiteral(@";
        var dataProcessEditBinding = window.parent._dataProcessEditBinding;
        var dataProcessData = window.parent._dataProcessData;

        function isInIframe(){
            return (1*popupID)>0;
        }
        var parentRoot = window.parent.Root;

        var ctrTypeOption = parentRoot.getAllTagType();
        console.log(ctrTypeOption);

        var funPageType = parentRoot._store.state.funPageType;
        console.log(funPageType);

        var funPageInfo = parentRoot._store.state.funPageInfo;
        console.log(funPageInfo);
var myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
          ctrTypeOption:ctrTypeOption,
             activeTabName :""id_base"",
             formData:dataProcessData
       };
  },
mounted(){ 
    var that = this;
            if(isInIframe())
   ");
              // The script text is cut across consecutive WriteLiteral calls at arbitrary points,
              // even inside a string literal (staticPl continues in the next call), so an edit
              // must keep the joined text valid. parametersList returns a function whose list
              // depends only on propType, not on which script asks: NameValues marks val with the
              // static picklist type and refNo, RefNameValues with the dynamic one, and otherwise
              // val stays a plain Object. The list is always e, val, obj in that order.
              WriteLiteral("         {\r\n                //隐藏框架的上 左 下\r\n                that.hideFrameDiv();\r\n                window.parent.frameReady(popupID, window);\r\n            }\r\n             that.PropTypeChanged(that.formData.propType);\r\n                that.DataTypeChanged(that.formData.dataType);\r\n},\r\n    computed: {\r\n                typeKey: function () {\r\n                    return parentRoot.getTypeKeyByFunPageType(funPageType);\r\n                },\r\n                // 控制显示的内容\r\n                parametersList: function () {\r\n                    var that = this;\r\n                    return function (value) {\r\n                        var valParam = {\r\n                            name: \"val\",\r\n                            type: \"Object\",\r\n                            label: \"新值\",\r\n                            note: \"当输入控件的值发生变化的时候获取到的新值\"\r\n                        };\r\n                        if (that.formData.propType == \"NameValues\") {\r\n                            valParam.custype = \"staticPl");
              // The note gets a suffix here, so the text shown for val tells static and dynamic
              // dictionaries apart.
              WriteLiteral(@""";
                            valParam.typeId = that.formData.refNo;
                            valParam.note = valParam.note + "" 静态字典"";
                        }
                        else if (that.formData.propType == ""RefNameValues"") {
                            valParam.custype = ""flPlData"";
                            valParam.typeId = that.formData.refNo;
                            valParam.note = valParam.note + "" 动态字典"";
                        }
                        var list = [{
                            name: ""e"",
                            type: ""Object"",
                            label:""事件对象"",
                            note:""当输入控件的值发生变化的时候传入的事件对象""

                        },valParam, {
                            name: ""obj"",
                            type: ""Object"",
                            label: ""数据对象"",
                            note: ""当前数据对象""
                        }];
                        return list;
                    }
                },
                fieldDisabledStart: {
                    get: function () {
                 ");
              // fieldDisabledStart turns the switch into a derived name: the getter is true
              // whenever fieldDisabled is non-empty, switching on builds the name from pathValue,
              // so "order.amount" becomes "order_amount_disabled", and switching off sets it to
              // "". A string pattern in JavaScript replace changes only the first dot, so "a.b.c"
              // gives "a_b.c_disabled". The visible and required switches below work the same way
              // with _visible and _must.
              WriteLiteral(@"       var that = this;
                        if (that.formData.fieldDisabled) {
                            return true;
                        }
                        return false;
                    },
                    set: function (val) {
                        var that = this;
                        if (val){
                            that.formData.fieldDisabled =that.formData.pathValue.replace(""."", ""_"") + ""_disabled"";
                        }
                        else{
                            that.formData.fieldDisabled = """";
                        }
                     
                    }
                },
                fieldVisibleStart: {
                    get: function () {
                        var that = this;
                        if (that.formData.fieldVisible) {
                            return true;
                        }
                        return false;
                    },
                    set: function (val) {
                        var that = this;
                        if (val){
                            that.formData.fieldVisibl");
              // The setter needs formData.pathValue to be a string when the switch is turned on;
              // the name input is disabled, so in this form the name changes only through this
              // setter.
              WriteLiteral(@"e =that.formData.pathValue.replace(""."", ""_"") + ""_visible"";
                        }
                        else{
                            that.formData.fieldVisible = """";
                        }
                     
                    }
                },
                fieldMustStart: {
                    get: function () {
                        var that = this;
                        if (that.formData.fieldMust) {
                            return true;
                        }
                        return false;
                    },
                    set: function (val) {
                        var that = this;
                        if (val) {
                            that.formData.fieldMust = that.formData.pathValue.replace(""."", ""_"") + ""_must"";
                        }
                        else {
                            that.formData.fieldMust = """";
                        }

                    }
                },
        requestUrl: function() { 
            var that = this;
            retur");
              // requestUrl joins type and beforeGetData, e.g. type "order" and beforeGetData
              // "load" give "order/load.html". DataTypeChanged then decides which of fg_L, fg_P
              // and fg_S get $s and which get $h: VARCHAR and CHAR favour the length group,
              // NUMERIC and DECIMAL the precision and scale groups, and any other value, an empty
              // one included, sends all three to $h.
              WriteLiteral(@"n """" + that.formData.type + ""/"" + that.formData.beforeGetData + "".html"";
        }
    },
    methods: {
         DataTypeChanged: function(value) {
                var that = this;
                switch (value) {
                    case 'VARCHAR':
                    case 'CHAR':
                        $s('fg_L');
                        $h('fg_P');
                        $h('fg_S');
                        break;
                    case 'NUMERIC':
                    case 'DECIMAL':
                        $h('fg_L');
                        $s('fg_P');
                        $s('fg_S');
                        break;
                    case 'TEXT':
                    case 'LOB':
                    case 'INT':
                    case 'DATE':
                    case 'DATETIME':
                    default:
                        $h('fg_L');
                        $h('fg_P');
                        $h('fg_S');
                        break;
                }
            },
            PropTypeChanged: functio");
              // PropTypeChanged does the same for the reference groups: Inherit, Collection and
              // VirtualObject call $s on the entity group, Reference, NameValues and RefNameValues
              // call it on the picklist group, and any other value calls $h on both; fg_RefPropNo
              // gets $s only for Collection.
              WriteLiteral(@"n (value) {
                var that = this;
                //Single,Virtual, Inherit, Reference,NameValues,Collection
                //ce_fg_RefNo_entity ce_fg_RefNo_picklist
                switch (value) {
                    case 'Inherit':
                    case 'Collection':
                    case 'VirtualObject':
                        $s('fg_RefNo_entity');
                        $h('fg_RefNo_picklist');
                        break;
                    case 'Reference':
                    case 'NameValues':
                    case 'RefNameValues':
                        $s('fg_RefNo_picklist');
                        $h('fg_RefNo_entity');
                        break;
                    default:
                        $h('fg_RefNo_entity');
                        $h('fg_RefNo_picklist');
                        break;
                }
                if (value == 'Collection') {
                    $s('fg_RefPropNo');
                }
    ");
              // checkSave blocks saving only when funName is empty, showing a message and
              // returning false. saveIsOkInner wraps formData as {result: "ok", data: formData}
              // and passes it with popupID to the parent's frameReturnData. window.saveIsOk
              // exposes this to the parent, which gets true on success and false when the check
              // fails, with nothing sent in that case. The style block supplies the grey tip lines
              // used by the validation hints.
              WriteLiteral(@"            else {
                    $h('fg_RefPropNo');
                }
            },
        checkSave: function() {
             var that = this;
            if (that.formData.funName == """") {
                that.$message(""名称不能为空！"");
                return false;
            }
     

            // if (that.formData.type == """") {
            //    that.$message(""类型没有选择！"");
            //    return false;
            //}

            //  if (that.formData.beforeGetData == """") {
            //    that.$message(""动作不能为空！"");
            //    return false;
            //}
            //else if (!zmutil.checkIsKey(that.formData.beforeGetData)) { 
            //     that.$message(""动作不规范！"");
            //    return false;
            //}
            
            //if (that.formData.checkValueType==1) { 
            //    if (!zmutil.checkIsInt(that.formData.checkValueScript)) { 
            //     that.$message(""刷新时间不规范！"");
            //    return false;
            //     }
            //    if (1 * that.formData.checkValueScript <= 0) { 
            //        that.$message(""刷新时间需要大于0的整数！"");
            //    return false;
            //    }
            //}
            
            return true;
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                //that.formData.url = that.requestUrl;
                //if (!that.formData.getDataScript) { 
                //    that.formData.getDataScript = {};
                //}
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
      return myVue.saveIsOkInner();
       };



</script>
<style type=""text/css"">
    .icons_container{
          display:flex;
            flex-direction:row;
            flex-wrap:wrap;
    }
    .check-value-script-tips{
        color: #999;
}
.check-value-script-tipline{
    color: #999;
    line-height: 24px;
    font-size: 11px;
}

</style>
");
              #pragma warning restore 618
            });
         
             
        #pragma warning disable 618
            // The body is a Vue template: el-form binds to formData, and the initial activeTabName
            // of "id_base" opens the first tab. The name input is disabled, so funName must
            // already be set in the data the parent passes in, or checkSave rejects the save.
            WriteLiteral(@"


<div class=""zm-form-wrapper"">
              
 <el-form ref=""formData"" :model=""formData""  label-width=""120px""  class=""zm-form"">
     <el-tabs class=""zm-nav-tabs"" v-model=""activeTabName"">
    <el-tab-pane  name=""id_base"" label=""基本"">
<el-form-item class=""form-group""      label=""名称""  prop=""funName"">
                    <el-input v-model=""formData.funName"" :disabled=""true"" id=""id_funName"" type=""text"" class=""zm-form-input-control"" />
</el-form-item> 

 <el-form-item  class=""form-group""  label=""类型""  prop=""type"">
");
   
               // The type select is built on the server from PickListUtil.dataProcessType and
               // bound to formData.type; the null, null, false, "" tail recurs on most selects in
               // this page.
               Write(Html.ElSelect("id_type", QuanoTec.Util.PickListUtil.dataProcessType, "formData.type", null, null, false, ""));
   
             // Control type options come from ctrTypeOption, which the script takes from the
             // parent's getAllTagType, so this list is filled only in the browser.
             WriteLiteral(@"			
</el-form-item>
 <el-form-item  class=""form-group""  label=""控件类型""  prop=""ctrType"">
     <el-select v-model=""formData.ctrType""  id='id_ctrType'  class='zm-form-select-control '  >
         <el-option
      v-for=""item in ctrTypeOption""
      :key=""item.value""
      :label=""item. content""
      :value=""item.value"">
    </el-option>
    </el-select>		
</el-form-item>

<el-form-item  class=""form-group""  label=""获取数据类型""  prop=""getDataType"">
");
   
               // getDataType and setDataType share the dataProcessGetDataType list, and the script
               // editor under each appears only while its value equals 'custom'; the load, save
               // and list selects on the advanced tab follow the same pattern.
               Write(Html.ElSelect("id_getDataType", QuanoTec.Util.PickListUtil.dataProcessGetDataType, "formData.getDataType", null, null, false, ""));
   
             // Every flow-js-editor gets its parameters from parametersList, a typekey from the
             // parent's page type, and a subkey naming the formData field it edits.
             WriteLiteral(@"			
</el-form-item>
<el-form-item  class=""form-group"" v-if=""formData.getDataType=='custom'""  label=""获取数据脚本""  prop=""getDataScript"">
                    <flow-js-editor sname=""获取数据脚本"" id='id_getDataScript' v-model=""formData.getDataScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('getDataScript')"" v-bind:typekey=""typeKey"" subkey=""getDataScript""></flow-js-editor>
</el-form-item> 
<el-form-item  class=""form-group""  label=""设置数据类型""  prop=""setDataType"">
");
   
               // Because the editor below uses v-if, choosing another value removes the editor but
               // leaves formData.setDataScript holding whatever was typed.
               Write(Html.ElSelect("id_setDataType", QuanoTec.Util.PickListUtil.dataProcessGetDataType, "formData.setDataType", null, null, false, ""));
   
             WriteLiteral(@"			
</el-form-item>
<el-form-item  class=""form-group"" v-if=""formData.setDataType=='custom'""  label=""设置数据脚本""  prop=""setDataScript"">
                    <flow-js-editor sname=""设置数据脚本"" id='id_setDataScript' v-model=""formData.setDataScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('setDataScript')"" v-bind:typekey=""typeKey"" subkey=""setDataScript""></flow-js-editor>
</el-form-item> 
</el-tab-pane>
<el-tab-pane  name=""id_check""  label=""校验"">
     <el-form-item  class=""form-group""  label=""校验类型""  prop=""checkValueType"">
         ");
   
               // checkValueType drives both the hint shown below and whether the function-name
               // input appears; that input is hidden only for 'inline'.
               Write(Html.ElSelect("id_checkValueType", QuanoTec.Util.PickListUtil.dataProcessCheckValueType, "formData.checkValueType", null, null, false, ""));
   
             // Each hint block matches exactly one value: inline, privateFun, privateAjaxFun,
             // globalFun or globalAjaxFun. Any other value shows no hint, while the script editor
             // itself is shown for every value.
             WriteLiteral(@"			
    </el-form-item>
    <el-form-item class=""form-group""      label=""函数名称""  v-if=""formData.checkValueType!='inline'""   prop=""checkValueFunName"">
<el-input v-model=""formData.checkValueFunName""  id=""id_checkValueFunName"" type=""text"" class=""zm-form-input-control""/>
</el-form-item> 
<el-form-item  class=""form-group""   label=""校验脚本""  prop=""checkValueScript"">
       <div class=""check-value-script-tips"" v-if=""formData.checkValueType=='inline'"">
           <div  class=""check-value-script-tipline"">内联 校验内容写到数据变化方法里</div>
           <div  class=""check-value-script-tipline"">主要变量 val 数据字段的值 对于字典等复杂类型val.key 为数据字段的值</div>
           <div  class=""check-value-script-tipline"">return false 为校验失败</div>
       </div>
        <div class=""check-value-script-tips"" v-if=""formData.checkValueType=='privateFun'"">
           <div  class=""check-value-script-tipline"">私有函数 校验内容写到单独函数里  数据变化方法里调用该函数</div>
          ");
            // The two asynchronous kinds differ from the others in returning their result through
            // callback instead of a return value, which is why their hints ask for callback(true).
            WriteLiteral(@" <div  class=""check-value-script-tipline"">主要变量 val 数据字段的值 type 数据变化类型 值：change 数据变化时  save 数据保存时候</div>
           <div  class=""check-value-script-tipline"">return false 为校验失败</div>
       </div>
         <div class=""check-value-script-tips"" v-if=""formData.checkValueType=='privateAjaxFun'"">
           <div  class=""check-value-script-tipline"">私有异步函数 校验内容写到单独函数里  数据变化方法里调用该函数 函数异步执行 通过callback参数返回</div>
           <div  class=""check-value-script-tipline"">主要变量 val 数据字段的值 type 数据变化类型 值：change 数据变化时  save 数据保存时候,callback 回调函数callback(true/false)</div>
           <div  class=""check-value-script-tipline"">校验成功后 必须调用 callback(true)方法</div>
       </div>
         <div class=""check-value-script-tips"" v-if=""formData.checkValueType=='globalFun'"">
           <div  class=""check-value-script-t");
            WriteLiteral(@"ipline"">全局函数 校验内容写到单独函数里  数据变化方法和数据保存等位置会调用该函数</div>
           <div  class=""check-value-script-tipline"">主要变量 val 数据字段的值 type 数据变化类型 值：change 数据变化时  save 数据保存时候</div>
           <div  class=""check-value-script-tipline"">return false 为校验失败</div>
       </div>
         <div class=""check-value-script-tips"" v-if=""formData.checkValueType=='globalAjaxFun'"">
           <div  class=""check-value-script-tipline"">全局异步 校验内容写到单独函数里  数据变化方法和数据保存等位置会调用该函数 函数异步执行 通过callback参数返回</div>
           <div  class=""check-value-script-tipline"">主要变量 val 数据字段的值 type 数据变化类型 值：change 数据变化时  save 数据保存时候,callback 回调函数callback(true/false)</div>
           <div  class=""check-value-script-tipline"">校验成功后 必须调用 callback(true)方法</div>
 ");
            // The script tab that follows shows its four hook editors for get and set
            // unconditionally, unlike the script editors on the base tab.
            WriteLiteral(@"      </div>
                    <flow-js-editor sname=""校验脚本"" id='id_checkValueScript' v-model=""formData.checkValueScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('checkValueScript')"" v-bind:typekey=""typeKey"" subkey=""checkValueScript""></flow-js-editor>
</el-form-item> 
    </el-tab-pane>
<el-tab-pane  name=""id_script""  label=""脚本"">
 <el-form-item  class=""form-group""   label=""获取数据前""  prop=""beforeGetDataScript"">
                    <flow-js-editor sname=""获取数据前"" id='id_beforeGetDataScript' v-model=""formData.beforeGetDataScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('beforeGetDataScript')"" v-bind:typekey=""typeKey"" subkey=""beforeGetDataScript""></flow-js-editor>
</el-form-item> 
 <el-form-item  class=""form-group""   label=""获取数据后""  prop=""afterGetDataScript"">
                    <flow-js-editor sname=""获取数据后"" i");
            WriteLiteral(@"d='id_afterGetDataScriptt' v-model=""formData.afterGetDataScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('afterGetDataScript')"" v-bind:typekey=""typeKey"" subkey=""afterGetDataScript""></flow-js-editor>
</el-form-item> 

<el-form-item  class=""form-group""   label=""设置数据前""  prop=""beforeSetDataScript"">
                    <flow-js-editor sname=""设置数据前"" id='id_beforeSetDataScript' v-model=""formData.beforeSetDataScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('beforeSetDataScript')"" v-bind:typekey=""typeKey"" subkey=""beforeSetDataScript""></flow-js-editor>
</el-form-item> 

<el-form-item  class=""form-group""   label=""设置数据后""  prop=""afterSetDataScript"">
                    <flow-js-editor sname=""设置数据后"" id='id_afterSetDataScript' v-model=""formData.afterSetDataScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('afterSetDataScript')"" v-bind:typekey=""typeKey"" su");
            // The field tab starts here; its labels mix fixed text with localized text fetched for
            // the culture read at the top.
            WriteLiteral(@"bkey=""afterSetDataScript""></flow-js-editor>
</el-form-item> 
    </el-tab-pane>

     <el-tab-pane  name=""id_field""  label=""字段"">
         <el-form-item class=""form-group""");
   
               // The Begin, Value and End calls together write one label attribute holding the
               // localized "_Alias" text, so they must stay together and in this order.
               BeginWriteAttribute("label", "      label=\"", 16853, "\"", 16946, 1);
               WriteAttributeValue("", 16866, Lang.GetString(@culture,"_Alias"), 16866, 80, false);
               EndWriteAttribute();
   
             WriteLiteral(@"  prop=""alias"">

<el-input v-model=""formData.alias""  id=""id_Alias"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
         <el-form-item class=""form-group""      label=""属性类型""  prop=""propType"">
");
   
               // The handler is passed by the name "PropTypeChanged", which must match the Vue
               // method of that name; mounted also calls it once so the groups match the propType
               // that was loaded.
               Write(Html.ElSelect("id_PropType", QuanoTec.Util.PickListUtil.EntityPropType, "formData.propType", "", "PropTypeChanged", false, ""));
   
             WriteLiteral(@"		
</el-form-item> 
<el-form-item class=""form-group""  id=""fg_RefNo_picklist""   style=""display:none;""     label=""关联字典""  prop=""refNo"">
                    ");
              // ViewData["PlAllPickLists"] is cast to a two-dimensional string array, so a value
              // of another type throws InvalidCastException while the page renders. This item
              // starts with display:none, and only PropTypeChanged changes its state afterwards.
              Write(Html.ElSelectFilterClear("id_RefNo_picklist", (string[,])ViewData["PlAllPickLists"], "formData.refNo", null, null, false, ""));
             WriteLiteral(@"
</el-form-item> 
<el-form-item class=""form-group""");
   
               BeginWriteAttribute("label", "      label=\"", 17572, "\"", 17669, 1);
               WriteAttributeValue("", 17585, Lang.GetString(@culture,"_Data_Type"), 17585, 84, false);
               EndWriteAttribute();
   
             WriteLiteral(@"  prop=""dataType"">

");
   
               // The same name-based pairing as propType: "DataTypeChanged" must match the Vue
               // method, which also runs once in mounted.
               Write(Html.ElSelect("id_DataType", QuanoTec.Util.PickListUtil.Sys_DataType, "formData.dataType", "", "DataTypeChanged", false, ""));
   
             WriteLiteral(@"			
</el-form-item> 
<el-form-item class=""form-group""  id=""fg_L""");
   
               // fg_L, fg_P and fg_S are the ids DataTypeChanged targets, so renaming any of them
               // here needs the same change in the script.
               BeginWriteAttribute("label", "      label=\"", 17855, "\"", 17949, 1);
               WriteAttributeValue("", 17868, Lang.GetString(@culture,"_Length"), 17868, 81, false);
               EndWriteAttribute();
   
             WriteLiteral(@"  prop=""l"">

<el-input v-model=""formData.l""  id=""id_L"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""  id=""fg_P""");
   
               BeginWriteAttribute("label", "      label=\"", 18115, "\"", 18212, 1);
               WriteAttributeValue("", 18128, Lang.GetString(@culture,"_Precision"), 18128, 84, false);
               EndWriteAttribute();
   
             WriteLiteral(@"  prop=""p"">

<el-input v-model=""formData.p""  id=""id_P"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""  id=""fg_S""");
   
               BeginWriteAttribute("label", "      label=\"", 18378, "\"", 18471, 1);
               WriteAttributeValue("", 18391, Lang.GetString(@culture,"_Scale"), 18391, 80, false);
               EndWriteAttribute();
   
             WriteLiteral(@"  prop=""s"">

<el-input v-model=""formData.s""  id=""id_S"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""      label=""不为空""  prop=""notNull"">
     <el-checkbox v-model=""formData.notNull""  id=""id_notNull"" type=""text"" class=""zm-form-input-control"">是</el-checkbox>					
</el-form-item> 
<el-form-item class=""form-group""      label=""主键类型""  prop=""keyType"">
");
   
               // keyType uses the numeric select helper with Sys_TableKeyType, unlike the other
               // selects on this tab.
               Write(Html.ElNumSelect("id_KeyType", QuanoTec.Util.PickListUtil.Sys_TableKeyType, "formData.keyType", null, null, ""));
   
             // Each switch on the control tab is bound to a computed property rather than to
             // formData, so turning it on writes the derived name into the disabled input next to
             // it. Turning it off clears that name, while the matching value checkbox is only
             // hidden, and its formData field keeps whatever it held.
             WriteLiteral(@"			
</el-form-item> 
 </el-tab-pane>



            <el-tab-pane name=""id_control"" label=""控制"">

                <el-form-item label=""开启禁用字段"" prop=""fieldDisabledStart"">
                    <el-switch v-model=""fieldDisabledStart""></el-switch>
                </el-form-item>
                <el-form-item v-if=""fieldDisabledStart"" class=""form-group"" label=""禁用字段名"" prop=""fieldDisabled"">
                    <el-input v-model=""formData.fieldDisabled"" id=""id_fieldDisabled"" :disabled=""true"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
                <el-form-item v-if=""fieldDisabledStart"" class=""form-group"" label=""禁用字段值"" prop=""fieldDisabledValue"">
                    <el-checkbox v-model=""formData.fieldDisabledValue"" id=""id_fieldDisabledValue"" type=""text"" class=""zm-form-input-control"">勾选为真(true)</el-checkbox>
                </el-form-item>



                <el-form-item label=");
            WriteLiteral(@"""开启显示字段"" prop=""fieldVisibleStart"">
                    <el-switch v-model=""fieldVisibleStart""></el-switch>
                </el-form-item>
                <el-form-item v-if=""fieldVisibleStart"" class=""form-group"" label=""显示字段名"" prop=""fieldVisible"">
                    <el-input v-model=""formData.fieldVisible"" id=""id_fieldVisible"" :disabled=""true"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
                <el-form-item v-if=""fieldVisibleStart"" class=""form-group"" label=""显示字段值"" prop=""fieldVisibleValue"">
                    <el-checkbox v-model=""formData.fieldVisibleValue"" id=""id_fieldVisibleValue"" type=""text"" class=""zm-form-input-control"">勾选为真(true)</el-checkbox>
                </el-form-item>

                <el-form-item label=""开启必输字段"" prop=""fieldMustStart"">
                    <el-switch v-model=""fieldMustStart""></el-switch>
                </el-form-item>
                <el-form-item v-if=""fieldMustStart"" class=""form-group"" label=""必输字段名"" prop=""fieldMust""");
            WriteLiteral(@">
                    <el-input v-model=""formData.fieldMust"" id=""id_fieldMust"" :disabled=""true"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
                <el-form-item v-if=""fieldMustStart"" class=""form-group"" label=""必输字段值"" prop=""fieldMustValue"">
                    <el-checkbox v-model=""formData.fieldMustValue"" id=""id_fieldMustValue"" type=""text"" class=""zm-form-input-control"">勾选为真(true)</el-checkbox>
                </el-form-item>
        
            </el-tab-pane>


 <el-tab-pane  name=""id_adv""  label=""高级"">
     <el-form-item  class=""form-group""  label=""默认值类型""  prop=""defaultValueType"">
          <template slot=""label"">
            <span>默认值类型
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>默认值类型 默认:根据数据类型生成默认值，不输出：不再输出值，自定义:根据脚本设置 如：obj[""myfield""]=123;</p>
                </div>
              </el-tooltip>
            </span>
            </template>
");
   
               // The default value editor below appears only for 'custom'; the tooltip above shows
               // the script form, setting a field on obj.
               Write(Html.ElSelect("id_defaultValueType", QuanoTec.Util.PickListUtil.dataProcessDefaultValueType, "formData.defaultValueType", null, null, false, ""));
   
             WriteLiteral(@"			
</el-form-item>
     <el-form-item  class=""form-group"" v-if=""formData.defaultValueType=='custom'""    label=""默认值脚本""  prop=""defaultValueScript"">
                    <flow-js-editor sname=""默认值脚本"" id='id_defaultValueScript' v-model=""formData.defaultValueScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('defaultValueScript')"" v-bind:typekey=""typeKey"" subkey=""defaultValueScript""></flow-js-editor>
    </el-form-item> 
    <el-form-item  class=""form-group""  label=""加载数据类型""  prop=""loadScriptType"">
");
   
               // Loading, saving and listing reuse the dataProcessGetDataType list, each with a
               // script editor that appears only while its type is 'custom'.
               Write(Html.ElSelect("id_loadScriptType", QuanoTec.Util.PickListUtil.dataProcessGetDataType, "formData.loadScriptType", null, null, false, ""));
   
             WriteLiteral(@"			
</el-form-item>
     <el-form-item  class=""form-group"" v-if=""formData.loadScriptType=='custom'""    label=""加载数据脚本""  prop=""loadScript"">
                    <flow-js-editor sname=""加载数据脚本"" id='id_loadScript' v-model=""formData.loadScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('loadScript')"" v-bind:typekey=""typeKey"" subkey=""loadScript""></flow-js-editor>
    </el-form-item> 
    <el-form-item  class=""form-group""  label=""保存数据类型""  prop=""saveScriptType"">
");
   
               Write(Html.ElSelect("id_saveScriptType", QuanoTec.Util.PickListUtil.dataProcessGetDataType, "formData.saveScriptType", null, null, false, ""));
   
             WriteLiteral(@"			
</el-form-item>
    <el-form-item  class=""form-group"" v-if=""formData.saveScriptType=='custom'""    label=""保存数据脚本""  prop=""saveScript"">
                    <flow-js-editor sname=""保存数据脚本"" id='id_saveScript' v-model=""formData.saveScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('saveScript')"" v-bind:typekey=""typeKey"" subkey=""saveScript""></flow-js-editor>
    </el-form-item> 
    <el-form-item  class=""form-group""  label=""列表数据类型""  prop=""listScriptType"">
");
   
               Write(Html.ElSelect("id_listScriptType", QuanoTec.Util.PickListUtil.dataProcessGetDataType, "formData.listScriptType", null, null, false, ""));
   
             // The closing tags must match the tabs, form and wrapper opened at the start of the
             // body, and the restore after them re-enables warning 618.
             WriteLiteral(@"			
</el-form-item>
    <el-form-item  class=""form-group""  v-if=""formData.listScriptType=='custom'""   label=""列表数据脚本""  prop=""listScript"">
                    <flow-js-editor sname=""列表数据脚本"" id='id_listScript' v-model=""formData.listScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('listScript')"" v-bind:typekey=""typeKey"" subkey=""listScript""></flow-js-editor>
    </el-form-item> 
</el-tab-pane>
    
</el-tabs>
  
    </el-form>
    
    </div>
    
");
   
             #pragma warning restore 618
                 
        }

        
    }
}
