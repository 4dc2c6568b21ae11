/*
 * Renders the operations markup for one category row, for admin-role users only. The method is
 * static and needs no controller instance: it builds operations for the given culture code, adds
 * an update and a delete operation, and renders them against the supplied SysCategory as a string.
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
using System.Web;

namespace QuanoTec.WebStart.Controllers
{
    [Authorize(Roles = SysConst.ROLE_NAME_ADMIN)]
     public partial class ConfigTimeController : BaseController    
    {
        //静态输出类别的的操作-GEN-BEGIN:categoryStaticGetOperate
        public static string CategoryGetOperate(string culCode,SysCategory dataObj)
        {
           WebOperateBuilder opts = new WebOperateBuilder(culCode);
           // Update is registered before delete; no other operation type is added for categories.
           opts.AddUpdateType();
           opts.AddDelType();            
           return opts.Build<SysCategory>(dataObj);
        }
        
        //静态输出类别的的操作-GEN-END:categoryStaticGetOperate
    }
}
