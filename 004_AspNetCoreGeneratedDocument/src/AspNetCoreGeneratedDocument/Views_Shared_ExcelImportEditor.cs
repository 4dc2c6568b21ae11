#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    #nullable restore
    #line 3 "D:\work\project_outweb\QuanoTec\npc2025\WebStart\Views\Shared\ExcelImportEditor.cshtml"
    using System.Text.Json;
    
    #line default
    #line hidden
    #nullable disable

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/ExcelImportEditor.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Shared_ExcelImportEditor : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 1 "D:\work\project_outweb\QuanoTec\npc2025\WebStart\Views\Shared\ExcelImportEditor.cshtml"
  
    Layout = null;

#line default
#line hidden
#nullable disable
            WriteLiteral(@"    <script type=""text/javascript"">
function createExcelImportEditor(scriptType) {


    var ExcelImportEditor = {
        /**
       * 组件的属性列表
       */
        props: {
                billId: {
                    type: String,
                    value: """"
                },
                edtype: {
                    type: String,
                    value: """"
                },
                stype: {
                    type: String,
                    value: """"
                },
                exceltype: {
                    type: String,
                    value: """"
                }
        },
        data: function() {
            return {
                curValue: """",
            }
        },
 
        mounted: function() {
            var that = this;
        },
        /**
         * 组件的方法列表
         */
        methods: {

                uploadchange: function (res,success) {
                var that = this;
                res.success = success;
                    that.$emit('uploadchange', res);
            },
                handleExcelError(res, file) {
                    var that = this;
                    console.log(res);
                    that.$message(""上传失败"");
                    that.uploadchange(res, false);
                },
                handleExcelSuccess(res, file) {
                    var that = this;
                    console.log(res);
                    that.$message(""上传成功"");
                    that.uploadchange(res, true);
                },
                beforeExcelUpload(file) {
                    var that = this;
                    //const isJPG = file.type === 'image/jpeg';
                    //const isLt2M = file.size / 1024 / 1024 < 2;

                    //if (!isJPG) {
                    //    this.$message.error('上传头像图片只能是 JPG 格式!');
                    //}
                    //if (!isLt2M) {
                    //    this.$message.error('上传头像图片大小不能超过 2MB!');
   ");
            WriteLiteral(@"                 //}
                    //return isJPG && isLt2M;

                    zmutil.uploadFile(""CodeTask"", ""importExcel"", {
                        id: that.billId,
                        edtype: that.edtype,
                        stype: that.stype,
                        exceltype: that.exceltype
                    }, file, function (res) {
                        that.handleExcelSuccess(res, file);
                    }, function (res) {
                        that.handleExcelError(res, file);
                    });
                    that.$message('文件上传中...');
                    return false;
                }
        },
         computed:{
                uploadUrl: function () {
                    var that = this;
                    return ""importExcel.aspx?id="" + that.billId + ""&edtype="" + that.edtype + ""&stype="" + that.stype + ""&exceltype="" + that.exceltype;
                }

        },
        template: '\
<div class=""clearfix"">\
          <el-upload class=""upload-de");
            WriteLiteral(@"mo"" \
                drag \
                :on-success=""handleExcelSuccess"" \
                :on-error=""handleExcelError"" \
                :show-file-list=""false"" \
                :before-upload=""beforeExcelUpload""  \
                :action=""uploadUrl""> \
         <i class=""el-icon-upload""></i> \
         <div class=""el-upload__text"">将文件拖到此处，或<em>点击上传</em></div> \
         <div class=""el-upload__tip"" slot=""tip"">只能上传xlsx格式的Excel文件，且不超过500kb</div> \
     </el-upload> \
</div>\
        '
    };

    Vue.component(""excel-import-editor"", ExcelImportEditor);

}

 createExcelImportEditor();

    </script>
    <style type=""text/css"">             
.box-card{
    margin-bottom:10px;
}
.input-view-key{
    max-width:150px;
}
.dfd{
  width: 100%;
  height: 100%;
}
        </style>
");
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
