/*
 * Renders the custom JavaScript management page. It sets the title, the CustomJs menu key and the
 * _Manage layout, then fills the Scripts section from Shared_ResourceScripts and the body from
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
    public class Resource_CustomJs : RazorViewBase<object>
    {
       
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "自定义js";
            ViewData["MenuKey"] = "CustomJs";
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
