/*
 * Renders the add, update and detail page for one form-relation record. Server code reads the edit
 * type, record id, parent keys and culture tag from ViewData and writes them into a Vue component
 * in the Scripts section. The markup after that binds the Element UI form to the component's
 * formData. On mount the component loads the stored record through zmutil.fillData, or in add mode
 * builds a default record and seeds FormSNO and SubFormSNO from ViewData. Saving validates
 * formRules, adds the record id and parent key, and posts under the type key SysSetFormRelation.
 * Cancel returns to the relation list with the same pid, ptype and formid.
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
public  class Form_FormRelationEdit : RazorViewBase<object>
    {
public override async Task ExecuteAsync()
 {
    
        // Each ViewData read uses as string, so a missing or non-string entry yields null instead
        // of throwing; the script below maps null and empty to defaults.
        var edtype=ViewData["edtype"] as  string;



        var id=ViewData["id"] as  string;



        var pid=ViewData["pid"] as  string;



        var ptype=ViewData["ptype"] as  string;



        var formid=ViewData["formid"] as  string;

          
            // MakeTitleByEditType receives the raw edtype, which can be null here even though the
            // client script treats that case as add.
            ViewData["Title"]=Html.MakeTitleByEditType(edtype,"表单关联");


          
            ViewData["MenuKey"]="Form";

          

   Layout = "../Shared/_Manage.cshtml"


   ;
   var  CultureTag=ViewData["CultureTag"] as string;
WriteLiteral("\r\n");

            DefineSection("Scripts",async() => {
WriteLiteral("\r\n\r\n\t\t\t\r\n\t\t    \r\n\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n\t\t\t edtype:\"");
             // JavaScriptStringEncode escapes quotes, backslashes and control characters so the
             // value fits between the double quotes of the literal; a null or empty edtype becomes
             // add, so a bare URL opens the page in add mode.
             Write(HttpUtility.JavaScriptStringEncode(string.IsNullOrEmpty(edtype)?"add":edtype));
WriteLiteral("\",\r\n         billId:\"");
             Write(HttpUtility.JavaScriptStringEncode(string.IsNullOrEmpty(id)?"":id));
WriteLiteral("\",\r\n         formid:\"");
              Write(HttpUtility.JavaScriptStringEncode(string.IsNullOrEmpty(formid)?"":formid));
// Element UI finds each rule array by the prop of the matching el-form-item below, so these keys
// must match those props; RNO must pass the shared integer check and Remark is limited to 250
// characters.
WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tRNO:[{ trigger: \'blu" +
"r\', validator:zmutil.intValidator}],\r\n\t\t\t\t\tRemark:[{ trigger: \'blur\', max:250" +
", message:\'");
                               Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"));
WriteLiteral(" 长度不能大于250' }]},\r\n pid :\"");
        Write(HttpUtility.JavaScriptStringEncode(string.IsNullOrEmpty(pid)?"":pid));
WriteLiteral("\",\r\n ptype :\"");
         Write(HttpUtility.JavaScriptStringEncode(string.IsNullOrEmpty(ptype)?"":ptype));
// In the script, mounted loads the record for every mode except add, and in add mode sets a
// default record with Acv true and RNO 1. doCancel builds the list URL; for example pid 5, ptype M
// and formid 9 give FormRelation.aspx?pid=5&ptype=M&formid=9. doSave writes billId into SNO and
// pid into SetSubFormSNO before posting, then reloads after an update or returns to the list after
// an add. fillData replaces pid with the stored SetSubFormSNO when that field is set.
WriteLiteral("\",\r\n\r\n         typeKey:\"SysSetFormRelation\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmoun" +
"ted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if" +
"(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\tels" +
"e{\r\n                that.formData= {\r\n\t\t\"Name\": \"关联关系\",\r\n\t\t\"FormSNO\": \"\",\r\n\t\t" +
"\"SubFormSNO\": \"\",\r\n\t\t\"MainColSNO\": \"\",\r\n\t\t\"SubColSNO\": \"\",\r\n\t\t\"SetSubForm" +
"SNO\": \"\",\r\n\t\t\"Acv\": true,\r\n\t\t\"RNO\": 1,\r\n\t\t\"Remark\": \"\"\r\n\t};\r\n\t\t\t\tthat.set" +
"CtrStatus();\r\n\t\t\t}\r\n\r\n\r\n\r\n\t\t\t\r\n\r\n\r\n\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t" +
"\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n\r\n    " +
"        location.href=\"FormRelation.aspx\"+\'?pid=\'+that.pid+\"&ptype=\"+that.ptype+\"&" +
"formid=\"+that.formid;\r\n        }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n " +
"          this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid" +
") {\r\n          this.loading = true;\r\n            var data=that.formData;\r\n             " +
"   data[\"SNO\"]=that.billId;\r\n\r\n                data[\"SetSubFormSNO\"]=that.pid;\r\n\r\n           " +
"     zmutil.doSave(that.typeKey,that.edtype,data, function () {\r\n\t\t\t\t\tthis.loading = fa" +
"lse;\r\n                    if(that.edtype!=\"add\"){\r\n                        location.reloa" +
"d();\r\n                    }\r\n                    else\r\n                    {\r\n           " +
"             that.doCancel();\r\n                    }\r\n                 });\r\n\t\t\t}else {\r\n\t\t\t\t " +
" zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n  " +
"      }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\r\n            if" +
" (that.edtype == \"add\") {\r\n                that.formData[\"FormSNO\"] = \"");
                                         // setCtrStatus fills FormSNO and SubFormSNO from these
                                         // server values only in add mode. The (string) cast
                                         // throws if either entry holds a non-string value, and
                                         // null or empty becomes an empty literal.
                                         Write(HttpUtility.JavaScriptStringEncode(string.IsNullOrEmpty((string)ViewData["FormSNO"])?"":(string)ViewData["FormSNO"]));
WriteLiteral("\";\r\n                that.formData[\"SubFormSNO\"] = \"");
                                            Write(HttpUtility.JavaScriptStringEncode(string.IsNullOrEmpty((string)ViewData["SubFormSNO"])?"":(string)ViewData["SubFormSNO"]));
WriteLiteral("\";\r\n            }\r\n    //PropTypeChanged(rselect(preId + \'PropType\'));\r\n    \r\n\r\n\t" +
"\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.f" +
"illData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n\r\n\r\nif(obj[\"S" +
"etSubFormSNO\"]){\r\n\t\t\t\t\tthat.pid=obj[\"SetSubFormSNO\"];\r\n\t\t\t\t}\r\n\r\n\t\t\t\tthat.setC" +
"trStatus();\r\n            });\r\n        }\r\n\r\n  }\r\n});\r\n\r\n    </script>\r\n");
            });

WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
             // On the server a null edtype is not equal to detail, so the save button also shows
             // then; only an explicit detail hides it.
             if(edtype!="detail"){
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doS" +
"ave\">\r\n                               保存\r\n                            </el-button>\r"+
"\n");
                   }
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n       " +
"                 取消\r\n                    </el-button>\r\n\r\n                   </el-but" +
"ton-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form " +
"ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-fo" +
"rm\">\r\n\r\n<el-form-item class=\"form-group\"   v-if=\"notSupportFieldShow\"");
                                                                          BeginWriteAttribute("label", "       label=\"", 4210, "\"", 4303, 1);
WriteAttributeValue("", 4224, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"), 4224, 79, false);
            EndWriteAttribute();
            WriteLiteral(@"  prop=""Name"">

<el-input v-model=""formData.Name""  id=""id_Name"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""      label=""父表单列""  prop=""MainColSNO"">

");
// PlAllFormFields must hold a two-dimensional string array or be null, since the cast throws on
// any other type; the chosen parent-form column binds to formData.MainColSNO.
Write(Html.ElSelect("id_MainColSNO",(string[,])ViewData["PlAllFormFields"],"formData.MainColSNO",null,null,false,""));
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"子表单列" +
"\"  prop=\"SubColSNO\">\r\n\r\n");
// This select mirrors the parent-column select, but it reads PlAllSubFormFields and binds to
// formData.SubColSNO.
Write(Html.ElSelect("id_SubColSNO",(string[,])ViewData["PlAllSubFormFields"],"formData.SubColSNO",null,null,false,""));
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"    v-if=\"notSuppor" +
"tFieldShow\"");
                                                                         BeginWriteAttribute("label", "      label=\"", 4889, "\"", 4980, 1);
WriteAttributeValue("", 4902, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_ACV"), 4902, 78, false);
            EndWriteAttribute();
            WriteLiteral(@"  prop=""Acv"">

");
// Acv is picked through ElNumSelect over the Sys_Bool pick list, unlike the column fields, which
// use ElSelect.
Write(Html.ElNumSelect("id_Acv",QuanoTec.Util.PickListUtil.Sys_Bool,"formData.Acv",null,null,""));
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
                                                              BeginWriteAttribute("label", "      label=\"", 5122, "\"", 5213, 1);
WriteAttributeValue("", 5135, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_RNO"), 5135, 78, false);
            EndWriteAttribute();
            WriteLiteral(@"  prop=""RNO"">

<el-input v-model=""formData.RNO""  id=""id_RNO"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""");
                                    BeginWriteAttribute("label", "      label=\"", 5374, "\"", 5468, 1);
WriteAttributeValue("", 5387, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"), 5387, 81, false);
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
             // The bottom button row repeats the top one with the same detail check, and both rows
             // call the same doSave and doCancel.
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
