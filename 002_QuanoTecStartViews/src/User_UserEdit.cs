/*
 * Renders the add, edit and detail page for a login user record as Element UI markup plus a Vue
 * script. ExecuteAsync reads edtype, id and CultureTag from ViewData, then sets the title, menu
 * key and manage layout. It then writes a Scripts section and the form body. The script embeds
 * edtype and id as string literals so the client knows its mode and record. On mount it loads the
 * record unless the mode is add, and its save method validates the form, copies billId into SNO
 * and submits under the SysUser key.
 */
using QuanoTec.Sys;
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using System.Threading.Tasks;


using System.Data.Common;


using Microsoft.AspNetCore.Http;






namespace QuanoTec.StartViews
{
 public class User_UserEdit : RazorViewBase<Object>
    {
public async override System.Threading.Tasks.Task ExecuteAsync(){
// Both values come out as strings or null; a missing or non-string entry becomes null, which the
// script output below turns into add mode and an empty id.
var edtype= ViewData["edtype"] as string;
var id = ViewData["id"] as string;






ViewData["Title"]=Html.MakeTitleByEditType(edtype, "登录用户" );
ViewData["MenuKey"] = "User";

Layout = "../Shared/_Manage.cshtml";



// CultureTag picks the resource language for every label and validation message below; it is read
// once here and reused for each lookup.
string CultureTag=ViewData["CultureTag"] as string;




WriteLiteral("\r\n");



// The section body is a callback that runs when the section is rendered, so the script lands where
// the layout places Scripts rather than at this point in the output.
DefineSection("Scripts",async()=>{
WriteLiteral("\r\n\r\n\t\t\t\r\n\t\t    \r\n\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n\t\t\t edtype:\"");


// A null or empty edtype is written as "add", so the client starts in add mode: mounted skips
// fillData and only calls setCtrStatus.
Write(string.IsNullOrEmpty(edtype)?"add":edtype);


WriteLiteral("\",\r\n         billId:\"");


// A missing id becomes an empty billId, and doSave copies billId into SNO, so an add submits an
// empty SNO.
Write(string.IsNullOrEmpty(id)?"":id);


// Each message joins the localized field name with a fixed suffix; the max values 50, 25, 100 and
// 250 are the client-side length limits for Name, UserID, Password and Remark.
WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: 'blur', message:'");


Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_User_Name"));


WriteLiteral(" 不能为空' },\r\n                        { trigger: 'blur', validator: zmutil.keyWordValidator },\r\n{ trigger: 'blur', max:50, message:'");


Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_User_Name"));


WriteLiteral(" 长度不能大于50' }],\r\n\t\t\t\t\tUserID:[{ trigger: 'blur', max:25, message:'");


Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_User_ID"));


WriteLiteral(" 长度不能大于25' }],\r\n\t\t\t\t\tPassword:[{ trigger: 'blur', max:100, message:'");


Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Password"));


WriteLiteral(" 长度不能大于100' }],\r\n\t\t\t\t\tRemark:[{ trigger: 'blur', max:250, message:'");


Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"));


// typeKey SysUser is the key that both fillData and doSave pass to zmutil. After a successful
// save, edit mode reloads the page, while add mode goes to User.aspx through doCancel.
WriteLiteral(" 长度不能大于250' }]},\r\n\r\n         typeKey:\"SysUser\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n\r\n\t\t\t\r\n\r\n\r\n\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n\r\n\r\n\t\t\t\t\t\t\r\n\t\t\t\r\n            location.href=\"User.aspx\";\r\n        }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid) {\r\n          this.loading = true;\r\n            var data=that.formData;\r\n                data[\"SNO\"]=that.billId;\r\n\r\n\r\n                zmutil.doSave(that.typeKey,that.edtype,data, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n                    if(that.edtype!=\"add\"){\r\n                        location.reload();\r\n                    }\r\n                    else\r\n                    {\r\n                        that.doCancel();\r\n                    }\r\n                 });\r\n\t\t\t}else {\r\n\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n\r\n\r\n\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n\r\n  }\r\n});\r\n\r\n    </script>\r\n");






});









// The button row is written twice, above and below the form, with the same condition on the save
// button.
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");


// The comparison is exact and case-sensitive, so only "detail" hides the save button; a null
// edtype still shows it, which matches the add default in the script.
if(edtype!="detail"){






WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");



}








// doSave reaches this form through this.$refs.formData to run validation, and each prop must match
// a key of formRules for its rules to apply.
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n<el-form-item class=\"form-group\"");
// Each label comes from the language resource for its field, using the same key as that field's
// validation messages.
BeginWriteAttribute("label", "      label=\"", 3709, "\"", 3806, 1);
WriteAttributeValue("", 3722, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_User_Name"), 3722, 84, false);
EndWriteAttribute();
WriteLiteral("  prop=\"Name\">\r\n\r\n<el-input v-model=\"formData.Name\"  id=\"id_Name\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
BeginWriteAttribute("label", "      label=\"", 3970, "\"", 4065, 1);
WriteAttributeValue("", 3983, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_User_ID"), 3983, 82, false);
EndWriteAttribute();
WriteLiteral("  prop=\"UserID\">\r\n\r\n<el-input v-model=\"formData.UserID\"  id=\"id_UserID\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
BeginWriteAttribute("label", "      label=\"", 4235, "\"", 4331, 1);
WriteAttributeValue("", 4248, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Password"), 4248, 83, false);
EndWriteAttribute();
WriteLiteral("  prop=\"Password\">\r\n\r\n<el-input v-model=\"formData.Password\"  id=\"id_Password\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
BeginWriteAttribute("label", "      label=\"", 4507, "\"", 4601, 1);
WriteAttributeValue("", 4520, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"), 4520, 81, false);
EndWriteAttribute();
WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
BeginWriteAttribute("label", "      label=\"", 4771, "\"", 4862, 1);
WriteAttributeValue("", 4784, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_ACV"), 4784, 78, false);
EndWriteAttribute();
WriteLiteral("  prop=\"Acv\">\r\n\r\n");


 // Acv has no validation rule; its control comes from a helper given the Sys_Bool pick list and
 // the formData.Acv binding path, so the chosen value lands in the object doSave submits.
 Write(Html.ElNumSelect("id_Acv", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.Acv"));





WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");


// Same rule as the top row: any edtype other than detail, including null, shows the save button.
if(edtype!="detail"){






WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");



}








// Cancel is written in every mode and leads back to User.aspx.
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }
    }

}
