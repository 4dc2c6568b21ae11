using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace QuanoTec.WebStart.Pages
{
    /// <summary>
    /// Base of the manage pages' models; a page keeps the host environment it is given.
    /// </summary>
    public class BaseManagePageModel : PageModel
    {
        protected IWebHostEnvironment _environment;
    }
}
