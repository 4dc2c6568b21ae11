/*
 * Renders the custom CSS management page. It sets the title, the CustomCss menu key and the
 * _Manage layout, then fills the Scripts section with the Shared_ResourceScripts partial and the
 * body with Shared_ResourceHtml.
 */
using QuanoTec.Toolkit;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Mvc;
using QuanoTec.Framework;
using Microsoft.AspNetCore.Http;
using System.Web;

namespace QuanoTec.StartViews
{
    public class Resource_CustomCss : RazorViewBase<object>
    {
       
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "自定义css";
            ViewData["MenuKey"] = "CustomCss";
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
