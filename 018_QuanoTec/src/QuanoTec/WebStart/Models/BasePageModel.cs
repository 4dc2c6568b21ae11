using QuanoTec.WebApp.PortalBase;

namespace QuanoTec.WebStart.Models
{
    public class BasePageModel
    {
        /// <summary>
        /// Every method below reads through page, so page must be set before any of them is called.
        /// </summary>
        public TopPage page { get; set; }

        public string GetCultureTag()
        {
            return page.ResolveCultureTag();
        }

        public string GetLicenseCopyRightEN()
        {
            return page.GetCopyRightEN();
        }

        public string GetLoginExt(bool mobile)
        {
            return page.GetSettingWarning(mobile);
        }
    }
}
