namespace AspNetCoreGeneratedDocument
{
    using QuanoTec.WebStart.Helpers;

    #pragma warning disable 1591

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Database/ExcelImport.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Database_ExcelImport : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/ExcelImportEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #pragma warning disable 219
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext = null;
        #pragma warning restore 219
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        #pragma warning disable 0414
        private string __tagHelperStringValueBuffer = null;
        #pragma warning restore 0414
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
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
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            
            var edtype = ViewData["edtype"] as string;
            var id = ViewData["id"] as string;

            ViewData["Title"] = "excel导入";
            ViewData["MenuKey"] = "Table";
            Layout = "../Shared/_Manage.cshtml";
            var CultureTag = ViewData["CultureTag"] as string;
            WriteLiteral("\r\n");
            DefineSection("Scripts",async() => {
                WriteLiteral("\r\n\r\n\r\n    ");
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "f3ee8656d77e128b0130a73ffeabf75c1cbc069054cf6d29bbf62ba99509a0544980", async() => {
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
                WriteLiteral("\r\n\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\r\n\t\t\t edtype:\"");
                Write(string.IsNullOrEmpty(edtype)?"add":edtype);
                WriteLiteral("\",\r\n         billId:\"");
                Write(string.IsNullOrEmpty(id)?"":id);
                WriteLiteral("\",\r\n         preId:\"id_\",\r\n                    excelImportDataType: \"excelData\",\r\n                    type: \"table\",\r\n                    stype: \"stable\",\r\n\t\t formData:{},\r\n                    \r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: \'blur\', message:\'");
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));
                WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', validator:zmutil.keyStrUpperFirstValidator},\r\n{ trigger: \'blur\', max:50, message:\'");
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));
                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tAlias:[{ trigger: \'blur\', max:25, message:\'");
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Alias"));
                WriteLiteral(" 长度不能大于25\' }],\r\n\t\t\t\t\tPyName:[{ trigger: \'blur\', max:25, message:\'物理名称 长度不能大于25\' }],\r\n\t\t\t\t\tRemark:[{ trigger: \'blur\', max:250, message:\'");
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"));
                WriteLiteral(" 长度不能大于250\' }]},\r\n\r\n         typeKey:\"SysSetTable\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n            computed: {\r\n                uploadUrl: function () {\r\n                    var that = this;\r\n                    return \"importExcel.aspx?id=\" + that.billId + \"&edtype=\" + that.edtype;\r\n                }\r\n                },\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n                that.formData={\r\n                    Acv: true,\r\n                    Alias: \"\",\r\n\r\n                    DbSNO: that.firstDbSno,\r\n                    EntityType: \"Table\",\r\n                    Name: \"\",\r\n                    PyName: \"\",\r\n                    RNO: 0,\r\n                    Remark: \"\",\r\n                    CustomName: \"\",\r\n                    IsCustomTypeUpdate:false,\r\n                    IsCustomTypeInsert:false,\r\n                    IsCustomTypeDelete:false,\r\n                };\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r");
                WriteLiteral("\n\r\n\r\n\r\n\t\t\t\r\n\r\n\r\n\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n\r\n                uploadchangeExcelFile: function (res) {\r\n                    var that = this;\r\n                    console.log(res);\r\n                    if (res.success && res.msgStatus == \"ok\") {\r\n                        if (res.hastable && res.table && res.table.ColumnList.length > 0) {\r\n                            // that.excelImportDataOk = true;\r\n                            // that.importPagePickList = res.table.PagePickList;\r\n                            // that.addExcelColumnList(res.table.ColumnList);\r\n                            // that.dialogExcelImportVisible = false;\r\n                            alert(\"没有获取到Excel数据成功 \");\r\n                        }\r\n                        else {\r\n                            alert(\"没有获取到Excel数据 \");\r\n                            return;\r\n                        }\r\n                    }\r\n                    else {\r\n                        alert(\"导入Excel出错 \" + res.msgContent);\r\n                        re");
                WriteLiteral("turn;\r\n                    }\r\n                }\r\n            ,\r\n            tableEntityTypeChanged: function(val) { \r\n            \tvar that=this;\r\n                if (val == \"CustomView\") {\r\n                    that.formData.IsCustomTypeInsert = true;\r\n                }\r\n                else {\r\n                that.formData.IsCustomTypeInsert = false;\r\n                }\r\n            \r\n            },\r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n\r\n\r\n\t\t\t\t\t\t\r\n\t\t\t\r\n            location.href=\"Table.aspx\";\r\n        }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid) {\r\n          this.loading = true;\r\n            var data=that.formData;\r\n                data[\"SNO\"]=that.billId;\r\n\r\n\r\n                zmutil.doSave(that.typeKey,that.edtype,data, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n                    if(that.edtype!=\"add\"){\r\n                        location.reload();\r\n                    }\r\n                    else\r\n    ");
                WriteLiteral("                {\r\n                        that.doCancel();\r\n                    }\r\n                 });\r\n\t\t\t}else {\r\n\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n\r\n\r\n\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n\r\n  }\r\n});\r\n\r\n    </script>\r\n");
            }
            );
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
            if (edtype != "detail")
            {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
            }
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 5892, "\"", 5984, 1);
            WriteAttributeValue("", 5905, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"), 5905, 79, false);
            EndWriteAttribute();
            WriteLiteral("  prop=\"Name\">\r\n\r\n<el-input v-model=\"formData.Name\"  id=\"id_Name\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n\r\n\r\n<el-form-item class=\"form-group\"      label=\"类型\"  prop=\"EntityType\">\r\n\r\n");
            Write(Html.ElSelect("id_EntityType",QuanoTec.Util.PickListUtil.EntityTableType,"formData.EntityType",null,"tableEntityTypeChanged",false,""));

            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 6366, "\"", 6460, 1);
            WriteAttributeValue("", 6379, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"), 6379, 81, false);
            EndWriteAttribute();
            WriteLiteral("  prop=\"Remark\">\r\n\r\n            <excel-import-editor id=\'id_ExcelFile\' :bill-id=\"billId\" :edtype=\"type\" :stype=\"stype\" :exceltype=\"excelImportDataType\" v-on:uploadchange=\"uploadchangeExcelFile\"></excel-import-editor>\r\n\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
            if (edtype != "detail")
            {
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
        #nullable disable
    }
}
#pragma warning restore 1591
