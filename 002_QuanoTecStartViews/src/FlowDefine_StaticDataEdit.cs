/*
 * Shows a popup that edits static data as JSON in json-visual-editor. The data starts from
 * window.parent._dataConfigStaticDataEdit and the result type starts from ViewData. On save the
 * editor's saveConfigData is called, and a falsy result stops the save. Otherwise the result type
 * is derived from whether the JSON root is an array, and it goes back with the JSON through
 * window.parent.frameReturnData.
 */
using QuanoTec.Toolkit;
namespace QuanoTec.StartViews
{
    /// <summary>
    /// Page class that writes the JSON editor script and form.
    /// </summary>
    public class FlowDefine_StaticDataEdit : RazorViewBase<object>
    {
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "静态数据设置";
            ViewData["MenuKey"] = "CustomFonts";
            
            #nullable restore
#line 7 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_StaticDataEdit.cshtml"
  

    Layout = "../Shared/_Manage.cshtml";
    var cultureTag = ViewData["CultureTag"];

#line default
#line hidden
#nullable disable

            // A line break is written to the body before the Scripts section is defined.
            WriteLiteral("\r\n");
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n    ");
                
                #nullable restore
#line 13 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_StaticDataEdit.cshtml"
// The JSON editor partial is written ahead of the page script, so json-visual-editor can be used
// in the markup below.
PartialView(new Shared_JsonVisualEditor());

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
                #nullable restore
#line 15 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_StaticDataEdit.cshtml"
              Write(ViewData["popupID"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var isCreate=");
                #nullable restore
#line 16 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_StaticDataEdit.cshtml"
                Write(ViewData["isCreate"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var rowIndex=");
                #nullable restore
#line 17 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_StaticDataEdit.cshtml"
                Write(ViewData["rowIndex"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var scriptType = \"");
                #nullable restore
#line 18 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_StaticDataEdit.cshtml"
                     Write(ViewData["scriptType"]);

#line default
#line hidden
#nullable disable
                WriteLiteral("\";\r\n        var resultType = \"");
                #nullable restore
#line 19 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_StaticDataEdit.cshtml"
                      // resultType is quoted and only seeds the disabled select; the value that is
                      // saved is recomputed from the editor.
                      Write(ViewData["resultType"]);

#line default
#line hidden
#nullable disable
                WriteLiteral("\";\r\n        var level = ");
                #nullable restore
#line 20 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_StaticDataEdit.cshtml"
               // level is written bare, so it is read as a JavaScript number or expression.
               Write(ViewData["level"]);

#line default
#line hidden
#nullable disable
                // dataConfig is read from the parent once at load and bound into the editor
                // through formData.dataConfig.
                WriteLiteral(@";
        function isInIframe(){
            return (1*popupID)>0;
        }
        var sres={};
        var dataConfig = window.parent._dataConfigStaticDataEdit;
        sres.myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
          rowIndex:rowIndex,
                    scriptType: scriptType,
                    level: level,
          isCreate:(isCreate==1),
          typeKey: 'SysFlowDefine',
          formData:{
                        resultType: resultType,
                        dataConfig: dataConfig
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
        resultTypeOptions: function() {
            var that = this;
            var list = [];
                    list.push({
                        value: ""Hash"",");
                // The two options match the two values saveIsOkInner can produce, Hash and
                // HashList. checkSave always passes, so the save depends only on the editor's
                // result.
                WriteLiteral(@"
                        label: ""单个对象"",
                    });
                    list.push({
                        value: ""HashList"",
                        label: ""对象列表"",
                    });
            return list;
        }
 },
    methods: {

        checkSave: function() {
            var that = this;
            return true;
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                var jsonConfigData = this.$refs.jsoneditor.saveConfigData();
                if (!jsonConfigData.result) {
                    return false;
                }
                console.log(jsonConfigData);

                var citem = {
                    result: ""ok"",
                    data: {
                           resultType: jsonConfigData.isArray ? ""HashList"" : ""Hash"",
                         dataConfig: jsonConfigData.json
                    },
                };
               console.log(citem);
                window.parent.frameReturnData(popupID, citem);
                return tr");
                // A failed editor save returns false from saveIsOk, and the parent receives
                // nothing.
                WriteLiteral(@"ue;
            }
            return false;
        }
    }
});


  window.saveIsOk = function () {
      return sres.myVue.saveIsOkInner();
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
            });
            // ref="jsoneditor" is required by saveIsOkInner. The result-type select is disabled
            // and only shows the type: a root array saves as HashList and a root object as Hash.
            WriteLiteral(@"
<div class=""zm-form-wrapper"">
    <el-form ref=""formData"" :model=""formData""  label-width=""120px""  class=""zm-form"">
        <el-form-item class=""form-group"" label-width=""0"" prop=""dataConfig"">
            <json-visual-editor ref=""jsoneditor"" v-model=""formData.dataConfig"" :support-array-root=""true"" :support-array-item=""true""></json-visual-editor>
        </el-form-item>
        <el-form-item class=""form-group"" label=""结果类型"" prop=""resultType"">
            <select disabled=""disabled"" id=""id_resultType"" v-model=""formData.resultType"" class='zm-form-select-control frame-select frame-min-select'>
                <option v-for=""item in resultTypeOptions""
                        :key=""item.value""
                        :label=""item.label""
                        :value=""item.value"">
                    {{item.label}}
                </option>
            </select>
        </el-form-item>
    </el-form>
</div>
    
");
        }
    }
}
