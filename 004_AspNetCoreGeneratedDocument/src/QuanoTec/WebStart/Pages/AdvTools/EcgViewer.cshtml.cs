/*
 * Page model whose GET handler does no work, so the page renders from its markup alone.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using QuanoTec.Sys;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Net.Http;
using QuanoTec.WebToolkit;
using Newtonsoft.Json.Linq;
using Microsoft.AspNetCore.Hosting;

namespace QuanoTec.WebStart.Pages.AdvTools
{
    public class EcgViewerModel : BaseManagePageModel
    {
        public EcgViewerModel(IWebHostEnvironment environment)
        {
            // The ! only silences nullable warnings; a null environment would still be stored.
            _environment = environment!;
        }

        public void OnGet()
        {
             
        }

    }
}
