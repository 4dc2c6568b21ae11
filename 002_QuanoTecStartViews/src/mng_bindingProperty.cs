/*
 * Renders a popup page for choosing the data that a control property is bound to. The server side
 * only sets the layout, writes ViewData["pageData"] into a script variable and emits fixed markup
 * and script; all logic runs in the browser. The script asks the parent window's Root for the
 * data, schema and notes in scope for pageData.controlId, then starts a Vue app whose data object
 * is pageData itself, so the server fields and the option lists added by the script share one
 * reactive state. The main-data, sub-data and ForKey select lists are computed from that model
 * data and from the parent and grand loop fields in pageData. When the host calls window.saveIsOk,
 * save checks the form and passes a binding record to window.parent.frameReturnData.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line hidden
    using global::System;
    using global::System.Collections.Generic;
#nullable restore
#line 1 "I:\code\DesignManage\QuanoTec.StartViews\Views\_ViewImports.cshtml"
using QuanoTec.Toolkit;

#line default
#line hidden
#nullable disable

#nullable restore
#line 2 "I:\code\DesignManage\QuanoTec.StartViews\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 3 "I:\code\DesignManage\QuanoTec.StartViews\Views\_ViewImports.cshtml"
using MySql.Data.MySqlClient;

#line default
#line hidden
#nullable disable

#nullable restore
#line 4 "I:\code\DesignManage\QuanoTec.StartViews\Views\_ViewImports.cshtml"
using System.Linq.Expressions;

#line default
#line hidden
#nullable disable

#nullable restore
#line 5 "I:\code\DesignManage\QuanoTec.StartViews\Views\_ViewImports.cshtml"
using System.Web;

#line default
#line hidden
#nullable disable

    /// <summary>
    /// View with an object model; its only output is the text that ExecuteAsync writes.
    /// </summary>
    public class mng_bindingProperty : RazorViewBase<object>
    {
        /// <summary>
        /// Works in this order: set the layout, register the Scripts section as a delegate instead
        /// of writing it here, then write the body markup and its inline script.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
#nullable restore
#line 2 "I:\code\DesignManage\QuanoTec.StartViews\Views\mng_bindingProperty.cshtml"
  
    // Sets the shared layout that this popup page is placed in.
    Layout = "../Shared/_DesignManageLayout.cshtml";
    var culture= ViewData["CultureTag"];

#line default
#line hidden
#nullable disable

#nullable restore
#line 8 "I:\code\DesignManage\QuanoTec.StartViews\Views\mng_bindingProperty.cshtml"
  

    // The body script reads the global pageData, so this section must appear in the page ahead of
    // that script.
    DefineSection("Scripts", async() => {
        WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var pageData = ");
#nullable restore
#line 12 "I:\code\DesignManage\QuanoTec.StartViews\Views\mng_bindingProperty.cshtml"
                 // The value is written without encoding, so ViewData["pageData"] must already
                 // hold a JavaScript object literal. Vue uses it directly as its data object, and
                 // the script reads controlId, popupID, SourceType, sourceType and the parent and
                 // grand loop fields from it.
                 Write(Html.Raw(ViewData["pageData"]));

#line default
#line hidden
#nullable disable
        // Sets the select boxes marked f_web_inner_link_item to 70% width when an ancestor carries
        // the device_pc class.
        WriteLiteral(@";
</script>
<style type=""text/css"">
        .device_pc .f_web_inner_link_item {
            width:70%;
        }
</style>
");
    });
#nullable restore
#line 20 "I:\code\DesignManage\QuanoTec.StartViews\Views\mng_bindingProperty.cshtml"
  

#line default
#line hidden
#nullable disable

            // The data type row shows sourceTypeText as read-only text. Every row except the clear
            // checkbox is hidden while isClear is set. Choosing the Custom input type swaps the
            // main and sub selects for the free-text PathValue box.
            WriteLiteral(@"
<div id=""app"" class=""popupTabBody"">
     <el-form ref=""formData""   label-width=""120px""  class=""zm-form dlg-content"">
<el-form-item class=""form-group""   label=""数据类型"" >
            <div id=""f-newLinkTypeSwitch"" class=""f-newLinkTypeSwitch J_newLinkTypeSwitch"">
            {{sourceTypeText}}
            </div>
             </el-form-item> 
              <el-form-item class=""form-group""   label=""录入类型""  v-show=""(!isClear)"">
                    <el-select isfixed maxdropheight=""120"" v-model='InputType'  v-on:change=""innerSiteLink"" class=""f_web_inner_link_item"">
                        <el-option v-for=""item in InputTypeOptionData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
                    </el-select>
              </el-form-item> 
             <el-form-item class=""form-group""   label=""绑定数据""  v-show=""(!isClear)&&InputType=='Custom'"">
                <el-input v-model=""PathValue"" :maxlength=""512"" placeholder=""请输入绑定数据"" propertys=""width: 254px;""></el-input>
           ");
            // Changing modelmain clears modelsub through the watcher, so a sub field from an
            // earlier main choice is never kept. The sub row appears only when hassubmodel is true
            // and the default input type is selected.
            WriteLiteral(@" </el-form-item> 

   	         <el-form-item class=""form-group""   label=""主数据""  v-show=""(!isClear)&&InputType=='None'"">
                    <el-select isfixed maxdropheight=""120"" v-model='modelmain'  v-on:change=""innerSiteLink"" class=""f_web_inner_link_item"">
                        <el-option v-for=""item in mainModelData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
                    </el-select>
              </el-form-item> 
   	<el-form-item class=""form-group""   label=""子数据""  v-show=""(!isClear)&&hassubmodel&&InputType=='None'"">
            <el-select isfixed maxdropheight=""120"" v-model='modelsub'  v-on:change=""subSiteLink"" class=""f_web_inner_link_item"">
                <el-option v-for=""item in subModelData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
            </el-select>
              </el-form-item> 
   	      <el-form-item class=""form-group""   label=""主键"" v-show=""(!isClear)&&sourceType!=0"">
                 <el-input v-if=""InputType=='Custom'"" v-model=""ForKey"" :maxlength=""512"" placeholder=""请输入ForKey"" propertys=""width: 254px;""></el-input>");
            // The ForKey, ForItem and ForIndex rows appear only when sourceType is not 0, which
            // covers list and tree data. ForKey is free text in Custom mode and a select over
            // forkeyData in every other mode.
            WriteLiteral(@"
                <el-select v-else isfixed maxdropheight=""120"" v-model='ForKey'  v-on:change=""subSiteLink"" class=""f_web_inner_link_item"">
                    <el-option v-for=""item in forkeyData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
                </el-select>
             </el-form-item> 
   	<el-form-item class=""form-group""   label=""ForItem""  v-show=""(!isClear)&&sourceType!=0"">
        <el-input v-model=""ForItem"" :maxlength=""512"" placeholder=""请输入ForItem"" propertys=""width: 254px;""></el-input>
         </el-form-item> 
   	<el-form-item class=""form-group""   label=""ForIndex""  v-show=""(!isClear)&&sourceType!=0"">
        <el-input v-model=""ForIndex"" :maxlength=""512"" placeholder=""请输入ForIndex"" propertys=""width: 254px;""></el-input>
        </el-form-item> 
     	<el-form-item class=""form-group""   label=""绑定模式"" v-show=""showBindMode&&(!isClear)"">
            <el-select  v-model='Mode'  class=""f_web_inner_link_item"" :disabled=""disableBindMode"">
                <el-option v-for=""item in ModeData"" :value=""item.key"" :key=""item.key"" :");
            // The binding mode row and its disabled state are controlled by showBindMode and
            // disableBindMode, which come only from pageData.
            WriteLiteral(@"label=""item.label""></el-option>
            </el-select>
        </el-form-item> 
   	<el-form-item class=""form-group""   label=""清空数据源"">
       <el-checkbox v-model=""isClear"">清空数据源</el-checkbox>
         </el-form-item> 
       </el-form>

</div>
<script type='text/javascript'>

//function isInSourceType(sourceType) { 
//    if (pageData.SourceType == ""all"") {
//        return true;
//    }
//    else if (pageData.SourceType == ""client"") {
//        return sourceType!=""main""
//    }
//    else {//""server"" 
//        return sourceType==""main""
//    }
//}
//    var dataAndSchema=window.parent.Root.getScopeVariables(pageData.controlId);
//    var modeldata = dataAndSchema.data;

//    console.log(modeldata);
//    var schemadata =dataAndSchema.schema;
//    var schemaParentdata = window.parent.Root._store.state.schema;
//     console.log(schemaParentdata);
//     for(var key  in schemaParentdata){
//         var sdata=schemaParentdata[key];
//        ");
            // The scope lookup is filtered by pageData.SourceType. Its data, schema and note parts
            // are maps keyed by path, and the methods below use them as shared variables. isClear
            // is reset to false each time the page opens. The Mode and InputType option lists are
            // fixed here and replace any values of the same name in pageData.
            WriteLiteral(@" if (isInSourceType(sdata.SourceType)) {
//              schemadata[key]=sdata;
//              modeldata[key]=window.parent.Root._store.getters.getModelData(key);
//         }
//    }
//     console.log(modeldata);



    var dataAndSchema=window.parent.Root.getScopeAndModelSchema(pageData.controlId,pageData.SourceType);
    console.log(dataAndSchema);
    var modeldata = dataAndSchema.data;
     var schemadata =dataAndSchema.schema;
    var notedata = dataAndSchema.note;
    console.log(notedata);
    pageData.isClear=false;
    pageData.ModeData = [{
        key:""None"",label:""默认""
    },{
        key:""OneWay"",label:""单向绑定""
    },{
        key:""TwoWay"",label:""双向绑定""
    }];

    pageData.InputTypeOptionData= [{
        key:""None"",label:""默认""
    },{
        key:""Custom"",label:""自定义""
    }];
   var vueApp = new Vue({
        el: ""#app"",
        data: pageData,
        watch: {
            modelmain: function () {
                this.setPageChange()
                this.modelsub = """";
 ");
            // When isClear is set, save sends only ProperyName and isClear. Otherwise it validates
            // the form first: Custom mode needs PathValue, default mode needs modelmain, and it
            // also needs modelsub when sub data exists. Any failed check alerts and returns
            // undefined, so saveIsOk gives a falsy result and nothing reaches the parent.
            WriteLiteral(@"           },
            modelsub: function (e) {
                 this.setPageChange()
            }
        },
        methods: {
            setPageChange: function (e) {
                this.pageDataChanged = true;
            },
            save: function() {
                var that = this;


                var popupID = pageData.popupID;

                var rdata = {
                    ProperyName: this.ProperyName,
                    isClear: that.isClear
                };
                if (!that.isClear) {

                    if (that.InputType == ""Custom"") {
                         if (!this.PathValue || this.PathValue == """") {
                            alert('绑定数据不能为空！');
                            return;
                        }
                    }
                    else {
                        if (!this.modelmain || this.modelmain == """") {
                            alert('主数据不能为");
            // The sub-field message uses subtext, so for a list source it names the primary key
            // instead of the sub data. List and tree sources (sourceType not 0) also need a
            // ForKey. The record is then rebuilt with every field, and Note starts empty.
            WriteLiteral(@"空！');
                            return;
                        }

                        if (this.hasSubModelData && this.hassubmodel) {
                            if (!this.modelsub || this.modelsub == """") {
                                alert("""" + this.subtext + '不能为空！');
                                return;
                            }
                        }
                    }
                    if (this.sourceType != 0) {
                        if (!this.ForKey || this.ForKey == """") {
                            alert('ForKey不能为空！');
                            return;
                        }
                    }

                    rdata = {
                        ProperyName: this.ProperyName,
                        ForIndex: this.ForIndex,
                        ForKey: this.ForKey,
                        Mode: this.Mode,
                        InputType: this.InputType,
                        FunWriteValue: this.FunWriteValue,
                        ForItem: this.ForItem,
            ");
            // A Custom path is sent exactly as typed, with the fixed prop type "hash.hash" and an
            // empty class type. Otherwise propInfo starts as the schema entry for modelmain. Loop
            // item names are not schema keys, so the lookup below replaces that entry whenever
            // modelmain names a loop item.
            WriteLiteral(@"            Note:""""
                    };
                    if (that.InputType == ""Custom"") {
                                rdata.PathValue = this.PathValue;
                                rdata.PathPropType = ""hash.hash"";
                                rdata.PathClassType = """";
                    } else {
                        var modelmainAfterItem = this.modelmain;
                        var curSchemadata = schemadata;
                        var propInfo = curSchemadata[modelmainAfterItem];
                        var grandPropType=""""
                        var grandClassType = """"
                        if (that.hasgrand() && pageData.parentForItem == this.modelmain) {
                            var grandPathValue = pageData.grandPathValue;
                            var grandForItem = pageData.grandForItem;
                            var grandPropInfo = curSchemadata[grandPathValue];
                            var parentPathValue = pageData.parentPathValue;
                            var propKey = parentPathValue.replace(grandForItem+""."", """");
                            ");
            // When the parent loop item is selected inside a grand loop, the main schema entry is replaced
            // by a child prop of the grand schema, keyed by the parent path without the grand item prefix:
            // grandForItem "row" and parentPathValue "row.items" give propKey "items".
            WriteLiteral(@"propInfo = grandPropInfo[""props""][propKey];
                        }
                        else {
                            if (this.hasparent()) {
                                if (pageData.parentForItem == this.modelmain) {
                                    modelmainAfterItem = pageData.parentPathValue;
                                    propInfo = curSchemadata[modelmainAfterItem];
                                }
                            }
                        }
                        if (this.hassubmodel && this.hasSubModelData) {
                            rdata.PathValue = """" + this.modelmain + ""."" + this.modelsub;
                            if (curSchemadata) {
                                var subPropInfo = propInfo[""props""][this.modelsub];
                                rdata.PathPropType = propInfo.ptype + ""."" + subPropInfo.ptype;
                                rdata.PathClassType = propInfo.t");
            // With a sub field, the main and sub schema entries are joined: ptype with a dot and
            // type with "|". For example, main ptype "hash" and sub ptype "hash" give "hash.hash".
            // With no schema, fixed fallbacks are used. The note is looked up by the final
            // PathValue, so a joined path gets a note only if notedata holds that exact key.
            WriteLiteral(@"ype + ""|"" + subPropInfo.type;
                            }
                            else {
                                rdata.PathPropType = ""hash.hash"";
                                rdata.PathClassType = """";
                            }
                        }
                        else {
                            rdata.PathValue = this.modelmain;
                            if (curSchemadata) {
                                rdata.PathPropType = propInfo.ptype;

                                rdata.PathClassType = propInfo.type;
                            }
                            else {
                                rdata.PathPropType = ""hash"";
                                rdata.PathClassType = """";
                            }
                        }
                    }

                    var note = notedata[rdata.PathValue];
                    if (note) {
                        rdata.Note = note;
                    }
                }
                window.parent.frameReturnData(pageData.popupID, rdata);
       ");
            // save returns true only after handing the record to the parent. getModelDataKeyValues
            // turns every enumerable key of an object, or index of an array, into an option and
            // adds the note when there is one: key "name" with note "Title" gives the label "name
            // Title". hasgrand and hasparent each need both of their pageData fields to be
            // non-empty.
            WriteLiteral(@"         return true;
            },
            linkTypeChange: function () {
            },
            innerSiteLink: function (e) {
                this.setPageChange()
            },
            subSiteLink: function (e) {
                this.setPageChange()
            },
            getModelDataKeyValues:function(listData){
                var list=[];
                for(var key in listData) {

                    var val = key;
                    var note = notedata[key];
                    if (note) { 
                        val = val + "" "" + note;
                    }
                    list.push({
                        key:key,
                        label: val
                    })
                }
                return list;
            },
            hasgrand: function () {
                return (pageData.grandForItem!=""""&&pageData.grandPathValue!="""");
            },
            hasparent: function () {
                return (pageData.parentForItem!=""""&&pageData.parentPathValue!="""");
            },
            getSubModelDataValue:function(sdata){
                var that=this;
  ");
            // For an array, only the keys of the first element are listed, because the loop
            // returns on its first pass; an empty array gives no options. A plain object lists its
            // own keys, and any other value gives an empty list. For raw data, selecting the grand
            // loop item reads modeldata at grandPathValue, and selecting the parent loop item
            // reads modeldata at parentPathValue.
            WriteLiteral(@"              if(!sdata){
                    return [];
                }
                if(isArray(sdata)){
                    for(var itemindex in sdata) {
                        var item=sdata[itemindex];
                        return this.getModelDataKeyValues(item);
                    }
                    return [];
                }
                else if (isObject(sdata)) {
                    return this.getModelDataKeyValues(sdata);
                }
                else
                {
                    return [];
                }
            },
            getSubModelRawData:function(){
                var that=this;
                var sdata=[];
                var mm=this.modelmain;
                if(that.hasgrand&&mm==pageData.grandForItem)
                {
                    mm=pageData.grandPathValue;
                    sdata=modeldata[mm];
                }
                else if(pageData.parentForItem!=""""&&pageData.parentPathValue!=""""&&mm==pageData.parentForItem)
                {
                    mm=pa");
            // If the parent path starts with the grand loop item, sub data is read from the first
            // row of the grand data. For example, "row.items" reads grandsdata[0]["items"]. An
            // empty grand array gives no sub data.
            WriteLiteral(@"geData.parentPathValue;
                    if(that.hasgrand()){
                        var grandsdata=modeldata[pageData.grandPathValue];
                        var plist=mm.split('.');
                        if(plist[0]==pageData.grandForItem){
                            sdata=(grandsdata&&grandsdata[0])?grandsdata[0][plist[1]]:[];
                        }
                        else
                        {
                           
                            sdata=modeldata[mm];
                        }

                    }
                    else
                    {
                        sdata=modeldata[mm];
                    }
                    
                }
                else
                {
                    sdata=modeldata[mm];
                }
                return sdata;

            },
            getSubModelData:function(){
                var that=this;
                var sdata=that.getSubModelRawData();
                return this.getSubModelDataValue(sdata);

            }
           
            ,
            getForkeyData:function(){
                var that=this;
  ");
            // With a sub model, ForKey options are the keys of the selected sub field, taken from
            // the first row when the raw data is an array. For example, [{items:[{id:1}]}] with
            // modelsub "items" gives the single option "id". Without a sub model, the ForKey list
            // is the same as the sub data list.
            WriteLiteral(@"              if(this.hassubmodel){
                    var sdata=that.getSubModelRawData();
                    var subdata=[];
                    if(sdata)
                    {
                        if(isArray(sdata)){
                            if(sdata.length==0){
                                return this.getSubModelDataValue(subdata);
                            }
                            subdata=sdata[0][this.modelsub];
                        }
                        else
                        {
                            subdata=sdata[this.modelsub];
                        }
                    }
                    return this.getSubModelDataValue(subdata);
                }
                else
                {
                    return this.getSubModelData();
                }
                

            }
        },
        computed:{
            subtext:function(){
                return this.sourceType==1?""主键"":""子数据"";
            },
            hassubmodel:function(){
                return !(this.sourceType==1&&(!this.hasparent()));
            },
    ");
            // hassubmodel is false only for a list source with no parent loop; in that case the
            // sub row is hidden and save skips the sub check. sourceTypeText maps 2 to tree data,
            // 1 to list data, and any other value to plain data.
            WriteLiteral(@"        sourceTypeText:function(){
                if(this.sourceType==2){
                    return ""树形数据"";
                }
                else  if(this.sourceType==1){
                    return ""列表数据"";
                }
                else
                {
                    return ""普通数据"";
                }
            },
            isOpenByNewPage: {
                get: function () {
                    return ""_blank"" == this.target
                },
                set: function (e) {
                    this.openByNewPage = e, this.target = e ? ""_blank"" : """"
                }
            },
            linkTypeMap: function () {
                return null;

                //return this.model.CurrentlinkTypeMap = _linkTypeMap[this.jMainType], _linkTypeMap[this.jMainType] || """"
            },
            selectFuncLists:function(){
                return [];
            },
            mainModelData:function(){
                var arr=this.getModelDataKeyValues(modeldata);
                if(pageData.parentForItem!=""""&&pageData.parentPathValue!="""")
                {
                    arr.unshift({");
            // Each loop item is added with unshift, and the grand item is added last, so it ends
            // up first. For example, model keys a and b with parent "p" and grand "g" give g, p,
            // a, b. Loop items get no note in their label. hasSubModelData is true only when the
            // sub option list is non-empty.
            WriteLiteral(@"
                        key:pageData.parentForItem,
                        label:pageData.parentForItem
                    });
                }

                if(pageData.grandForItem!=""""&&pageData.grandPathValue!="""")
                {
                    arr.unshift({
                        key:pageData.grandForItem,
                        label:pageData.grandForItem
                    });
                }

                return arr;
            },
            subModelData:function(){
                return this.getSubModelData();
            }
             ,
            hasSubModelData:function(){
                var that=this;
                var sdata=that.subModelData;
                return sdata&&sdata.length>0;
            }
            ,

            forkeyData:function(){
                return this.getForkeyData();
            }
      
        }
   });
   function isArray(o){
       return Object.prototype.toString.call(o)== '[object Array]';
    }
    function isObject(data){
        return Object.prototype.toString.call(data) === '[object Object]';
");
            // saveIsOk is the hook the host uses to trigger save. Once the document is ready,
            // frameReady passes popupID and this window to the parent, which tells it the dialog
            // can be used.
            WriteLiteral(@"    }
        window.saveIsOk = function () {
            return vueApp.save();
        }
    function dog(e) { }
      $(document).ready(function(){
         window.parent.frameReady(pageData.popupID, window);
    });
  
</script>


");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
