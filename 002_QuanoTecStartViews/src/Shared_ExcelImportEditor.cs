/*
 * Registers a global Vue component, excel-import-editor, that wraps an Element UI drag-and-drop
 * upload area for importing an Excel file tied to a bill. beforeExcelUpload sends the chosen file
 * itself through zmutil.uploadFile to the CodeTask importExcel action, along with billId, edtype,
 * stype and exceltype. The success and error callbacks show a message and emit uploadchange to the
 * parent.
 */
using System;
using System.Threading.Tasks;
using QuanoTec.Toolkit;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// The output is the component script plus a few style rules, written as fixed literal chunks
    /// that form valid script only when written in order.
    /// </summary>
    public class Shared_ExcelImportEditor : RazorViewBase<object>
    {
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            Layout = null;
// uploadchange adds a success flag to the response object before emitting it, so a listener can
// tell the outcome from res.success alone: true from handleExcelSuccess and false from
// handleExcelError.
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
// Returning false from before-upload stops el-upload from posting the file itself, so the request
// started by zmutil.uploadFile is the one that runs. The uploading message shows right after that
// request starts.
WriteLiteral(@"   //}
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
// uploadUrl feeds only the :action binding. With billId 12, edtype a, stype b and exceltype c, it
// yields importExcel.aspx?id=12&edtype=a&stype=b&exceltype=c. The component is registered when the
// script runs, so the script must load after Vue and before any instance that uses the tag
// compiles.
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
    }
}
