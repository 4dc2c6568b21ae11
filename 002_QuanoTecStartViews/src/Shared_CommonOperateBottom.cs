/*
 * Writes two dialogs for the operation editor, one for choosing a style class and one for choosing
 * a font icon. Each shows a page in an iframe whose src comes from clsStyleDlgSrc or fontDlgSrc.
 * Visibility, confirm and cancel are bound to matching Vue data and methods that the hosting
 * page's Vue instance has to provide.
 */
namespace QuanoTec.StartViews;

using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Text;
using global::System.Threading.Tasks;
using global::QuanoTec.Toolkit;
using global::QuanoTec.Util;
public class Shared_CommonOperateBottom : QuanoTec.StartViews.RazorViewBase<object>
{
#line hidden
    public override async System.Threading.Tasks.Task ExecuteAsync()
    {
  
    Layout = null;

#line default
#line hidden
        // before-close sends each dialog's own close control through the same close method as its
        // cancel button.
        WriteLiteral(@"<el-dialog title=""风格样式选择"" width=""96%"" :visible.sync=""clsStyleDlgActive"" :before-close=""clsStyleDlgClose"" center>
    <iframe :src=""clsStyleDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""clsStyleDlgOk"">确 定</el-button>
        <el-button v-on:click=""clsStyleDlgClose"">取 消</el-button>
    </span>
</el-dialog>

<el-dialog title=""选择文字图标"" width=""96%"" :visible.sync=""fontDlgActive"" :before-close=""fontDlgClose"" center>
    <iframe :src=""fontDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""fontDlgOk"">确 定</el-button>
        <el-button v-on:click=""fontDlgClose"">取 消</el-button>
    </span>
</el-dialog>");
    }
}
