#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuanoTec.Toolkit;
    using QuanoTec.WebToolkit;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Resources;
    using QuanoTec.WebStart;
    using Microsoft.AspNetCore.Session;
    using QuanoTec.WebStart.Helpers;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Database/CopyAddFields.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Database_CopyAddFields : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {

    string edtype = ViewData["edtype"] as string;
    string id = ViewData["id"] as string;
    string formid = ViewData["formid"] as string;
    string tablealias =ViewData["tablealias"] as string;
    int IsCopyToForm = (int)ViewData["IsCopyToForm"];

    if (edtype =="table")
    {
        ViewData["Title"] = "复制表字段到目标表";
    }
    else
    {
        ViewData["Title"] = "复制表字段到目标表单";

    }
    ViewData["MenuKey"] = "Table";
    Layout = "../Shared/_Manage.cshtml";
    string lang = ViewData["CultureTag"] as string;

                WriteLiteral("\r\n");
                DefineSection("Scripts", async() => {
                    WriteLiteral("\r\n\r\n\t\t\t\r\n\t\t    \r\n\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t edtype:\"");
                 Write(string.IsNullOrEmpty(edtype) ? "add" : edtype);
                    WriteLiteral("\",\r\n         billId:\"");
            Write(string.IsNullOrEmpty(id) ? "" : id);
                    WriteLiteral(@""",
         preId:""id_"",
                    formData: {
                        DstTableSno: """);
Write(id);
                    WriteLiteral(@""",
                        DstTableAlas: """);
Write(tablealias);
                    WriteLiteral(@""",
                        DstFormSno: """);
Write(formid);
                    WriteLiteral("\",\r\n                        SrcTableSno:\"\",\r\n                        EntityType: \"Table\",\r\n                        IsCopyToForm: ");
       Write(IsCopyToForm);
                    WriteLiteral(",\r\n                    },\r\n\r\n                        formRules:{DstTableSno:[{ trigger: \'blur\', max:50, message:\'物理名称 长度不能大于50\' }]},\r\n                    typeKey:\"SysSetTable\"\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\r\n" +
                        "\t\t            var that=this;\r\n\t\t\t\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\r\n\r\n\t\tmethods: {\r\n\r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n                location.href=\"Table.aspx\";\r\n            }\r\n            ,\r\n" +
                        "         doSave:function(){\r\n\t\t\tvar that=this;\r\n             var data=that.formData;\r\n                    if (!data.SrcTableSno){\r\n                        alert(\"需要选择源表\");\r\n                        return;\r\n                    }\r\n                    var subtype=\"table\";\r\n                    var fid=\"\";\r\n" +
                        "                    if (data.IsCopyToForm==1){\r\n                        subtype = \"form\";\r\n                        fid = data.DstFormSno;\r\n                        if (!fid)\r\n                        {\r\n                        alert(\"选择复制到表单时目标表单不能为空\");\r\n                        return;\r\n             ");
                    WriteLiteral("           }\r\n\r\n                    }\r\n\r\n\r\n\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n                    if (valid) {\r\n                            location.href = \"ColumnMutiEdit.aspx?pid=\" + that.formData.DstTableSno + \"&fid=\" + fid + \"&sid=\" + that.formData.SrcTableSno +\r\n                                \"&type=\" + subtype + \"&stype=copy\";\r\n\r\n" +
                        "\t\t\t        }else {\r\n\t\t\t\t      zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t      return false\r\n\t\t\t\t    }\r\n\t\t\t  });\r\n       }\r\n  }\r\n});\r\n\r\n    </script>\r\n");
                });
                WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                    确定\r\n                            </el-button>\r\n\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">            \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n        <el-form-item class=\"form-group\"      label=\"源表\"  prop=\"SrcTableSno\">\r\n                    ");
               Write(Html.ElSelect("id_SrcTableSno", (string[,])ViewData["PlAllEntitys"], "formData.SrcTableSno"));
                WriteLiteral("\t\t\t\r\n        </el-form-item> \r\n        <el-form-item class=\"form-group\" label=\"目标表\" prop=\"DstTableAlas\">\r\n\r\n            <el-input v-model=\"formData.DstTableAlas\" id=\"id_DstTableAlas\" type=\"text\" :disabled=\"true\" class=\"zm-form-input-control\" />\r\n\r\n        </el-form-item> \r\n\r\n        <el-form-item class=\"form-group\"   label=\"复制到表单\"  prop=\"IsCopyToForm\">\r\n                    ");
               Write(Html.ElNumSelect("id_IsCopyToForm", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.IsCopyToForm"));
                WriteLiteral("\r\n        </el-form-item> \r\n\r\n        <el-form-item class=\"form-group\" label=\"目标表单\" v-if=\"formData.IsCopyToForm==1\" prop=\"DstFormSno\">\r\n                    ");
               Write(Html.ElSelect("id_DstFormSno", (string[,])ViewData["PlAllForms"], "formData.DstFormSno"));
                WriteLiteral("\t\t\r\n        </el-form-item> \r\n\r\n    </el-form>\r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               确定\r\n                            </el-button>\r\n\r\n\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
