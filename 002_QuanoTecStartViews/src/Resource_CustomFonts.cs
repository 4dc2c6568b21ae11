/*
 * Renders the custom font icon management page. It sets the title, the CustomFonts menu key and
 * the _Manage layout, and then takes its scripts from Shared_ResourceScripts and its body from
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
    public class Resource_CustomFonts : RazorViewBase<object>
    {
       
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "自定义字体图标";
            ViewData["MenuKey"] = "CustomFonts";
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
