/*
 * Renders the file selection page. It sets the title, the Resource menu key and the _Manage
 * layout, then fills the Scripts section from the Shared_ResourceScripts partial and the body from
 * Shared_ResourceHtml.
 */
using QuanoTec.Toolkit;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Mvc;
using QuanoTec.Framework;
using Microsoft.AspNetCore.Http;
using System.Web;

namespace QuanoTec.StartViews
{
    public class Resource_Resource : RazorViewBase<object>
    {
       
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "文件选择";
            ViewData["MenuKey"] = "Resource";
            Layout = "../Shared/_Manage.cshtml";

            var ctag = ViewData["CultureTag"];//中英文版本

            DefineSection("Scripts", async () => {
                    WriteLiteral("\r\n    ");
                    PartialView(new Shared_ResourceScripts());
                    WriteLiteral("\r\n");
            });
            // The page body comes entirely from this partial.
            PartialView(new Shared_ResourceHtml());
            WriteLiteral("\r\n");
        }
     
    }

}
