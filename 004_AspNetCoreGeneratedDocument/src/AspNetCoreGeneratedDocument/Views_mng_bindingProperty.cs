#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using System.Web;
    using QuanoTec.Toolkit;
    using QuanoTec.WebStart;
    using QuanoTec.WebToolkit;

    #line default
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/mng/bindingProperty.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_mng_bindingProperty : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
WriteLiteral("\r\n");
  
    Layout = "../Shared/_DesignManageLayout.cshtml";
    string cultureScript = ViewData["CultureTag"] as string;

DefineSection("Scripts", async() => {
WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var pageData = ");
      Write(Html.Raw(ViewData["pageData"]));
WriteLiteral(";\r\n</script>\r\n<style type=\"text/css\">\r\n        .device_pc .f_web_inner_link_item {\r\n            width:70%;\r\n        }\r\n</style>\r\n");
}
    );
WriteLiteral("\r\n<div id=\"app\" class=\"popupTabBody\">\r\n     <el-form ref=\"formData\"   label-width=\"120px\"  class=\"zm-form dlg-content\">\r\n<el-form-item class=\"form-group\"   label=\"数据类型\" >\r\n            <div id=\"f-newLinkTypeSwitch\" class=\"f-newLinkTypeSwitch J_newLinkTypeSwitch\">\r\n            {{sourceTypeText}}\r\n            </div>\r\n             </el-form-item> \r\n              <el-form-item class=\"form-group\"   label=\"录入类型\"  v-show=\"(!isClear)\">\r\n                    <el-select isfixed maxdropheight=\"120\" v-model=\'InputType\'  v-on:change=\"innerSiteLink\" class=\"f_web_inner_link_item\">\r\n                        <el-option v-for=\"item in InputTypeOptionData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n                    </el-select>\r\n              </el-form-item> \r\n             <el-form-item class=\"form-group\"   label=\"绑定数据\"  v-show=\"(!isClear)&&InputType==\'Custom\'\">\r\n                <el-input v-model=\"PathValue\" :maxlength=\"512\" placeholder=\"请输入绑定数据\" propertys=\"width: 254px;\"></el-input>\r\n            </el-form-item> \r\n\r\n   \t         <");
WriteLiteral(@"el-form-item class=""form-group""   label=""主数据""  v-show=""(!isClear)&&InputType=='None'"">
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
                 <el-input v-if=""InputType=='Custom'"" v-model=""ForKey"" :maxlength=""512"" placeholder=""请输入ForKey"" propertys=""width: 25");
WriteLiteral(@"4px;""></el-input>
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
                <el-option v-for=""item in ModeData"" :value=""item.key"" :key=""item.key"" ");
WriteLiteral(@":label=""item.label""></el-option>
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
//         if (isInSourceType(sdata.SourceType)) {
//              schemadata[key]=sdata;
//              modeldata[key]=window.parent.Root._store.getters.getModelDa");
WriteLiteral("ta(key);\r\n//         }\r\n//    }\r\n//     console.log(modeldata);\r\n\r\n\r\n\r\n    var dataAndSchema=window.parent.Root.getScopeAndModelSchema(pageData.controlId,pageData.SourceType);\r\n    console.log(dataAndSchema);\r\n    var modeldata = dataAndSchema.data;\r\n     var schemadata =dataAndSchema.schema;\r\n    var notedata = dataAndSchema.note;\r\n    console.log(notedata);\r\n    pageData.isClear=false;\r\n    pageData.ModeData = [{\r\n        key:\"None\",label:\"默认\"\r\n    },{\r\n        key:\"OneWay\",label:\"单向绑定\"\r\n    },{\r\n        key:\"TwoWay\",label:\"双向绑定\"\r\n    }];\r\n\r\n    pageData.InputTypeOptionData= [{\r\n        key:\"None\",label:\"默认\"\r\n    },{\r\n        key:\"Custom\",label:\"自定义\"\r\n    }];\r\n   var vueApp = new Vue({\r\n        el: \"#app\",\r\n        data: pageData,\r\n        watch: {\r\n            modelmain: function () {\r\n                this.setPageChange()\r\n                this.modelsub = \"\";\r\n            },\r\n            modelsub: function (e) {\r\n                 this.setPageChange()\r\n            }\r\n        },\r\n        methods: {\r\n            ");
WriteLiteral(@"setPageChange: function (e) {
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
                            alert('主数据不能为空！');
                            return;
                        }

                        if (this.hasSubModelData && this.hassubmodel) {
                            if (!this.modelsub || this.modelsub == """") {
                                alert(""""");
WriteLiteral(@" + this.subtext + '不能为空！');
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
                        Note:"""""
);
WriteLiteral(@"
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
WriteLiteral(@"                     propInfo = grandPropInfo[""props""][propKey];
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
                                rdata.PathClassType = propInfo.type + ""|"" + subPropInfo.type;
           ");
WriteLiteral(@"                 }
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
                window.pare");
WriteLiteral(@"nt.frameReturnData(pageData.popupID, rdata);
                return true;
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
            ");
WriteLiteral(@"getSubModelDataValue:function(sdata){
                var that=this;
                if(!sdata){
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
                else if(pageData.parentForItem!="""""
);
WriteLiteral(@"&&pageData.parentPathValue!=""""&&mm==pageData.parentForItem)
                {
                    mm=pageData.parentPathValue;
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
            getSubModelData:fun");
WriteLiteral(@"ction(){
                var that=this;
                var sdata=that.getSubModelRawData();
                return this.getSubModelDataValue(sdata);

            }
           
            ,
            getForkeyData:function(){
                var that=this;
                if(this.hassubmodel){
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
                   ");
WriteLiteral(@" return this.getSubModelData();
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
            sourceTypeText:function(){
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
            linkTypeMa");
WriteLiteral(@"p: function () {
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
                    arr.unshift({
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
                return this.getSubM");
WriteLiteral(@"odelData();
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
    }
        window.saveIsOk = function () {
            return vueApp.save();
        }
    function dog(e) { }
      $(document).ready(function(){
         window.parent.frameReady(pageData.popupID, window);
    });
  
");
WriteLiteral("</script>\r\n\r\n\r\n");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
