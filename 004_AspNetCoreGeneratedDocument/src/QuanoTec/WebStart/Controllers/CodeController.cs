/*
 * Lists the low-code tasks for admin-role users: TaskList fetches tasks of type Task_Type_LCODE,
 * hands them to its view through ViewData and posts a success message.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.information;
using com.jalvanix.ixritec.appcom.tools;
using com.jalvanix.ixritec.appcom.tools.lang;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Security.Claims;
using com.jalvanix.ixritec.appcom.business;
using System.IO.Compression;
using QuanoTec.WebToolkit.LowCode;
using QuanoTec.Sys.Model;

namespace QuanoTec.WebStart.Controllers
{
    [Authorize(Roles = SysConst.ROLE_NAME_ADMIN)]
     public partial class CodeController : BaseController    
    {
        //显示业务列表-GEN-BEGIN:doList
        public ActionResult TaskList()
        {
            // Records this action's own URL in ReturnURL before the task list is fetched.
            ReturnURL = Url.Action("TaskList");

            // Only tasks of type Task_Type_LCODE are listed, and the view reads them under the key
            // taskList.
            ViewData["taskList"] = ServerTask.GetTaskList(TaskType.Task_Type_LCODE);
            tweb.AddMsg("查询成功");
            return View();
        }

        //显示业务列表-GEN-END:doList
    }
}
