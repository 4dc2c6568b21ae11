/*
 * Renders the add, edit and detail page for a message template record; the server writes the form
 * markup and a script section, and the browser loads and saves the record. The edit type and
 * record id come from ViewData and are written into the script's data object. Those values decide
 * whether mounted() fetches the record by id or seeds the form with default values. Field labels
 * and validation messages are looked up for CultureTag at render time, and the choice lists come
 * from the Html select helpers. Both button bars hide the save button only when the edit type is
 * exactly "detail".
 */
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Util;
using System.Threading.Tasks;
namespace QuanoTec.StartViews
{
    public class MsgTemplate_MsgTemplateEdit : RazorViewBase<object>
    {
        /// <summary>
        /// Sets title, menu key and layout, stores the Scripts section as a delegate for the layout
        /// to render, then writes the form body in document order.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Both values may be null. The script maps a null or empty edtype to "add" and id to
            // an empty string, but the server-side button checks compare edtype directly, so a
            // null edtype still shows the save button.
            var edtype = this.ViewData["edtype"] as string;
            var id = this.ViewData["id"] as string;
            this.ViewData["Title"] = this.Html.MakeTitleByEditType(edtype, "信息模板");
            this.ViewData["MenuKey"] = "MsgTemplate";
            this.Layout = "../Shared/_Manage.cshtml";

            // CultureTag selects the language for every Lang.GetString call, both in the script's
            // validation messages and in the form labels.
            var CultureTag = this.ViewData["CultureTag"] as string;
            
WriteLiteral("\r\n");

    // Shared_PackageCommonScript is written before the inline script that calls PackageCommon and
    // ManageVue, so it comes first in the section.
    DefineSection("Scripts", async delegate
    {

WriteLiteral("\r\n\r\n\r\n    ");

PartialView(new Shared_PackageCommonScript());

// The component options pass through PackageCommon before ManageVue receives them. edtype and
// billId are injected as JavaScript string literals.
WriteLiteral("\r\n\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue(PackageCommon({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n\t\t\t edtype:\"");

                  // An empty or missing edtype becomes "add", so mounted() takes the default-value
                  // branch. For example, a null edtype yields edtype:"add" in the script.
                  Write(string.IsNullOrEmpty(edtype)?"add":edtype);

WriteLiteral("\",\r\n         billId:\"");

            // A missing id becomes an empty billId. In add mode doSave still copies that empty
            // value into SNO.
            Write(string.IsNullOrEmpty(id)?"":id);

// The formRules keys match the prop attributes of the form items below. The form's ref name
// "formData" is what doSave reaches through this.$refs.formData.
WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: \'blur\', message:\'");

                                                                      // Name is required, must pass zmutil.keyStrValidator
                                                                      // and is capped at 50 characters. Each message
                                                                      // starts with the localized field name.
                                                                      Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));

WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', validator:zmutil.keyStrValidator},\r\n{ trigger: \'blur\', max:50, message:\'");

                                                          Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));

// Alias and Remark have only length limits (25 and 250), so either may be left empty.
WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tAlias:[{ trigger: \'blur\', max:25, message:\'");

                                                          Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Alias"));

WriteLiteral(" 长度不能大于25\' }],\r\n\t\t\t\t\tRemark:[{ trigger: \'blur\', max:250, message:\'");

                                                              Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"));

// In mounted(), any edtype other than "add", such as update or detail, loads the record through
// fillData(billId). Only the add branch seeds formData with zeroed or empty template fields, with
// Acv set to true, through setPackageDataCommon, and then calls setCtrStatus.
WriteLiteral(" 长度不能大于250\' }]},\r\n\r\n         typeKey:\"SysMsgTemplate\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n                    this.formData = that.setPackageDataCommon({\r\n                        \"Name\": \"\",\r\n                        \"Alias\": \"\",\r\n                        \"Acv\": true,\r\n                        \"Remark\": \"\",\r\n                        \"RNO\": 0,\r\n                        \"MsgType\":0,\r\n                        \"TemplateType\": 0,\r\n                        \"SubType\": 0,\r\n                        \"BusinessType\": 0,\r\n                        \"HasUrl\": 0,\r\n                        \"ThirdPartyId\": \'\',\r\n                        \"SignInfo\": \'\',\r\n                        \"TemplateParams\": \'\',\r\n                        \"TemplateContent\": \'\',\r\n                        \"TemplateInfo\": \'\',\r\n                        \"UrlInfo\": \'\',\r\n                        \"SignAttach\": \'\',\r\n         ");

// onAliasBlur derives Name from Alias only when Alias is set and Name is empty, so a Name typed by
// hand is never overwritten; the result passes through zmutil.firstLower. doCancel always returns
// to MsgTemplate.aspx.
WriteLiteral("               \"TemplateAttach\": '',\r\n                        \"OtherAttach\": '',\r\n                        \"ReserveInt\": 0,\r\n                        \"ReserveType\": 0,\r\n                        \"ReserveString\": '',\r\n                        \"ReserveText\": '',\r\n                        \"ReserveData\": ''\r\n\r\n                    });\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n\r\n\t\t\t\r\n\r\n\r\n\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n                onAliasBlur: function (e) {\r\n                    var that = this;\r\n                    if (that.formData.Alias && (!that.formData.Name)) {\r\n\r\n                        zmutil.textToCode(that.formData.Alias, {}, function (retObj) {\r\n                            that.formData.Name = zmutil.firstLower(retObj.Name);\r\n                        });\r\n                    }\r\n                }\r\n                ,\r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n\r\n\r\n\t\t\t\t\t\t\r\n\t\t\t\r\n            location.href=\"MsgTemplate.aspx\";\r\n        }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n          ");

WriteLiteral(" this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid) {\r\n          this.loading = true;\r\n            var data=that.formData;\r\n                data[\"SNO\"]=that.billId;\r\n\r\n\r\n                zmutil.doSave(that.typeKey,that.edtype,data, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n                    if(that.edtype!=\"add\"){\r\n                        location.reload();\r\n                    }\r\n                    else\r\n                    {\r\n                        that.doCancel();\r\n                    }\r\n                 });\r\n\t\t\t}else {\r\n\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n\r\n\r\n\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n\r\n  }\r\n        }));\r\n\r\n    </script>\r\n");

        });
// This is the top button bar; the same markup is repeated below the form.
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");

           // Only an edtype exactly equal to "detail" hides the save button; the cancel button is
           // written in every mode.
           if (edtype != "detail")
           {

WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");

           }

WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n        <el-form-item class=\"form-group\"");

// The label attribute value is the localized Alias caption.
BeginWriteAttribute("label", " label=\"", 5145, "\"", 5233, 1);

WriteAttributeValue("", 5153, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Alias"), 5153, 80, false);

EndWriteAttribute();
// Alias calls onAliasBlur both on blur and on Enter, and either one may fill an empty Name.
WriteLiteral(" prop=\"Alias\">\r\n\r\n            <el-input v-model=\"formData.Alias\" id=\"id_Alias\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"中文标题/中文名称\" v-on:blur=\"onAliasBlur\" v-on:keydown.enter.native=\"onAliasBlur\"  />\r\n\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\"");

BeginWriteAttribute("label", "      label=\"", 5545, "\"", 5637, 1);

WriteAttributeValue("", 5558, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"), 5558, 79, false);

EndWriteAttribute();
WriteLiteral("  prop=\"Name\">\r\n\r\n            <el-input v-model=\"formData.Name\" id=\"id_Name\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"英文名称/代码名称\" />\r\n\r\n</el-form-item> \r\n\r\n\r\n<el-form-item class=\"form-group\"      label=\"角色终端\"  prop=\"AppNO\">\r\n\r\n");

// The AppNO choices come from the SysSettingKeyValueStr ViewData string. AppNO has no entry in
// formRules or in the add-mode defaults.
Write(Html.ElSelect("id_AppNO", (string)this.ViewData["SysSettingKeyValueStr"], "formData.AppNO"));

WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"消息类型\"" +
"  prop=\"MsgType\">\r\n\r\n       ");

// MsgType drives the v-if conditions below. A value of 4 shows BusinessType and SubType, 4 with
// SubType 0 adds ThirdPartyId, and 0 shows HasUrl.
Write(Html.ElNumSelect("id_MsgType", QuanoTec.Util.PickListUtil.Sys_MsgType, "formData.MsgType"));

WriteLiteral("\r\n\t\t\t\t\r\n</el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"formDa" +
"ta.MsgType==4\" label=\"业务类型\" prop=\"BusinessType\">\r\n            ");

       Write(Html.ElNumSelect("id_BusinessType", QuanoTec.Util.PickListUtil.Sys_BusinessType, "formData.BusinessType"));

WriteLiteral("\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"for" +
"mData.MsgType==4\" label=\"运营类型\" prop=\"SubType\">\r\n            ");

       Write(Html.ElNumSelect("id_SubType", QuanoTec.Util.PickListUtil.Sys_MsgSubType, "formData.SubType"));

WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"form" +
"Data.MsgType==4&&formData.SubType==0\" label=\"模板编号\" prop=\"ThirdPartyId\">\r\n            " +
"<el-input v-model=\"formData.ThirdPartyId\" id=\"id_ThirdPartyId\" type=\"text\" class=\"z" +
"m-form-input-control\" />\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"fo" +
"rm-group\"  label=\"模板参数\" prop=\"TemplateParams\">\r\n            <el-input v-model=\"formD" +
"ata.TemplateParams\" id=\"id_TemplateParams\" type=\"text\" class=\"zm-form-input-control\"" +
" />\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\"  label=\"模板内容\" p" +
"rop=\"TemplateContent\">\r\n            <el-input v-model=\"formData.TemplateContent\" id=\"id_T" +
"emplateContent\" type=\"textarea\" :rows=\"5\" class=\"zm-form-input-control\" />\r\n        <" +
"/el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"formData.MsgType==0\" lab" +
"el=\"有链接\" prop=\"HasUrl\">\r\n            ");

       // UrlInfo appears only when MsgType is 0 and HasUrl is 1. For example, MsgType 4 hides both
       // HasUrl and UrlInfo even if HasUrl holds 1.
       Write(Html.ElNumSelect("id_HasUrl", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.HasUrl"));

// The items from TemplateInfo through TemplateType render only while notSupportFieldShow is
// truthy. Hidden fields keep their values in formData and doSave still sends them.
WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"form" +
"Data.MsgType==0&&formData.HasUrl==1\" label=\"UrlInfo\" prop=\"UrlInfo\">\r\n            <el-i" +
"nput v-model=\"formData.UrlInfo\" id=\"id_UrlInfo\" type=\"text\" class=\"zm-form-input-contr" +
"ol\" />\r\n        </el-form-item>\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"n" +
"otSupportFieldShow\" label=\"TemplateInfo\" prop=\"TemplateInfo\">\r\n            <el-input v-" +
"model=\"formData.TemplateInfo\" id=\"id_TemplateInfo\" type=\"text\" class=\"zm-form-input-c" +
"ontrol\" />\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"no" +
"tSupportFieldShow\" label=\"SignAttach\" prop=\"SignAttach\">\r\n            <el-input v-mode" +
"l=\"formData.SignAttach\" id=\"id_SignAttach\" type=\"text\" class=\"zm-form-input-control\"" +
" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notS" +
"upportFieldShow\" label=\"TemplateAttach\" prop=\"TemplateAttach\">\r\n            <el-input v-" +
"model=\"formData.TemplateAttach\" id=\"id_TemplateAttach\" type=\"text\" class=\"zm-form-inp" +
"ut-control\" />\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=" +
"\"notSupportFieldShow\" label=\"SignInfo\" prop=\"SignInfo\">\r\n            <el-input v-model=" +
"\"formData.SignInfo\" id=\"id_SignInfo\" type=\"text\" class=\"zm-form-input-control\" />\r\n  " +
"      </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldSh" +
"ow\" label=\"OtherAttach\" prop=\"OtherAttach\">\r\n            <el-input v-model=\"formData.Othe" +
"rAttach\" id=\"id_OtherAttach\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el" +
"-form-item>\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" la" +
"bel=\"ReserveInt\" prop=\"ReserveInt\">\r\n            <el-input v-model=\"formData.ReserveInt\" " +
"id=\"id_ReserveInt\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>" +
"\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"Re" +
"serveType\" prop=\"ReserveType\">\r\n            <el-input v-model=\"formData.ReserveType\" id=" +
"\"id_ReserveType\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>" +
"\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"Re" +
"serveString\" prop=\"ReserveString\">\r\n            <el-input v-model=\"formData.ReserveStrin" +
"g\" id=\"id_ReserveString\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-for" +
"m-item>\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label" +
"=\"ReserveText\" prop=\"ReserveText\">\r\n            <el-input v-model=\"formData.ReserveText\" " +
"id=\"id_ReserveText\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-ite" +
"m>\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"Re" +
"serveData\" prop=\"ReserveData\">\r\n            <el-input v-model=\"formData.ReserveData\" id=" +
"\"id_ReserveData\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>" +
"\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"TemplateType\"" +
" prop=\"TemplateType\">\r\n            ");

       Write(Html.ElNumSelect("id_TemplateType", QuanoTec.Util.PickListUtil.Sys_MsgTemplateType, "formData.TemplateType"));

WriteLiteral("\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\"");

BeginWriteAttribute("label", " label=\"", 10730, "\"", 10816, 1);

WriteAttributeValue("", 10738, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_ACV"), 10738, 78, false);

EndWriteAttribute();
WriteLiteral(" prop=\"Acv\">\r\n\r\n            ");

       Write(Html.ElNumSelect("id_Acv", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.Acv"));

WriteLiteral("\r\n\r\n        </el-form-item>\r\n        ");

   // Shared_PackageCommon writes its shared markup inside the same el-form, between the Acv and
   // Remark items.
   PartialView(new Shared_PackageCommon());

WriteLiteral("\r\n\r\n\r\n        <el-form-item class=\"form-group\"");

BeginWriteAttribute("label", "      label=\"", 11056, "\"", 11150, 1);

WriteAttributeValue("", 11069, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"), 11069, 81, false);

EndWriteAttribute();
WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");

           // The bottom button bar repeats the top one with the same detail check.
           if (edtype != "detail")
           {

WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:clic" +
"k=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");

           }

WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n    " +
"                    取消\r\n                    </el-button>\r\n\r\n    </el-button-grou" +
"p>\r\n  </el-col>\r\n</el-row>\r\n");

        }
    }
}
