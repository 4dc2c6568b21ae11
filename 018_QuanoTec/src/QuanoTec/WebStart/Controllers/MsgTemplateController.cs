using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;

namespace QuanoTec.WebStart.Controllers
{
    /// <summary>
    /// Operate cell of the message-template list. The data actions themselves are served by
    /// QuanoTec.WebApp.Service.SysMsgTemplateController.
    /// </summary>
    public static class MsgTemplateController
    {
        /// <summary>
        /// Builds the view, edit and delete links for one template row. The links sit directly in the
        /// td, so the page's getCurId finds the row's sno two levels up.
        /// </summary>
        public static string MsgTemplateGetOperate(string CultureTag, SysMsgTemplate table)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(@"<a class='help_img icon-preview' href='javascript:void(0)' onclick='doView(this)'>" + Lang.GetString(CultureTag, "VIEW") + "</a>");
            sb.AppendLine(@"<a class='help_img icon-edit' href='javascript:void(0)' onclick='doUpdate(this)'>" + Lang.GetString(CultureTag, "EDIT") + "</a>");
            sb.AppendLine(@"<a class='help_img icon-delete' href='javascript:void(0)' onclick='doDelete(this)'>" + Lang.GetString(CultureTag, "DELETE") + "</a>");
            return sb.ToString();
        }
    }
}
