/*
 * Renders the admin editor page for one controller record. The server reads the edit type, record
 * id, culture and default app and category numbers from ViewData, and sets the page title, menu
 * key and layout. It then emits a Scripts section holding the shared editor partials and a Vue
 * component whose starting data comes from those values, followed by form markup bound to that
 * component. On the client, an existing record is loaded by id, or an empty one is built in "add"
 * mode. Saving validates the form and posts it, then reloads the page or redirects into update
 * mode.
 */
using System;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Http;
using Razor.Templating.Core;
using QuanoTec.Util;
using System.Data;
using QuanoTec.Toolkit;

namespace QuanoTec.StartViews
{
    public class FreeController_FreeControllerEdit : RazorViewBase<object>
    {
#line hidden
				/// <summary>
				/// Writes the page in document order. The Scripts section is only registered here
				/// and is written out by the layout set below, so its text ends up separate from
				/// the body markup that follows it.
				/// </summary>
				public override async System.Threading.Tasks.Task ExecuteAsync()
			{

// Either value may be null. A null or empty edtype becomes "add" in the client script, but the
// server checks below only compare against "detail", so save buttons still render when edtype is
// missing.
string edtype = ViewData["edtype"] as string; 
string id = ViewData["id"] as string;
 
		// The title is built from the edit type plus a fixed label, so add, update and detail
		// pages can each get their own heading.
		ViewData["Title"] = Html.MakeTitleByEditType(edtype,"自由控制器");
        ViewData["MenuKey"] = "FreeController";
        Layout = "../Shared/_Manage.cshtml";
		// Every Lang.GetString call below takes this tag, so all localized labels and validation
		// messages follow the same culture.
		var CultureTag=ViewData["CultureTag"] as string;
        var DefaultAppNo=ViewData["DefaultAppNo"] as string;
        var DefaultCategoryNo=ViewData["DefaultCategoryNo"] as string;
        

WriteLiteral("\r\n");




// The editor partials are written ahead of the inline script. The form markup later uses editor
// tags such as class-script-editor, name-package-editor and raw-code-editor.
DefineSection("Scripts", async() => {
WriteLiteral("\r\n\r\n\t\t\t\r\n\t\t    \r\n");

PartialView(new Shared_ScriptEditor());

WriteLiteral("\r\n");

PartialView(new Shared_FlowEditor());

WriteLiteral("\r\n");

PartialView(new Shared_ClassEditor());

WriteLiteral("\r\n    ");

PartialView(new Shared_PackageCommonScript());

WriteLiteral("\r\n    ");

PartialView(new Shared_NamePackageEditor());

WriteLiteral("\r\n    ");

PartialView(new Shared_RawCodeEditor());

// Opens the component definition. The options object is passed through PackageCommon and then
// ManageVue before it is mounted.
WriteLiteral("\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue(PackageCommon({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n\t\t\t edtype:\"");


     // Server values are written straight into double-quoted JavaScript strings. For example, with
     // no edtype the client gets edtype:"add", so isNotAdd is false and the save button shows the
     // "save and next" label.
     Write(string.IsNullOrEmpty(edtype)?"add":edtype);


WriteLiteral("\",\r\n         billId:\"");


     // An empty id gives billId "". In add mode it is only used when doSave copies it into
     // data.SNO.
     Write(string.IsNullOrEmpty(id)?"":id);


WriteLiteral("\",\r\n           DefaultAppNo:\"");


     Write(string.IsNullOrEmpty(DefaultAppNo)?"":DefaultAppNo);


WriteLiteral("\",\r\n             DefaultCategoryNo:\"");


     Write(string.IsNullOrEmpty(DefaultCategoryNo)?"":DefaultCategoryNo);


// formRules is keyed by formData property names and matched through each el-form-item prop
// attribute. Each message is the localized field label followed by fixed text, and Name also runs
// zmutil.keyStrValidator.
WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: \'blur\', message:\'");


                   Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));


WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', validator:zmutil.keyStrValidator},\r\n{ trigger: \'blur\', max:50, message:\'");


                                    Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));


WriteLiteral(" 长度不能大于50\' }],\r\n\r\nAppNO:[{ required: true, trigger: \'blur\', message:\'角色终端不能为空\' }],\r\nCategory:[{ required: true, trigger: \'blur\', message:\'业务类别不能为空\' }],\r\n\t\t\t\t\tAlias:[{ required: true, trigger: \'blur\', message:\'别名不能为空\' },{ trigger: \'blur\', max:25, message:\'" +
"");


                                                                               Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Alias"));


WriteLiteral(" 长度不能大于25\' }],\r\n\t\t\t\t\tRemark:[{ trigger: \'blur\', max:250, message:\'");


                                      Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"));


// The computed isNotAdd property drives the save button label and whether the script tab exists.
// On mount, a non-add page loads the record and calls zmutil.checkScript. Add mode seeds formData:
// AppNO and Category come from the server defaults, Acv is true, PathSpaceType is "Default", and
// the numeric fields start at 0.
WriteLiteral(" 长度不能大于250\' }]},\r\n activeTabName :\"id_base\",\r\n\r\n         typeKey:\"SysFreeController\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },computed: {\r\n\r\n       isNotAdd() {\r\n        var that=this;\r\n     " +
"   return that.edtype!=\"add\";\r\n      }  ,saveBtnTitle:function(){\r\n           var that=this;\r\n           if(that.isNotAdd){\r\n               return \"保存\";\r\n           }\r\n           else{\r\n               return \"保存并下一步\";\r\n    " +
"       }\r\n      }\r\n  }\r\n      ,\r\n\r\nmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n               zmutil.checkScript(that.typeKey,that.billId);\r\n            }\r\n\t\t\telse{" +
"\r\n                this.formData = that.setPackageDataCommon({\r\n                    \"Name\": \"\",\r\n                    \"Alias\": \"\",\r\n                    \"AppNO\": that.DefaultAppNo,\r\n                    \"AppNO_Name\": \"\",\r\n     " +
"               \"Acv\": true,\r\n                    \"Remark\": \"\",\r\n                    \"PathSpaceType\": \"Default\",\r\n                    \"Category\": that.DefaultCategoryNo,\r\n                    \"CategoryName\": \"\",\r\n                    \"CategoryAlias\": \"\",\r\n                    \"ControllerScript\": \"\",\r\n                    \"RNO\": 0,\r\n                        \"NativeScript\": \"\",\r\n                        \"NamePackage\": \'\',\r\n                        \"BaseClass\": \'\',\r\n                        \"BaseInterfaces\": \'\',\r\n                        \"ClsAnnotation\": \'\',\r\n                        \"ReserveInt\": 0,\r\n                        \"ReserveString\": \'\',\r\n                        \"ReserveData\": \'\',\r\n                    \"Version\": 0\r\n                    });\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n");

// onAliasBlur derives Name from Alias only while Name is empty, so a typed code is never
// overwritten. doSave first requires the script editor's checkAndSaveData outside add mode, then
// posts formData with SNO set to billId. After an add it redirects to the update URL using the
// returned SNO. fillData replaces formData as a whole and then reruns setCtrStatus.
WriteLiteral("\r\n\r\n\r\n\t\t\t\r\n\r\n\r\n\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n                onAliasBlur: function (e) {\r\n                    var that = this;\r\n                    if (that.formData.Alias && (!that.formData.Name)) {\r\n                        zmutil.textToCode(that.formData.Alias, {}, function (retObj) {\r\n                            that.formData.Name = retObj.Name;\r\n                        });\r\n                    }\r\n                },\r\n    doNavFreePage:function(){\r\n\t\t\t\tvar that=this;\r\n            location.href=\"/ConfigTime/FreePage.aspx?pid=\"+that.billId;\r\n        }\r\n,\r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n\r\n\r\n\t\t\t\t\t\t\r\n\t\t\t\r\n            location.href=\"FreeController.aspx\";\r\n        }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n                if(that.edtype!=\"add\"){\r\n    " +
"           if (!that.$refs.controllerScript.checkAndSaveData()) { \r\n                   return false;\r\n               }\r\n                }\r\n        if (valid) {\r\n          this.loading = true;\r\n " +
"           var data=that.formData;\r\n                data[\"SNO\"]=that.billId;\r\n\r\n\r\n                zmutil.doSave(that.typeKey,that.edtype,data, function (rdata) {\r\n\t\t\t\t\tthis.loading = false;\r\n                    if(that.edtype!=" +
"\"add\"){\r\n                        location.reload();\r\n                    }\r\n                    else\r\n                    {\r\n                       console.log(rdata);\r\n\t\t\t\t\t\tvar SNO=rdata.SNO;\r\n\t\t\t\t\t\tlocation.href=\"/ConfigTime/FreeCo" +
"ntrollerEdit.aspx?edtype=update&id=\"+SNO;\r\n                    }\r\n                 });\r\n\t\t\t}else {\r\n\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:functi" +
"on() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\r\n\t\t}\r\n        ,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n\r\n  }\r\n        }));\r\n\r\n    </script>\r\n");
});

WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");



// A null edtype fails this comparison too, so the button still appears. Only an explicit "detail"
// hides it.
if(edtype!="detail")
{

WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               {{saveBtnTitle}}\r\n                            </el-button>\r\n");



}


// The form's ref "formData" is what doSave validates through this.$refs.formData. The free-page
// button passes billId as pid, which is empty in add mode.
WriteLiteral(@"
                    <el-button   class=""btn"" v-on:click=""doNavFreePage"">
                        自由页面
                    </el-button>

                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

                   </el-button-group>
  </el-col>
</el-row>

            <div class=""zm-form-wrapper"">
              
    <el-form ref=""formData"" :model=""formData"" :rules=""formRules""  label-width=""120px""  class=""zm-form"">
<el-tabs class=""zm-nav-tabs"" v-model=""activeTabName"">
    <el-tab-pane  name=""id_base"" label=""基本"">


                <el-form-item class=""form-group""");

// The label attribute combines the localized alias text with a fixed literal suffix.
BeginWriteAttribute("label", " label=\"", 6932, "\"", 7025, 2);
WriteAttributeValue("", 6940, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Alias"), 6940, 80, false);
WriteAttributeValue(" ", 7020, "(标题)", 7021, 5, true);
EndWriteAttribute();

// Pressing Enter triggers the same Alias-to-Name conversion as leaving the field.
WriteLiteral(" prop=\"Alias\">\r\n\r\n                    <el-input v-model=\"formData.Alias\" id=\"id_Alias\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"中文标题/中文名称\" v-on:blur=\"onAliasBlur\" v-on:keydown.enter.native=\"onAliasBlur\" />\r\n\r\n                </el-form-item>\r\n\r\n<el-form-item class=\"form-group\"");

BeginWriteAttribute("label", "      label=\"", 7344, "\"", 7443, 2);
WriteAttributeValue("", 7357, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"), 7357, 79, false);
WriteAttributeValue(" ", 7436, "(Code)", 7437, 7, true);
EndWriteAttribute();

// Fields marked v-if="notSupportFieldShow" are rendered only while that client-side flag is
// truthy. Their values still travel in formData either way.
WriteLiteral("  prop=\"Name\">\r\n\r\n                    <el-input v-model=\"formData.Name\" id=\"id_Name\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"英文名称/代码名称\" />\r\n\r\n</el-form-item>\r\n\r\n\r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"");

BeginWriteAttribute("label", "     label=\"", 7712, "\"", 7802, 1);
WriteAttributeValue("", 7724, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_ACV"), 7724, 78, false);
EndWriteAttribute();

WriteLiteral("  prop=\"Acv\">\r\n\r\n");


      // Renders a select bound to formData.Acv, with its options taken from PickListUtil.Sys_Bool.
      Write(Html.ElNumSelect("id_Acv",PickListUtil.Sys_Bool, "formData.Acv"));


WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n\r\n\r\n\r\n<el-form-item class=\"form-group\"      label=\"角色终端\"  prop=\"AppNO\">\r\n\r\n");


      // Options come from a ViewData string. The explicit cast throws InvalidCastException if a
      // non-string value was stored, and a missing entry passes null through.
      Write(Html.ElSelect("id_AppNO",(string)(ViewData["SysSettingKeyValueStr"]),"formData.AppNO"));


WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n\r\n<el-form-item class=\"form-group\"      label=\"业务类别\"  prop=\"Category\">\r\n\r\n");


      Write(Html.ElSelect("id_Category",(string)(ViewData["CategoryStringList"]),"formData.Category"));


WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"BaseClass\" prop=\"BaseClass\">\r\n                    <el-input v-model=\"formData.BaseClass\" id=\"id_BaseClass\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n\r\n\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"BaseInterfaces\" prop=\"BaseInterfaces\">\r\n                    <el-input v-model=\"formData.BaseInterfaces\" id=\"id_BaseInterfaces\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n\r\n\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ClsAnnotation\" prop=\"ClsAnnotation\">\r\n                    <el-input v-model=\"formData.ClsAnnotation\" id=\"id_ClsAnnotation\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n\r\n\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveInt\" prop=\"ReserveInt\">\r\n                    ");
WriteLiteral(@"<el-input v-model=""formData.ReserveInt"" id=""id_ReserveInt"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveString"" prop=""ReserveString"">
                    <el-input v-model=""formData.ReserveString"" id=""id_ReserveString"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveData"" prop=""ReserveData"">
                    <el-input v-model=""formData.ReserveData"" id=""id_ReserveData"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>


                <el-form-item class=""form-group""      label=""忽略名称""  prop=""PathSpaceType"">

");


           Write(Html.ElSelect("id_PathSpaceType",QuanoTec.Util.PickListUtil.PathSpaceType,"formData.PathSpaceType",null,null,false,""));


WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n                ");

// The shared package fields are placed inside the base tab, just before Remark.
PartialView(new Shared_PackageCommon());

WriteLiteral("\r\n<el-form-item class=\"form-group\"");

BeginWriteAttribute("label", "      label=\"", 10324, "\"", 10418, 1);
WriteAttributeValue("", 10337, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"), 10337, 81, false);
EndWriteAttribute();

// The script tab renders only when isNotAdd is true, so the controllerScript ref exists only then.
// That is why doSave calls checkAndSaveData only outside add mode.
WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n</el-tab-pane>\r\n<el-tab-pane v-if=\"isNotAdd\"  name=\"id_script\" label=\"控制器脚本\">\r\n<el-form-item class=\"form-group\"     label-width=\"0\"  prop=\"ControllerScript\">\r\n\r\n\r\n\r\n                    <class-script-editor id=\'id_ControllerScript\' ref=\'controllerScript\' v-model=\"formData.ControllerScript\" v-bind:has-methods=\"true\" page-type=\"controller\" v-bind:has-fields=\"true\" v-bind:has-props=\"true\" v-bind:full-class=\"false\" v-bind:typekey=\"typeKey\" subkey=\"ControllerScript\" class=\'script-edit zm-form-script-control \'></class-script-editor>\r\n\r\n</el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"命名空间/包\" prop=\"NamePackage\">\r\n\r\n                    <name-package-editor id=\'id_NamePackage\' v-model=\"formData.NamePackage\" field=\"fieldNamePackage\"></name-package-editor>\r\n\r\n                </el-form-item>\r\n");



// The native code editor is emitted only when Html.SupportNativeScript approves the current
// ViewData. Otherwise NativeScript keeps its seeded or loaded value without an input.
if (Html.SupportNativeScript(ViewData))
{


WriteLiteral("                    <el-form-item class=\"form-group\" label=\"原生代码\" prop=\"NativeScript\">\r\n                        <raw-code-editor id=\'id_NativeScript\' v-model=\"formData.NativeScript\" field=\"fieldNativeScript\"></raw-code-editor>\r\n                    </el-form-item>\r\n");



}

WriteLiteral("</el-tab-pane></el-tabs>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");



// Repeats the top save button below the form, under the same "detail" rule.
if(edtype!="detail")
{

WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                                {{saveBtnTitle}}\r\n                            </el-button>\r\n");



}


WriteLiteral(@"
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

    </el-button-group>
  </el-col>
</el-row>
");

        }
    }
}
