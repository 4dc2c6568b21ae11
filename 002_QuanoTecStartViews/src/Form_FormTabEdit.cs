/*
 * Renders the add, update and detail page for one form tab record. Server code reads edtype, id,
 * pid and the culture tag from ViewData and writes them into a Vue component, whose formRules
 * carry localized length messages. The markup below binds the form fields to that component's
 * formData. On mount the component loads the stored record through zmutil.fillData unless it is in
 * add mode. Saving validates the rules, sets SNO and FormSNO, posts under the type key
 * SysSetFormTab, and then returns to FormTab.aspx for the same pid.
 */
using QuanoTec.Sys.Resources;
using QuanoTec.Util;
using System.Web;
using System.Data;
using System.Threading.Tasks;
using QuanoTec.Sys.Model;
using QuanoTec.Toolkit;
namespace QuanoTec.StartViews
{
public  class Form_FormTabEdit : RazorViewBase<object>
    {
public override async Task ExecuteAsync()
 {
    
        // Missing ViewData entries become null through as string; the script turns a null or empty
        // edtype into add and null ids into empty strings.
        var edtype=ViewData["edtype"] as  string;



        var id=ViewData["id"] as  string;



        var pid=ViewData["pid"] as  string;

          
            // The title comes from MakeTitleByEditType with the raw edtype, which may be null here
            // while the client treats that case as add.
            ViewData["Title"]=Html.MakeTitleByEditType(edtype,"表单标签");


          
            ViewData["MenuKey"]="Form";

          

   Layout = "../Shared/_Manage.cshtml"


   ;
   var  CultureTag=ViewData["CultureTag"] as string;
WriteLiteral("\r\n");

            DefineSection("Scripts",async() => {
WriteLiteral("\r\n\r\n\t\t\t\r\n\t\t    \r\n\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <" +
"script type=\"text/javascript\">\r\n\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n\t\t\t" +
" edtype:\"");
             // JavaScriptStringEncode escapes quotes, backslashes and control characters so the
             // value can sit between the double quotes of the literal.
             Write(HttpUtility.JavaScriptStringEncode(string.IsNullOrEmpty(edtype)?"add":edtype));
WriteLiteral("\",\r\n         billId:\"");
             Write(HttpUtility.JavaScriptStringEncode(string.IsNullOrEmpty(id)?"":id));
// Name must be present, must pass zmutil.keyStrValidator and must stay within 50 characters; each
// rule array is checked on blur and found through the prop of its form item.
WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ require" +
"d: true, trigger: \'blur\', message:\'");
                                    Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));
WriteLiteral(@" 不能为空' },
{ trigger: 'blur', validator:zmutil.keyStrValidator},
{ trigger: 'blur', max:50, message:'");
                                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));
// URL is limited to 1000 characters, RNO must pass the integer check and Remark is limited to 250;
// URLExtendFormula and Acv have no rules.
WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tURL:[{ trigger: \'blur\', max:1000, message:\'");
                                                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_URL"));
WriteLiteral(" 长度不能大于1000\' }],\r\n\t\t\t\t\tRNO:[{ trigger: \'blur\', validator:zmutil.intValidator" +
"}],\r\n\t\t\t\t\tRemark:[{ trigger: \'blur\', max:250, message:\'");
                             Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"));
WriteLiteral(" 长度不能大于250' }]},\r\n pid :\"");
        Write(HttpUtility.JavaScriptStringEncode(string.IsNullOrEmpty(pid)?"":pid));
// In add mode the script starts from the empty formData object and calls setCtrStatus, which sets
// nothing; every other mode loads the record by billId. doCancel goes to FormTab.aspx with pid, so
// pid 7 gives FormTab.aspx?pid=7. doSave copies billId into SNO and pid into FormSNO, then reloads
// after an update or returns to the list after an add. fillData takes pid from the record's
// FormSNO when it is set, which supplies the form key when the list opened this page without pid.
WriteLiteral("\",\r\n\r\n         typeKey:\"SysSetFormTab\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmoun" +
"ted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(t" +
"hat.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\t" +
"else{\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n\r\n\t\t\t\r\n\r\n\r\n\r\n\r\n\t\t\t\t\t\t}\r" +
"\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tv" +
"ar that=this;\r\n\r\n\r\n\t\t\t\t\t\t\r\n\t\t\t\r\n            location.href=\"FormTab.aspx\"+\'?pid=\'+t" +
"hat.pid;\r\n        }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n           thi" +
"s.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid) {\r\n          th" +
"is.loading = true;\r\n            var data=that.formData;\r\n                data[\"SNO\"]=that.b" +
"illId;\r\n\r\ndata[\"FormSNO\"]=that.pid;\r\n\r\n                zmutil.doSave(that.typeKey,that.edtype,da" +
"ta, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n                    if(that.edtype!=\"add" +
"\"){\r\n                        location.reload();\r\n                    }\r\n                    " +
"else\r\n                    {\r\n                        that.doCancel();\r\n                    }\r\n  " +
"               });\r\n\t\t\t}else {\r\n\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t " +
" return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar " +
"that=this;\r\n\t\t\t\t\r\n\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;" +
"\r\n            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=o" +
"bj;\r\n\r\n\r\nif(obj[\"FormSNO\"]){\r\n\t\t\t\t\tthat.pid=obj[\"FormSNO\"];\r\n\t\t\t\t}\r\n\r\n\t\t\t\tth" +
"at.setCtrStatus();\r\n            });\r\n        }\r\n\r\n  }\r\n});\r\n\r\n    </script>\r\n");
            });

WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
             // A null server-side edtype is not equal to detail, so the save button appears; only
             // detail mode hides it and leaves just cancel.
             if(edtype!="detail"){
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doS" +
"ave\">\r\n                               保存\r\n                            </el-button>\r"+
"\n");
                   }
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n       " +
"                 取消\r\n                    </el-button>\r\n\r\n                   </el-but" +
"ton-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form " +
"ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-fo" +
"rm\">\r\n\r\n<el-form-item class=\"form-group\"");
                                         BeginWriteAttribute("label", "      label=\"", 3779, "\"", 3871, 1);
WriteAttributeValue("", 3792, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"), 3792, 79, false);
            EndWriteAttribute();
            WriteLiteral(@"  prop=""Name"">

<el-input v-model=""formData.Name""  id=""id_Name"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""");
                                    BeginWriteAttribute("label", "      label=\"", 4035, "\"", 4126, 1);
WriteAttributeValue("", 4048, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_URL"), 4048, 78, false);
            EndWriteAttribute();
            WriteLiteral(@"  prop=""URL"">

<el-input v-model=""formData.URL""  id=""id_URL"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""");
                                    BeginWriteAttribute("label", "      label=\"", 4287, "\"", 4393, 1);
// URLExtendFormula is edited as plain text and has no entry in formRules.
WriteAttributeValue("", 4300, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_URL_Extend_Formula"), 4300, 93, false);
            EndWriteAttribute();
            WriteLiteral(@"  prop=""URLExtendFormula"">

<el-input v-model=""formData.URLExtendFormula""  id=""id_URLExtendFormula"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""");
                                    BeginWriteAttribute("label", "      label=\"", 4593, "\"", 4684, 1);
WriteAttributeValue("", 4606, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_RNO"), 4606, 78, false);
            EndWriteAttribute();
            WriteLiteral(@"  prop=""RNO"">

<el-input v-model=""formData.RNO""  id=""id_RNO"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""");
                                    BeginWriteAttribute("label", "      label=\"", 4845, "\"", 4936, 1);
WriteAttributeValue("", 4858, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_ACV"), 4858, 78, false);
            EndWriteAttribute();
            WriteLiteral(@"  prop=""Acv"">

");
// Acv uses ElNumSelect over the Sys_Bool pick list and binds to formData.Acv.
Write(Html.ElNumSelect("id_Acv",QuanoTec.Util.PickListUtil.Sys_Bool,"formData.Acv",null,null,""));
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
                                         BeginWriteAttribute("label", "      label=\"", 5078, "\"", 5172, 1);
WriteAttributeValue("", 5091, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"), 5091, 81, false);
            EndWriteAttribute();
            WriteLiteral(@"  prop=""Remark"">

<el-input v-model=""formData.Remark""  id=""id_Remark"" type=""textarea"" :rows=""5""  class=""zm-form-input-control""/>

</el-form-item>

    </el-form>
    
    </div>

 <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">

");
             // The bottom button row repeats the top one with the same detail check.
             if(edtype!="detail"){
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doS" +
"ave\">\r\n                               保存\r\n                            </el-button>\r"+
"\n");
                   }
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n       " +
"                 取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
}
    }
}
