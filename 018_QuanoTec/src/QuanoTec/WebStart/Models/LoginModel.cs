/*
 * Login view model that extends the base page model with string properties for the language
 * choice, ICP code, script snippets, one-time password and the submitted user id and password.
 */
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using QuanoTec.WebApp.PortalBase;
using Newtonsoft.Json;


namespace QuanoTec.WebStart.Models
{
    public class LoginModel:BasePageModel
    {
        public string ICPCode { get; set; }
        public string litJavaScript { get; set; }
        public string slLang { get; set; }
        public string litCountPluginCode { get; set; }
        public string litICPCode { get; set; }
        public string litOTP { get; set; }
        public string OneTimePassword { get; set; }
        public string LoginUserId { get; set; }
        public string LoginPassword { get; set; }
    }
}
