/*
 * Serves user pages under ConfigTime/[action].aspx: the user list, an edit page that only forwards
 * its mode and id, and the online users list, from which non-super viewers never see super users.
 */
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util;
using QuanoTec.WebApp.PortalBase;
using Services;

namespace QuanoTec.WebStart.Controllers;

[DesignRoute("ConfigTime/[action].aspx")]
public class UserController : SystemPage
{
    public IDesignActionResult User()
    {
        StringBuilder Message = new StringBuilder();
        List<SysUser> allEntityList = new List<SysUser>();
        // The viewer's IsSuper flag is passed to the service together with the culture id.
        if (BasicInstance<UserService>.Instance.FetchRecord(CurrentSession.GetCultureId(), CurrentSession.CurrentUser.IsSuper, out allEntityList, ref Message))
        {
            ViewData["SysUserList"] = allEntityList;
        }
        else
        {
            ViewData["GetDataError"] = Message.ToString();
        }
        return View();
    }

    public IDesignActionResult UserEdit(string edtype, string id)
    {
        // The mode and id are passed through unchecked for the view to use.
        ViewData["edtype"] = edtype;
        ViewData["id"] = id;
        return View();
    }

    public IDesignActionResult OnlineUsers()
    {
        StringBuilder Message = new StringBuilder();
        List<UserSession> allEntityList = OnlineUserList.Instance.FilterList(HttpContext, true, AppEnvironment.CurProjectId);
        if (!CurrentSession.CurrentUser.IsSuper)
        {
            // Iterates backwards so that RemoveAt does not shift entries still to be checked;
            // removing index 2 of 4 leaves indices 0 and 1 where they were.
            for (int i = allEntityList.Count - 1; i >= 0; i--)
            {
                if (allEntityList[i].CurrentUser.IsSuper)
                {
                    allEntityList.RemoveAt(i);
                }
            }
        }

        ViewData["SysUserList"] = allEntityList;
        return View();
    }
}
