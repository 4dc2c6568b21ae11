/*
 * Emits an Element UI dialog that shows the component picker page in an iframe, bound to
 * ctrDlgActive, ctrDlgSrc, ctrDlgOk and ctrDlgClose, which the Shared_CtrSelectScript output adds
 * to the host Vue instance.
 */
using System.Threading.Tasks;
using QuanoTec.Toolkit;
namespace QuanoTec.StartViews
{
    public class Shared_CtrSelectBottom : RazorViewBase<object>
    {
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            Layout = null;
WriteLiteral("<el-dialog title=\"选择组件\" width=\"96%\"  :visible.sync=\"ctrDlgActive\" :before-close=\"ctrDlgClose\" center>\r\n      <iframe :src=\"ctrDlgSrc\" frameborder=\"0\" width=\"100%\" height=\"350px\"></iframe>\r\n      <span slot=\"footer\" class=\"dialog-footer\">\r\n        <el-button type=\"primary\" v-on:click=\"ctrDlgOk\">确 定</el-button>\r\n        <el-button v-on:click=\"ctrDlgClose\">取 消</el-button>\r\n      </span>\r\n</el-dialog>");
        }
    }
}
