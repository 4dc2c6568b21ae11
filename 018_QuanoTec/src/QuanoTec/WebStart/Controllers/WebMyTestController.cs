/*
 * Test controller whose Index view shows a fixed default-view message in the GetDataError slot,
 * plus the enterprise home page code as its return URL.
 */
using System;
using System.Linq;
using System.Text;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util;
using com.jalvanix.ixritec.appcom.common.extract;

namespace QuanoTec.WebStart.Controllers;

[DesignControllerAttribute()]
[DesignRoute("WebMyTest/[action].aspx")]
public class WebMyTestController : DesignControllerBase
{
    [DesignRoute("Index")]
    public DesignViewResult Index()
    {
        StringBuilder Message = new StringBuilder();
        // Fixed text stating that this is WebMyTest's default view.
        Message.Append("这是一个WebMyTest的默认视图");
        ViewData["GetDataError"] = Message.ToString();
        ViewData["ReturnURL"] = FCode.EnterpriseHomePageCode;
        return View();
    }
}
