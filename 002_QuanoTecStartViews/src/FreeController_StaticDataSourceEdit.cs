/*
 * Renders a popup editor for a static data source, hosted in an iframe of a parent page. ViewData
 * supplies popupID, isCreate, name, refreshOrLevel and convertType as JavaScript variables, while
 * the data content and conversion script are read from globals on window.parent. The Vue component
 * shows a visual JSON editor, a conversion type select, a conditional conversion script and a JSON
 * level select. The parent calls window.saveIsOk, which sends formData back through
 * frameReturnData under the same popupID.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text.Encodings.Web;
using Microsoft.AspNetCore.Http;
using Razor.Templating.Core;
using QuanoTec.Util;
using QuanoTec.Toolkit;

namespace QuanoTec.StartViews
{
    public class FreeController_StaticDataSourceEdit : RazorViewBase<object>
    {
#line hidden
				public override async System.Threading.Tasks.Task ExecuteAsync()
			{

		ViewData["Title"] = "静态数据源";
        ViewData["MenuKey"] = "CustomFonts";
        Layout = "../Shared/_Manage.cshtml";
		var CultureTag=ViewData["CultureTag"] as string;


DefineSection("Scripts", async() => {
WriteLiteral("\r\n\r\n    ");

PartialView(new Shared_ScriptEditor());

WriteLiteral("\r\n    ");

PartialView(new Shared_FlowEditor());

WriteLiteral("\r\n    ");

PartialView(new Shared_JsonVisualEditor());

WriteLiteral(@"
    <script type=""text/javascript"">
        var popupID=");


                 // JsNumber turns the value into a valid numeric literal, so a missing or
                 // non-numeric popupID becomes 0 and isInIframe returns false.
                 Write(JsNumber(ViewData["popupID"]));


WriteLiteral(";\r\n        var isCreate=");


                   Write(JsNumber(ViewData["isCreate"]));


WriteLiteral(";\r\n        var nameEdit=\"");


                    // The name sits inside a quoted JavaScript string, so it is escaped with
                    // JavaScriptEncoder. A null value becomes an empty string.
                    WriteLiteral(JavaScriptEncoder.Default.Encode(Convert.ToString(ViewData["name"], CultureInfo.InvariantCulture) ?? ""));


WriteLiteral("\";\r\n        var refreshOrLevel=");


                        Write(JsNumber(ViewData["refreshOrLevel"]));


WriteLiteral(";\r\n        var convertType=\"");


                      Write(ViewData["convertType"]);


// Content is reformatted only when a '}' appears after the first character. For example, '{"a":1}'
// is rewritten with two-space indentation, while text that fails to parse is logged and kept as it
// was.
WriteLiteral(@""";
        var convertScript=window.parent._dataSourceEditConvertScript;
        var editContent = window.parent._staticDataSourceEditContent;
        function isInIframe(){
            return (1*popupID)>0;
        }

if (editContent && editContent.indexOf('}') > 0) {

    try {

        editContent = JSON.stringify(JSON.parse(editContent), null, 2);
    }
    catch (err) {
        console.log(err);
    }
}
      


var myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
          refreshOrLevel:refreshOrLevel,
          isCreate:(isCreate==1),
          formData:{
             name:nameEdit,
             refreshOrLevel:refreshOrLevel,
             convertType:convertType,
              convertScript:convertScript,
             data:editContent
          },
            //	 {
                //		type:""static"",
                //		name:""staticmodel"",
                //		refreshOrLevel:0,
                //		data:JSON.s");

// Level keys 0 and 1 feed the refreshOrLevel select, and convertTypeData keys are compared
// literally in the markup's v-if conditions.
WriteLiteral(@"tringify(staticData)
            //	},
           jsonOptionData: [{
               key:0,
               label:""一级节点""
           },{
               key:1,
               label:""二级节点""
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
                typeKey: function () {
                    return ""SysSetForm"";
                },
                // 控制显示的内容
                parametersList: function () {
                    return function (value) {
                        return [];
                    }
                },
        itemCanNotMoveUp() {
            ");

// saveIsOkInner stops when the JSON editor's saveConfigData reports a false result. Otherwise
// formData.data is replaced with the editor's json before the whole formData is returned to the
// parent.
WriteLiteral(@"var that = this;
            return function(row, index) {
                return index == 0;
            };
        }
 },
    methods: {
        checkSave: function() {
            //that.$message(""没有选中的图标！"");
            return true;
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                        var jsonConfigData = that.$refs.jsoneditor.saveConfigData();
                        if (!jsonConfigData.result) {
                            return false;
                        }
                        console.log(jsonConfigData);
                that.formData.data = jsonConfigData.json;
                var citem = {
                    result: ""ok"",
                    data: that.formData,
                };
                window.parent.frameReturnData(popupID, citem);
                return true;
            }
            return false;
        },
        ctypeChanged: fun");

WriteLiteral(@"ction() {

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
});

// The conversion script field shows for "custom" and "all", while the JSON level select is hidden
// only for "custom".
WriteLiteral(@"



<div class=""zm-form-wrapper"">
              
 <el-form ref=""formData"" :model=""formData""  label-width=""120px""  class=""zm-form"">
<el-form-item class=""form-group""      label=""名称""  prop=""name"">
<el-input v-model=""formData.name""  id=""id_Name"" type=""text"" class=""zm-form-input-control""/>
</el-form-item>

<el-form-item class=""form-group""  label-width=""0"" prop=""data"">
            <json-visual-editor ref=""jsoneditor"" id='id_data' v-model=""formData.data"" :support-array-root=""false"" :support-array-item=""true""></json-visual-editor>
</el-form-item> 

<el-form-item  class=""form-group""  label=""数据转换类型""  prop=""convertType"">
  <el-select  v-model='formData.convertType'   class=""zm-form-select-control"">
       <el-option v-for=""item in convertTypeData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
  </el-select>				
</el-form-item>
<el-form-item  class=""form-group"" v-if=""formData.convertType=='custom'||formData.convertType=='all'""  label=""数据转换脚本""  prop=""convertScript"">
        ");
WriteLiteral(@"    <flow-js-editor sname=""数据转换脚本"" id='id_convertScript' v-model=""formData.convertScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('convertScript')"" v-bind:typekey=""typeKey"" subkey=""convertScript""></flow-js-editor>
</el-form-item> 
 <el-form-item  class=""form-group"" v-if=""formData.convertType!='custom'""  label=""Json层级""  prop=""refreshOrLevel"">
  <el-select  v-model='formData.refreshOrLevel'   class=""zm-form-select-control"">
       <el-option v-for=""item in jsonOptionData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
  </el-select>				
</el-form-item>
 </el-form>
    
    </div>
    
");

        }

        /// <summary>
        /// Formats a value as a culture-invariant decimal literal, or returns "0". For example, "3"
        /// gives "3", "1e3" gives "1000" because NumberStyles.Float allows exponents, and null,
        /// "abc" or values outside decimal range give "0".
        /// </summary>
        private static string JsNumber(object value)
        {
            var text = Convert.ToString(value, CultureInfo.InvariantCulture);
            return decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number)
                ? number.ToString(CultureInfo.InvariantCulture)
                : "0";
        }
    }
}
