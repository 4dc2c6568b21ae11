using QuanoTec.Sys.Global;
using QuanoTec.Sys.Resources;

namespace CSHotUpgrade.Web.WebCom
{
    /// <summary>
    /// 资源文本: the current culture's text for a resource key (e.g. a message or a file-name
    /// format); the key itself when no translation is loaded.
    /// </summary>
    public static class I18N
    {
        public static string Get(string key)
        {
            string text = Lang.GetString(AppEnvironment.CultureTag, key);
            return string.IsNullOrEmpty(text) ? key : text;
        }
    }
}
