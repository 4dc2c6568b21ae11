#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Collections.Concurrent;
    using System.Data;
    using System.Dynamic;
    using System.Text;
    using System.Text.Encodings.Web;
    using System.Web;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Http.Features;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.Extensions.Primitives;
    using QuanoTec.WebStart.Helpers;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Form/FormRelationEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Form_FormRelationEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            string edtype = ViewData["edtype"] as string;
            string id = ViewData["id"] as string;
            string pid = ViewData["pid"] as string;
            string ptype = ViewData["ptype"] as string;
            string formid = ViewData["formid"] as string;
            ViewData["Title"] = Html.MakeTitleByEditType(edtype,"表单关联");
            ViewData["MenuKey"] = "Form";
            Layout = "../Shared/_Manage.cshtml";
            string CultureTag = ViewData["CultureTag"] as string;

            WriteLiteral("\r\n");
            DefineSection("Scripts", async () => {
                WriteLiteral("\r\n\r\n\t\t\t\r\n\t\t    \r\n\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n\t\t\t edtype:\"");
                Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(edtype)? "add" : edtype)));
                WriteLiteral("\",\r\n         billId:\"");
                Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(id) ? "" : id)));
                WriteLiteral("\",\r\n         formid:\"");
                Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(formid) ? "" : formid)));
                WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tRNO:[{ trigger: 'blur', validator:zmutil.intValidator}],\r\n\t\t\t\t\tRemark:[{ trigger: 'blur', max:250, message:'");
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"));
                WriteLiteral(" 长度不能大于250' }]},\r\n pid :\"");
                Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(pid) ? "" : pid)));
                WriteLiteral("\",\r\n ptype :\"");
                Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(ptype) ? "" : ptype)));
                WriteLiteral("\",\r\n\r\n         typeKey:\"SysSetFormRelation\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n                that.formData= {\r\n\t\t\"Name\": \"关联关系\",\r\n\t\t\"FormSNO\": \"\",\r\n\t\t\"SubFormSNO\": \"\",\r\n\t\t\"MainColSNO\": \"\",\r\n\t\t\"SubColSNO\": \"\",\r\n\t\t\"SetSubFormSNO\": \"\",\r\n\t\t\"Acv\": true,\r\n\t\t\"RNO\": 1,\r\n\t\t\"Remark\": \"\"\r\n\t};\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n\r\n\t\t\t\r\n\r\n\r\n\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n\r\n            location.href=\"FormRelation.aspx\"+'?pid='+that.pid+\"&ptype=\"+that.ptype+\"&formid=\"+that.formid;\r\n        }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid) {\r\n          this.loading = true;\r\n            var data=that.formData;\r\n                data[\"SNO\"]=that.billId;\r\n\r\n                data[\"SetSubFormSNO\"]=that.pid;\r\n\r");
                WriteLiteral("\n                zmutil.doSave(that.typeKey,that.edtype,data, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n                    if(that.edtype!=\"add\"){\r\n                        location.reload();\r\n                    }\r\n                    else\r\n                    {\r\n                        that.doCancel();\r\n                    }\r\n                 });\r\n\t\t\t}else {\r\n\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\r\n            if (that.edtype == \"add\") {\r\n                that.formData[\"FormSNO\"] = \"");
                Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty((string)ViewData["FormSNO"]) ? "" : (string)ViewData["FormSNO"])));
                WriteLiteral("\";\r\n                that.formData[\"SubFormSNO\"] = \"");
                Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty((string)ViewData["SubFormSNO"]) ? "" : (string)ViewData["SubFormSNO"])));
                WriteLiteral("\";\r\n            }\r\n    \r\n\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n\r\n\r\nif(obj[\"SetSubFormSNO\"]){\r\n\t\t\t\t\tthat.pid=obj[\"SetSubFormSNO\"];\r\n\t\t\t\t}\r\n\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n\r\n  }\r\n});\r\n\r\n    </script>\r\n");
            });

            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
            if (edtype != "detail")   {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
            }

            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n<el-form-item class=\"form-group\"   v-if=\"notSupportFieldShow\"");
            BeginWriteAttribute("label", "       label=\"", 4210, "\"", 4303, 1);
            WriteAttributeValue("", 4224, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"), 4224, 79, false);
            EndWriteAttribute();
            WriteLiteral("  prop=\"Name\">\r\n\r\n<el-input v-model=\"formData.Name\"  id=\"id_Name\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"父表单列\"  prop=\"MainColSNO\">\r\n\r\n");
            Write(Html.ElSelect(
        "id_MainColSNO"
       ,(string[,])ViewData["PlAllFormFields"]
        ,"formData.MainColSNO"
        ,null
        ,null
        ,false
        ,""
        ));

            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"子表单列\"  prop=\"SubColSNO\">\r\n\r\n");
            Write(Html.ElSelect(
        "id_SubColSNO"
       ,(string[,])ViewData["PlAllSubFormFields"]
        ,"formData.SubColSNO"
        ,null
        ,null
        ,false
        ,""
        ));

            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"");
            BeginWriteAttribute("label", "      label=\"", 4889, "\"", 4980, 1);
            WriteAttributeValue("", 4902, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_ACV"), 4902, 78, false);
            EndWriteAttribute();
            WriteLiteral("  prop=\"Acv\">\r\n\r\n");
            Write(Html.ElNumSelect(
        "id_Acv"
       ,QuanoTec.Util.PickListUtil.Sys_Bool
        ,"formData.Acv"
        ,null
        ,null
        ,""
        ));

            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 5122, "\"", 5213, 1);
            WriteAttributeValue("", 5135, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_RNO"), 5135, 78, false);
            EndWriteAttribute();
            WriteLiteral("  prop=\"RNO\">\r\n\r\n<el-input v-model=\"formData.RNO\"  id=\"id_RNO\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 5374, "\"", 5468, 1);
            WriteAttributeValue("", 5387, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"), 5387, 81, false);
            EndWriteAttribute();
            WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
            if (edtype != "detail")   {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
            }

            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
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
