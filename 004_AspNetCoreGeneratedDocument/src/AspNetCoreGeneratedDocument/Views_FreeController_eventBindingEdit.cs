#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FreeController/eventBindingEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FreeController_eventBindingEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/ScriptEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/FlowEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);

        #nullable restore
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        #nullable disable

        #nullable restore
        private string __tagHelperStringValueBuffer;
        #nullable disable

        #nullable restore
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        #nullable disable

        #nullable restore
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;

        #nullable restore
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }

        #nullable disable
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
ViewData["Title"] = "数据处理";
ViewData["MenuKey"] = "CustomFonts";
Layout = "../Shared/_Manage.cshtml";
string zmImplicitCultureTag  = ViewData["CultureTag"] as string;

            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n    ");
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "9530700339630371831512eecbc914dd138560e902259cfd4da76a47915ab0335212", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n    ");
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "9530700339630371831512eecbc914dd138560e902259cfd4da76a47915ab0336887", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_1.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var popupID=Number(");
       Write(Json.Serialize(ViewData["popupID"]));
                WriteLiteral(");\r\n        var properyName=\'");
                    WriteLiteral(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(global::System.Convert.ToString(ViewData["properyName"]) ?? string.Empty));
                WriteLiteral("\';\r\n        var bindingValue=\'");
                    WriteLiteral(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(global::System.Convert.ToString(ViewData["bindingValue"]) ?? string.Empty));
                WriteLiteral(@"';
        var allFunMethods = window.parent._allFunMethods;
        var eventProcessData = window.parent._eventProcessData;

        function isInIframe(){
            return (1*popupID)>0;
        }


         function getEventProcessFun (name) {
                for (var index in eventProcessData) {
                    if (eventProcessData[index].funName == name) {
                        return eventProcessData[index];
                    }
                }
                return null;
         }

var createType = ""new"";
var funType = ""front"";
var script = """";
var hasFunFind = false;
if (bindingValue) {
    var funinfo = getEventProcessFun(bindingValue);
    if (funinfo != null) {
        createType = 'edit';
        funType = funinfo.funType;
        script=funinfo.script;
        hasFunFind = true;
    }
}


var myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
          allFunMethods:allFunMethods,
           createTypes: [{
               value:""new"",
               content:""创建新方法""
           },
           {
               value:""edit"",
    ");
                WriteLiteral(@"           content:""选择已存在方法""
           }],
           allfunTypes: [{
               value:""back"",
               content:""脚本设置方法""
           },
           {
               value:""front"",
               content:""事件设置方法""
           }],
           eventProcessData:eventProcessData,
           formData: {
            type:'default',
            createType:createType,
	        funName:(hasFunFind?bindingValue:(properyName+'Event')),
            backFunName:bindingValue,
            frontFunName:bindingValue,
            script:script,
	        funType:funType,
           }
       };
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
    computed: {
 ");
                WriteLiteral(@"       allEventFunMethods: function() { 
            var that = this;
            var funs = [];
            var eventProcessData = that.eventProcessData;
            
                eventProcessData.forEach(function(item) {
            
                    if (item.funType == ""front"") {
                        funs.push({
                            value:item.funName,
                            label:item.funName,
                            content:item.funName,
                        });
                    }
            });
            return funs;
        }
    },
    methods: {

        frontFunNameChanged: function() { 
            var that = this;
            console.log(that.formData.frontFunName );
            var funinfo = getEventProcessFun(that.formData.frontFunName);
            if (funinfo != null) {
                that.formData.script =funinfo.script;
            }
        },
        checkSave: function() {
             var that = this;
            if (that.formData.createType == ""new"") {
                //create
                that.formData.funType = ""front"";
                if (that.formData.funName == """") {
                    that.$message(""名称不能为空！"");
                    return false;
                }
                if (that.formData.script == """") {
               ");
                WriteLiteral(@"     that.$message(""脚本不能为空！"");
                    return false;
                }
            }
            else { //edit

                if (that.formData.funType == ""front"") {
                    if (that.formData.frontFunName == """") {
                        that.$message(""事件方法不能为空！"");
                        return false;
                    }
                    if (that.formData.script == """") {
                        that.$message(""脚本不能为空！"");
                        return false;
                    }
                    that.formData.funName = that.formData.frontFunName;
                }
                else {
                    if (that.formData.backFunName == """") {
                        that.$message(""脚本方法不能为空！"");
                        return false;
                    }
                    that.formData.funName = that.formData.backFunName;
                    that.formData.script = """";
                }
            }
            return true;
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                var citem = {
     ");
                WriteLiteral(@"               result: ""ok"",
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

</style>
");
            }
            );
WriteLiteral(@"


<div class=""zm-form-wrapper"">
              
 <el-form ref=""formData"" :model=""formData""  label-width=""120px""  class=""zm-form"">
      <el-form-item  class=""form-group""  label=""编辑方式""  prop=""createType"">
    <el-select v-model=""formData.createType""  id='id_createType'  class='zm-form-select-control '  >
         <el-option
      v-for=""item in createTypes""
      :key=""item.value""
      :label=""item. content""
      :value=""item.value"">
    </el-option>
    </el-select>			
</el-form-item>

 <el-form-item  class=""form-group""  v-if=""formData.createType=='edit'""  label=""方法类型""  prop=""funType"">
    <el-select v-model=""formData.funType""  id='id_funType'  class='zm-form-select-control '  >
         <el-option
      v-for=""item in allfunTypes""
      :key=""item.value""
      :label=""item. content""
      :value=""item.value"">
    </el-option>
    </el-select>			
</el-form-item>

 <el-form-item  class=""form-group""  v-if=""formData.createType=='edit'&&formData.funType=='back'""   label=""选择脚本方法""  prop=""backFunName"">
     <el-select v-model=");
WriteLiteral(@"""formData.backFunName""  id='id_backFunName'  class='zm-form-select-control '  >
         <el-option
      v-for=""item in allFunMethods""
      :key=""item.value""
      :label=""item.label""
      :value=""item.value"">
    </el-option>
    </el-select>		
</el-form-item>


 <el-form-item  class=""form-group""   v-if=""formData.createType=='edit'&&formData.funType=='front'""   label=""选择事件方法""  prop=""frontFunName"">
     <el-select v-model=""formData.frontFunName""  id='id_frontFunName'  class='zm-form-select-control '  v-on:change=""frontFunNameChanged"">
         <el-option
      v-for=""item in allEventFunMethods""
      :key=""item.value""
      :label=""item.label""
      :value=""item.value"">
    </el-option>
    </el-select>		
</el-form-item>

<el-form-item class=""form-group""    v-if=""formData.createType=='new'""    label=""方法名称""  prop=""funName"">
<el-input v-model=""formData.funName""  id=""id_funName"" type=""text"" class=""zm-form-input-control""/>
</el-form-item> 

<el-form-item  class=""form-gro");
WriteLiteral("up\" v-if=\"formData.createType==\'new\'||formData.funType==\'front\'\"  label=\"事件脚本\"  prop=\"script\">\r\n           \r\n            <flow-js-editor sname=\"点击执行脚本\" id=\'id_OperateClickScript\' v-model=\"formData.script\" typekey=\"eventbinding\" subkey=\"script\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n    \r\n</el-form-item> \r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n    \r\n");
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
