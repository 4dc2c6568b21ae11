using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using QuanoTec.WebStart.Areas.Admin;
using QuanoTec.WebStart.Areas.Admin.Models;
using static QuanoTec.WebStart.Areas.Admin.Models.SelectHelperExt;
using QuanoTec.Sys.EntityFun;
using QuanoTec.WebToolkit.ES;
using QuanoTec.WebToolkit.SES;
using QuanoTec.Sys.Cfg;
using QuanoTec.Exe.Store;
using QuanoTec.Exe.Flow;
using QuanoTec.Sys.EntityFun.Actions;
using QuanoTec.Sys.Entities;
using QuanoTec.Sys;
using QuanoTec.Exe.Entities;
using QuanoTec.Exe.Flow.Imp;
using QuanoTec.Sys.Auth;
using Microsoft.AspNetCore.Authorization;
using QuanoTec.WebStart.Defines;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Net.Http;
using TalreLio.pluginImpl.lib;
using QuanoTec.WebStart.Areas.Plugins.Models;
using QuanoTec.WebToolkit;
using Newtonsoft.Json.Linq;
using Microsoft.AspNetCore.Hosting;

namespace QuanoTec.WebStart.Pages.AdvTools
{
    public class EcgViewerModel : BaseManagePageModel
    {
        public EcgViewerModel(IWebHostEnvironment environment)
        {
            _environment = environment!;
        }

        public void OnGet()
        {
             
        }

    }
}
